/*
 * Runs the CONTROLADOR Form1 end to end on plans written as XML. secao and plano assemble the .ens
 * text, prepara writes it to ensaios/ with an rsc/config that selects it, and roda opens the form,
 * clicks INICIA and pumps messages in espera until the run ends. Windows the run opens are
 * answered by a timer callback, by default inicia, which a test can replace to type data, cancel,
 * redo or stop. Results are checked in the output text, the counters and the report files; the
 * Carrega tests instead check the fields of a ConfigEnsaio loaded straight from the XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CONTROLADOR;
using Xunit;

namespace Testes
{
    // Planos (.ens) gravados como os salva*XML do editor, escolhidos e rodados pela janela sobre o
    // testador simulado (GB lê 50 mR, LC 100 uA CA e 10 uA CC, IR o meio de r_min..r_max, TF 95% do vlim).
    public class EnsaioTestes
    {
        /// <summary>
        /// With the simulated 50 mR reading inside 0..100, this GB measure passes, so tests that
        /// use it can isolate other behaviour.
        /// </summary>
        const string GB = "corrente=25 rMax=100 rMin=0 tempo=1 freq=60";
        /// <summary>
        /// The simulated 100 uA CA and 10 uA CC both fall inside 0..500, so this LC measure passes
        /// too.
        /// </summary>
        const string LC = "s1=True s5=False s7=False s9=False s10=False s12=False s13=False dmt1=0 dmt2=0 tempo1=1 tempo2=1 caMax=500 ccMax=500 caMin=0 ccMin=0 sf1=True sf2=True sf3=True";

        // "campo=valor ..." como elementos
        static string elementos(string campos)
        {
            // Example: "tempo=1 freq=60" becomes <tempo>1</tempo><freq>60</freq>, and an empty
            // string gives no elements; values cannot contain spaces, and anything after a second
            // = in a pair is dropped.
            return string.Concat(campos.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(c => c.Split('=')).Select(c => "<" + c[0] + ">" + c[1] + "</" + c[0] + ">"));
        }

        // ensaioXX: ordem, quant, campos da seção e as medidas com os campos comuns (preencheXML)
        static string secao(string xx, int ordem, string camposSecao, params string[] medidas)
        {
            // quant is the number of measures passed in, so a section with no measures gets quant
            // 0.
            string s = "<ensaio" + xx + "><ordem>" + ordem + "</ordem><quant>" + medidas.Length + "</quant>" + elementos(camposSecao);
            // numero is zero-based and observacao one-based: for xx = GB the second measure gets
            // numero 1 and observacao GB2, and every measure gets instrucao Ligue GB.
            for (int i = 0; i < medidas.Length; i++)
                s += "<medida" + xx + "><numero>" + i + "</numero><inicioAuto>False</inicioAuto><instrucao>Ligue " + xx + "</instrucao><imagem />"
                    + "<observacao>" + xx + (i + 1) + "</observacao>" + elementos(medidas[i]) + "</medida" + xx + ">";
            return s + "</ensaio" + xx + ">";
        }

        /// <summary>
        /// refazer is written as True or False by bool.ToString; the single-file name ends in .csv
        /// only for CSV_UNICO, so TXT_UNICO gives res/unico.txt, and every format uses res as the
        /// results directory.
        /// </summary>
        static string plano(byte testador, string secoes, int formato = TipoOpcaoGravacao.TXT_ID, bool refazer = false)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><configEnsaio><geral><testador>" + testador + "</testador><hgiIR>True</hgiIR>"
                + "<refazReprovadas>" + refazer + "</refazReprovadas><abrirIDAuto>False</abrirIDAuto><modelo>Lavadora</modelo><referencia>NBR 1</referencia>"
                + "<scanner>False</scanner><tipoPA>BF</tipoPA><ClasseProt>I</ClasseProt><Rede>EIP</Rede></geral>" + secoes
                + "<resultados>" + elementos("opcaoGravacao=" + formato + " arquivoResultados=res/unico" + (formato == TipoOpcaoGravacao.CSV_UNICO ? ".csv" : ".txt")
                + " diretorioResultados=res pdfMostraConfig=True pdfMostraInstru=True pdfMostraResponsavel=False pdfImprime=False excelAbre=False excelPDF=False tipoNome=False dataHoraNome=False")
                + "<arquivoModeloExcel /><excelImpressora /></resultados></configEnsaio>";
        }

        // O plano em ensaios/, escolhido em rsc/config; dados digitados só a identificação e o lote, se pedidos
        static void prepara(PastaTemporaria pasta, string plano, bool pedeID = false)
        {
            pasta.Escreve("ensaios/plano.ens", plano);
            // pedeID turns on both the identification field and extra field 0, labelled Lote;
            // operator and temperature/humidity stay off, so at most those two data fields are
            // requested.
            pasta.Escreve("rsc/config", "<Configs><arquivo_ensaio>ensaios/plano.ens</arquivo_ensaio><dadosDigitados>"
                + elementos("identificacao=" + pedeID + " operador=False tempumid=False mostra0=" + pedeID + " nome0=Lote") + "</dadosDigitados></Configs>");
            // res is created because the plan sends its results there.
            Directory.CreateDirectory("res");
        }

        // A cada 100 ms responde as janelas abertas além da principal, na thread de cada uma
        static System.Windows.Forms.Timer respondeJanelas(Action<Form> responde)
        {
            // The timer belongs to the test thread and ticks only while that thread pumps
            // messages, as espera and retoma do.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form[] abertas;
                // Copying OpenForms into an array first keeps the loop below from failing when the
                // run thread changes the collection; a change during the copy just skips this
                // tick.
                try { abertas = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { return; }    // a thread do ensaio abriu ou fechou uma janela
                foreach (Form f in abertas)
                    if (!(f is Form1) && f.Visible && !f.IsDisposed)
                        f.BeginInvoke(new Action(() => { if (f.Visible) responde(f); }));
            };
            timer.Start();
            return timer;
        }

        // INICIAR nas telas de instrução, OK nos dados finais, "Sim" nas caixas de mensagem (da thread de testes, Mono)
        static void inicia(Form f)
        {
            if (f is FormInstrucao instrucao)
                instrucao.btnIniciar.PerformClick();
            else if (f is FormFinal final)
                final.btnOK.PerformClick();
            else if (f.GetType().Name == "MessageBoxForm")
                f.DialogResult = DialogResult.Yes;
        }

        // Bombeia as mensagens até o ensaio terminar e devolve o texto de saída
        static string espera(Form1 form, Action durante = null)
        {
            // Two minutes bound a whole run, so a run that never ends fails the assertion instead
            // of hanging the test.
            DateTime limite = DateTime.Now.AddMinutes(2);
            // The body runs at least once, and the loop ends only when btnInicia is enabled and
            // ensaioExecutando is false together.
            do
            {
                Assert.True(DateTime.Now < limite, "o ensaio não terminou");
                Application.DoEvents();
                // durante runs on the test thread between pumps; the STOP and file-copy hooks
                // depend on this.
                durante?.Invoke();
                Thread.Sleep(10);
            }
            while (!form.btnInicia.Enabled || form.ensaioExecutando);
            // One last DoEvents lets messages queued at the end of the run be handled before
            // textoSaida is read.
            Application.DoEvents();
            return form.textoSaida.Text;
        }

        // Abre a janela com o plano escolhido, clica INICIA, responde as janelas do ensaio (INICIAR nas
        // de instrução) e devolve o texto de saída
        static string roda(PastaTemporaria pasta, string plano, Action<Form> responde = null, Action<Form1> durante = null)
        {
            // The timer is created before the form, so the using blocks dispose the form first and
            // stop the timer after it.
            prepara(pasta, plano);
            using (respondeJanelas(responde ?? inicia))
            using (Form1 form = new Form1())
            {
                form.Show();
                form.btnInicia.PerformClick();
                string saida = espera(form, () => durante?.Invoke(form));
                form.Close();
                return saida;
            }
        }

        // Reabre a janela, que oferece retomar o .parcial, e espera o ensaio retomado terminar
        static string retoma()
        {
            using (respondeJanelas(inicia))
            using (Form1 form = new Form1())
            {
                form.Show();
                // The new form offers the .parcial when it opens, and inicia answers it, so the
                // run starts without a click; the loop allows up to 20 s for btnInicia to become
                // disabled.
                DateTime limite = DateTime.Now.AddSeconds(20);
                // If btnInicia never becomes disabled, espera returns after one pass and the
                // caller's assertions see whatever output exists.
                while (form.btnInicia.Enabled && DateTime.Now < limite)
                    Application.DoEvents();
                string saida = espera(form);
                form.Close();
                return saida;
            }
        }

        static string ultimoArquivo(string saida)
        {
            // Takes the last line that starts with the 24-character prefix Resultados gravados em:
            // and keeps the rest as the path, with backslashes turned into slashes; Last throws if
            // there is no such line.
            return saida.Split('\n').Last(l => l.StartsWith("Resultados gravados em: ")).Substring(24).Replace('\\', '/');
        }

        [Fact]
        public void PlanoEscolhidoRodaAteOVeredictoEGravaORelatorio()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                // pedeID is true, so the data form asks for the identification and the Lote; with
                // TXT_ID the report is named after the identification, hence res/A7.txt.
                prepara(pasta, plano(Testador.HGI7000,
                    secao("HP", 1, "", "tempo=1 tempoS=1 tempoD=1 freq=60 tensao=1000 tensaoInicial=500 tensaoFinal=500 corrente=5 correnteMin=1")
                    + secao("GB", 2, "", GB) + secao("LC", 3, "alimMax=240 alimMin=200 modTrif=False", LC)
                    + secao("IR", 4, "", "tensao=500 tempo=1 r_max=4000000 r_min=100 scanner0=0 scanner1=0 scanner2=0 scanner3=0")), true);
                // The callback reads cancela on every answer, so setting it later changes how the
                // second run is handled.
                bool cancela = false;
                using (respondeJanelas(f =>
                {
                    if (f is FormDadosDigitados dados)
                    {
                        dados.textBoxID.Text = "A7";
                        dados.textBoxValor[0].Text = "L9";
                        dados.btnOK.PerformClick();
                    }
                    else if (cancela && f is FormInstrucao instrucao)
                        instrucao.btnCancelar.PerformClick();
                    else inicia(f);
                }))
                using (Form1 form = new Form1())
                {
                    form.Show();
                    // The combo shows the plan chosen in rsc/config.
                    Assert.Equal("plano.ens", form.comboBoxEnsaios.Text);
                    form.btnInicia.PerformClick();
                    string saida = espera(form);

                    Assert.Contains("Resultado final - APROVADO", saida);
                    // After one approved run the counters read: 1 performed, 1 approved, 0
                    // rejected.
                    Assert.Equal(new[] { "1", "1", "0" }, new[] { form.textBoxEnsaiosRealizados.Text, form.textBoxAprovados.Text, form.textBoxReprovados.Text });
                    string relatorio = File.ReadAllText("res/A7.txt");
                    Assert.Contains("Identificação do equipamento sob teste: A7", relatorio);
                    Assert.Contains("Lote: L9", relatorio);
                    Assert.Contains("Resultado final: APROVADO", relatorio);
                    Assert.Equal(Color.Green, form.labelResultadoFinal.BackColor);

                    // o ensaio seguinte, cancelado, começa sem o veredicto do anterior
                    cancela = true;
                    // The second run is cancelled at its first instruction screen; the label must
                    // then be empty and no longer green from the earlier verdict.
                    form.btnInicia.PerformClick();
                    Assert.Contains("ENSAIO CANCELADO", espera(form));
                    Assert.Equal("", form.labelResultadoFinal.Text);
                    Assert.NotEqual(Color.Green, form.labelResultadoFinal.BackColor);
                    form.Close();
                }
            }
        }

        // Roda o plano apertando STOP uma vez, assim que ele se habilita
        static string rodaComUmStop(PastaTemporaria pasta, string plano)
        {
            // parou keeps durante from clicking STOP a second time, since durante runs on every
            // pump of espera.
            bool parou = false;
            return roda(pasta, plano, null, form =>
            {
                if (!parou && form.btnStop.Enabled)
                {
                    parou = true;
                    form.btnStop.PerformClick();
                }
            });
        }

        [Fact]
        public void StopInterrompeAMedidaQueSeRefaz()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                // With GB alone, the interrupted measure is redone and still passes.
                string saida = rodaComUmStop(pasta, plano(Testador.HGI7000, secao("GB", 1, "", GB)));

                Assert.Contains("Medida interrompida", saida);
                Assert.Contains("Resultado final - APROVADO", saida);
            }
        }

        [Fact]
        public void StopNaLeituraDaAlimentacaoCancelaOEnsaio()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                // STOP pressed while the LC supply is read cancels the whole run instead of
                // redoing the measure.
                string saida = rodaComUmStop(pasta, plano(Testador.HGI7000, secao("LC", 1, "alimMax=240 alimMin=200 modTrif=False", LC)));

                Assert.Contains("Medida interrompida", saida);
                Assert.Contains("ENSAIO CANCELADO", saida);
            }
        }

        [Fact]
        public void MedidaReprovadaSeRefazQuandoOPlanoPede()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                Form vista = null;
                int perguntas = 0;
                // rMax 40 is below the simulated 50 mR, so the measure fails and, with refazer
                // true, a FormRefazer appears.
                string saida = roda(pasta, plano(Testador.HGI7000, secao("GB", 1, "", "corrente=25 rMax=40 rMin=0 tempo=1 freq=60"), refazer: true), f =>
                {
                    if (f is FormRefazer refazer)
                    {
                        // vista counts distinct FormRefazer instances, since the timer may answer
                        // the same form on several ticks; the first is answered with Refazer and
                        // the second with Continuar.
                        if (f != vista) { vista = f; perguntas++; }
                        (perguntas == 1 ? refazer.btnRefazer : refazer.btnContinuar).PerformClick();
                    }
                    else inicia(f);
                });

                // Two result lines for Medida1, one per attempt, and the failure stands.
                Assert.Equal(2, saida.Split('\n').Count(l => l.Contains("Resultado Medida1")));
                Assert.Contains("Resultado final - REPROVADO", saida);
            }
        }

        [Fact]
        public void EnsaioInterrompidoSeRetomaNoInicio()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                Form vista = null;
                int telas = 0;
                // cancela na tela da segunda medida: fica o .parcial com a primeira feita
                string saida = roda(pasta, plano(Testador.HGI7000, secao("GB", 1, "", GB, GB)), f =>
                {
                    // telas counts distinct forms in the same way; every window here is cast to
                    // FormInstrucao, so any other window would throw InvalidCastException in the
                    // callback. The first screen is started and the second cancelled.
                    if (f != vista) { vista = f; telas++; }
                    (telas == 1 ? ((FormInstrucao)f).btnIniciar : ((FormInstrucao)f).btnCancelar).PerformClick();
                });
                Assert.Contains("ENSAIO CANCELADO", saida);
                // Single checks that exactly one .parcial was left behind.
                string parcial = Directory.GetFiles("resultados/parciais").Single();

                // The resumed run finishes both measures: the report must hold two approved
                // measure lines, and the .parcial must be gone.
                saida = retoma();
                Assert.Contains("Resultado final - APROVADO", saida);
                Assert.Equal(2, File.ReadAllLines(ultimoArquivo(saida)).Count(l => l.Contains("APROVADO") && l.Contains("Medida")));
                Assert.False(File.Exists(parcial));
            }
        }

        [Fact]
        public void EnsaioInterrompidoDepoisDaUltimaMedidaSeRetomaNoRelatorio()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                // copia o .parcial quando a duração média é escrita (etapa da ordem 4 concluída, relatório ainda
                // não gravado), na thread de testes enquanto a do ensaio espera o Invoke. Sem os dados finais:
                // o FormFinal abre na thread do ensaio e a caixa de texto dele disputa com a thread de testes o
                // caret único do driver X11 do Mono (XplatUIX11.Caret), o que derruba o processo (SIGSEGV em XDrawLine).
                bool ligado = false;
                // The GB section has order 4; durante hooks TextChanged on the first pump after
                // the click.
                roda(pasta, plano(Testador.HGI7000, secao("GB", 4, "", GB)), null, form =>
                {
                    if (ligado) return;
                    // ligado limits the hook to one subscription; each text change overwrites
                    // interrompido with the current .parcial, so the copy kept is the one from the
                    // last change.
                    ligado = true;
                    form.textBoxDuracaoMedia.TextChanged += (s, e) =>
                        File.Copy(Directory.GetFiles("resultados/parciais").Single(), "interrompido", true);
                });
                // Putting the copy back after the run leaves a .parcial whose last stage is
                // complete, which retoma must carry through to the report and an approved verdict.
                File.Move("interrompido", "resultados/parciais/x.parcial");

                Assert.Contains("Resultado final - APROVADO", retoma());
            }
        }

        [Theory]
        [InlineData(TipoOpcaoGravacao.TXT_ID, ".txt", "Resultado final: APROVADO")]
        [InlineData(TipoOpcaoGravacao.TXT_UNICO, "res/unico.txt", "Resultado final: APROVADO")]
        [InlineData(TipoOpcaoGravacao.PDF_ID, ".pdf", "%PDF")]
        [InlineData(TipoOpcaoGravacao.CSV_ID, ".csv", "APROVADO")]
        [InlineData(TipoOpcaoGravacao.CSV_UNICO, "res/unico.csv", "APROVADO")]
        [InlineData(TipoOpcaoGravacao.EXCEL_ID, ".xlsx", "PK")]
        public void RelatorioGravadoNoFormatoDoPlano(int formato, string fim, string conteudo)
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                // ID formats are checked only by extension; single-file formats are checked by the
                // full res/unico path that plano writes.
                string arquivo = ultimoArquivo(roda(pasta, plano(Testador.HGI7000, secao("GB", 1, "", GB), formato)));

                Assert.EndsWith(fim, arquivo);
                // Binary formats are checked by their leading signature text, %PDF for PDF and PK
                // for the zipped xlsx; ReadAllText keeps those ASCII bytes readable.
                Assert.Contains(conteudo, File.ReadAllText(arquivo));
            }
        }

        // Textos das páginas de um PDF do PdfSharpCore, cada um com "está entre as pontas de uma borda
        // esquerda (x = 50) das tabelas da página": as strings de glifos <...> Tj de cada BT..ET, traduzidas
        // pelos mapas ToUnicode das fontes, na altura somada dos Td
        static List<Tuple<string, bool>> textosPDF(string arquivo)
        {
            // This encoding maps each byte to one char and back, so stream bodies cut out of the
            // text can be turned back into their exact bytes for inflating.
            Encoding bytes = Encoding.GetEncoding(28591);
            Dictionary<string, char> glifos = new Dictionary<string, char>();
            List<string> paginas = new List<string>();
            // The lazy match takes each stream body up to the first endstream that follows it.
            foreach (Match m in Regex.Matches(bytes.GetString(File.ReadAllBytes(arquivo)), "stream\\r?\\n(.*?)endstream", RegexOptions.Singleline))
            {
                string fluxo = m.Groups[1].Value;
                // A zlib stream starts with a two-byte header whose first byte reads as x;
                // Substring(2) drops the header so DeflateStream, which expects raw deflate data,
                // can inflate the rest.
                if (fluxo.StartsWith("x"))
                    using (var r = new StreamReader(new DeflateStream(new MemoryStream(bytes.GetBytes(fluxo.Substring(2))), CompressionMode.Decompress), bytes))
                        fluxo = r.ReadToEnd();
                // ToUnicode entries of the form <glyph><glyph><code> map the first glyph id to one
                // char; entries from all streams go into one dictionary before any page is read,
                // so glyph ids are shared across fonts.
                foreach (Match g in Regex.Matches(fluxo, "<(\\w{4})><\\w{4}><(\\w{4})>"))
                    glifos[g.Groups[1].Value] = (char)Convert.ToInt32(g.Groups[2].Value, 16);
                // Only streams that contain a Tj operator count as pages.
                if (fluxo.Contains(" Tj")) paginas.Add(fluxo);
            }
            List<Tuple<string, bool>> textos = new List<Tuple<string, bool>>();
            foreach (string p in paginas)
            {
                // A left border is a moveto/lineto pair at x = 50 at the start of a line; for
                // example 50 700 m 50 600 l yields {700, 600}, with the first value as the upper
                // end.
                var bordas = Regex.Matches(p, "(?m)^50 ([\\d.]+) m\\s*50 ([\\d.]+) l").Cast<Match>()
                    .Select(b => new[] { double.Parse(b.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(b.Groups[2].Value, CultureInfo.InvariantCulture) }).ToList();
                double y = 0;
                // BT resets y to zero and each Td adds the operand just before it, its vertical
                // offset, so y is the sum of the moves inside the current text object.
                foreach (Match t in Regex.Matches(p, "\\bBT\\b|(-?[\\d.]+) Td|<([0-9A-F\\s]+)> Tj"))
                    if (t.Value == "BT") y = 0;
                    else if (t.Groups[1].Success) y += double.Parse(t.Groups[1].Value, CultureInfo.InvariantCulture);
                    else
                    {
                        string hex = Regex.Replace(t.Groups[2].Value, "\\s", "");
                        // The hex string is split into four-digit glyph ids and translated, and a
                        // glyph missing from the map throws KeyNotFoundException. The flag is true
                        // when y lies within any border, e.g. y = 650 inside {700, 600}.
                        textos.Add(Tuple.Create(string.Concat(Enumerable.Range(0, hex.Length / 4).Select(i => glifos[hex.Substring(i * 4, 4)])),
                            bordas.Any(b => y <= b[0] && y >= b[1])));
                    }
            }
            return textos;
        }

        // PDF com a configuração de muitas medidas de TF (HG371+TF371): cada texto fica dentro da borda do seu
        // bloco (e o bloco inteiro na página), fora o título e o rodapé; os limites da potência ativa e da aparente
        [Fact]
        public void PDFDoTFComConfiguracaoCabeNasBordas()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                // vmin = vmax = 95 matches the simulated 95% of vlim 100, and imin = imax = 1 pins
                // the current.
                string medida = "tomada=1 vlim=100 ilim=2 tempo=1 vmin=95 vmax=95 imin=1 imax=1 papmin=10 papmax=1000 patmin=5 patmax=900 fpmin=0 fpmax=1";
                // Forty identical measures make a long configuration, and each of its blocks must
                // stay inside its own border.
                prepara(pasta, plano(Testador.HG371TF371, secao("TF", 1, "", Enumerable.Repeat(medida, 40).ToArray()), TipoOpcaoGravacao.PDF_ID));
                using (Form1 form = new Form1())
                {
                    ConfigEnsaio ensaio = new ConfigEnsaio();
                    ensaio.carregaXML("ensaios/plano.ens");
                    // The PDF is built straight from the loaded plan and a new Resultado, without
                    // a run through the form, and gravaResultadoPDF returns the file's path.
                    List<Tuple<string, bool>> textos = textosPDF(new ResultadoPDF(form, ensaio, new Resultado(form, ensaio)).gravaResultadoPDF());

                    Assert.Equal(40, textos.Count(t => t.Item1 == "Aprovado"));
                    // Every text except the title and the Pág footers must lie inside a left
                    // border; the failing text is named in the message.
                    Assert.All(textos.Where(t => t.Item1 != "Ensaio de segurança elétrica" && !t.Item1.StartsWith("Pág ")), t => Assert.True(t.Item2, t.Item1));
                    // patmin/patmax 5 and 900 must print as active power and papmin/papmax 10 and
                    // 1000 as apparent power, so swapping the two pairs fails.
                    Assert.Contains(textos, t => t.Item1 == "Pot. ativa: 5W a 900W  Pot. aparente: 10VA a 1000VA");
                }
            }
        }

        // O veredicto de cada etapa com a leitura simulada no limite e além dele
        [Theory]
        [InlineData(Testador.HGI7000, "HP", "", "tempo=1 tempoS=1 tempoD=1 freq=60 tensao=1000 tensaoInicial=500 tensaoFinal=500 corrente=1 correnteMin=1", true)]
        [InlineData(Testador.HGI7000, "HP", "", "tempo=1 tempoS=1 tempoD=1 freq=60 tensao=1000 tensaoInicial=500 tensaoFinal=500 corrente=1.0005 correnteMin=1.0005", false)]
        [InlineData(Testador.HGI7000, "GB", "", "corrente=25 rMax=50 rMin=50 tempo=1 freq=60", true)]
        [InlineData(Testador.HGI7000, "GB", "", "corrente=25 rMax=49 rMin=0 tempo=1 freq=60", false)]
        [InlineData(Testador.HGI7000, "GB", "", "corrente=25 rMax=100 rMin=51 tempo=1 freq=60", false)]
        [InlineData(Testador.HGI7000, "IR", "", "tensao=500 tempo=1 r_max=1000 r_min=1000", true)]
        [InlineData(Testador.HGI7000, "IR", "", "tensao=500 tempo=1 r_max=999 r_min=1000", false)]
        [InlineData(Testador.HGI7000, "LC", "alimMax=240 alimMin=200 modTrif=False", "s1=True dmt1=0 dmt2=0 tempo1=1 tempo2=1 caMax=100 ccMax=10 caMin=100 ccMin=10", true)]
        [InlineData(Testador.HGI7000, "LC", "alimMax=240 alimMin=200 modTrif=False", "s1=True dmt1=0 dmt2=0 tempo1=1 tempo2=1 caMax=99 ccMax=10 caMin=0 ccMin=0", false)]
        [InlineData(Testador.HGI7000, "LC", "alimMax=240 alimMin=200 modTrif=False", "s1=True dmt1=0 dmt2=0 tempo1=1 tempo2=1 caMax=500 ccMax=500 caMin=0 ccMin=11", false)]
        [InlineData(Testador.HG371TF371, "TF", "", "tomada=1 vlim=100 ilim=2 tempo=1 vmin=95 vmax=95 imin=1 imax=1 papmin=0 papmax=1000 patmin=0 patmax=1000 fpmin=0 fpmax=1", true)]
        [InlineData(Testador.HG371TF371, "TF", "", "tomada=1 vlim=100 ilim=2 tempo=1 vmin=96 vmax=200 imin=0 imax=10 papmin=0 papmax=1000 patmin=0 patmax=1000 fpmin=0 fpmax=1", false)]
        [InlineData(Testador.LGI2000, "LC", "", "metodo=0 local=0 tempo1=1 tempo2=1 i_max=100 i_min=100", true)]
        [InlineData(Testador.LGI2000, "LC", "", "metodo=0 local=0 tempo1=1 tempo2=1 i_max=99 i_min=0", false)]
        [InlineData(Testador.LGI2000, "TF", "formaControle=1", "tempo=1 v_max=95 v_min=95 i_max=1 i_min=1 p_max=0 p_min=0 limite_pi=2 limite_v=100", true)]
        public void VeredictoDaEtapaNoLimiteEAlem(byte testador, string etapa, string camposSecao, string medida, bool aprovado)
        {
            // Boundary cases against the simulated readings: GB with rMin = rMax = 50 passes at 50
            // mR, and rMax 49 or rMin 51 fails; IR reads the middle of 1000..1000 and passes, but
            // r_max 999 below r_min fails; LC passes with caMin = caMax = 100 and fails at caMax
            // 99 or ccMin 11; TF reads 95 V for vlim 100, passing at 95..95 and failing from vmin
            // 96. The limits are inclusive.
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                string saida = roda(pasta, plano(testador, secao(etapa, 1, camposSecao, medida)));

                Assert.Contains("Resultado final - " + (aprovado ? "APROVADO" : "REPROVADO"), saida);
            }
        }

        static ConfigEnsaio carrega(string plano)
        {
            // The temporary folder is disposed once carregaXML returns, so the returned
            // ConfigEnsaio must not need the file afterwards.
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                pasta.Escreve("plano.ens", plano);
                ConfigEnsaio ensaio = new ConfigEnsaio();
                ensaio.carregaXML("plano.ens");
                return ensaio;
            }
        }

        [Fact]
        public void CarregaPlanoDaFamiliaHGI7000()
        {
            // HP has order 2, GB order 1 with two measures, LC order 3 with s5, sf2 and dmt1
            // changed from the LC constant, and IR order 4; the format is PDF and refazer is true.
            ConfigEnsaio e = carrega(plano(Testador.HGI7000,
                secao("HP", 2, "", "tempo=3 tempoS=4 tempoD=5 freq=50 tensao=1500 tensaoInicial=600 tensaoFinal=700 corrente=2.5 correnteMin=0.5")
                + secao("GB", 1, "", "corrente=25 rMax=100 rMin=10 tempo=2 freq=60", "corrente=10 rMax=80 rMin=0 tempo=2 freq=50")
                + secao("LC", 3, "alimMax=240 alimMin=200 modTrif=True", LC.Replace("s5=False", "s5=True").Replace("sf2=True", "sf2=False").Replace("dmt1=0", "dmt1=2"))
                + secao("IR", 4, "", "tensao=500 tempo=6 r_max=4000000 r_min=2000 scanner0=3 scanner1=0 scanner2=0 scanner3=9"), TipoOpcaoGravacao.PDF_ID, true));

            // There is no TF section, so ordemTF reads 0.
            Assert.Equal(new byte[] { Testador.HGI7000, 2, 1, 3, 4, 0 }, new[] { e.testador, e.ordemHP, e.ordemGB, e.ordemLC, e.ordemIR, e.ordemTF });
            // Model, reference, scanner and the PA, class and rede strings come from plano's fixed
            // geral part; refazer true becomes opcaoRefazerReprovadas.
            Assert.Equal(new object[] { "Lavadora", "NBR 1", true, false, "BF", "I", "EIP", TipoOpcaoGravacao.PDF_ID, "res", true },
                new object[] { e.tipo, e.gravacaoResultados.referencia, e.opcaoRefazerReprovadas, e.scanner, e.equipSobTestePA, e.equipSobTesteClasseProt, e.equipSobTesteRede,
                    e.gravacaoResultados.opcaoGravacao, e.gravacaoResultados.diretorioResultados, e.gravacaoResultados.PDFmostraConfig });
            ConfigMedidaHP hp = e.configHP.medidas.Single();
            Assert.Equal(new object[] { 1500, 600, 700, 3, 4, 5, 50, 2.5, 0.5, "Ligue HP", "HP1" },
                new object[] { hp.v, hp.vI, hp.vF, hp.tempo, hp.tempoS, hp.tempoD, hp.freq, hp.iMax, hp.iMin, hp.instrucao, hp.observacao });
            Assert.Equal(2, e.configGB.num_medidas);
            // In the second GB measure, corrente 10 reads back as the double 10.0 and freq as 50.
            Assert.Equal(new object[] { 10.0, 80, 0, 50 }, new object[] { e.configGB.medidas[1].i, e.configGB.medidas[1].r_max, e.configGB.medidas[1].r_min, e.configGB.medidas[1].freq });
            ConfigMedidaLC lc = e.configLC.medidas.Single();
            // The changed LC tags read back as S5 true, SF2 false and DMT1 2, and CAmax as the
            // decimal 500m.
            Assert.Equal(new object[] { 240, 200, true, true, true, false, 2, 500m },
                new object[] { e.configLC.valimMax, e.configLC.valimMin, e.configLC.temModTrif, lc.S1, lc.S5, lc.SF2, lc.DMT1, lc.CAmax });
            ConfigMedidaIR ir = e.configIR.medidas.Single();
            // Assert.Equal compares the boxed values with Equals, so each expected literal must
            // carry the field's exact type: 4000000u for a uint, (byte)3 and (byte)9 for the
            // scanner entries from scanner0 and scanner3.
            Assert.Equal(new object[] { 500, 6, 4000000u, 2000u, (byte)3, (byte)9 }, new object[] { ir.tensao, ir.tempo, ir.r_max, ir.r_min, ir.scanner[0], ir.scanner[3] });
        }

        [Fact]
        public void CarregaPlanoDaFamiliaHG371()
        {
            // HG371 plans use tensaoMinima and tensaoMaxima for HP, which read into vMin and vMax,
            // and their GB measure has no freq.
            ConfigEnsaio e = carrega(plano(Testador.HG371TF371,
                secao("HP", 1, "", "tempo=60 tensaoMinima=1200 tensaoMaxima=1300 corrente=5 correnteMin=0.5")
                + secao("GB", 2, "", "corrente=10 rMax=100 rMin=5 tempo=3")
                + secao("TF", 3, "", "tomada=2 vlim=250 ilim=10.5 tempo=5 vmin=200 vmax=240 imin=1 imax=8 papmin=10 papmax=900 patmin=5 patmax=800 fpmin=0.5 fpmax=1")));

            // LC and IR have no section and read order 0.
            Assert.Equal(new byte[] { 1, 2, 3, 0, 0 }, new[] { e.ordemHP, e.ordemGB, e.ordemTF, e.ordemLC, e.ordemIR });
            ConfigMedidaHP hp = e.configHP.medidas.Single();
            Assert.Equal(new object[] { 1200, 1300, 60, 5.0, 0.5 }, new object[] { hp.vMin, hp.vMax, hp.tempo, hp.iMax, hp.iMin });
            Assert.Equal(new object[] { 100, 5 }, new object[] { e.configGB.medidas[0].r_max, e.configGB.medidas[0].r_min });
            ConfigMedidaTF tf = e.configTF.medidas.Single();
            // TF tags map to differently named fields: vlim to limite_v, ilim to limite_pi, papmin
            // to pap_min, and so on.
            Assert.Equal(new object[] { 2, 250, 10.5, 5, 200.0, 240.0, 1.0, 8.0, 10, 900, 5, 800, 0.5, 1.0 },
                new object[] { tf.tomada, tf.limite_v, tf.limite_pi, tf.tempo, tf.v_min, tf.v_max, tf.i_min, tf.i_max, tf.pap_min, tf.pap_max, tf.pat_min, tf.pat_max, tf.fp_min, tf.fp_max });
        }

        [Fact]
        public void CarregaPlanoDaFamiliaLGI2000()
        {
            // LGI2000 sections use their own tag names, such as r_max, metodo and local, and the
            // TF section carries formaControle.
            ConfigEnsaio e = carrega(plano(Testador.LGI2000,
                secao("GB", 1, "", "tempo=5 r_max=200 r_min=10")
                + secao("LC", 2, "", "metodo=1 local=4 tempo1=2 tempo2=3 i_max=500 i_min=5")
                + secao("TF", 3, "formaControle=1", "tempo=10 v_max=264 v_min=176 i_max=10 i_min=1 p_max=1000 p_min=2 limite_pi=12 limite_v=250")
                + secao("IR", 4, "", "tipo=2 tempo=7 r_max=9000 r_min=100")));

            Assert.Equal(new byte[] { 1, 2, 3, 4 }, new[] { e.ordemGB, e.ordemLC, e.ordemTF, e.ordemIR });
            Assert.Equal(new object[] { 5, 200, 10 }, new object[] { e.configGB.medidas[0].tempo, e.configGB.medidas[0].r_max, e.configGB.medidas[0].r_min });
            ConfigMedidaLC lc = e.configLC.medidas.Single();
            Assert.Equal(new object[] { 1, 4, 2, 3, 500, 5 }, new object[] { lc.metodo, lc.local, lc.tempo1, lc.tempo2, lc.i_max, lc.i_min });
            ConfigMedidaTF tf = e.configTF.medidas.Single();
            // formaControle 1 is read from the TF section's fields, not from a measure.
            Assert.Equal(new object[] { 1, 10, 264.0, 176.0, 10.0, 1.0, 1000, 2, 12.0, 250 },
                new object[] { e.configTF.formaControle, tf.tempo, tf.v_max, tf.v_min, tf.i_max, tf.i_min, tf.p_max, tf.p_min, tf.limite_pi, tf.limite_v });
            ConfigMedidaIR ir = e.configIR.medidas.Single();
            Assert.Equal(new object[] { 2, 7, 9000u, 100u }, new object[] { ir.tipo, ir.tempo, ir.r_max, ir.r_min });
        }
    }
}
