/*
 * With CORRENTE, the EEPROM decoder divides stored TF i_p by 1000.
 */
namespace CONTROLADOR
{
    // Valores possíveis para Resultado.resultadoTF.formaControle
    internal static class TFFormaControle
    {
        public const int POTENCIA = 0;
        public const int CORRENTE = 1;
    }
}
