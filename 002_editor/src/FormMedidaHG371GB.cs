/*
 * Edits one HG371 GB measure: either a new one, or the item at a given index of
 * form1.ensaio.configHG371GB.medidas. The constructor loads time, current and resistance limits
 * into spinners and lets the measure fill the instruction, image, observation and auto-start
 * controls. OK writes the values back, appends the measure only when it is new, marks form1 as
 * modified and refreshes the GB grid. The delete button removes the item at the stored index.
 */
using System;
using System.Windows.Forms;

namespace editor
{
    /// <summary>
    /// Diálogo de uma medida GB do HG371 (form1.ensaio.configHG371GB.medidas).
    /// </summary>
    public class FormMedidaHG371GB : Form
    {
        private ConfigMedidaHG371GB medida;
        private Form1 form1;
        private int index;
        private bool nova;

        private CheckBox checkBoxInicioAuto = new CheckBox();
        private NumericUpDown numericUpDownTempo;
        private NumericUpDown numericUpDownCorrente;
        private NumericUpDown numericUpDownRmin;
        private NumericUpDown numericUpDownRmax;
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1 = new ControlInstrucaoImagemObs();
        private Button buttonOK = new Button();
        private Button buttonEliminar = new Button();

        public FormMedidaHG371GB(Form1 _form1, int medidaIndex, bool _nova)
        {
            InitializeComponent();
            form1 = _form1;
            nova = _nova;
            index = medidaIndex;
            this.AcceptButton = buttonOK;
            // A new measure is not added to the list until OK is pressed, so closing the dialog
            // any other way leaves the list unchanged.
            if (nova) medida = new ConfigMedidaHG371GB();
            else medida = form1.ensaio.configHG371GB.medidas[index];

            numericUpDownTempo.Value = medida.tempo;
            // The current is stored as a double while the spinner holds a decimal, hence the cast
            // here and the reverse cast in buttonOK_Click.
            numericUpDownCorrente.Value = (decimal)medida.i;
            numericUpDownRmin.Value = medida.rmin;
            numericUpDownRmax.Value = medida.rmax;

            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);
            if (nova)
            {
                // Delete is hidden for a new measure, because it does not yet have a position in
                // the list.
                buttonEliminar.Visible = false;
                this.Text = "Nova medida GB - continuidade de aterramento";
            }
            else
            {
                // The title shows the 1-based position, so index 0 appears as GB/1.
                this.Text = "Medida GB/" + (medidaIndex + 1) + " - continuidade de aterramento";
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
            LayoutMedida.Finaliza(this, checkBoxInicioAuto, controlInstrucaoImagemObs1, buttonOK, buttonEliminar, y);
            buttonOK.Click += buttonOK_Click;
            buttonEliminar.Click += buttonEliminar_Click;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            medida.tempo = (int)numericUpDownTempo.Value;
            medida.i = (double)numericUpDownCorrente.Value;
            medida.rmin = numericUpDownRmin.Value;
            medida.rmax = numericUpDownRmax.Value;
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);
            // An existing measure is not added again; its fields were already written above.
            if (nova)
            {
                form1.ensaio.configHG371GB.medidas.Add(medida);
            }
            form1.controlModificado = true;
            form1.atualizaDataGridHG371GB();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            // Only reachable for an existing measure, since the button is hidden otherwise; the
            // index is the one passed to the constructor.
            form1.ensaio.configHG371GB.medidas.RemoveAt(index);
            form1.atualizaDataGridHG371GB();
            form1.controlModificado = true;
            Close();
        }
    }
}
