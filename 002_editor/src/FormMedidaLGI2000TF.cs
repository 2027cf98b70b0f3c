/*
 * Edits one TF entry of the LGI2000 list. The TF control mode of the test, current or power, is
 * read before the layout is built. It decides the labels and maxima of three fields, and which
 * pair of fields, i_min/i_max or p_min/p_max, the shared min/max controls read and write. On OK,
 * the pair for the other mode is left as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using editor;

namespace lginorm2000
{
    /// <summary>
    /// Diálogo de uma medida TF do LGI2000 (form1.ensaio.configLGI2000TF.medidas), nova ou na
    /// posição medidaIndex. Os limites editados são os de corrente (formaControle 1) ou os de
    /// potência (formaControle 0).
    /// </summary>
    public class FormMedidaLGI2000TF : Form
    {
        private ConfigMedidaTF medida;
        private Form1 form1;
        private int index;
        private bool nova;
        private bool corrente;

        private NumericUpDown numericUpDownTempo = new NumericUpDown();
        private NumericUpDown numericUpDownVLim = new NumericUpDown();
        private NumericUpDown numericUpDownIPLim = new NumericUpDown();
        private NumericUpDown numericUpDownVMin = new NumericUpDown();
        private NumericUpDown numericUpDownVMax = new NumericUpDown();
        private NumericUpDown numericUpDownIPMin = new NumericUpDown();
        private NumericUpDown numericUpDownIPMax = new NumericUpDown();
        private CheckBox checkBoxInicioAuto = new CheckBox();
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1 = new ControlInstrucaoImagemObs();
        private Button buttonOK = new Button();
        private Button buttonEliminar = new Button();

        public FormMedidaLGI2000TF(Form1 _form1, int medidaIndex, bool _nova)
        {
            form1 = _form1;
            // Must come before InitializeComponent, which builds the labels and maxima from
            // corrente.
            corrente = (form1.ensaio.configLGI2000TF.formaControle == CONTROLADOR.TFFormaControle.CORRENTE);
            InitializeComponent();
            index = medidaIndex;
            nova = _nova;
            AcceptButton = buttonOK;

            if (nova) medida = new ConfigMedidaTF();
            else medida = form1.ensaio.configLGI2000TF.medidas[index];

            numericUpDownTempo.Value = medida.tempo;
            numericUpDownVLim.Value = medida.limite_v;
            // limite_pi is a single field used for both modes, so it is loaded and saved the same
            // way in either mode.
            numericUpDownIPLim.Value = medida.limite_pi;
            numericUpDownVMin.Value = medida.v_min;
            numericUpDownVMax.Value = medida.v_max;
            // The same two controls show the current or the power limits. Only the pair for the
            // active mode is edited.
            numericUpDownIPMin.Value = corrente ? medida.i_min : medida.p_min;
            numericUpDownIPMax.Value = corrente ? medida.i_max : medida.p_max;
            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);

            if (nova)
            {
                buttonEliminar.Visible = false;
                Text = "Nova medida TF - teste funcional";
            }
            else
            {
                Text = "Medida TF/" + (medidaIndex + 1).ToString() + " - teste funcional";
            }

            CenterToScreen();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            medida.tempo = (int)numericUpDownTempo.Value;
            medida.limite_v = (int)numericUpDownVLim.Value;
            medida.limite_pi = (int)numericUpDownIPLim.Value;
            medida.v_min = (int)numericUpDownVMin.Value;
            medida.v_max = (int)numericUpDownVMax.Value;
            // Only the active mode's pair is overwritten. The other pair keeps whatever the entry
            // already held.
            if (corrente)
            {
                medida.i_min = (int)numericUpDownIPMin.Value;
                medida.i_max = (int)numericUpDownIPMax.Value;
            }
            else
            {
                medida.p_min = (int)numericUpDownIPMin.Value;
                medida.p_max = (int)numericUpDownIPMax.Value;
            }
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);

            if (nova)
                form1.ensaio.configLGI2000TF.medidas.Add(medida);

            form1.controlModificado = true;
            form1.atualizaDataGridTF();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            form1.ensaio.configLGI2000TF.medidas.RemoveAt(index);
            form1.atualizaDataGridTF();
            form1.controlModificado = true;
            Close();
        }

        /// <summary>
        /// In current mode the labels read, for example, "Limite corrente (A):" and "Corrente
        /// mínima (A):". Every field first gets a maximum of 400. Time is then set to 1 to 999, and
        /// the three current or power fields are raised to 10000 or 4000.
        /// </summary>
        private void InitializeComponent()
        {
            // Mesmos rótulos e unidades da grade TF da janela principal
            string ip = corrente ? "Corrente" : "Potência";
            string unidade = corrente ? " (A):" : " (VA):";
            string[] rotulos = { "Tempo (s):", "Limite tensão (V):", "Limite " + ip.ToLower() + unidade, "Tensão mínima (V):", "Tensão máxima (V):",
                ip + " mínima" + unidade, ip + " máxima" + unidade };
            NumericUpDown[] numericos = { numericUpDownTempo, numericUpDownVLim, numericUpDownIPLim, numericUpDownVMin, numericUpDownVMax,
                numericUpDownIPMin, numericUpDownIPMax };
            for (int i = 0; i < numericos.Length; i++)
            {
                Controls.Add(new Label { Text = rotulos[i], AutoSize = true, Location = new Point(12, 16 + 26 * i) });
                numericos[i].Location = new Point(180, 12 + 26 * i);
                numericos[i].Maximum = 400;
                Controls.Add(numericos[i]);
            }
            numericUpDownTempo.Minimum = 1;
            numericUpDownTempo.Maximum = 999;
            // Corrente até 10000 e potência até 4000, como no assistente
            numericUpDownIPLim.Maximum = numericUpDownIPMin.Maximum = numericUpDownIPMax.Maximum = corrente ? 10000 : 4000;

            checkBoxInicioAuto.Text = "Início automático";
            checkBoxInicioAuto.AutoSize = true;
            checkBoxInicioAuto.Location = new Point(12, 196);
            controlInstrucaoImagemObs1.Location = new Point(12, 222);
            controlInstrucaoImagemObs1.Size = new Size(422, 187);
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(185, 419);
            buttonOK.Click += buttonOK_Click;
            buttonEliminar.Text = "Eliminar";
            buttonEliminar.Location = new Point(359, 419);
            buttonEliminar.Click += buttonEliminar_Click;
            Controls.AddRange(new Control[] { checkBoxInicioAuto, controlInstrucaoImagemObs1, buttonOK, buttonEliminar });
            ClientSize = new Size(446, 454);
        }
    }
}
