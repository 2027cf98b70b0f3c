/*
 * Edits one GB entry of the HGI7000 list using the same load-on-open and write-on-OK pattern as
 * the other measurement dialogs. It also holds LayoutMedida, the static helper that the HG371 and
 * HGI7000 dialogs use to lay out their controls. Each Numerico or Linha call adds a row and moves
 * a shared y cursor down. Finaliza must be called last, because it places the common controls
 * below the final y and sizes the form from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace editor
{
    /// <summary>
    /// Diálogo de uma medida GB do HGI7000 (form1.ensaio.configHGI7000GB.medidas).
    /// </summary>
    public class FormMedidaHGI7000GB : Form
    {
        private ConfigMedidaHGI7000GB medida;
        private Form1 form1;
        private int index;
        private bool nova;

        private CheckBox checkBoxInicioAuto = new CheckBox();
        private NumericUpDown numericUpDownTempo;
        private NumericUpDown numericUpDownCorrente;
        private NumericUpDown numericUpDownRmin;
        private NumericUpDown numericUpDownRmax;
        private ComboBox comboBoxFreq = new ComboBox();
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1 = new ControlInstrucaoImagemObs();
        private Button buttonOK = new Button();
        private Button buttonEliminar = new Button();

        public FormMedidaHGI7000GB(Form1 _form1, int medidaIndex, bool _nova)
        {
            InitializeComponent();
            form1 = _form1;
            nova = _nova;
            index = medidaIndex;
            this.AcceptButton = buttonOK;
            if (nova) medida = new ConfigMedidaHGI7000GB();
            else medida = form1.ensaio.configHGI7000GB.medidas[index];

            numericUpDownTempo.Value = medida.tempo;
            // The current is stored as a double but shown in a decimal control with one decimal
            // place, so it is cast both ways.
            numericUpDownCorrente.Value = (decimal)medida.i;
            numericUpDownRmin.Value = medida.rmin;
            numericUpDownRmax.Value = medida.rmax;
            // Only 50 selects "50" at index 1; every other stored frequency, including 0, shows as
            // "60" at index 0.
            if (medida.freq == 50) comboBoxFreq.SelectedIndex = 1;
            else comboBoxFreq.SelectedIndex = 0;

            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);
            if (nova)
            {
                buttonEliminar.Visible = false;
                this.Text = "Nova medida GB - resistência de aterramento";
            }
            else
            {
                this.Text = "Medida GB/" + (medidaIndex + 1) + " - resistência de aterramento";
            }
            CenterToScreen();
        }

        private void InitializeComponent()
        {
            int y = 37;
            numericUpDownTempo = LayoutMedida.Numerico(this, "Tempo (s):", 1, 999, 0, ref y);
            numericUpDownCorrente = LayoutMedida.Numerico(this, "Corrente (A):", 1, 30, 1, ref y);
            numericUpDownRmin = LayoutMedida.Numerico(this, "Resistência mínima (mΩ):", 0, 9999, 0, ref y);
            numericUpDownRmax = LayoutMedida.Numerico(this, "Resistência máxima (mΩ):", 1, 9999, 0, ref y);
            comboBoxFreq.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFreq.Items.AddRange(new object[] { "60", "50" });
            LayoutMedida.Linha(this, "Frequência (Hz):", comboBoxFreq, ref y);
            LayoutMedida.Finaliza(this, checkBoxInicioAuto, controlInstrucaoImagemObs1, buttonOK, buttonEliminar, y);
            buttonOK.Click += buttonOK_Click;
            buttonEliminar.Click += buttonEliminar_Click;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            medida.tempo = (int)numericUpDownTempo.Value;
            // Because the control has one decimal place, a value such as 12.5 A is stored as 12.5.
            medida.i = (double)numericUpDownCorrente.Value;
            medida.rmin = numericUpDownRmin.Value;
            medida.rmax = numericUpDownRmax.Value;
            // Turns the selected item text, "60" or "50", back into an integer. The list style
            // prevents any other text.
            medida.freq = Convert.ToInt32(comboBoxFreq.SelectedItem);
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);
            if (nova)
            {
                form1.ensaio.configHGI7000GB.medidas.Add(medida);
            }
            form1.controlModificado = true;
            form1.atualizaDataGridHGI7000GB();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            // Removes by the index captured when the dialog opened.
            form1.ensaio.configHGI7000GB.medidas.RemoveAt(index);
            form1.atualizaDataGridHGI7000GB();
            form1.controlModificado = true;
            Close();
        }
    }

    /// <summary>
    /// Montagem comum dos diálogos de medida: uma linha por parâmetro (rótulo e controle),
    /// início automático no topo, instrução/imagem/observação e os botões no fim.
    /// </summary>
    internal static class LayoutMedida
    {
        /// <summary>
        /// Adds a right-aligned label at x 12, 168 wide, and places the control at x 186, 120 wide,
        /// on the same y. It then moves y down 26 pixels and returns the control so the caller can
        /// keep adjusting it.
        /// </summary>
        public static T Linha<T>(Form f, string rotulo, T c, ref int y) where T : Control
        {
            f.Controls.Add(new Label { Text = rotulo, TextAlign = ContentAlignment.MiddleRight, Location = new Point(12, y), Size = new Size(168, 20) });
            c.Location = new Point(186, y);
            c.Width = 120;
            f.Controls.Add(c);
            y += 26;
            return c;
        }

        /// <summary>
        /// Maximum is set before Minimum in the initializer. Any nonzero number of decimal places
        /// gives a step of 0.1, even with two places, where the step is still 0.1 and not 0.01.
        /// </summary>
        public static NumericUpDown Numerico(Form f, string rotulo, decimal min, decimal max, int casas, ref int y)
        {
            NumericUpDown n = new NumericUpDown { Maximum = max, Minimum = min, DecimalPlaces = casas };
            if (casas > 0) n.Increment = 0.1m;
            return Linha(f, rotulo, n, ref y);
        }

        /// <summary>
        /// The auto-start box is placed at fixed y 11, above the first row at 37. The other
        /// controls follow the last row. With five rows, y is 37 + 5 × 26 = 167, so the instruction
        /// control sits at 173, the buttons at 390, and the client area is 483 × 422.
        /// </summary>
        public static void Finaliza(Form f, CheckBox inicioAuto, ControlInstrucaoImagemObs c, Button ok, Button eliminar, int y)
        {
            inicioAuto.Text = "Início automático";
            inicioAuto.AutoSize = true;
            inicioAuto.Location = new Point(186, 11);
            c.Location = new Point(12, y + 6);
            c.Size = new Size(459, 211);
            ok.Text = "OK";
            ok.Location = new Point(200, y + 223);
            eliminar.Text = "Eliminar";
            eliminar.Location = new Point(396, y + 223);
            // These are added after the parameter rows, so they come after them in the form's
            // Controls collection.
            f.Controls.AddRange(new Control[] { inicioAuto, c, ok, eliminar });
            f.ClientSize = new Size(483, y + 255);
        }
    }
}
