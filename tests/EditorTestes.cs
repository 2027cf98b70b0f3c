/*
 * Tests the editor's Form1 by reaching its private fields and methods through reflection. A plan
 * is built in the controls and in f.ensaio, saved with salvaEnsaioXML, and read into a fresh form
 * with carregarArquivoXML. The two forms are then compared as text snapshots. Modal boxes the
 * editor raises are closed by a WinForms timer that ticks while the modal loop pumps messages. Two
 * tests instead start editor.exe under mono as a separate process and drive its windows through
 * Xlib on the same display: they find a top-level window by its title and then ask it to close, as
 * a window manager would.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using editor;
using Xunit;

namespace Testes
{
    public class EditorTestes
    {
        /// <summary>
        /// Instance members of any visibility, so Campo and Chama reach the form's private controls
        /// and methods as well as its public ones.
        /// </summary>
        const BindingFlags Todos = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        // Roda a ação fechando as janelas modais (caixas de mensagem) que ela abrir; devolve os títulos delas
        internal static List<string> FechaModais(Action acao)
        {
            List<string> titulos = new List<string>();
            // A forms Timer ticks on the thread that created it, and only while that thread pumps
            // messages; that pumping happens inside the modal loop that acao enters, so the tick
            // can close the box on its own thread.
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // Each tick closes at most one modal form because of the break, so boxes shown
                    // one after another are closed one per 100 ms tick, in the order they appear
                    // in titulos.
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal) { titulos.Add(f.Text); f.Close(); break; }
                };
                t.Start();
                // If acao opens no modal form, the list comes back empty; the timer is disposed
                // when the using block ends, so no tick outlives this call.
                acao();
            }
            return titulos;
        }

        // O construtor abre o 1º argumento da linha de comando como ensaio: no testhost ele não é
        // um ensaio e a caixa "Erro de leitura" ficaria aberta
        internal static Form1 NovoForm1()
        {
            Form1 f = null;
            // f is assigned inside the lambda, so the form built while the timer runs is handed
            // back and only the list of titles is dropped.
            FechaModais(() => f = new Form1());
            return f;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt name fails here with
        /// NullReferenceException.
        /// </summary>
        internal static object Campo(Form1 f, string nome) => typeof(Form1).GetField(nome, Todos).GetValue(f);
        /// <summary>
        /// Invoke wraps any exception thrown by the editor method in TargetInvocationException, and
        /// args must match the method's parameters in count and type.
        /// </summary>
        internal static void Chama(Form1 f, string metodo, params object[] args) => typeof(Form1).GetMethod(metodo, Todos).Invoke(f, args);

        // Campos de todas as medidas do ensaio, valores dos controles e linhas das grades
        static string Conteudo(Form1 f)
        {
            // The snapshot follows reflection field order; both sides are Form1 with the same
            // Ensaio type, so the order matches and the two strings compare line for line.
            StringBuilder sb = new StringBuilder();
            foreach (FieldInfo c in typeof(Ensaio).GetFields())
            {
                // Each public field of Ensaio holds one stage configuration; its fields print as
                // stage.field=value, except the list named medidas, which is expanded to one line
                // per measure.
                object etapa = c.GetValue(f.ensaio);
                foreach (FieldInfo ce in etapa.GetType().GetFields())
                {
                    if (ce.Name != "medidas") { sb.Append(c.Name + "." + ce.Name + "=" + ce.GetValue(etapa) + "\n"); continue; }
                    foreach (object m in (IEnumerable)ce.GetValue(etapa))
                    {
                        sb.Append(c.Name + ":");
                        foreach (FieldInfo cm in m.GetType().GetFields())
                            sb.Append(" " + cm.Name + "=" + (cm.GetValue(m) is byte[] b ? string.Join(",", b) : cm.GetValue(m)));
                        sb.Append("\n");
                    }
                }
            }
            // Only controls held in Form1 fields take part; each grid row prints as gridName: cell
            // cell ..., and IdaEVolta searches these lines.
            foreach (FieldInfo c in typeof(Form1).GetFields(Todos))
            {
                object v = c.GetValue(f);
                if (v is DataGridView g)
                    foreach (DataGridViewRow r in g.Rows)
                    {
                        sb.Append(c.Name + ":");
                        // Cell values are turned into text under the current culture; both
                        // snapshots are taken under the same culture inside IdaEVolta.
                        foreach (DataGridViewCell cel in r.Cells) sb.Append(" " + cel.Value);
                        sb.Append("\n");
                    }
                else if (v is CheckBox cb) sb.Append(c.Name + "=" + cb.Checked + "\n");
                else if (v is RadioButton rb) sb.Append(c.Name + "=" + rb.Checked + "\n");
                else if (v is ComboBox co) sb.Append(c.Name + "=" + co.SelectedIndex + "\n");
                else if (v is TextBox || v is NumericUpDown) sb.Append(c.Name + "=" + ((Control)v).Text + "\n");
            }
            return sb.ToString();
        }

        // Grava pelo salvaEnsaioXML do editor, abre num Form1 novo pelo carregarArquivoXML e compara
        static void IdaEVolta(Form1 a, params string[] grades)
        {
            // Every public method whose name starts with atualizaDataGrid is invoked with no
            // arguments, so each must be parameterless; this refills a's grids from its ensaio, so
            // Conteudo(a) lists the measures as grid rows.
            foreach (MethodInfo m in typeof(Form1).GetMethods())
                if (m.Name.StartsWith("atualizaDataGrid")) m.Invoke(a, null);
            string arquivo = Path.Combine(Environment.CurrentDirectory, "plano.ens");
            // gravado numa máquina com vírgula decimal e aberto noutra com ponto
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // The saved culture is restored in finally even when an assertion fails, so other
            // tests on this thread keep it.
            try
            {
                // Under pt-BR a value such as imin = 0.2m would be written as 0,2 if the writer
                // followed the culture; reading it under en-US would then yield a different
                // number, so equality holds only if the file format does not depend on culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                Chama(a, "salvaEnsaioXML", arquivo);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // The second form is built under en-US, so everything it formats follows the
                // reading culture.
                using (Form1 b = NovoForm1())
                {
                    Chama(b, "carregarArquivoXML", arquivo);
                    string lido = Conteudo(b);
                    // Both snapshots are taken under en-US, so any difference comes from the file
                    // round trip and not from formatting.
                    Assert.Equal(Conteudo(a), lido);
                    // For each named grid, some line must start with the grid name followed by a
                    // first cell that begins with 1; the leading newline keeps a longer field name
                    // that merely ends in g from matching.
                    foreach (string g in grades) Assert.Contains("\n" + g + ": 1", lido);
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = cultura; }
        }

        [Fact]
        public void HGI7000ComModuloIRGravaEAbre()
        {
            using (new PastaTemporaria())
            using (Form1 f = NovoForm1())
            {
                ((RadioButton)Campo(f, "radioButtonTestadorHGI7000")).Checked = true;
                ((CheckBox)Campo(f, "checkBoxModuloIR")).Checked = true;
                // The four order combos get distinct indexes, so swapping any two of them on
                // reading would change the snapshot.
                f.comboBoxOrdem1.SelectedIndex = 2;
                f.comboBoxOrdem2.SelectedIndex = 1;
                f.comboBoxOrdem3.SelectedIndex = 4;
                f.comboBoxOrdem4.SelectedIndex = 3;
                ((CheckBox)Campo(f, "checkBoxModTrif")).Checked = true;
                // The first HP measure sets every field to a non-default value, so each field that
                // is written and read back shows up in the comparison.
                f.ensaio.configHGI7000HP.medidas.Add(new ConfigMedidaHGI7000HP { inicio = true, instrucao = "Conecte a ponta", imagem = "hp.png", observacao = "obs",
                    tempo = 7, tempoS = 2, tempoD = 3, freq = 0, v = 1500, vI = 100, vF = 1400, imin = 0.2m, imax = 5.5m });
                // The second HP measure leaves most fields at their defaults, which checks that
                // defaults also survive the round trip.
                f.ensaio.configHGI7000HP.medidas.Add(new ConfigMedidaHGI7000HP { v = 3000, freq = 50 });
                f.ensaio.configHGI7000GB.medidas.Add(new ConfigMedidaHGI7000GB { tempo = 4, i = 25.5, rmin = 10, rmax = 150, freq = 60 });
                f.ensaio.configHGI7000LC.medidas.Add(new ConfigMedidaHGI7000LC { S1 = true, S9 = true, S13 = true, DMT1 = 2, DMT2 = 1,
                    tempo1 = 3, tempo2 = 4, CAmin = 10, CAmax = 700, CCmin = 5, CCmax = 300, SF2 = false });
                ConfigMedidaHGI7000IR ir = new ConfigMedidaHGI7000IR { tensao = 500, tempo = 5, r_min = 2000, r_max = 6000000 };
                // Only element 1 of scanner is set; Conteudo joins the array, so that 1 must come
                // back in the same position.
                ir.scanner[1] = 1;
                f.ensaio.configHGI7000IR.medidas.Add(ir);
                // These grids must each have their first measure row after loading.
                IdaEVolta(f, "dataGridHGI7000HP", "dataGridHGI7000GB", "dataGridHGI7000LC", "dataGridHGI7000IR");
            }
        }

        [Fact]
        public void HG371TF371GravaEAbre()
        {
            using (new PastaTemporaria())
            using (Form1 f = NovoForm1())
            {
                ((RadioButton)Campo(f, "radioButtonTestadorHG371TF371")).Checked = true;
                f.comboBoxOrdem1.SelectedIndex = 3;
                f.comboBoxOrdem2.SelectedIndex = 1;
                f.comboBoxOrdem3.SelectedIndex = 2;
                ((RadioButton)Campo(f, "radioButtonPDF")).Checked = true;
                ((CheckBox)Campo(f, "checkBoxPDFMostraInstru")).Checked = ((CheckBox)Campo(f, "checkBoxDataHoraNome")).Checked = true;
                // Text fields are compared as plain text, so the results directory string must
                // come back exactly.
                f.textDiretorioResultados.Text = "resultados";
                f.ensaio.configHG371HP.medidas.Add(new ConfigMedidaHG371HP { instrucao = "HP", tempo = 3, vmin = 1200, vmax = 1800, imin = 0.5m, imax = 4.5m });
                f.ensaio.configHG371GB.medidas.Add(new ConfigMedidaHG371GB { inicio = true, tempo = 6, i = 10.5, rmin = 5, rmax = 100 });
                // fpMin is negative, which checks that a signed decimal keeps its sign through
                // writing and reading.
                f.ensaio.configHG371TF.medidas.Add(new ConfigMedidaHG371TF { observacao = "tf", tomada = 220, vLimite = 250, iLimite = 10.5m, tempo = 8,
                    vMin = 200, vMax = 240, iMin = 0.1m, iMax = 9.5m, papMin = 10, papMax = 2000, patMin = 5, patMax = 1800, fpMin = -0.5m, fpMax = 0.99m });
                IdaEVolta(f, "dataGridHG371HP", "dataGridHG371GB", "dataGridHG371TF");
            }
        }

        [Fact]
        public void LGI2000GravaEAbre()
        {
            using (new PastaTemporaria())
            using (Form1 f = NovoForm1())
            {
                f.radioButtonTestadorLGI2000.Checked = true;
                // The chained assignment checks three radio buttons at once, each in its own
                // group, so all three choices must come back selected after loading.
                f.radioButtonPABF.Checked = f.radioButtonClasseProtII.Checked = f.radioButtonRedeCND.Checked = true;
                f.comboBoxOrdem1.SelectedIndex = 4;
                f.comboBoxOrdem2.SelectedIndex = 3;
                f.comboBoxOrdem3.SelectedIndex = 2;
                f.comboBoxOrdem4.SelectedIndex = 1;
                ((RadioButton)Campo(f, "radioButtonTFCorrente")).Checked = true;
                f.ensaio.configLGI2000GB.medidas.Add(new ConfigMedidaGB { instrucao = "GB", tempo = 5, r_min = 10, r_max = 200 });
                f.ensaio.configLGI2000LC.medidas.Add(new ConfigMedidaLC { metodo = 3, local = 6, tempo1 = 2, tempo2 = 3, i_min = 10, i_max = 500 });
                f.ensaio.configLGI2000IR.medidas.Add(new ConfigMedidaIR { tipo = 2, tempo = 4, r_min = 2000, r_max = 200000000 });
                f.ensaio.configLGI2000TF.medidas.Add(new ConfigMedidaTF { inicio = true, tempo = 9, v_min = 200, v_max = 240, i_min = 1, i_max = 8, limite_pi = 10, limite_v = 250 });
                IdaEVolta(f, "dataGridGB", "dataGridLC", "dataGridIR", "dataGridTF");

                // um plano sem parte aplicada, classe nem rede ("0") desmarca as escolhidas antes
                string vazio = Path.Combine(Environment.CurrentDirectory, "vazio.ens");
                // g is saved with only the tester chosen, and the three choices are checked before
                // loading; the asserts pass only if loading clears them instead of keeping the
                // earlier selection.
                using (Form1 g = NovoForm1())
                {
                    g.radioButtonTestadorLGI2000.Checked = true;
                    Chama(g, "salvaEnsaioXML", vazio);
                    g.radioButtonPABF.Checked = g.radioButtonClasseProtII.Checked = g.radioButtonRedeCND.Checked = true;
                    Chama(g, "carregarArquivoXML", vazio);
                    Assert.True(g.radioButtonPA0.Checked);
                    Assert.False(g.radioButtonClasseProtII.Checked || g.radioButtonRedeCND.Checked);
                }
            }
        }

        [Fact]
        public void FecharPedeParaSalvarEGravaRscTmp()
        {
            using (PastaTemporaria p = new PastaTemporaria())
            using (Form1 f = NovoForm1())
            {
                string plano = Path.Combine(p.caminho, "plano.ens");
                // Saving first gives the form a file name; the text change that follows marks the
                // plan as modified, so closing must ask whether to save.
                Chama(f, "salvaEnsaioXML", plano);
                f.Show();
                ((TextBox)Campo(f, "textBoxTipo")).Text = "Modelo X";
                // Exactly one modal box, titled Salvar, must appear during Close; FechaModais
                // dismisses it by closing the form, not through one of its buttons.
                Assert.Equal(new List<string> { "Salvar" }, FechaModais(f.Close));
                // rsc/tmp, relative to the current directory, must then hold the plan's path; Trim
                // drops any trailing newline.
                Assert.Equal(plano, File.ReadAllText("rsc/tmp").Trim());
            }
        }

        [Fact]
        public void ArquivoDaLinhaDeComandoAbreEFechaSemPerguntar()
        {
            using (PastaTemporaria p = new PastaTemporaria())
            {
                string plano = Path.Combine(p.caminho, "plano.ens");
                // The plan is written by a form in this process, which is disposed before the
                // external editor starts.
                using (Form1 f = NovoForm1())
                {
                    f.radioButtonTestadorLGI2000.Checked = true;
                    Chama(f, "salvaEnsaioXML", plano);
                }
                // The path is quoted so a folder name with spaces stays one argument; the finally
                // kills the process if it is still running after the checks, including when an
                // assertion has failed.
                using (Process editor = Editor(p, "\"" + plano + "\""))
                    try
                    {
                        // O título só recebe o nome depois de lido o arquivo inteiro
                        IntPtr janela = Janela("Editor - " + plano);
                        Assert.NotEqual(IntPtr.Zero, janela);
                        // Nada foi modificado: fecha sem perguntar se salva
                        Fecha(janela);
                        // WaitForExit returns false after 20 s, which fails the test if the close
                        // left the editor running.
                        Assert.True(editor.WaitForExit(20000));
                    }
                    finally { if (!editor.HasExited) editor.Kill(); }
            }
        }

        [Fact]
        public void PermissaoNivel2FechaOEditorComMensagem()
        {
            using (PastaTemporaria p = new PastaTemporaria())
            {
                // The level file is written before the process starts, so the editor finds it when
                // it starts up.
                p.Escreve("rsc/p", "2\n");
                using (Process editor = Editor(p, ""))
                    try
                    {
                        IntPtr caixa = Janela("Erro");
                        Assert.NotEqual(IntPtr.Zero, caixa);
                        Fecha(caixa);
                        Assert.True(editor.WaitForExit(20000));
                        // Exit code 0 checks that closing the Erro box ends the process normally.
                        Assert.Equal(0, editor.ExitCode);
                    }
                    finally { if (!editor.HasExited) editor.Kill(); }
            }
        }

        // editor.exe num processo próprio, na pasta temporária, no mesmo display do teste
        static Process Editor(PastaTemporaria p, string argumentos)
        {
            // The assembly that holds Form1 is the editor executable, run under mono; with
            // UseShellExecute false, WorkingDirectory applies as given and the child inherits this
            // process's environment, including the display variable.
            return Process.Start(new ProcessStartInfo("mono", "\"" + typeof(Form1).Assembly.Location + "\" " + argumentos)
            { WorkingDirectory = p.caminho, UseShellExecute = false });
        }

        /// <summary>
        /// Raw Xlib calls used by Janela and Fecha, each of which opens its own connection and
        /// closes it when done.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr nome);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr raiz, out IntPtr pai, out IntPtr filhos, out int n);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr nome);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr p);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr d, string nome, bool existente);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propaga, IntPtr mascara, ref MensagemX e);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr d);

        /// <summary>
        /// Client-message layout of an X event, with l0 and l1 as the first two data longs; the
        /// fixed Size gives XSendEvent a whole event buffer to copy.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        struct MensagemX { public int type; public IntPtr serial; public int send_event; public IntPtr display, window, message_type; public int format; public IntPtr l0, l1; }

        // Espera (até 30 s) uma janela de primeiro nível com esse título
        static IntPtr Janela(string titulo)
        {
            // A null name opens the display named by DISPLAY, the same one the child editor
            // inherits.
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            try
            {
                // 150 polls 200 ms apart give the roughly 30 s limit; the sleep sits in the loop
                // increment, so a found window returns without a further wait.
                for (int t = 0; t < 150; t++, Thread.Sleep(200))
                {
                    // Only direct children of the root window are listed, so only top-level
                    // windows are matched.
                    XQueryTree(d, XDefaultRootWindow(d), out _, out _, out IntPtr filhos, out int n);
                    IntPtr achada = IntPtr.Zero;
                    for (int i = 0; i < n; i++)
                    {
                        IntPtr w = Marshal.ReadIntPtr(filhos, i * IntPtr.Size);
                        // XFetchName returns 0 when the window has no name, and then there is no
                        // buffer to free.
                        if (XFetchName(d, w, out IntPtr nome) == 0) continue;
                        // The loop keeps going after a match so that every name buffer is freed;
                        // when several windows match, the last one wins.
                        if (Marshal.PtrToStringAnsi(nome) == titulo) achada = w;
                        XFree(nome);
                    }
                    // The children array is freed on every poll; returning Zero after all polls
                    // lets the caller's NotEqual assertion report a missing window.
                    if (filhos != IntPtr.Zero) XFree(filhos);
                    if (achada != IntPtr.Zero) return achada;
                }
                return IntPtr.Zero;
            }
            finally { XCloseDisplay(d); }
        }

        // Fecha a janela como o botão fechar do gerenciador de janelas (WM_DELETE_WINDOW)
        static void Fecha(IntPtr janela)
        {
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            // Format 32 makes the data longs; l0 carries the WM_DELETE_WINDOW atom inside a
            // WM_PROTOCOLS message, the close request a client expects from its window manager.
            MensagemX m = new MensagemX { type = 33, window = janela, format = 32,
                message_type = XInternAtom(d, "WM_PROTOCOLS", false), l0 = XInternAtom(d, "WM_DELETE_WINDOW", false) };
            // With propagate false and an empty event mask, the event goes to the client that
            // created the window.
            XSendEvent(d, janela, false, IntPtr.Zero, ref m);
            // XFlush sends the queued request to the server before the connection is closed.
            XFlush(d);
            XCloseDisplay(d);
        }
    }
}
