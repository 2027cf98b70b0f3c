/*
 * Holds one measurement's settings, defaulting to vmin 1000 to vmax 1500, tempo 10, and imin 0 to
 * imax 5.
 */
namespace editor
{
    public class ConfigMedidaHG371HP : ConfigMedida
    {
        public int vmin;
        public int vmax;
        public int tempo;
        public decimal imax;
        public decimal imin;

        public ConfigMedidaHG371HP()
        {
            vmin = 1000;
            vmax = 1500;
            tempo = 10;
            imax = 5;
            imin = 0;
        }
    }
}
