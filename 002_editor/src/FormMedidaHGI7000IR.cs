/*
 * Edits one IR entry of the HGI7000 list. The main window's scanner state decides, at construction
 * time, whether the four scanner-switch rows exist. When they do not, numericUpDownScanner stays
 * null, and both loading and saving skip them. The maximum resistance uses a "no limit" check box,
 * saved as one above Constantes.IR_RMAX_MAX.
 */
using System;
using System.Windows.Forms;
using CONTROLADOR;

namespace editor
{
    /// <summary>
    /// Diálogo de uma medida IR do HGI7000 (form1.ensaio.configHGI7000IR.medidas). Resistências em
    /// kOhm; acima de Constantes.IR_RMAX_MAX não há limite máximo. As chaves do scanner só são
    /// editadas quando o ensaio usa o scanner (form1.checkBoxScanner).
    /// </summary>
    public class FormMedidaHGI7000IR : Form
    {
        private ConfigMedidaHGI7000IR medida;
        private Form1 form1;
        private int index;
        private bool nova;

        private CheckBox checkBoxInicioAuto = new CheckBox();
        private NumericUpDown numericUpDownTensao;
        private NumericUpDown numericUpDownTempo;
        private NumericUpDown numericUpDownRmin;
        private NumericUpDown numericUpDownRmax;
        private CheckBox checkBoxSemRmax = new CheckBox();
        private NumericUpDown[] numericUpDownScanner;
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1 = new ControlInstrucaoImagemObs();
        private Button buttonOK = new Button();
        private Button buttonEliminar = new Button();

        public FormMedidaHGI7000IR(Form1 _form1, int medidaIndex, bool _nova)
        {
            // Reads the scanner state from the argument, because form1 has not been assigned yet
            // at this point.
            InitializeComponent(_form1.checkBoxScanner.Checked);
            form1 = _form1;
            nova = _nova;
            index = medidaIndex;
            this.AcceptButton = buttonOK;
            if (nova) medida = new ConfigMedidaHGI7000IR();
            else medida = form1.ensaio.configHGI7000IR.medidas[index];

            numericUpDownTensao.Value = medida.tensao;
            numericUpDownTempo.Value = medida.tempo;
            // Clamping to IR_RMAX_MAX keeps the Value setter from throwing on a stored "no limit"
            // value. A minimum above the cap would also be shown, and later saved, as the cap.
            numericUpDownRmin.Value = Math.Min(medida.r_min, Constantes.IR_RMAX_MAX);
            numericUpDownRmax.Value = Math.Min(medida.r_max, Constantes.IR_RMAX_MAX);
            // Checking the box raises CheckedChanged, which disables the maximum field. A saved
            // value of IR_RMAX_MAX + 1 therefore reopens as "no limit".
            checkBoxSemRmax.Checked = medida.r_max > Constantes.IR_RMAX_MAX;
            if (numericUpDownScanner != null)
                for (int i = 0; i < 4; i++) numericUpDownScanner[i].Value = medida.scanner[i];

            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);
            if (nova)
            {
                buttonEliminar.Visible = false;
                this.Text = "Nova medida IR - resistência de isolamento";
            }
            else
            {
                this.Text = "Medida IR/" + (medidaIndex + 1) + " - resistência de isolamento";
            }
            CenterToScreen();
        }

        /// <summary>
        /// Rows are laid out in order: voltage with a step of 10, time, minimum, maximum, the "no
        /// limit" box on an unlabeled row, and then, only when scanner is true, four switch rows
        /// from 0 to 255.
        /// </summary>
        private void InitializeComponent(bool scanner)
        {
            int y = 37;
            numericUpDownTensao = LayoutMedida.Numerico(this, "Tensão (V):", 50, 1000, 0, ref y);
            numericUpDownTensao.Increment = 10;
            numericUpDownTempo = LayoutMedida.Numerico(this, "Tempo (s):", 1, 999, 0, ref y);
            numericUpDownRmin = LayoutMedida.Numerico(this, "Resistência mínima (kΩ):", 0, Constantes.IR_RMAX_MAX, 0, ref y);
            numericUpDownRmax = LayoutMedida.Numerico(this, "Resistência máxima (kΩ):", 0, Constantes.IR_RMAX_MAX, 0, ref y);
            checkBoxSemRmax.Text = "Sem limite máximo";
            checkBoxSemRmax.CheckedChanged += checkBoxSemRmax_CheckedChanged;
            LayoutMedida.Linha(this, "", checkBoxSemRmax, ref y).AutoSize = true;
            if (scanner)
            {
                numericUpDownScanner = new NumericUpDown[4];
                for (int i = 0; i < 4; i++)
                    numericUpDownScanner[i] = LayoutMedida.Numerico(this, "Chaves do scanner " + i + ":", 0, 255, 0, ref y);
            }
            LayoutMedida.Finaliza(this, checkBoxInicioAuto, controlInstrucaoImagemObs1, buttonOK, buttonEliminar, y);
            buttonOK.Click += buttonOK_Click;
            buttonEliminar.Click += buttonEliminar_Click;
        }

        private void checkBoxSemRmax_CheckedChanged(object sender, EventArgs e)
        {
            // The maximum value stays in the control but is ignored on save while the box is
            // checked.
            numericUpDownRmax.Enabled = !checkBoxSemRmax.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            medida.tensao = (int)numericUpDownTensao.Value;
            medida.tempo = (int)numericUpDownTempo.Value;
            medida.r_min = (int)numericUpDownRmin.Value;
            // One above the control's maximum marks "no limit", which the constructor recognizes
            // when the entry is opened again.
            if (checkBoxSemRmax.Checked) medida.r_max = Constantes.IR_RMAX_MAX + 1;
            else medida.r_max = (int)numericUpDownRmax.Value;
            if (numericUpDownScanner != null)
                for (int i = 0; i < 4; i++) medida.scanner[i] = (byte)numericUpDownScanner[i].Value;
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);
            if (nova)
            {
                form1.ensaio.configHGI7000IR.medidas.Add(medida);
            }
            form1.controlModificado = true;
            form1.atualizaDataGridHGI7000IR();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            form1.ensaio.configHGI7000IR.medidas.RemoveAt(index);
            form1.atualizaDataGridHGI7000IR();
            form1.controlModificado = true;
            Close();
        }
    }
}
