namespace CONTROLADOR
{
    // Armazena informaes para avaliao do resultado do ensaio
    public static class Constantes
    {
        /// <summary>
        /// 5,000,000 taken as 5 GigaOhms, so the unit is kOhm.
        /// </summary>
        public const int IR_RMAX_MAX = 5000000;  // 5 GigaOhms.
    }
}
