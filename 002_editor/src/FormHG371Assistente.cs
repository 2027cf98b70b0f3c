/*
 * Rebuilds the HG371 GB and HP measure lists, and the TF list when TF is supported, from the
 * equipment class, the part counts and the applied-part type chosen in the dialog. It also sets
 * the test-order combo boxes on form1. The constructor detects TF support from whether
 * comboBoxOrdem3 has items. The OK handler clears the lists, adds measures through adicionaHP,
 * chains the order indices GB, HP and TF, copies the choices into form1's radio buttons and
 * refreshes the grids.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace editor
{
    /// <summary>
    /// Assistente que refaz as medidas HP, GB (e TF no HG371+TF371 e HGF148) do form1.ensaio e a
    /// ordem dos ensaios a partir da classe do equipamento e das partes a ensaiar.
    /// </summary>
    public class FormHG371Assistente : Form
    {
        private Form1 form1;
        private bool comTF;

        private RadioButton radioButtonClasseI = new RadioButton();
        private RadioButton radioButtonClasseII = new RadioButton();
        private RadioButton radioButtonPAB = new RadioButton();
        private RadioButton radioButtonPABF = new RadioButton();
        private RadioButton radioButtonPACF = new RadioButton();
        private NumericUpDown numericUpDownQuantGabAterrado = new NumericUpDown();
        private NumericUpDown numericUpDownQuantGabNaoAterrado = new NumericUpDown();
        private NumericUpDown numericUpDownQuantPA = new NumericUpDown();
        private CheckBox checkBoxTF = new CheckBox();
        private Button buttonOK = new Button();

        public FormHG371Assistente(Form1 _form1)
        {
            InitializeComponent();
            this.AcceptButton = buttonOK;
            form1 = _form1;
            // O teste funcional só tem posição na ordem com o TF371 (HG371+TF371 e HGF148)
            comTF = form1.comboBoxOrdem3.Items.Count > 0;
            // Without TF support the checkbox is unchecked and disabled, so no TF measure can be
            // requested.
            checkBoxTF.Enabled = checkBoxTF.Checked = comTF;
            CenterToScreen();
        }

        private void InitializeComponent()
        {
            Label aviso = new Label { Text = "Esse assistente gera uma configuração simplificada baseada na norma IEC 60601-1 porém ele não substitui uma avaliação feita a partir da própria norma.", Location = new Point(12, 9), Size = new Size(495, 30), TextAlign = ContentAlignment.MiddleCenter };
            GroupBox groupBoxClasse = new GroupBox { Text = "Classe", Location = new Point(12, 45), Size = new Size(495, 45) };
            radioButtonClasseI.Text = "Classe I (com aterramento)";
            radioButtonClasseI.Location = new Point(20, 17);
            radioButtonClasseI.AutoSize = true;
            radioButtonClasseI.Checked = true;
            radioButtonClasseI.CheckedChanged += radioButtonClasseI_CheckedChanged;
            radioButtonClasseII.Text = "Classe II (sem aterramento)";
            radioButtonClasseII.Location = new Point(250, 17);
            radioButtonClasseII.AutoSize = true;
            groupBoxClasse.Controls.AddRange(new Control[] { radioButtonClasseI, radioButtonClasseII });

            GroupBox groupBoxPA = new GroupBox { Text = "Parte aplicada", Location = new Point(12, 172), Size = new Size(495, 45) };
            RadioButton[] pa = { radioButtonPAB, radioButtonPABF, radioButtonPACF };
            string[] tipos = { "Tipo B", "Tipo BF", "Tipo CF" };
            for (int i = 0; i < 3; i++)
            {
                pa[i].Text = tipos[i];
                pa[i].Location = new Point(20 + 160 * i, 17);
                pa[i].AutoSize = true;
            }
            radioButtonPAB.Checked = true;
            groupBoxPA.Controls.AddRange(pa);

            NumericUpDown[] quant = { numericUpDownQuantGabAterrado, numericUpDownQuantGabNaoAterrado, numericUpDownQuantPA };
            string[] rotulos = { "Quantidade de partes distintas aterradas do gabinete:", "Quantidade de partes distintas não aterradas do gabinete:", "Quantidade de partes aplicadas distintas:" };
            int[] posicoes = { 96, 122, 148 };
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = rotulos[i], Location = new Point(12, posicoes[i] + 2), Size = new Size(380, 20) });
                quant[i].Location = new Point(400, posicoes[i]);
                quant[i].Width = 50;
                Controls.Add(quant[i]);
            }
            numericUpDownQuantGabAterrado.Minimum = numericUpDownQuantGabAterrado.Value = 1;
            numericUpDownQuantGabNaoAterrado.Value = 1;
            numericUpDownQuantPA.Minimum = numericUpDownQuantPA.Value = 1;

            checkBoxTF.Text = "Teste funcional (TF371)";
            checkBoxTF.Location = new Point(20, 225);
            checkBoxTF.AutoSize = true;
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(222, 255);
            buttonOK.Click += buttonOK_Click;
            Controls.AddRange(new Control[] { aviso, groupBoxClasse, groupBoxPA, checkBoxTF, buttonOK });
            ClientSize = new Size(519, 290);
            Text = "Assistente de configuração - HG371";
        }

        /// <summary>
        /// Medida HP com tensão de ensaio v: a tensão aplicada deve ficar entre v e v + 10%.
        /// </summary>
        private void adicionaHP(string instrucao, string observacao, int v)
        {
            ConfigMedidaHG371HP configHP = new ConfigMedidaHG371HP();
            configHP.instrucao = instrucao;
            configHP.observacao = observacao;
            configHP.vmin = v;
            // The upper limit adds 10% using integer division, so 1500 gives 1650, 3000 gives 3300
            // and 4000 gives 4400.
            configHP.vmax = v + v / 10;
            form1.ensaio.configHG371HP.medidas.Add(configHP);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // As listas são refeitas: o assistente substitui a configuração atual
            form1.ensaio.configHG371GB.medidas.Clear();
            form1.ensaio.configHG371HP.medidas.Clear();
            // The TF list is touched only when TF is supported, so otherwise it is left as it was.
            if (comTF) form1.ensaio.configHG371TF.medidas.Clear();

            if (radioButtonClasseI.Checked)
            {
                form1.comboBoxOrdem2.SelectedIndex = 1; //GB primeiro
                for (int i = 0; i < numericUpDownQuantGabAterrado.Value; i++)
                {
                    ConfigMedidaHG371GB configGB = new ConfigMedidaHG371GB();
                    configGB.instrucao = "Conectar o cabo de continuidade no pino de aterramento do plugue e o cabo de retorno no gabinete aterrado";
                    // The part-number suffix is added only when there is more than one part, so a
                    // single part keeps the plain instruction.
                    if (numericUpDownQuantGabAterrado.Value > 1) configGB.instrucao += " - parte " + (i + 1);
                    configGB.tempo = 5;
                    configGB.rmax = 200;
                    configGB.rmin = 0;
                    configGB.i = 25;
                    form1.ensaio.configHG371GB.medidas.Add(configGB);
                }
            }
            else
            {
                form1.comboBoxOrdem2.SelectedIndex = 0; //não realiza GB
            }

            form1.comboBoxOrdem1.SelectedIndex = form1.comboBoxOrdem2.SelectedIndex + 1; //HP depois do GB
            if (radioButtonClasseI.Checked)
                adicionaHP("Cabo HP nos pinos de fase/neutro do plugue. Cabo de retorno no terminal de aterramento ou gabinete aterrado.", "Proteção da parte a ser ligada à rede para as partes acessíveis aterradas - 1 MPO", 1500);
            // One HP measure at 3000 is added per non-grounded cabinet part. This spinner keeps
            // the default minimum of 0, so a count of 0 adds none.
            for (int i = 0; i < numericUpDownQuantGabNaoAterrado.Value; i++)
                adicionaHP("Cabo HP nos pinos de fase/neutro do plugue. Cabo de retorno no gabinete" + (numericUpDownQuantGabNaoAterrado.Value > 1 ? " - parte " + (i + 1) : ""), "Proteção da parte a ser ligada à rede para as partes acessíveis não aterradas - 2 MPO", 3000);
            // The applied-part count is at least 1, so this loop always adds HP measures. The
            // voltage is 1500 for type B and 4000 for BF and CF.
            for (int i = 0; i < numericUpDownQuantPA.Value; i++)
            {
                string instrucao = "Cabo HP nos pinos de fase/neutro do plugue. Cabo de retorno na parte aplicada" + (numericUpDownQuantPA.Value > 1 ? " - parte " + (i + 1) : "");
                if (radioButtonPAB.Checked) adicionaHP(instrucao, "Proteção da parte a ser ligada à rede para as partes aplicadas do tipo B - 1 MPO", 1500);
                else if (radioButtonPABF.Checked) adicionaHP(instrucao, "Proteção da parte a ser ligada à rede para as partes aplicadas do tipo BF - 2 MPO", 4000);
                else adicionaHP(instrucao, "Proteção da parte a ser ligada à rede para as partes aplicadas do tipo CF - 2 MPO", 4000);
            }

            if (comTF)
            {
                // O teste funcional, com os limites iniciais, fica por último
                if (checkBoxTF.Checked)
                {
                    form1.comboBoxOrdem3.SelectedIndex = form1.comboBoxOrdem1.SelectedIndex + 1;
                    ConfigMedidaHG371TF configTF = new ConfigMedidaHG371TF();
                    configTF.instrucao = "Ligar o plugue do equipamento na tomada do teste funcional";
                    form1.ensaio.configHG371TF.medidas.Add(configTF);
                }
                else form1.comboBoxOrdem3.SelectedIndex = 0;
            }

            // Copies the dialog's choices onto form1's own radio buttons so the main form matches
            // the generated configuration.
            form1.radioButtonClasseProtI.Checked = radioButtonClasseI.Checked;
            form1.radioButtonClasseProtII.Checked = radioButtonClasseII.Checked;
            form1.radioButtonPAB.Checked = radioButtonPAB.Checked;
            form1.radioButtonPABF.Checked = radioButtonPABF.Checked;
            form1.radioButtonPACF.Checked = radioButtonPACF.Checked;

            MessageBox.Show("Configuração gerada.");
            form1.controlModificado = true;
            form1.atualizaDataGridHG371GB();
            form1.atualizaDataGridHG371HP();
            // The TF grid is refreshed only when TF is supported, matching the earlier clear.
            if (comTF) form1.atualizaDataGridHG371TF();
            this.Close();
        }

        /// <summary>
        /// The grounded-part count is used only by the Class I GB loop, so it is disabled for Class
        /// II.
        /// </summary>
        private void radioButtonClasseI_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownQuantGabAterrado.Enabled = radioButtonClasseI.Checked;
        }
    }
}
