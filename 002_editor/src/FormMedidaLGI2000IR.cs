/*
 * Edits one IR entry of the LGI2000 list with a type selector and three numeric fields. It follows
 * the same pattern as the other LGI2000 dialogs: load a new or existing ConfigMedidaIR, write it
 * back on OK, append it only if new, and remove it by index on Eliminar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using editor;

namespace lginorm2000
{
    /// <summary>
    /// Diálogo de uma medida IR do LGI2000 (form1.ensaio.configLGI2000IR.medidas), nova ou na
    /// posição medidaIndex.
    /// </summary>
    public class FormMedidaLGI2000IR : Form
    {
        private ConfigMedidaIR medida;
        private Form1 form1;
        private int index;
        private bool nova;

        private ComboBox comboBoxTipo = new ComboBox();
        private NumericUpDown numericUpDownTempo = new NumericUpDown();
        private NumericUpDown numericUpDownRMin = new NumericUpDown();
        private NumericUpDown numericUpDownRMax = new NumericUpDown();
        private CheckBox checkBoxInicioAuto = new CheckBox();
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1 = new ControlInstrucaoImagemObs();
        private Button buttonOK = new Button();
        private Button buttonEliminar = new Button();

        public FormMedidaLGI2000IR(Form1 _form1, int medidaIndex, bool _nova)
        {
            InitializeComponent();
            form1 = _form1;
            index = medidaIndex;
            nova = _nova;
            AcceptButton = buttonOK;

            if (nova) medida = new ConfigMedidaIR();
            else medida = form1.ensaio.configLGI2000IR.medidas[index];

            // tipo is used directly as the index of the three listed types, 0 to 2. Any other
            // value makes the SelectedIndex setter throw.
            comboBoxTipo.SelectedIndex = medida.tipo;
            numericUpDownTempo.Value = medida.tempo;
            numericUpDownRMin.Value = medida.r_min;
            // Allows up to 100000001, the value that stands for no upper limit according to the
            // label beside this field.
            numericUpDownRMax.Value = medida.r_max;
            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);

            if (nova)
            {
                buttonEliminar.Visible = false;
                Text = "Nova medida IR - resistência de isolação";
            }
            else
            {
                Text = "Medida IR/" + (medidaIndex + 1).ToString() + " - resistência de isolação";
            }

            CenterToScreen();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Saves the list position of the selected type, not its text.
            medida.tipo = comboBoxTipo.SelectedIndex;
            medida.tempo = (int)numericUpDownTempo.Value;
            medida.r_min = (int)numericUpDownRMin.Value;
            medida.r_max = (int)numericUpDownRMax.Value;
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);

            if (nova)
                form1.ensaio.configLGI2000IR.medidas.Add(medida);

            form1.controlModificado = true;
            form1.atualizaDataGridIR();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            // Removes by the index captured when the dialog opened.
            form1.ensaio.configLGI2000IR.medidas.RemoveAt(index);
            form1.atualizaDataGridIR();
            form1.controlModificado = true;
            Close();
        }

        /// <summary>
        /// Places four label and field rows, 26 pixels apart. The hint beside the maximum sits at y
        /// 94, which is the fourth row's label height (16 + 26 × 3). The auto-start box follows at
        /// 118, and the rest of the layout is shifted down from the three-row GB dialog.
        /// </summary>
        private void InitializeComponent()
        {
            comboBoxTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTipo.Items.AddRange(new object[] { "Fase/Neutro para gabinete", "Fase/Neutro para parte aplicada", "Parte aplicada para gabinete" });
            comboBoxTipo.Width = 220;

            // Resistência máxima acima de 100000000: não há limite máximo
            string[] rotulos = { "Tipo:", "Tempo (s):", "Resistência mínima:", "Resistência máxima:" };
            Control[] campos = { comboBoxTipo, numericUpDownTempo, numericUpDownRMin, numericUpDownRMax };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new Label { Text = rotulos[i], AutoSize = true, Location = new Point(12, 16 + 26 * i) });
                campos[i].Location = new Point(180, 12 + 26 * i);
                Controls.Add(campos[i]);
            }
            numericUpDownTempo.Minimum = 1;
            numericUpDownTempo.Maximum = 999;
            numericUpDownRMin.Maximum = 100000000;
            numericUpDownRMax.Maximum = 100000001;
            Controls.Add(new Label { Text = "(> 100000000: não há)", AutoSize = true, Location = new Point(306, 94) });

            checkBoxInicioAuto.Text = "Início automático";
            checkBoxInicioAuto.AutoSize = true;
            checkBoxInicioAuto.Location = new Point(12, 118);
            controlInstrucaoImagemObs1.Location = new Point(12, 144);
            controlInstrucaoImagemObs1.Size = new Size(422, 187);
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(185, 341);
            buttonOK.Click += buttonOK_Click;
            buttonEliminar.Text = "Eliminar";
            buttonEliminar.Location = new Point(359, 341);
            buttonEliminar.Click += buttonEliminar_Click;
            Controls.AddRange(new Control[] { checkBoxInicioAuto, controlInstrucaoImagemObs1, buttonOK, buttonEliminar });
            ClientSize = new Size(446, 376);
        }
    }
}
