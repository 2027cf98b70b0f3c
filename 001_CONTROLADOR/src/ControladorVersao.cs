namespace CONTROLADOR
{
    /// <summary>
    /// The version string is shown to the user and must match the server's version exactly.
    /// </summary>
    public static class ControladorVersao
    {
    //  3.15  26/03 	Separação entre ResultadoHP, ResultadoGB, ResultadoIR, ResultadoTF, ResultadoLC
    //  3.19  18/04 	versão 3.18  gera relatório, mas com erro de atribuição do protótipo a referência
    //  3.20  26/04 	muda para unsigned int a variavel para data de calibracao, X3 ensaio apenas LC, Ponta de prova exibe ohms, funcao CalculaIFugaF1 dando problemas se imax=0
    //  3.21  18/05 	identifica erros gravacao LGI3000
    //  3.22  24/05 	Identica etapa durante ensaio, exibe texto apenas quando for reconfigurado
    //  3.23  14/07 	Altera texto inicial, exibe tempo total reoeaãço do ensaio
    //  3.24  15/07 	Erro de exibição de mensagem de LGI em modo GB com tecla GB quando saída excitada
    //  3.25  01/08 	Exibe dados de configuração dos testes no campo de valores, além de ignorar resultado sair da janela no final do ensaio pelo botão OK do controlador
    //  3.26  31/05 	versão 3.25 + atualiza testador em função das variáveis do testador HG2000
    //  3.27  19/09 	adiciona TF em LGI3000
    //  3.28  25/11 	versao de teste com modbus
    //  3.29  12/01 	Adiciona gravação excel no controlador
    //  3.30  29/06     Tratamento para nova versão do HGI7000 - version 1.16, com tensões F1, F2 e F3
    //  3.31  02/08     Tratamento para substituição do HGI7000 por HG371
    //  3.32  11/10     Tratamento do segurança do HG371. Na LCD do HG371 exibia apenas '_' quando for segurança
    //                  No controlador, mostra '_' caso LC seja segurança e GB nao. Caso GB seja segurança e LC nao,
    //                  mostra 'FP'
    //  3.33  23/10     Modificada configuração. Testador em ensaio 135 volts máx, Testador em standby 24303 volts máx
    //  2.01  21/10/17  Malote controlador v2.01 tirado do v1.25, sincronizado com as outras dezenas versões do dia 21/10
    //  2.30  28/10     Correção SIL para HG372
    //  2.31  03/10/18  Tratamento para mensagem de entrada em segurança do HG372
    //  2.32  12/10/18  Tratamento do fim de ensaio (OK) que estava diferente daquele do HG372
    //  2.33  10/06/19  Refaz tela inicial, testada para 1280x1024 e 800x600, novo instalador que cria , se NÃO existir o diretório na área de trabalho
    //  2.33  11/06/19  Agrupa controles na janela principal, corrigindo projeto para diferenças entre C# e VB, ajuste de systec no datagridview
    //  2.35  13/06/19  Corrige dimensionamento dos datagridview para diferentes colunas o cabeçalho ficava descasado
    //  2.36  14/06/19  Acende SIL apenas durante a emissao de botao
    public const string versao = "2.36";  // como controlador e servidor deve dar exatamente mesma versao, NAO coloco aqui 
    }
}
