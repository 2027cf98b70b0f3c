/*
 * Holds one measurement's settings, defaulting to i 12, tempo 5 and an rmin to rmax range of 0 to
 * 200.
 */
namespace editor
{
    public class ConfigMedidaHG371GB : ConfigMedida
    {
        public double i;
        public int tempo;
        public decimal rmax;
        public decimal rmin;

        public ConfigMedidaHG371GB()
        {
            i = 12;
            tempo = 5;
            rmax = 200;
            rmin = 0;
        }
    }
}
