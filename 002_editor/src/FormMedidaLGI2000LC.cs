using System;
using System.Windows.Forms;

namespace editor
{
    public partial class FormMedidaLGI2000LC : Form
    {
        ConfigMedidaLC medida;
        int index;
        bool nova;
        Form1 form1;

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

            // An existing step is edited in place in the plan's list, but its fields are written
            // only in buttonOK_Click, so closing any other way leaves it unchanged.
            if (nova) medida = new ConfigMedidaLC();
            else medida = form1.ensaio.configLGI2000LC.medidas[index];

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

            radioButtonDireto.Checked = (medida.metodo == 0);
            radioButtonAlternativo.Checked = (medida.metodo == 1);
            radioButtonNTL.Checked = (medida.metodo == 5);
            radioButtonNLTD.Checked = (medida.metodo == 4);
            radioButtonNDTL.Checked = (medida.metodo == 3);
            radioButtonNTD.Checked = (medida.metodo == 2);
            radioButtonEquipamento.Checked = (medida.local == 0);
            radioButtonParteAplicada.Checked = (medida.local == 1);
            radioButtonTerra.Checked = (medida.local == 2);
            radioButtonToque.Checked = (medida.local == 3);
            radioButtonPaciente.Checked = (medida.local == 4);
            radioButtonAuxiliar.Checked = (medida.local == 5);
            radioButtonPacienteV110.Checked = (medida.local == 6);
            // Each stored value must lie within its control's range or the Value setter throws.
            // The ranges are Tempo1 from 1, Tempo2 from 2, Imax 10 to 5000 and Imin 0 to 4999.
            numericUpDownTempo1.Value = (decimal)medida.tempo1;
            numericUpDownTempo2.Value = (decimal)medida.tempo2;
            numericUpDownImax.Value = (decimal)medida.i_max;
            numericUpDownImin.Value = (decimal)medida.i_min;
            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);

            if( nova )
            {
                buttonEliminar.Visible = false;
                this.Text = "Nova medida LC - corrente de fuga";
            }
            else
            {
                this.Text = "Medida LC/" + (medidaIndex + 1).ToString() + " - corrente de fuga";
            }

            CenterToScreen();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If no method button is checked, the method falls through to 2, and likewise the
            // point falls through to 6.
            if (radioButtonDireto.Checked)
                medida.metodo = 0;
            else if (radioButtonAlternativo.Checked)
                medida.metodo = 1;
            else if (radioButtonNTL.Checked)
                medida.metodo = 5;
            else if (radioButtonNLTD.Checked)
                medida.metodo = 4;
            else if (radioButtonNDTL.Checked)
                medida.metodo = 3;
            else
                medida.metodo = 2;

            if (radioButtonEquipamento.Checked)
                medida.local = 0;
            else if (radioButtonParteAplicada.Checked)
                medida.local = 1;
            else if (radioButtonTerra.Checked)
                medida.local = 2;
            else if (radioButtonToque.Checked)
                medida.local = 3;
            else if (radioButtonPaciente.Checked)
                medida.local = 4;
            else if (radioButtonAuxiliar.Checked)
                medida.local = 5;
            else
                medida.local = 6;

            medida.tempo1 = (int)numericUpDownTempo1.Value;
            medida.tempo2 = (int)numericUpDownTempo2.Value;
            medida.i_max = (int)numericUpDownImax.Value;
            medida.i_min = (int)numericUpDownImin.Value;
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);

            if (nova)
            {
                // A new step joins the list only here, so cancelling a new dialog adds nothing.
                form1.ensaio.configLGI2000LC.medidas.Add(medida);
            }
 
            form1.controlModificado = true;
            form1.atualizaDataGridLC();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            // The index is fixed when the dialog opens, so the list must not be reordered while
            // the dialog is open.
            form1.ensaio.configLGI2000LC.medidas.RemoveAt(index);
            form1.atualizaDataGridLC();

            form1.controlModificado = true;
            Close();
        }

        /// <summary>
        /// This keeps the method and the point under the same standard. The nested Checked change
        /// re-enters the other handler, but the pair is already consistent by then, so it goes no
        /// further.
        /// </summary>
        private void radioButtonMetodo_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDireto.Checked || radioButtonAlternativo.Checked)  // 62353
            {
                if (!radioButtonEquipamento.Checked && !radioButtonParteAplicada.Checked)
                {
                    radioButtonEquipamento.Checked = true;
                }
            }
            else
            {
                if (radioButtonEquipamento.Checked || radioButtonParteAplicada.Checked)
                {
                    radioButtonTerra.Checked = true;
                }
            }
        }

        private void radioButtonLocal_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonEquipamento.Checked || radioButtonParteAplicada.Checked) // 62353
            {
                if (!radioButtonDireto.Checked && !radioButtonAlternativo.Checked)
                {
                    radioButtonDireto.Checked = true;
                }
            }
            else
            {
                if (radioButtonDireto.Checked || radioButtonAlternativo.Checked)
                {
                    radioButtonNTL.Checked = true;
                }
            }
        }
    }
}
