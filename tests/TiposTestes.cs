/*
 * Tests the result decoders and the TXT, CSV and Excel writers without running the window. Form1
 * is created without its constructor, and Resultado objects are filled from hand-made memory
 * records through the resultadoEEPROMExtrai methods. Each writer then puts its files in a
 * temporary folder. A shared HG371 record supplies known values, such as the failed 4660 mR
 * measurement, that the CSV and Excel checks look for.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ClosedXML.Excel;
using CONTROLADOR;
using Xunit;

namespace Testes
{
    // Tipos de resultado e relatórios CSV/Excel, sobre resultados lidos da memória do testador
    public class TiposTestes
    {
        // Form1 sem construtor: os relatórios só leem testadorModelo/testadorFirmware (0)
        static Form1 form1()
        {
            // GetUninitializedObject skips every constructor and field initializer, so no controls
            // exist; SuppressFinalize keeps the finalizer from running on that half-built object.
            Form1 f = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
            GC.SuppressFinalize(f);
            return f;
        }

        static Resultado novoResultado()
        {
            // Every sub-object is created empty so that the writers have objects to read.
            return new Resultado { dadosDigitados = new DadosDigitados(), dadosTestador = new DadosTestador(),
                dadosEmpresa = new DadosEmpresa(), dadosCliente = new DadosCliente() };
        }

        // Registro HG371: GB (ordem 1) com 2 medidas, a 2ª com 4660 mR reprovada (RMAX); HP (ordem 2); TF com código 12
        static Resultado resultadoHG371()
        {
            byte[] b = new byte[200];
            b[1] = 2; b[2] = 1; b[3] = 1; b[4] = 2;
            b[6] = 1; b[7] = 1; b[8] = 24;
            Encoding.ASCII.GetBytes("A7".PadRight(20)).CopyTo(b, 12);
            Encoding.ASCII.GetBytes("REF".PadRight(8)).CopyTo(b, 32);
            b[52] = 25;
            // The bytes 0x34 and 0x12, low byte first, give 0x1234 = 4660, shown as "4660mR";
            // b[89]=1 marks that measurement as failed, shown as "REPROVADO acima RMAX".
            b[80] = 0x34; b[81] = 0x12; b[89] = 1;
            b[93] = 1; b[103] = 12;
            Resultado r = novoResultado();
            // The HG371 decoder is called with no form at all.
            r.resultadoEEPROMExtraiHG371(null, b);
            return r;
        }

        [Fact]
        public void TXTDaMemoriaHGI7000SemFases2e3MostraSoAlimentacao()
        {
            using (var pasta = new PastaTemporaria())
            {
                byte[] b = new byte[600];
                b[3] = 1; b[7] = 1;       // 1 medida LC, ordem 1
                // The uninitialized form has firmware 0, so only the single supply voltage is
                // expected.
                b[10] = 220;              // vAlim; firmware <= 116 não traz as fases 2 e 3
                Resultado r = novoResultado();
                r.resultadoEEPROMExtraiHGI7000(form1(), b);
                // gravaResultadoTXT returns the path it wrote, which is read back directly.
                string texto = File.ReadAllText(new ResultadoTXT(form1(), r).gravaResultadoTXT(true, "r.txt"));
                Assert.Contains("Alimentação: 220 V", texto);
            }
        }

        [Fact]
        public void TXTUnicoQueFalhouNaoPrendeOArquivo()
        {
            using (var pasta = new PastaTemporaria())
            {
                Resultado falho = novoResultado();
                falho.ordemHP = 1;      // sem resultadoHP: o relatório falha depois de aberto o arquivo
                // The failed write must raise exactly one modal dialog and return null.
                Assert.Single(EditorTestes.FechaModais(() => Assert.Null(new ResultadoTXT(form1(), falho).gravaResultadoTXT(true, "r.txt"))));
                string arquivo = null;
                // A second write to the same file must succeed with no dialog, which shows that
                // the failed attempt released the file.
                Assert.Empty(EditorTestes.FechaModais(() => arquivo = new ResultadoTXT(form1(), resultadoHG371()).gravaResultadoTXT(true, "r.txt")));
                Assert.Equal("r.txt", arquivo);
                Assert.Contains("Identificação do equipamento sob teste: A7", File.ReadAllText("r.txt"));
            }
        }

        [Fact]
        public void CSVUnicoAcrescentaSemRepetirCabecalho()
        {
            using (var pasta = new PastaTemporaria())
            {
                Directory.CreateDirectory("resultados");
                var csv = new ResultadoCSV(form1(), new ConfigEnsaio(), resultadoHG371());
                // Two calls with an empty name must return the same file, with the second run
                // adding to it.
                string arq = csv.gravaResultadoCSV(true, "");
                Assert.Equal(arq, csv.gravaResultadoCSV(true, ""));
                string[] linhas = File.ReadAllLines(arq);
                Assert.Single(linhas, l => l.StartsWith("Data e hora;"));
                // Two appends of one record under a single header give 9 lines in all.
                Assert.Equal(9, linhas.Length);
                Assert.Contains(linhas, l => l.Contains(";4660mR;") && l.EndsWith(";REPROVADO acima RMAX;REPROVADO"));
            }
        }

        [Fact]
        public void ExcelGravaResultadosNaCopiaDoModelo()
        {
            using (var pasta = new PastaTemporaria())
            {
                ConfigEnsaio ensaio = new ConfigEnsaio();
                // The results directory and the model workbook both sit in the temporary folder.
                ensaio.gravacaoResultados.diretorioResultados = pasta.caminho;
                ensaio.gravacaoResultados.modeloExcel = Path.Combine(pasta.caminho, "modelo.xlsx");
                using (var modelo = new XLWorkbook())
                {
                    modelo.AddWorksheet("Capa").Cell(1, 1).Value = "Empresa";
                    modelo.SaveAs(ensaio.gravacaoResultados.modeloExcel);
                }
                Resultado r = resultadoHG371();
                r.id = "A7";
                // The output workbook is named after r.id.
                string arq = new ResultadoExcel(ensaio, r).gravaResultado();
                Assert.EndsWith("A7.xlsx", arq);
                using (var pastaExcel = new XLWorkbook(arq))
                {
                    Assert.Equal("Empresa", pastaExcel.Worksheet("Capa").Cell(1, 1).GetString());
                    var linhas = pastaExcel.Worksheet("Resultados").RowsUsed().ToList();
                    // The Resultados sheet has five used rows; the third holds the failed
                    // measurement, with its value in column 9.
                    Assert.Equal(5, linhas.Count);
                    Assert.Equal("4660mR", linhas[2].Cell(9).GetString());
                }
            }
        }
    }
}
