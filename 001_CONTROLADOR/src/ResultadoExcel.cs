/*
 * Writes a test result to an .xlsx workbook built with ClosedXML and then runs the optional
 * follow-up actions. It starts from the configured template when that file exists, or from an
 * empty workbook otherwise, and appends the rows from ResultadoCSV.tabela to a "Resultados" sheet
 * below anything already there. The file name comes from ResultadoCSV.nomeArquivo. If the save
 * fails, a message is shown, the error is logged and null is returned. After a successful save,
 * PDF conversion, opening and printing run in that order, each wrapped in executa, so a failure in
 * one is only reported and the file name is still returned.
 */
using ClosedXML.Excel;
using Serilog;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CONTROLADOR
{
    /// <summary>
    /// Grava o resultado do ensaio em planilha .xlsx: cópia do modelo (ou pasta nova) com as linhas do
    /// resultado na planilha "Resultados". Depois abre, converte em PDF ou imprime conforme a configuração.
    /// </summary>
    class ResultadoExcel
    {
        private ConfigEnsaio ensaio;
        private Resultado resultado;
        private readonly ILogger log;

        public ResultadoExcel(ConfigEnsaio _ensaio, Resultado _resultado)
        {
            ensaio = _ensaio;
            resultado = _resultado;

            // Log entries carry Comunicacao as their source context.
            log = Log.ForContext<Comunicacao>();
        }

        public string gravaResultado()
        {
            GravacaoResultados gravacao = ensaio.gravacaoResultados;
            string nomeArq = ResultadoCSV.nomeArquivo(gravacao, resultado, ".xlsx");

            try
            {
                XLWorkbook pasta;
                // The template is used only when the path is non-blank and the file exists;
                // otherwise a blank workbook is created with no message.
                if (!String.IsNullOrWhiteSpace(gravacao.modeloExcel) && File.Exists(gravacao.modeloExcel))
                    pasta = new XLWorkbook(gravacao.modeloExcel);
                else
                    pasta = new XLWorkbook();
                // Declared outside the using because the constructor is chosen conditionally; the
                // workbook is still disposed whether SaveAs succeeds or throws.
                using (pasta)
                {
                    IXLWorksheet planilha;
                    if (!pasta.TryGetWorksheet("Resultados", out planilha)) planilha = pasta.AddWorksheet("Resultados");
                    // Escreve abaixo do que o modelo já tiver na planilha
                    IXLRow ultima = planilha.LastRowUsed();
                    // Example: a template with a header on rows 1 to 3 gives LastRowUsed row 3, so
                    // writing starts at row 4; an empty sheet returns null and writing starts at
                    // row 1.
                    int l = (ultima == null) ? 1 : ultima.RowNumber() + 1;
                    foreach (string[] linha in ResultadoCSV.tabela(resultado, resultado.testador))
                    {
                        // ClosedXML cells are 1-based, so array index c goes to column c + 1.
                        for (int c = 0; c < linha.Length; c++) planilha.Cell(l, c + 1).Value = linha[c];
                        l++;
                    }
                    // Saves to nomeArq, so the template file itself is left unchanged.
                    pasta.SaveAs(nomeArq);
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading the template, filling cells or saving lands here, and
                // the post-save actions are skipped.
                MessageBox.Show("Os resultados não puderam ser gravados no arquivo Excel: " + nomeArq,
                    "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error("Erro na gravação do arquivo: " + nomeArq);
                log.Debug(ex, "Exceção");
                return null;
            }

            if (gravacao.excelPDF) executa("converter em PDF", () => convertePDF(nomeArq));
            if (gravacao.excelAbre) executa("abrir", () => Process.Start(nomeArq));
            // "Não imprime" is the no-printing entry that the editor puts first in its printer
            // list.
            if (!String.IsNullOrWhiteSpace(gravacao.excelImpressora) && gravacao.excelImpressora != "Não imprime")
            {
                executa("imprimir", () =>
                {
                    // Entrega o arquivo ao programa registrado no sistema, na impressora escolhida
                    Process process = new Process();
                    // The printer name is quoted so names with spaces reach the printto verb as
                    // one argument.
                    process.StartInfo = new ProcessStartInfo()
                    {
                        CreateNoWindow = true,
                        Verb = "printto",
                        FileName = nomeArq,
                        Arguments = "\"" + gravacao.excelImpressora + "\""
                    };
                    // Returns once the process is launched, without waiting for printing to
                    // finish.
                    process.Start();
                });
            }
            return nomeArq;
        }

        // Falhas depois da gravação só são informadas: o arquivo já existe
        private void executa(string acao, Action acaoExcel)
        {
            // acao is inserted as a verb into the message; for example, "imprimir" gives "Não foi
            // possível imprimir o arquivo Excel."
            try
            {
                acaoExcel();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível " + acao + " o arquivo Excel.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error("Erro ao " + acao + " o arquivo Excel");
                log.Debug(ex, "Exceção");
            }
        }

        // Converte a planilha em PDF (mesmo nome) pelo programa de planilhas do Windows (Excel, por automação)
        private void convertePDF(string nomeArq)
        {
            // Excel runs as a separate process, so it needs the absolute path rather than one
            // relative to this program's folder.
            string arquivo = Path.GetFullPath(nomeArq);
            // Passing true makes GetTypeFromProgID throw when Excel is not registered; executa
            // reports that failure.
            object excel = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application", true));
            try
            {
                object pastas = invoca(excel, "Workbooks", BindingFlags.GetProperty);
                object pasta = invoca(pastas, "Open", BindingFlags.InvokeMethod, arquivo);
                // The PDF goes next to the workbook; for example, C:\r\a.xlsx gives C:\r\a.pdf.
                invoca(pasta, "ExportAsFixedFormat", BindingFlags.InvokeMethod, 0, Path.ChangeExtension(arquivo, ".pdf"));   // 0 = xlTypePDF
                // Passing false closes the workbook without saving.
                invoca(pasta, "Close", BindingFlags.InvokeMethod, false);
            }
            finally
            {
                // Quit runs in finally, so the Excel instance is shut down even when Open or the
                // export throws.
                invoca(excel, "Quit", BindingFlags.InvokeMethod);
            }
        }

        /// <summary>
        /// Late-bound call by member name on the COM object's runtime type. It returns the property
        /// value or the method's result.
        /// </summary>
        private static object invoca(object objeto, string membro, BindingFlags tipo, params object[] args)
        {
            return objeto.GetType().InvokeMember(membro, tipo, null, objeto, args);
        }
    }
}
