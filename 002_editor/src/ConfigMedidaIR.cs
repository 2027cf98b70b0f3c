using CONTROLADOR;

namespace editor
{
    public class ConfigMedidaIR : ConfigMedida
    {
        public int tipo;    // 0 fase/neutro-gabinete, 1 fase/neutro-parte aplicada, 2 parte aplicada-gabinete
        public int tempo;
        public int r_max;   // acima de 100000000: sem limite máximo
        public int r_min;

        public ConfigMedidaIR()
        {
            tipo = IRTipo.F_N_PARA_GAB;
            tempo = 5;
            r_max = 100000001;
            r_min = 10000000;
        }
    }
}
