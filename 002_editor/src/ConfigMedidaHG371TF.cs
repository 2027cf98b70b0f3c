/*
 * Holds one measurement's settings as public fields with constructor defaults: tomada, the limit
 * values vLimite and iLimite, a tempo, and Min/Max pairs for v, i, pap, pat and fp.
 */
namespace editor
{
    public class ConfigMedidaHG371TF : ConfigMedida
    {
        public int tomada;
        public int vLimite;
        public decimal iLimite;
        public int tempo;

        /// <summary>
        /// Each Min/Max pair forms a range, and every default keeps Min at or below Max, e.g. fpMin
        /// -1 to fpMax 1.
        /// </summary>
        public int vMin;
        public int vMax;
        public decimal iMin;
        public decimal iMax;
        public int papMin;
        public int papMax;
        public int patMin;
        public int patMax;
        public decimal fpMin;
        public decimal fpMax;

        public ConfigMedidaHG371TF()
        {
            tomada = 127;
            vLimite = 400;
            iLimite = 16;
            tempo = 5;

            vMax = 140;
            vMin = 100;
            iMax = 5;
            iMin = 0;
            papMax = 10000;
            papMin = 0;
            patMax = 10000;
            patMin = 0;
            fpMax = 1;
            fpMin = -1;
        }
    }
}
