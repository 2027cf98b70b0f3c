namespace editor
{
    public class ConfigMedidaTF : ConfigMedida
    {
        public int tempo;
        public int v_max;
        public int v_min;
        public int i_max;       // controle por corrente (formaControle 1)
        public int i_min;
        public int p_max;       // controle por potência (formaControle 0)
        public int p_min;
        public int limite_pi;   // limite de corrente ou de potência
        public int limite_v;

        public ConfigMedidaTF()
        {
            tempo = 10;
            v_max = 264;
            v_min = 176;
            i_max = 10;
            i_min = 0;
            p_max = 1000;
            p_min = 0;
            limite_pi = 10;
            limite_v = 250;
        }
    }
}
