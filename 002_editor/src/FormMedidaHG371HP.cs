/*
 * Edits one HP entry of the HG371 measurement list in a dialog. The constructor either creates a
 * new ConfigMedidaHG371HP or takes a reference to the entry at the given index, then loads its
 * fields into the controls that InitializeComponent built. OK writes the controls back into that
 * object, appends it only if it is new, sets form1.controlModificado and redraws the grid.
 * Eliminar removes the entry at the stored index.
 */
using System;
using System.Windows.Forms;

namespace editor
{
    /// <summary>
    /// Diálogo de uma medida HP do HG371 (form1.ensaio.configHG371HP.medidas).
    /// </summary>
    public class FormMedidaHG371HP : Form
    {
        private ConfigMedidaHG371HP medida;
        private Form1 form1;
        private int index;
        private bool nova;

        private CheckBox checkBoxInicioAuto = new CheckBox();
        private NumericUpDown numericUpDownTempo;
        private NumericUpDown numericUpDownVmin;
        private NumericUpDown numericUpDownVmax;
        private NumericUpDown numericUpDownImin;
        private NumericUpDown numericUpDownImax;
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1 = new ControlInstrucaoImagemObs();
        private Button buttonOK = new Button();
        private Button buttonEliminar = new Button();

        public FormMedidaHG371HP(Form1 _form1, int medidaIndex, bool _nova)
        {
            // This must run first, because it creates the NumericUpDown fields that the lines
            // below assign values to.
            InitializeComponent();
            form1 = _form1;
            nova = _nova;
            index = medidaIndex;
            this.AcceptButton = buttonOK;
            if (nova) medida = new ConfigMedidaHG371HP();
            else medida = form1.ensaio.configHG371HP.medidas[index];

            // The Value setter throws ArgumentOutOfRangeException if a stored value is outside the
            // control's range, for example a vmin below 50.
            numericUpDownTempo.Value = medida.tempo;
            numericUpDownVmin.Value = medida.vmin;
            numericUpDownVmax.Value = medida.vmax;
            numericUpDownImin.Value = medida.imin;
            numericUpDownImax.Value = medida.imax;

            // Fills the shared instruction, image and observation control and the auto-start box,
            // passing the main window's scanner state.
            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);
            if (nova)
            {
                buttonEliminar.Visible = false;
                this.Text = "Nova medida HP - tensão suportável";
            }
            else
            {
                // The title shows the position counting from 1, so index 0 gives "Medida HP/1".
                this.Text = "Medida HP/" + (medidaIndex + 1) + " - tensão suportável";
            }
            CenterToScreen();
        }

        private void InitializeComponent()
        {
            int y = 37;
            numericUpDownTempo = LayoutMedida.Numerico(this, "Tempo (s):", 1, 999, 0, ref y);
            numericUpDownVmin = LayoutMedida.Numerico(this, "Tensão mínima (V):", 50, 5000, 0, ref y);
            numericUpDownVmax = LayoutMedida.Numerico(this, "Tensão máxima (V):", 50, 5000, 0, ref y);
            numericUpDownImin = LayoutMedida.Numerico(this, "Corrente mínima (mA):", 0, 30, 2, ref y);
            numericUpDownImax = LayoutMedida.Numerico(this, "Corrente máxima (mA):", 0.1m, 30, 2, ref y);
            LayoutMedida.Finaliza(this, checkBoxInicioAuto, controlInstrucaoImagemObs1, buttonOK, buttonEliminar, y);
            buttonOK.Click += buttonOK_Click;
            buttonEliminar.Click += buttonEliminar_Click;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            medida.tempo = (int)numericUpDownTempo.Value;
            medida.vmin = (int)numericUpDownVmin.Value;
            medida.vmax = (int)numericUpDownVmax.Value;
            // The current fields keep their decimal value with two places, while the integer
            // fields are truncated by the cast.
            medida.imin = numericUpDownImin.Value;
            medida.imax = numericUpDownImax.Value;
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);
            if (nova)
            {
                // An existing entry is not added again; the changes above have already been made
                // to the object in the list.
                form1.ensaio.configHG371HP.medidas.Add(medida);
            }
            form1.controlModificado = true;
            form1.atualizaDataGridHG371HP();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            // Relies on index still pointing at this entry, so the list must not change while the
            // dialog is open.
            form1.ensaio.configHG371HP.medidas.RemoveAt(index);
            form1.atualizaDataGridHG371HP();
            form1.controlModificado = true;
            Close();
        }
    }
}
