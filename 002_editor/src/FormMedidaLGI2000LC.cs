/*
 * Edits one leakage-current measurement in form1.ensaio.configLGI2000LC.medidas, either a new
 * entry or the one at index. The constructor copies the entry's method, location, times and
 * current limits into the controls. OK writes them back, appends the entry if it is new, marks
 * form1 as modified and refreshes its grid, while Eliminar removes the entry at index. The two
 * CheckedChanged handlers keep method and location in matching groups: the 62353 methods go with
 * the 62353 locations, and the 60601 methods with the 60601 locations.
 */
using System;
using System.Windows.Forms;
using CONTROLADOR;

namespace editor
{
    public partial class FormMedidaLGI2000LC : Form
    {
        ConfigMedidaLC medida;
        /// <summary>
        /// Position in medidas, used for the title and by RemoveAt; it is not used when nova is
        /// true.
        /// </summary>
        int index;
        bool nova;
        Form1 form1;

        /// <summary>
        /// Declared here rather than beside the other controls, yet InitializeComponent creates and
        /// places them the same way.
        /// </summary>
        private RadioButton radioButtonPacienteV110;
        private RadioButton radioButtonPaciente;
        private RadioButton radioButtonAuxiliar;


        public FormMedidaLGI2000LC(Form1 _form1, int medidaIndex,bool _nova )
        {
            InitializeComponent();
            form1 = _form1;
            index = medidaIndex;
            nova = _nova;
            AcceptButton = buttonOK;

            if (nova) medida = new ConfigMedidaLC();
            else medida = form1.ensaio.configLGI2000LC.medidas[index];

            // With the LGI2000 tester selected, only the 62353 options stay enabled; a stored
            // entry can still check a disabled button, since the values are loaded afterwards.
            if (form1.radioButtonTestadorLGI2000.Checked)
            {
                radioButtonNTL.Enabled = false;
                radioButtonNDTL.Enabled = false;
                radioButtonNLTD.Enabled = false;
                radioButtonNTD.Enabled = false;
                radioButtonPaciente.Enabled = false;
                radioButtonToque.Enabled = false;
                radioButtonTerra.Enabled = false;
                radioButtonAuxiliar.Enabled = false;
                radioButtonPacienteV110.Enabled = false;
            }

            // Each change to Checked fires a handler that can check a button in the other group.
            // For example, DIRETO with TERRA: Direto checks Equipamento first, then Terra forces
            // NTL, so a mismatched stored pair is coerced.
            radioButtonDireto.Checked = (medida.metodo == LCMetodo.DIRETO);
            radioButtonAlternativo.Checked = (medida.metodo == LCMetodo.ALTERNATIVO);
            radioButtonNTL.Checked = (medida.metodo == LCMetodo.NLTL);
            radioButtonNLTD.Checked = (medida.metodo == LCMetodo.NLTD);
            radioButtonNDTL.Checked = (medida.metodo == LCMetodo.NDTL);
            radioButtonNTD.Checked = (medida.metodo == LCMetodo.NDTD);
            radioButtonEquipamento.Checked = (medida.local == LCLocal.EQUIPAMENTO);
            radioButtonParteAplicada.Checked = (medida.local == LCLocal.PARTE_APLICADA);
            radioButtonTerra.Checked = (medida.local == LCLocal.TERRA);
            radioButtonToque.Checked = (medida.local == LCLocal.TOQUE);
            radioButtonPaciente.Checked = (medida.local == LCLocal.PACIENTE);
            radioButtonAuxiliar.Checked = (medida.local == LCLocal.AUXILIAR);
            radioButtonPacienteV110.Checked = (medida.local == LCLocal.PACIENTEV110);
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // stored values must fit: tempo1 1..100, tempo2 2..100, i_max 10..5000, i_min 0..4999.
            numericUpDownTempo1.Value = medida.tempo1;
            numericUpDownTempo2.Value = medida.tempo2;
            numericUpDownImax.Value = medida.i_max;
            numericUpDownImin.Value = medida.i_min;
            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);

            if( nova )
            {
                buttonEliminar.Visible = false;
                this.Text = "Nova medida LC - corrente de fuga";
            }
            else
            {
                // The title shows index one-based, so index 0 gives "Medida LC/1".
                this.Text = "Medida LC/" + (medidaIndex + 1).ToString() + " - corrente de fuga";
            }

            CenterToScreen();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If no method button is checked, the method falls through to NDTD, and likewise the
            // point falls through to PACIENTEV110.
            if (radioButtonDireto.Checked)
                medida.metodo = LCMetodo.DIRETO;
            else if (radioButtonAlternativo.Checked)
                medida.metodo = LCMetodo.ALTERNATIVO;
            else if (radioButtonNTL.Checked)
                medida.metodo = LCMetodo.NLTL;
            else if (radioButtonNLTD.Checked)
                medida.metodo = LCMetodo.NLTD;
            else if (radioButtonNDTL.Checked)
                medida.metodo = LCMetodo.NDTL;
            else
                medida.metodo = LCMetodo.NDTD;

            if (radioButtonEquipamento.Checked)
                medida.local = LCLocal.EQUIPAMENTO;
            else if (radioButtonParteAplicada.Checked)
                medida.local = LCLocal.PARTE_APLICADA;
            else if (radioButtonTerra.Checked)
                medida.local = LCLocal.TERRA;
            else if (radioButtonToque.Checked)
                medida.local = LCLocal.TOQUE;
            else if (radioButtonPaciente.Checked)
                medida.local = LCLocal.PACIENTE;
            else if (radioButtonAuxiliar.Checked)
                medida.local = LCLocal.AUXILIAR;
            else
                medida.local = LCLocal.PACIENTEV110;

            medida.tempo1 = (int)numericUpDownTempo1.Value;
            medida.tempo2 = (int)numericUpDownTempo2.Value;
            medida.i_max = (int)numericUpDownImax.Value;
            medida.i_min = (int)numericUpDownImin.Value;
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);

            // Only a new entry is appended; an existing entry is not added a second time.
            if (nova)
            {
                form1.ensaio.configLGI2000LC.medidas.Add(medida);
            }
 
            // Flags unsaved changes in form1 and refreshes its LC grid so the list shows the
            // result.
            form1.controlModificado = true;
            form1.atualizaDataGridLC();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            // buttonEliminar is hidden for new entries, so index always names an existing element
            // here.
            form1.ensaio.configLGI2000LC.medidas.RemoveAt(index);
            form1.atualizaDataGridLC();

            form1.controlModificado = true;
            Close();
        }

        private void radioButtonMetodo_CheckedChanged(object sender, EventArgs e)
        {
            // Picking Direto or Alternativo while a 60601 location is checked switches the
            // location to Equipamento.
            if (radioButtonDireto.Checked || radioButtonAlternativo.Checked)  // 62353
            {
                if (!radioButtonEquipamento.Checked && !radioButtonParteAplicada.Checked)
                {
                    radioButtonEquipamento.Checked = true;
                }
            }
            else
            {
                // Picking a 60601 method while a 62353 location is checked switches the location
                // to Terra, which in turn fires the location handler.
                if (radioButtonEquipamento.Checked || radioButtonParteAplicada.Checked)
                {
                    radioButtonTerra.Checked = true;
                }
            }
        }

        private void radioButtonLocal_CheckedChanged(object sender, EventArgs e)
        {
            // The mirror rule: a 62353 location forces Direto unless Direto or Alternativo is
            // already set.
            if (radioButtonEquipamento.Checked || radioButtonParteAplicada.Checked) // 62353
            {
                if (!radioButtonDireto.Checked && !radioButtonAlternativo.Checked)
                {
                    radioButtonDireto.Checked = true;
                }
            }
            else
            {
                // A 60601 location with a 62353 method switches the method to the
                // neutral-and-earth-connected option (NLTL).
                if (radioButtonDireto.Checked || radioButtonAlternativo.Checked)
                {
                    radioButtonNTL.Checked = true;
                }
            }
        }
    }
}
