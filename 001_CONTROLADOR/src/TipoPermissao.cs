namespace CONTROLADOR
{
    // Tipo de permisso de acesso com senhas.
    // Depende de Equalizacao e abertura do CONTROLADORador, entao esta nas rotinas do Controlador
    public static class TipoPermissao
    {
        /// <summary>
        /// Permission levels rise in order, from running tests only up to choosing files. SEM_SENHA
        /// means no password is needed at all, so comparisons must treat it apart from the others.
        /// </summary>
        public const byte SEM_SENHA = 0;            // Modifica parmetros sem restrio
        public const byte NENHUMA = 1;              // Permisso para realizar ensaios e ver valores equalizados e agendados
        public const byte EDICAO_ENSAIO = 2;        // Permisso para realizar ensaios e modificar valores
        public const byte TROCA_ENSAIO = 3;         // Permisso para realizar ensaios, escolher arquivos e modificar valores
    }
}
