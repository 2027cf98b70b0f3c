/*
 * Edits one GB entry of the LGI2000 list. It lays out its own three numeric rows instead of using
 * LayoutMedida. The constructor loads a new or existing ConfigMedidaGB into the controls. OK
 * writes them back and appends the entry only if it is new, and Eliminar removes the entry at the
 * stored index. Both then mark the main window as modified and refresh its GB grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using editor;

namespace lginorm2000
{
    /// <summary>
    /// Diálogo de uma medida GB do LGI2000 (form1.ensaio.configLGI2000GB.medidas), nova ou na
    /// posição medidaIndex.
    /// </summary>
    public class FormMedidaLGI2000GB : Form
    {
        private ConfigMedidaGB medida;
        private Form1 form1;
        private int index;
        private bool nova;

        private NumericUpDown numericUpDownTempo = new NumericUpDown();
        private NumericUpDown numericUpDownRMin = new NumericUpDown();
        private NumericUpDown numericUpDownRMax = new NumericUpDown();
        private CheckBox checkBoxInicioAuto = new CheckBox();
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1 = new ControlInstrucaoImagemObs();
        private Button buttonOK = new Button();
        private Button buttonEliminar = new Button();

        public FormMedidaLGI2000GB(Form1 _form1, int medidaIndex, bool _nova)
        {
            InitializeComponent();
            form1 = _form1;
            index = medidaIndex;
            nova = _nova;
            AcceptButton = buttonOK;

            // A medida existente é editada na própria lista, mas só em buttonOK_Click.
            if (nova) medida = new ConfigMedidaGB();
            else medida = form1.ensaio.configLGI2000GB.medidas[index];

            // Time is limited to 1 to 999 and the resistances to 0 to 32767, so a stored value
            // outside these ranges makes the Value setter throw.
            numericUpDownTempo.Value = medida.tempo;
            numericUpDownRMin.Value = medida.r_min;
            numericUpDownRMax.Value = medida.r_max;
            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);

            if (nova)
            {
                buttonEliminar.Visible = false;
                Text = "Nova medida GB - resistência de aterramento";
            }
            else
            {
                Text = "Medida GB/" + (medidaIndex + 1).ToString() + " - resistência de aterramento";
            }

            CenterToScreen();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            medida.tempo = (int)numericUpDownTempo.Value;
            // The controls have no decimal places, so the cast only converts the type.
            medida.r_min = (int)numericUpDownRMin.Value;
            medida.r_max = (int)numericUpDownRMax.Value;
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);

            if (nova)
                form1.ensaio.configLGI2000GB.medidas.Add(medida);

            form1.controlModificado = true;
            // Refreshes the main window's GB grid so it shows the saved values.
            form1.atualizaDataGridGB();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            form1.ensaio.configLGI2000GB.medidas.RemoveAt(index);
            form1.atualizaDataGridGB();
            form1.controlModificado = true;
            Close();
        }

        /// <summary>
        /// Each label sits 4 pixels lower than its control, at 16 + 26i against 12 + 26i. All three
        /// controls first get a maximum of 32767, and time is then narrowed to 1 to 999.
        /// </summary>
        private void InitializeComponent()
        {
            // O carregador lê os valores com Convert.ToInt16: máximos de 32767
            string[] rotulos = { "Tempo (s):", "Resistência mínima (mΩ):", "Resistência máxima (mΩ):" };
            NumericUpDown[] numericos = { numericUpDownTempo, numericUpDownRMin, numericUpDownRMax };
            for (int i = 0; i < numericos.Length; i++)
            {
                Controls.Add(new Label { Text = rotulos[i], AutoSize = true, Location = new Point(12, 16 + 26 * i) });
                numericos[i].Location = new Point(180, 12 + 26 * i);
                numericos[i].Maximum = 32767;
                Controls.Add(numericos[i]);
            }
            numericUpDownTempo.Minimum = 1;
            numericUpDownTempo.Maximum = 999;

            checkBoxInicioAuto.Text = "Início automático";
            checkBoxInicioAuto.AutoSize = true;
            checkBoxInicioAuto.Location = new Point(12, 92);
            controlInstrucaoImagemObs1.Location = new Point(12, 118);
            controlInstrucaoImagemObs1.Size = new Size(422, 187);
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(185, 315);
            buttonOK.Click += buttonOK_Click;
            buttonEliminar.Text = "Eliminar";
            buttonEliminar.Location = new Point(359, 315);
            buttonEliminar.Click += buttonEliminar_Click;
            Controls.AddRange(new Control[] { checkBoxInicioAuto, controlInstrucaoImagemObs1, buttonOK, buttonEliminar });
            ClientSize = new Size(446, 350);
        }
    }
}
