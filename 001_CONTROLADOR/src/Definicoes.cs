/*
 * Gathers, under one set of nested names, the constants used when a test runs. Most of them are
 * taken from other types: Testador, TipoResposta, Constantes, IRTipo, LCMetodo, LCLocal and
 * TipoOpcaoGravacao. Because every member is const, each source value must itself be a
 * compile-time constant, and it is copied into callers when they are built.
 */
namespace CONTROLADOR
{
    // Constantes usadas na execução do ensaio (ExecutaEnsaio)
    internal static class Definicoes
    {
        public static class TESTADOR_MODELOS
        {
            /// <summary>
            /// The model code comes from Testador, the same source Form1 compares testadorModelo
            /// against after connecting.
            /// </summary>
            public const byte LGI2000 = Testador.LGI2000;
        }

        public static class COMANDOS_SISTEMA
        {
            // 'c': comando sem outro uso; qualquer resposta reconhecida indica testador conectado
            public const byte INICIAR_COMUNICACAO = 0x63;
        }

        // Códigos devolvidos por Comunicacao.solicitaRespostaEquipamento
        public static class RESULTADO_MEDIDA
        {
            /// <summary>
            /// Each name gives a second label to a TipoResposta code. A comparison against the
            /// value returned by solicitaRespostaEquipamento can use either name and matches the
            /// same value.
            /// </summary>
            public const int ERRO_CONEXAO = TipoResposta.SEM_RESPOSTA;
            public const int CONTINUA = TipoResposta.ACK;
            public const int ERRO = TipoResposta.ERRO;
            public const int FINALIZADA = TipoResposta.RESULTADO_MEDIDA;
            public const int ATUALIZADA = TipoResposta.LEITURAS;
        }

        // Resultado de cada medida (índice dos textos XXResultado.texto)
        public static class RESULTADO
        {
            /// <summary>
            /// REPROVADO_IMAX equals REPROVADO_RMAX and REPROVADO_IMIN equals REPROVADO_RMIN. A
            /// stored 1 or 2 does not show which pair it came from; the measurement it belongs to
            /// does.
            /// </summary>
            public const int APROVADO = 0;
            public const int REPROVADO_IMAX = 1;
            public const int REPROVADO_IMIN = 2;
            public const int REPROVADO_RMAX = 1;
            public const int REPROVADO_RMIN = 2;
        }

        // Acima destes valores a leitura é apresentada como "SUP" (mesmos limites dos relatórios)
        public static class CORRENTE_MAX
        {
            public const int HP = Constantes.SUPER;

            /// <summary>
            /// The three LC limits are equal, so a reading of 5001 shows as "SUP" in any LC field.
            /// HP takes its limit from Constantes.SUPER instead.
            /// </summary>
            public const int LC_GERAL = 5000;
            public const int LC_CA = 5000;
            public const int LC_CC = 5000;
        }

        public static class ERRO_MEDIDA
        {
            public const int NAO_INICIOU = 0;   // cabos desconectados
        }

        public static class IR_MEDIDA_TIPO
        {
            public const int PLUG_DIRETO = IRTipo.F_N_PARA_GAB;
            public const int PLUG_REVERSA = IRTipo.F_N_PARA_PA;
        }

        public static class LC_MEDIDA_METODO
        {
            public const int DIRETO = LCMetodo.DIRETO;
        }

        public static class LC_MEDIDA_LOCAL
        {
            public const int EQUIPAMENTO = LCLocal.EQUIPAMENTO;
        }

        // Índices de DMTnomes.strDMT1 / strDMT2
        public static class LC_DMT1
        {
            public const int T1 = 0;
            public const int BDM1 = 1;
            public const int V110 = 2;
        }

        public static class LC_DMT2
        {
            public const int T2 = 0;
            public const int BDM2 = 1;
        }

        public static class ENSAIO_GRAVACAO_MODELO
        {
            /// <summary>
            /// The NOVO names map to the *_ID options and the CONTINUO names to *_UNICO. PDF and
            /// EXCEL exist only in the *_ID form.
            /// </summary>
            public const int TXT_NOVO = TipoOpcaoGravacao.TXT_ID;
            public const int PDF = TipoOpcaoGravacao.PDF_ID;
            public const int CSV_NOVO = TipoOpcaoGravacao.CSV_ID;
            public const int TXT_CONTINUO = TipoOpcaoGravacao.TXT_UNICO;
            public const int CSV_CONTINUO = TipoOpcaoGravacao.CSV_UNICO;
            public const int EXCEL = TipoOpcaoGravacao.EXCEL_ID;
        }
    }
}
