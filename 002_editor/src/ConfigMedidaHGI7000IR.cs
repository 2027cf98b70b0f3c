using CONTROLADOR;

namespace editor
{
    public class ConfigMedidaHGI7000IR : ConfigMedida
    {
        public int tensao;
        public int tempo;
        public int r_max;   // kOhm; acima de IR_RMAX_MAX não há limite máximo
        public int r_min;   // kOhm

        public ConfigMedidaHGI7000IR()
        {
            tensao = 500;
            tempo = 5;
            r_max = Constantes.IR_RMAX_MAX + 1;
            r_min = 2000;
        }
    }
}
