/*
 * Turns a test Resultado into semicolon-separated rows and writes them to a CSV file.
 * gravaResultadoCSV picks the file name, builds the rows with tabela and appends them. tabela and
 * nomeArquivo are static, so they work without an instance. tabela emits a header, then the
 * measurements of each test placed at positions 1 to 4, numbering measurements continuously across
 * tests. On a write error the user sees a message and null is returned instead of a path.
 */
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CONTROLADOR
{
    /// <summary>
    /// Grava o resultado do ensaio em CSV separado por ';': cabeçalho e uma linha por medida, com os
    /// textos do relatório TXT. A tabela e o nome do arquivo também servem ao ResultadoExcel.
    /// </summary>
    class ResultadoCSV
    {
        private Form1 pai;
        private ConfigEnsaio ensaio;
        private Resultado resultado;
        /// <summary>
        /// Logger bound to the Comunicacao type as its context.
        /// </summary>
        private readonly ILogger log;

        public ResultadoCSV(Form1 _pai, ConfigEnsaio _ensaio, Resultado _resultado)
        {
            pai = _pai;
            ensaio = _ensaio;
            resultado = _resultado;

            log = Log.ForContext<Comunicacao>();
        }

        /**
         * Grava o resultado num arquivo por ID ou acrescenta ao arquivo único (cabeçalho só em arquivo novo)
         */
        public string gravaResultadoCSV(bool arquivoUnico, string nomeArquivoUnico)
        {
            string nomeArq;
            if (arquivoUnico)
            {
                // With no name given, the shared file is resultados/resultados.csv, a relative
                // path resolved against the process's current directory.
                if (String.IsNullOrEmpty(nomeArquivoUnico)) nomeArq = "resultados/resultados.csv";
                else nomeArq = nomeArquivoUnico;
            }
            else nomeArq = nomeArquivo(ensaio.gravacaoResultados, resultado, ".csv");

            try
            {
                // Checked before the writer opens, because appending with StreamWriter creates a
                // missing file; this decides whether the header row is written.
                bool novo = !File.Exists(nomeArq);
                List<string[]> linhas = tabela(resultado, pai.testadorModelo);
                using (StreamWriter sw = new StreamWriter(nomeArq, true, Encoding.UTF8))
                {
                    // Row 0 is the header. A new file starts at 0 and an existing one at 1, so
                    // later runs append only data rows.
                    for (int i = novo ? 0 : 1; i < linhas.Count; i++)
                        sw.WriteLine(String.Join(";", linhas[i]));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Os resultados não puderam ser gravados no arquivo CSV: " + nomeArq,
                    "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error("Erro na gravação do arquivo: " + nomeArq);
                log.Debug(ex, "Exceção");
                return null;
            }
            return nomeArq;
        }

        /**
         * Nome do arquivo por ID no diretório de resultados, como em ResultadoTXT.gravaResultadoTXT:
         * [tipo_]id[_data] ou a data, com "(n)" para não substituir um arquivo existente
         */
        internal static string nomeArquivo(GravacaoResultados gravacao, Resultado resultado, string extensao)
        {
            string nome = gravacao.diretorioResultados;
            // With no configured directory, a resultados folder beside the executable is used if
            // it exists, otherwise the executable's own folder.
            if (String.IsNullOrEmpty(nome))
            {
                nome = Path.GetDirectoryName(Application.ExecutablePath) + "\\resultados";
                if (!Directory.Exists(nome)) nome = Path.GetDirectoryName(Application.ExecutablePath);
            }
            // The warning does not stop the method; the name is still built and returned.
            if (!Utils.IsDirectoryWritable(nome))
                MessageBox.Show("Não é possível escrever no diretório selecionado. Isso pode ser causado " +
                    "pela ausência de permissão de escrita do Windows para o usuário atual nesse diretório, ou " +
                    "pelo bloqueio de um antivírus.", "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);

            nome += "\\";
            // Without an ID the name is only the dd-MM-yyyy-HH-mm-ss timestamp. With one it is
            // [tipo_]id[_timestamp], with the ID passed through Utils.nomeArquivo.
            if (String.IsNullOrEmpty(resultado.id))
                nome += resultado.data.ToString("dd-MM-yyyy-HH-mm-ss");
            else
            {
                if (gravacao.tipoNome) nome += resultado.tipoEquipamento + "_";
                nome += Utils.nomeArquivo(resultado.id);
                if (gravacao.dataHoraNome) nome += "_" + resultado.data.ToString("dd-MM-yyyy-HH-mm-ss");
            }
            string nomeArq = nome + extensao;
            // Suffixes start at 2: if name.csv exists, name(2).csv is tried, then name(3).csv,
            // until a free name is found.
            for (int n = 2; File.Exists(nomeArq); n++)
                nomeArq = nome + "(" + n.ToString() + ")" + extensao;
            return nomeArq;
        }

        /**
         * Cabeçalho e uma linha por medida, na ordem dos ensaios (1 a 4; HP, GB, IR, LC, TF na mesma ordem)
         */
        internal static List<string[]> tabela(Resultado resultado, byte testador)
        {
            List<string[]> linhas = new List<string[]>();
            linhas.Add(new string[] { "Data e hora", "Identificação", "Operador", "Tipo de equipamento", "Referência",
                "Ensaio", "Medida", "Leitura 1", "Leitura 2", "Leitura 3", "Leitura 4", "Leitura 5", "Resultado", "Resultado final" });
            string final = resultado.resultadoFinal ? "APROVADO" : "REPROVADO";
            // pe follows the testador argument, while lgi and hg follow the model stored in the
            // result. pe sets the GB current unit and blanks the IR voltage, lgi switches LC and
            // TF to the single-reading format, and hg picks the alternative HP and GB titles.
            bool pe = (testador == Constantes.TESTADOR_PE701M) || (testador == Constantes.TESTADOR_PE702);
            bool lgi = (resultado.testador == Constantes.TESTADOR_PE701M) || (resultado.testador == Constantes.TESTADOR_PE702);
            bool hg = (resultado.testador == Constantes.TESTADOR_5350) || (resultado.testador == Constantes.TESTADOR_5360) || (resultado.testador == Constantes.TESTADOR_56);
            // Measurement number shared by all tests, so the second test continues where the first
            // stopped; the LC supply row takes no number.
            int numero = 1;

            // Acrescenta uma linha com as leituras completadas até 5 colunas
            Action<string, string, string, string[]> linha = (ensaio, medida, texto, leituras) =>
            {
                // Each row has 14 columns: five identifying fields, test, measurement, five
                // reading slots, result text and the overall verdict. Readings are copied from
                // column 7, so {"1500V", "2mA"} fill Leitura 1 and 2 and leave 3 to 5 empty.
                string[] l = { resultado.data.ToString(), resultado.id, resultado.operador, resultado.tipoEquipamento, resultado.referencia,
                    ensaio, medida, "", "", "", "", "", texto, final };
                Array.Copy(leituras, 0, l, 7, leituras.Length);
                linhas.Add(l);
            };

            // A test is emitted only if its ordem is between 1 and 4, and tests sharing a position
            // come out in HP, GB, IR, LC, TF order. Only the first quantMedidas entries of each
            // medidas array are used.
            for (int ordem = 1; ordem <= 4; ordem++)
            {
                // Result codes above 2 are clamped to index 2 of the text table, so any larger
                // code prints the same text as 2.
                if (resultado.ordemHP == ordem)
                    foreach (ResultadoMedidaHP m in resultado.resultadoHP.medidas.Take(resultado.resultadoHP.quantMedidas))
                        linha(hg ? "Tensão suportável" : "Rigidez dielétrica", (numero++).ToString(), HPResultado.texto[Math.Min(m.resultado, 2)],
                            new string[] { m.v.ToString() + "V", (m.i <= Definicoes.CORRENTE_MAX.HP ? m.i.ToString() : "SUP ") + "mA" });
                if (resultado.ordemGB == ordem)
                    foreach (ResultadoMedidaGB m in resultado.resultadoGB.medidas.Take(resultado.resultadoGB.quantMedidas))
                        linha(hg ? "Continuidade de aterramento" : "Resistência de aterramento", (numero++).ToString(), GBResultado.texto[Math.Min(m.resultado, 2)],
                            new string[] { m.i.ToString() + (pe ? "mA" : "A"), (m.r < Constantes.SUPER ? m.r.ToString() : "SUP ") + "mR" });
                if (resultado.ordemIR == ordem)
                    foreach (ResultadoMedidaIR m in resultado.resultadoIR.medidas.Take(resultado.resultadoIR.quantMedidas))
                        linha("Resistência de isolação", (numero++).ToString(), IRResultado.texto[Math.Min(m.resultado, 2)],
                            new string[] { Utils.RIR2string(m.r), pe ? "" : m.v.ToString() + "V" });
                if (resultado.ordemLC == ordem)
                {
                    ResultadoLC lc = resultado.resultadoLC;
                    // The supply row is written only for non-PE results. It holds three phase
                    // voltages when phases 2 and 3 were read (not SUPER), otherwise only vAlim.
                    if (!lgi)
                    {
                        if ((lc.vAlimF2 != Constantes.SUPER) && (lc.vAlimF3 != Constantes.SUPER))
                            linha("Corrente de fuga", "Alimentação", "", new string[] { lc.vAlim + "V", lc.vAlimF2 + "V", lc.vAlimF3 + "V" });
                        else
                            linha("Corrente de fuga", "Alimentação", "", new string[] { lc.vAlim + "V" });
                    }
                    foreach (ResultadoMedidaLC m in lc.medidas.Take(lc.quantMedidas))
                    {
                        string medida = (numero++).ToString();
                        if (lgi)
                            linha("Corrente de fuga", medida, LCResultado.texto[Math.Min(m.resultado, 2)],
                                new string[] { (m.ifuga <= Definicoes.CORRENTE_MAX.LC_GERAL ? m.ifuga.ToString() : "SUP") + " uA" });
                        else
                        {
                            // Uma linha para CA e outra para CC, cada uma com seu resultado
                            linha("Corrente de fuga", medida, LCResultado.texto[Math.Min((int)m.resultadoCA, 2)],
                                new string[] { (m.ifugaCA <= Definicoes.CORRENTE_MAX.LC_CA ? m.ifugaCA.ToString() : "SUP") + " uA CA" });
                            linha("Corrente de fuga", medida, LCResultado.texto[Math.Min((int)m.resultadoCC, 2)],
                                new string[] { (m.ifugaCC <= Definicoes.CORRENTE_MAX.LC_CC ? m.ifugaCC.ToString() : "SUP") + " uA CC" });
                        }
                    }
                }
                if (resultado.ordemTF == ordem)
                    foreach (ResultadoMedidaTF m in resultado.resultadoTF.medidas.Take(resultado.resultadoTF.quantMedidas))
                    {
                        string[] leituras;
                        // PE results get voltage and i_p, with i_p in A under CORRENTE control or
                        // in VA otherwise; other models fill all five reading columns.
                        if (lgi)
                            leituras = new string[] { m.v.ToString("F1") + "V",
                                resultado.resultadoTF.formaControle == TFFormaControle.CORRENTE ? m.i_p.ToString("F3") + "A" : m.i_p.ToString() + "VA" };
                        else
                            leituras = new string[] { m.v.ToString("F1") + "V", m.i.ToString("F3") + "A", m.pap + "VA", m.pat + "W", "FP=" + m.fp.ToString("F2") };
                        linha("Ensaio funcional", (numero++).ToString(), TFResultado.texto[m.resultado], leituras);
                    }
            }
            return linhas;
        }
    }
}
