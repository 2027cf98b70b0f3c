namespace CONTROLADOR
{
    // Armazena informações para avaliação do resultado do ensaio
    public static class Constantes
    {
        /// <summary>
        /// 5,000,000 taken as 5 GigaOhms, so the unit is kOhm.
        /// </summary>
        public const int IR_RMAX_MAX = 5000000;  // 5 GigaOhms.

        // Codigos de modelo do testador (Testador.HG371, HG371TF371, HGF148, LGI2000, LGI3000)
        public const byte TESTADOR_5350 = Testador.HG371;
        public const byte TESTADOR_5360 = Testador.HG371TF371;
        public const byte TESTADOR_56 = Testador.HGF148;
        public const byte TESTADOR_PE701M = Testador.LGI2000;
        public const byte TESTADOR_PE702 = Testador.LGI3000;

        // Leitura acima da faixa (apresentada como "SUP")
        public const int SUPER = 65535;
    }
}
