/*
 * Integer codes 1 to 6 selecting a report output option; zero matches no option.
 */
namespace CONTROLADOR
{
    // Opções para relatório
    public static class TipoOpcaoGravacao
    {
        public const int TXT_ID = 1;
        public const int PDF_ID = 2;
        public const int CSV_ID = 3;
        public const int TXT_UNICO = 4;
        public const int CSV_UNICO = 5;
        public const int EXCEL_ID = 6;
    }
}
