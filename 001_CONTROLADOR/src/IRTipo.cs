/*
 * Integer codes 0 to 2, one per allowed IR measurement type.
 */
namespace CONTROLADOR
{
    // Valores possíveis para ConfigMedidaIR.tipo
    internal static class IRTipo
    {
        public const int F_N_PARA_GAB = 0;
        public const int F_N_PARA_PA = 1;
        public const int PAF_PARA_GAB = 2;
    }
}
