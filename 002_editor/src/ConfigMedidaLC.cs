namespace editor
{
    public class ConfigMedidaLC : ConfigMedida
    {
        public int metodo;  // índice de LCMetodo.toString
        public int local;   // índice de LCLocal.toString
        public int tempo1;
        public int tempo2;
        public int i_max;   // uA
        public int i_min;

        /// <summary>
        /// Os tempos ficam dentro dos mínimos do diálogo (1 e 2 s), pois o assistente não os define.
        /// </summary>
        public ConfigMedidaLC()
        {
            tempo1 = 5;
            tempo2 = 5;
            i_max = 500;
            i_min = 0;
        }
    }
}
