/*
 * Adds current, time, frequency and resistance limits to the common fields; defaults are 25, 5, 60
 * and 0–200.
 */
namespace editor
{
    public class ConfigMedidaHGI7000GB : ConfigMedida
    {
        public double i;
        public int tempo;
        public int freq;
        public decimal rmax;
        public decimal rmin;

        public ConfigMedidaHGI7000GB()
        {
            i = 25;
            tempo = 5;
            freq = 60;
            rmax = 200;
            rmin = 0;
        }
    }
}
