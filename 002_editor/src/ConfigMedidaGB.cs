/*
 * Adds a time and resistance limits to the common fields; defaults are 5 and 0–300 mΩ.
 */
namespace editor
{
    public class ConfigMedidaGB : ConfigMedida
    {
        public int tempo;
        public int r_max;   // mΩ
        public int r_min;

        public ConfigMedidaGB()
        {
            tempo = 5;
            r_max = 300;
            r_min = 0;
        }
    }
}
