/*
 * Exercises the editor's measurement dialogs, wizards and clone actions for HGI7000 and the HG371
 * family by reaching private fields and click handlers through reflection. Each test runs in a
 * fresh PastaTemporaria and builds an editor Form1 with the IR module checked and a tester radio
 * selected. It then either adds measures straight to the ensaio lists or drives a dialog's OK, and
 * checks the lists, grid row counts, order combos and controlModificado.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using editor;
using Xunit;

namespace Testes
{
    // Diálogos de medida, assistentes e clonagem do editor (HGI7000 e família HG371)
    public class EditorHGI7000Testes
    {
        /// <summary>
        /// Public and non-public instance members, so private controls and handlers are reachable.
        /// </summary>
        const BindingFlags Todos = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static object Campo(object o, string nome) => o.GetType().GetField(nome, Todos).GetValue(o);

        /// <summary>
        /// Handlers get a null sender and EventArgs.Empty, as they would from a click.
        /// </summary>
        static void Chama(object o, string metodo) => o.GetType().GetMethod(metodo, Todos).Invoke(o, new object[] { null, EventArgs.Empty });

        // Editor com o testador escolhido (sufixo de radioButtonTestador...), com o módulo IR
        static Form1 Editor(string testador)
        {
            Form1 f = EditorTestes.NovoForm1();
            ((CheckBox)Campo(f, "checkBoxModuloIR")).Checked = true;
            ((RadioButton)Campo(f, "radioButtonTestador" + testador)).Checked = true;
            return f;
        }

        /// <summary>
        /// Rows.Count may include the grid's new-row placeholder; the tests only compare counts
        /// before and after, so that extra row cancels out.
        /// </summary>
        static int Linhas(Form1 f, string grade) => ((DataGridView)Campo(f, grade)).Rows.Count;

        [Theory]
        [InlineData("HGI7000", typeof(FormMedidaHGI7000HP), "configHGI7000HP", "dataGridHGI7000HP")]
        [InlineData("HGI7000", typeof(FormMedidaHGI7000GB), "configHGI7000GB", "dataGridHGI7000GB")]
        [InlineData("HGI7000", typeof(FormMedidaHGI7000LC), "configHGI7000LC", "dataGridHGI7000LC")]
        [InlineData("HGI7000", typeof(FormMedidaHGI7000IR), "configHGI7000IR", "dataGridHGI7000IR")]
        [InlineData("HG371", typeof(FormMedidaHG371HP), "configHG371HP", "dataGridHG371HP")]
        [InlineData("HG371", typeof(FormMedidaHG371GB), "configHG371GB", "dataGridHG371GB")]
        [InlineData("HG371TF371", typeof(FormMedidaHG371TF), "configHG371TF", "dataGridHG371TF")]
        public void NovaMedidaEntraNaListaENaGradePeloOK(string testador, Type dialogo, string lista, string grade)
        {
            using (new PastaTemporaria())
            {
                Form1 f = Editor(testador);
                int linhas = Linhas(f, grade);
                // The LC dialog constructor takes a fourth argument, false here; index 0 with true
                // opens the dialog for a new measure.
                object[] args = dialogo == typeof(FormMedidaHGI7000LC) ? new object[] { f, 0, true, false } : new object[] { f, 0, true };
                Chama(Activator.CreateInstance(dialogo, args), "buttonOK_Click");
                // OK must add exactly one entry to the matching ensaio list and one row to its
                // grid, and mark the editor as modified.
                Assert.Single((IList)Campo(Campo(f.ensaio, lista), "medidas"));
                Assert.Equal(linhas + 1, Linhas(f, grade));
                Assert.True(f.controlModificado);
            }
        }

        [Fact]
        public void DialogoIREditaScannerELimiteNaPropriaMedidaEElimina()
        {
            using (new PastaTemporaria())
            {
                Form1 f = Editor("HGI7000");
                f.checkBoxScanner.Checked = true;
                // The measure is placed in the list directly, and the dialog opened with false
                // edits index 0 instead of adding one.
                ConfigMedidaHGI7000IR m = new ConfigMedidaHGI7000IR { r_max = 3000 };
                f.ensaio.configHGI7000IR.medidas.Add(m);
                FormMedidaHGI7000IR d = new FormMedidaHGI7000IR(f, 0, false);
                ((NumericUpDown[])Campo(d, "numericUpDownScanner"))[2].Value = 7;
                ((CheckBox)Campo(d, "checkBoxSemRmax")).Checked = true;
                Chama(d, "buttonOK_Click");
                // Assert.Same shows OK edits the existing object rather than replacing it; ticking
                // checkBoxSemRmax lifts r_max from 3000 to above IR_RMAX_MAX.
                Assert.Same(m, f.ensaio.configHGI7000IR.medidas.Single());
                Assert.Equal(7, m.scanner[2]);
                Assert.True(m.r_max > CONTROLADOR.Constantes.IR_RMAX_MAX);
                Chama(new FormMedidaHGI7000IR(f, 0, false), "buttonEliminar_Click");
                Assert.Empty(f.ensaio.configHGI7000IR.medidas);
            }
        }

        [Fact]
        public void AssistenteHGI7000GeraGBLCeHPNaOrdem()
        {
            using (new PastaTemporaria())
            {
                Form1 f = Editor("HGI7000");
                FormHGI7000Assistente a = new FormHGI7000Assistente(f);
                // The collection FechaModais returns for the OK click must hold exactly one item.
                Assert.Single(EditorTestes.FechaModais(() => Chama(a, "buttonOK_Click")));
                // classe I com uma parte aterrada, uma não aterrada e uma parte aplicada B
                Assert.Single(f.ensaio.configHGI7000GB.medidas);
                // 16 LC measures and the HP voltages 1500, 3000, 1500 are expected from the
                // wizard's default answers.
                Assert.Equal(16, f.ensaio.configHGI7000LC.medidas.Count);
                Assert.Equal(new[] { 1500, 3000, 1500 }, f.ensaio.configHGI7000HP.medidas.Select(m => m.v));
                // The combos are read in the order 2, 3, 1, so the expected indices come out as 1,
                // 2, 3.
                Assert.Equal(new[] { 1, 2, 3 }, new[] { f.comboBoxOrdem2.SelectedIndex, f.comboBoxOrdem3.SelectedIndex, f.comboBoxOrdem1.SelectedIndex });
            }
        }

        [Theory]
        [InlineData("HG371", 0)]
        [InlineData("HG371TF371", 1)]
        public void AssistenteHG371GeraGBHPeTFNaOrdem(string testador, int quantTF)
        {
            using (new PastaTemporaria())
            {
                Form1 f = Editor(testador);
                FormHG371Assistente a = new FormHG371Assistente(f);
                Assert.Single(EditorTestes.FechaModais(() => Chama(a, "buttonOK_Click")));
                Assert.Single(f.ensaio.configHG371GB.medidas);
                Assert.Equal(new[] { 1500, 3000, 1500 }, f.ensaio.configHG371HP.medidas.Select(m => m.vmin));
                // Only the HG371TF371 tester gets a TF measure, so comboBoxOrdem3 is checked only
                // when quantTF is 1.
                Assert.Equal(quantTF, f.ensaio.configHG371TF.medidas.Count);
                Assert.Equal(1, f.comboBoxOrdem2.SelectedIndex);
                Assert.Equal(2, f.comboBoxOrdem1.SelectedIndex);
                if (quantTF > 0) Assert.Equal(3, f.comboBoxOrdem3.SelectedIndex);
                Assert.True(f.controlModificado);
            }
        }

        [Fact]
        public void GradeLCSemCelulaOuColunaAtualNaoQuebra()
        {
            using (new PastaTemporaria())
            {
                Form1 f = Editor("HGI7000");
                DataGridView lc = (DataGridView)Campo(f, "dataGridHGI7000LC");
                // clonar com a grade LC vazia não faz nada
                Chama(f, "buttonClonarMedida_Click");
                Assert.Empty(f.ensaio.configHGI7000LC.medidas);

                // célula atual numa coluna SF, que some ao desligar o módulo trifásico
                for (int i = 0; i < 3; i++) f.ensaio.configHGI7000LC.medidas.Add(new ConfigMedidaHGI7000LC());
                // The three measures go into the list directly, not through the grid.
                CheckBox trifasico = (CheckBox)Campo(f, "checkBoxModTrif");
                trifasico.Checked = true;
                lc.CurrentCell = lc.Rows[2].Cells[19];
                trifasico.Checked = false;
                // The check is that unchecking raises nothing while the current cell sits in the
                // vanished column, and that the grid ends with 18 columns and the three list
                // entries as rows.
                Assert.Equal(18, lc.ColumnCount);
                Assert.Equal(3, lc.RowCount);
            }
        }

        [Fact]
        public void ClonaGrupoLCInsereCopiasNaPosicao()
        {
            using (new PastaTemporaria())
            {
                Form1 f = Editor("HGI7000");
                // m1 to m3 get CAmax 100, 200 and 300; only m3 has S7 set.
                for (int i = 1; i <= 3; i++)
                    f.ensaio.configHGI7000LC.medidas.Add(new ConfigMedidaHGI7000LC { CAmax = 100 * i, S7 = i == 3, instrucao = "m" + i });
                FormClonaMedidaLC c = new FormClonaMedidaLC(f);
                ((NumericUpDown)Campo(c, "numericUpDownPrimeira")).Value = 2;
                ((NumericUpDown)Campo(c, "numericUpDownUltima")).Value = 3;
                ((NumericUpDown)Campo(c, "numericUpDownPosicao")).Value = 1;
                // Copying entries 2 to 3 with position 1 puts copies of m2 and m3 after the
                // originals, at indices 3 and 4.
                Chama(c, "buttonOK_Click");
                var lc = f.ensaio.configHGI7000LC.medidas;
                Assert.Equal(new[] { "m1", "m2", "m3", "m2", "m3" }, lc.Select(m => m.instrucao));
                Assert.Equal(new[] { 100m, 200m, 300m, 200m, 300m }, lc.Select(m => m.CAmax));
                // The original m3 keeps S7 at index 2, and NotSame shows each copy is a new
                // object, not a shared reference.
                Assert.True(lc[2].S7);
                Assert.NotSame(lc[1], lc[3]);
            }
        }
    }
}
