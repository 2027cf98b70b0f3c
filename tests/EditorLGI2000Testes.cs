/*
 * Checks the LGI2000 side of the editor: each GB, LC, IR and TF dialog adding, editing and
 * deleting a measure, and the wizard filling all four lists and the stage order. Dialog types are
 * looked up by full name in the editor assembly, created with a Form1, an index and a new-measure
 * flag, and their handlers run through reflection; grid counts skip the new-row placeholder.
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
    // Editor, LGI2000: os diálogos de medida e o assistente, pela janela principal do editor.
    public class EditorLGI2000Testes
    {
        const BindingFlags membros = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static Form1 NovoLGI2000()
        {
            // Form1 is built inside FechaModais, so any modal box its constructor raises is
            // closed, before it is switched to the LGI2000 tester.
            Form1 form1 = null;
            EditorTestes.FechaModais(() => form1 = new Form1());
            form1.radioButtonTestadorLGI2000.Checked = true;
            return form1;
        }

        static object Campo(object o, string nome) => o.GetType().GetField(nome, membros).GetValue(o);

        static void Clica(Form form, string botao) =>
            form.GetType().GetMethod(botao + "_Click", membros).Invoke(form, new object[] { null, EventArgs.Empty });

        static int Linhas(DataGridView grade) => grade.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);

        [Theory]
        [InlineData("lginorm2000.FormMedidaLGI2000GB", "GB")]
        [InlineData("editor.FormMedidaLGI2000LC", "LC")]
        [InlineData("lginorm2000.FormMedidaLGI2000IR", "IR")]
        [InlineData("lginorm2000.FormMedidaLGI2000TF", "TF")]
        public void DialogoIncluiEditaEEliminaMedida(string dialogo, string etapa)
        {
            using (new PastaTemporaria())
            {
                Form1 form1 = NovoLGI2000();
                IList medidas = (IList)Campo(Campo(form1.ensaio, "configLGI2000" + etapa), "medidas");
                DataGridView grade = (DataGridView)Campo(form1, "dataGrid" + etapa);
                // The dialogs sit in two namespaces, lginorm2000 and editor, so each is named in
                // full.
                Type tipo = typeof(Form1).Assembly.GetType(dialogo);

                // Nova medida: entra na lista e na grade só pelo OK
                Clica((Form)Activator.CreateInstance(tipo, form1, 0, true), "buttonOK");
                Assert.Single(medidas);
                Assert.Equal(1, Linhas(grade));
                Assert.True(form1.controlModificado);

                // Medida existente: editada no lugar, sem outra inclusão
                Form edita = (Form)Activator.CreateInstance(tipo, form1, 0, false);
                ((CheckBox)Campo(edita, "checkBoxInicioAuto")).Checked = true;
                // Opened with false, the dialog edits index 0; ticking checkBoxInicioAuto must set
                // inicio on that same measure.
                Clica(edita, "buttonOK");
                Assert.Single(medidas);
                Assert.True(((ConfigMedida)medidas[0]).inicio);

                // Eliminar must remove the measure from both the list and the grid.
                Clica((Form)Activator.CreateInstance(tipo, form1, 0, false), "buttonEliminar");
                Assert.Empty(medidas);
                Assert.Equal(0, Linhas(grade));
            }
        }

        [Fact]
        public void AssistenteGeraAsMedidasQueOsDialogosAbrem()
        {
            using (new PastaTemporaria())
            {
                Form1 form1 = NovoLGI2000();
                FormLGI2000Assistente assistente = new FormLGI2000Assistente(form1);
                // Padrões: classe I, LC direto, parte aplicada B, TF por corrente (1000 mA, 220 V)
                ((RadioButton)Campo(assistente, "radioButtonIRReealiza")).Checked = true;
                // radioButtonIRReealiza is selected so the wizard also produces IR measures, two
                // of them with tipo 0 and 1.
                EditorTestes.FechaModais(() => Clica(assistente, "buttonOK"));

                Ensaio ensaio = form1.ensaio;
                Assert.Equal(300, ensaio.configLGI2000GB.medidas.Single().r_max);
                Assert.Equal(500, ensaio.configLGI2000LC.medidas.Single().i_max);
                Assert.Equal(new[] { 0, 1 }, ensaio.configLGI2000IR.medidas.Select(m => m.tipo));
                ConfigMedidaTF tf = ensaio.configLGI2000TF.medidas.Single();
                // The TF limits are 220 V and 1000 mA, each ±20%: 176 to 264 V and 800 to 1200 mA.
                Assert.Equal(new[] { 176, 264, 800, 1200 }, new[] { tf.v_min, tf.v_max, tf.i_min, tf.i_max });
                // The four order combos get indices 1 to 4 in sequence.
                Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { form1.comboBoxOrdem1, form1.comboBoxOrdem2, form1.comboBoxOrdem3, form1.comboBoxOrdem4 }.Select(c => c.SelectedIndex));
                Assert.Equal(2, Linhas(form1.dataGridIR));

                // As medidas geradas (tempos que o assistente não define) abrem nos diálogos
                new FormMedidaLGI2000LC(form1, 0, false).Dispose();
                // formaControle is set to 1 before the TF dialog opens; both constructors must
                // accept the generated values without throwing.
                ensaio.configLGI2000TF.formaControle = 1;
                new lginorm2000.FormMedidaLGI2000TF(form1, 0, false).Dispose();
            }
        }
    }
}
