/*
 * Adds the HP parameters to the common fields: time, rise and fall times, frequency, test voltage,
 * initial and final voltages, and current limits. A new measurement starts at 1500 with 750
 * initial and final, time 60 and a current window of 0–10.
 */
namespace editor
{
    public class ConfigMedidaHGI7000HP : ConfigMedida
    {
        public int tempo;
        public int tempoS;
        public int tempoD;
        public int freq;
        public int v;
        public int vI;
        public int vF;
        public decimal imax;
        public decimal imin;

        // Valores iniciais dentro das faixas do diálogo (tensões 50-5000, tempo 1-999, imax 0,1-30)
        public ConfigMedidaHGI7000HP()
        {
            tempo = 60;
            tempoS = 10;
            tempoD = 10;
            freq = 60;
            v = 1500;
            vI = 750;
            vF = 750;
            imax = 10;
            imin = 0;
        }
    }
}
