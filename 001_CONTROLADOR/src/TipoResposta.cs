/*
 * Integer codes that classify a received reply, from no reply, acknowledgement and error up to
 * replies carrying results, readings, version and resets.
 */
namespace CONTROLADOR
{
    // Tipos de resposta recebida
    public static class TipoResposta
    {
        /// <summary>
        /// Zero means nothing was received, so an unset int reads as no reply.
        /// </summary>
        public const int SEM_RESPOSTA = 0;
        public const int ACK = 1;
        public const int ERRO = 2;

        // Resposta a leituraResultado()
        public const int RESULTADO_EEPROM = 3;
        public const int QUANT_RESULTADO_EEPROM = 4;
        public const int RESULTADO_MEDIDA = 5;
        public const int LEITURAS = 6;
        public const int RELES_RESET = 7;
        public const int INTERROMPEU_MEDIDA = 8;
        public const int VERSAO_NUM_SERIE = 9;
        public const int RESULTADO_A_ENVIAR = 11;
        public const int SCANNER_RESET = 12;
    }
}
