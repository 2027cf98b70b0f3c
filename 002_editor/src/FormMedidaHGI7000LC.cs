/*
 * Edits one ConfigMedidaHGI7000LC entry of form1.ensaio.configHGI7000LC.medidas. The constructor
 * either creates a new entry or takes the one at medidaIndex, then copies its fields into the
 * switches, combo boxes and spinners. buttonOK_Click writes the controls back, and appends the
 * entry only when it is new. The delete button removes the entry instead. Both OK and delete set
 * form1.controlModificado and refresh form1's grid before closing.
 */
using System;
using System.Windows.Forms;

namespace editor
{
    public partial class FormMedidaHGI7000LC : Form
    {
        /// <summary>
        /// For a new entry this is a fresh object; otherwise it is the list element at index.
        /// </summary>
        private ConfigMedidaHGI7000LC medida;
        /// <summary>
        /// Used for the window title and for RemoveAt; it has no effect on a new entry.
        /// </summary>
        private int index;
        private Boolean nova;
        private Form1 form1;

        public FormMedidaHGI7000LC(Form1 _form1, int medidaIndex, Boolean _nova, Boolean modTrif)
        {
            InitializeComponent();

            form1 = _form1;
            nova = _nova;
            index = medidaIndex;

            this.AcceptButton = this.buttonOK;

            if (nova) medida = new ConfigMedidaHGI7000LC();
            else medida = form1.ensaio.configHGI7000LC.medidas[index];

            // Setting Checked raises CheckedChanged when the value changes. For example, S1 true
            // switches the label to "neutro ligado".
            checkBoxS1.Checked = medida.S1;
            checkBoxS5.Checked = medida.S5;
            checkBoxS7.Checked = medida.S7;
            checkBoxS9.Checked = medida.S9;
            checkBoxS10.Checked = medida.S10;
            checkBoxS12.Checked = medida.S12;
            checkBoxS13.Checked = medida.S13;
            // DMT1 must be -1 to 2, because the designer gives it three items. DMT2 must be -1 to
            // 1. Other values make SelectedIndex throw.
            comboBoxDMT1.SelectedIndex = medida.DMT1;
            comboBoxDMT2.SelectedIndex = medida.DMT2;
            // Values must fit each spinner's range or the assignment throws: tempo 1 to 100,
            // CAmax/CCmax 10 to 10000, CAmin/CCmin 0 to 10000.
            numericUpDownTempo1.Value = medida.tempo1;
            numericUpDownTempo2.Value = medida.tempo2;
            numericUpDownCAmax.Value = medida.CAmax;
            numericUpDownCCmax.Value = medida.CCmax;
            numericUpDownCAmin.Value = medida.CAmin;
            numericUpDownCCmin.Value = medida.CCmin;
            // Passes the instruction control, the auto-start box and the state of form1's scanner
            // box to the entry.
            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);

            // The external-module button is shown only when modTrif is true.
            buttonModExt.Visible = modTrif;
            
            if (nova)
            {
                // A new entry is not in the list yet, so there is nothing to delete.
                buttonEliminar.Visible = false;
                this.Text = "Nova medida LC - corrente de fuga";
            }
            else
            {
                // Numbering starts at 1, e.g. medidaIndex 0 gives "Medida LC/1 - corrente de
                // fuga".
                this.Text = "Medida LC/" + (medidaIndex + 1) + " - corrente de fuga";
            }

            this.CenterToScreen();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            medida.S1 = checkBoxS1.Checked;
            medida.S5 = checkBoxS5.Checked;
            medida.S7 = checkBoxS7.Checked;
            medida.S9 = checkBoxS9.Checked;
            medida.S10 = checkBoxS10.Checked;
            medida.S12 = checkBoxS12.Checked;
            medida.S13 = checkBoxS13.Checked;
            medida.DMT1 = comboBoxDMT1.SelectedIndex;
            medida.DMT2 = comboBoxDMT2.SelectedIndex;
            // The (int) cast drops any fractional part of the spinner value.
            medida.tempo1 = (int)numericUpDownTempo1.Value;
            medida.tempo2 = (int)numericUpDownTempo2.Value;
            medida.CAmax = numericUpDownCAmax.Value;
            medida.CCmax = numericUpDownCCmax.Value;
            medida.CAmin = numericUpDownCAmin.Value;
            medida.CCmin = numericUpDownCCmin.Value;

            // Reads the instruction control and the auto-start box back into the entry, mirroring
            // preencheControles.
            medida.extraiControles(controlInstrucaoImagemObs1,checkBoxInicioAuto);

            if (nova)
            {
                // An existing entry came from the list, so it is not added a second time.
                form1.ensaio.configHGI7000LC.medidas.Add(medida);
            }

            form1.controlModificado = true;

            // The grid is refreshed after the list changes, so it shows the new or edited row.
            form1.atualizaDataGridHGI7000LC();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            // Only reachable for an existing entry, so index points at the row that was loaded.
            form1.ensaio.configHGI7000LC.medidas.RemoveAt(index);
            form1.atualizaDataGridHGI7000LC();
            form1.controlModificado = true;
            Close();
        }

        /// <summary>
        /// Each switch handler swaps the label between its checked and unchecked wording so that it
        /// states the current position.
        /// </summary>
        private void checkBoxS1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxS1.Checked) checkBoxS1.Text = "Chave S1 - neutro ligado";
            else checkBoxS1.Text = "Chave S1 - neutro desligado";
        }

        private void checkBoxS5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxS5.Checked) checkBoxS5.Text = "Chave S5 - polaridade fase/neutro invertida";
            else checkBoxS5.Text = "Chave S5 - polaridade fase/neutro normal";
        }

        private void checkBoxS7_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxS7.Checked) checkBoxS7.Text = "Chave S7 - aterramento ligado";
            else checkBoxS7.Text = "Chave S7 - aterramento desligado";
        }

        private void checkBoxS9_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxS9.Checked) checkBoxS9.Text = "Chave S9 - V110 polaridade fase/neutro invertida";
            else checkBoxS9.Text = "Chave S9 - V110 polaridade fase/neutro normal";
        }

        private void checkBoxS10_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxS10.Checked) checkBoxS10.Text = "Chave S10 - borne Bs10 aterrado";
            else checkBoxS10.Text = "Chave S10 - borne Bs10 não aterrado";
        }

        private void checkBoxS12_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxS12.Checked) checkBoxS12.Text = "Chave S12 - borne Bs12 aterrado";
            else checkBoxS12.Text = "Chave S12 - borne Bs12 não aterrado";
        }

        private void checkBoxS13_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxS13.Checked) checkBoxS13.Text = "Chave S13 - borne Bs13 aterrado";
            else checkBoxS13.Text = "Chave S13 - borne Bs13 não aterrado";
        }

        private void buttonModExt_Click(object sender, EventArgs e)
        {
            // The modal sub-dialog receives this form's medida, so for a new entry it works on the
            // object that OK will later append.
            FormMedidaHGI7000LCExt formMedidaHGI7000LCExt = new FormMedidaHGI7000LCExt(form1, medida);
            formMedidaHGI7000LCExt.ShowDialog();
        }
    }
}
