using System;
using System.Windows.Forms;
using CONTROLADOR;

namespace editor {
    public partial class FormHGI7000Assistente : Form {
        /// <summary>
        /// The main form. The OK handler writes its ensaio lists, order combo boxes and radio
        /// buttons directly and calls its grid refresh methods, so it must be non-null and its
        /// ensaio config objects must exist before OK is pressed.
        /// </summary>
        private Form1 form1;

        public FormHGI7000Assistente(Form1 _form1) {
            InitializeComponent();
            // Makes Enter in the dialog run buttonOK_Click, so pressing Enter generates and
            // applies the configuration just as clicking OK does.
            this.AcceptButton = buttonOK;
            form1 = _form1;
            CenterToScreen();
        }

        /// <summary>
        /// Builds the whole configuration in one pass from the current control values. The only
        /// bounds on the counts are the counters' own designer limits.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            // Clearing first means earlier measurements are discarded, not merged. With Class II
            // nothing is added back to the GB list, so it ends up empty.
            form1.ensaio.configHGI7000GB.medidas.Clear();
            form1.ensaio.configHGI7000LC.medidas.Clear();
            form1.ensaio.configHGI7000HP.medidas.Clear();

            ConfigMedidaHGI7000LC configLC;
            ConfigMedidaHGI7000HP configHP;
            ConfigMedidaHGI7000GB configGB;
            if (radioButtonClasseI.Checked) {
                form1.comboBoxOrdem2.SelectedIndex = 1; //HP antes de gabinete terra
                for (int i = 0; i < numericUpDownQuantGabAterrado.Value; i++) {
                    //adiciona gabinetes aterrados
                    configGB = new ConfigMedidaHGI7000GB();
                    configGB.inicio = false;
                    configGB.instrucao = "Conectar cabo GBC1/GBV1 no pino de aterramento do plugue. Conectar cabo GBC2/RET no gabinete aterrado";
                    // The part suffix is added only when there is more than one part. A count of 3
                    // gives instructions ending in " - parte 1", " - parte 2" and " - parte 3"; a
                    // count of 1 leaves the text bare.
                    if (numericUpDownQuantGabAterrado.Value > 1) {
                        configGB.instrucao += " - parte " + (i + 1);
                    }
                    configGB.tempo = 5;
                    configGB.rmax = 200;
                    configGB.rmin = 0;
                    configGB.i = 25;
                    form1.ensaio.configHGI7000GB.medidas.Add(configGB);
                }
            } else {
                form1.comboBoxOrdem2.SelectedIndex = 0; //gabinete terra antes de HP
            }
            form1.comboBoxOrdem3.SelectedIndex = form1.comboBoxOrdem2.SelectedIndex + 1;

            //primeiro LC
            if (radioButtonClasseI.Checked) {
                //primeiro medidas para gabinete aterrado
                configLC = new ConfigMedidaHGI7000LC();
                // Each block opens with inicio false and an operator instruction, and the entries
                // that follow in the same block have inicio true and an empty instrucao. The
                // observacao texts tie the switches to conditions: S1 false is the open-neutral
                // case and S5 true is reverse polarity.
                configLC.inicio = false;
                configLC.S1 = true;
                configLC.S5 = false;
                configLC.instrucao = "Corrente de fuga para o terra - nenhum cabo de teste ligado";
                configLC.observacao = "Corrente de fuga para o terra - condição normal - polaridade direta";
                // The chained assignment gives both limits the same value: 5000 for normal
                // condition here, raised to 9999 for the two single-fault entries below.
                configLC.CCmax = configLC.CAmax = 5000;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.S1 = true;
                configLC.S5 = true;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de fuga para o terra - condição normal - polaridade inversa";
                configLC.CCmax = configLC.CAmax = 5000;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.S1 = false;
                configLC.S5 = true;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de fuga para o terra - condição anormal sob uma só falha - neutro aberto - polaridade inversa";
                configLC.CCmax = configLC.CAmax = 9999;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.S1 = false;
                configLC.S5 = false;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de fuga para o terra - condição anormal sob uma só falha - neutro aberto - polaridade direta";
                configLC.CCmax = configLC.CAmax = 9999;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);
            }

            // Runs once per ungrounded cabinet part. This counter has no minimum set in the
            // designer, so it defaults to 0, and a value of 0 skips both this block and the
            // matching HP block.
            for (int i = 0; i < numericUpDownQuantGabNaoAterrado.Value; i++) {
                //adiciona medidas para gabinetes nao aterrados
                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = false;
                // Every cabinet and applied-part LC entry uses DMT1 T1 and DMT2 BDM2; only S1, S5
                // and S7 vary between them.
                configLC.DMT1 = Definicoes.LC_DMT1.T1;
                configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                configLC.S1 = true;
                configLC.S5 = false;
                configLC.S7 = true;
                configLC.instrucao = "Corrente de fuga para o gabinete - Bdm2 ligado ao gabinete";
                if (numericUpDownQuantGabNaoAterrado.Value > 1) {
                    configLC.instrucao += " - parte " + (i + 1);
                }
                configLC.observacao = "Corrente de toque - condição normal - polaridade direta";
                // Touch-current limits are 100 for both CC and CA in normal condition and 500 in
                // the single-fault entries of this block.
                configLC.CCmax = configLC.CAmax = 100;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.DMT1 = Definicoes.LC_DMT1.T1;
                configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                configLC.S1 = true;
                configLC.S5 = true;
                configLC.S7 = true;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de toque - condição normal - polaridade inversa";
                configLC.CCmax = configLC.CAmax = 100;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.DMT1 = Definicoes.LC_DMT1.T1;
                configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                configLC.S1 = false;
                configLC.S5 = true;
                configLC.S7 = true;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de toque - condição anormal sob uma só falha - neutro aberto - polaridade inversa";
                configLC.CCmax = configLC.CAmax = 500;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.DMT1 = Definicoes.LC_DMT1.T1;
                configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                configLC.S1 = false;
                configLC.S5 = false;
                configLC.S7 = true;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de toque - condição anormal sob uma só falha - neutro aberto - polaridade direta";
                configLC.CCmax = configLC.CAmax = 500;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                if (radioButtonClasseI.Checked) {//adiciona testes em gabinetes nao aterrados com o aterramento aberto para partes do tipo classe I
                    configLC = new ConfigMedidaHGI7000LC();
                    configLC.inicio = true;
                    configLC.DMT1 = Definicoes.LC_DMT1.T1;
                    configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                    configLC.S1 = true;
                    configLC.S5 = false;
                    configLC.S7 = false;
                    configLC.instrucao = "";
                    configLC.observacao = "Corrente de toque - condição anormal sob uma só falha - aterramento aberto - polaridade direta";
                    configLC.CCmax = configLC.CAmax = 500;
                    form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                    configLC = new ConfigMedidaHGI7000LC();
                    configLC.inicio = true;
                    configLC.DMT1 = Definicoes.LC_DMT1.T1;
                    configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                    configLC.S1 = true;
                    configLC.S5 = true;
                    configLC.S7 = false;
                    configLC.instrucao = "";
                    configLC.observacao = "Corrente de toque - condição anormal sob uma só falha - aterramento aberto - polaridade inversa";
                    configLC.CCmax = configLC.CAmax = 500;
                    form1.ensaio.configHGI7000LC.medidas.Add(configLC);
                }
            }

            for (int i = 0; i < numericUpDownQuantPA.Value; i++) {
                //adiciona medidas para partes aplicadas
                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = false;
                configLC.DMT1 = Definicoes.LC_DMT1.T1;
                configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                configLC.S1 = true;
                configLC.S5 = false;
                configLC.S7 = true;
                configLC.instrucao = "Corrente de fuga através do paciente para o terra - Bdm2 ligado à parte aplicada";
                if (numericUpDownQuantPA.Value > 1) {
                    configLC.instrucao += " - parte " + (i + 1);
                }
                configLC.observacao = "Corrente de fuga através do paciente para o terra - condição normal - polaridade direta";
                // Applied-part entries are the only ones whose CC and CA limits differ: 10 and 100
                // in normal condition, 50 and 500 under single fault.
                configLC.CCmax = 10;
                configLC.CAmax = 100;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.DMT1 = Definicoes.LC_DMT1.T1;
                configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                configLC.S1 = true;
                configLC.S5 = true;
                configLC.S7 = true;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de fuga através do paciente para o terra - condição normal - polaridade inversa";
                configLC.CCmax = 10;
                configLC.CAmax = 100;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.DMT1 = Definicoes.LC_DMT1.T1;
                configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                configLC.S1 = false;
                configLC.S5 = true;
                configLC.S7 = true;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de fuga através do paciente para o terra - condição anormal sob uma só falha - neutro aberto - polaridade inversa";
                configLC.CCmax = 50;
                configLC.CAmax = 500;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                configLC = new ConfigMedidaHGI7000LC();
                configLC.inicio = true;
                configLC.DMT1 = Definicoes.LC_DMT1.T1;
                configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                configLC.S1 = false;
                configLC.S5 = false;
                configLC.S7 = true;
                configLC.instrucao = "";
                configLC.observacao = "Corrente de fuga através do paciente para o terra - condição anormal sob uma só falha - neutro aberto - polaridade direta";
                configLC.CCmax = 50;
                configLC.CAmax = 500;
                form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                if (radioButtonClasseI.Checked) {//adiciona testes em gabinetes nao aterrados com o aterramento aberto para partes do tipo classe I
                    configLC = new ConfigMedidaHGI7000LC();
                    configLC.inicio = true;
                    configLC.DMT1 = Definicoes.LC_DMT1.T1;
                    configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                    configLC.S1 = true;
                    configLC.S5 = false;
                    configLC.S7 = false;
                    configLC.instrucao = "";
                    configLC.observacao = "Corrente de fuga através do paciente para o terra - condição anormal sob uma só falha - aterramento aberto - polaridade direta";
                    configLC.CCmax = 50;
                    configLC.CAmax = 500;
                    form1.ensaio.configHGI7000LC.medidas.Add(configLC);

                    configLC = new ConfigMedidaHGI7000LC();
                    configLC.inicio = true;
                    configLC.DMT1 = Definicoes.LC_DMT1.T1;
                    configLC.DMT2 = Definicoes.LC_DMT2.BDM2;
                    configLC.S1 = true;
                    configLC.S5 = true;
                    configLC.S7 = false;
                    configLC.instrucao = "";
                    configLC.observacao = "Corrente de fuga através do paciente para o terra - condição anormal sob uma só falha - aterramento aberto - polaridade inversa";
                    configLC.CCmax = 50;
                    configLC.CAmax = 500;
                    form1.ensaio.configHGI7000LC.medidas.Add(configLC);
                }
            }

            //por ultimo HP
            form1.comboBoxOrdem1.SelectedIndex = form1.comboBoxOrdem3.SelectedIndex + 1; //HP sempre por ultimo
            if (radioButtonClasseI.Checked) {
                //primeiro medidas para gabinete aterrado
                configHP = new ConfigMedidaHGI7000HP();
                configHP.instrucao = "Cabo HP nos pinos de fase/neutro do plugue. Cabo GBC2/RET no terminal de aterramento ou gabinete aterrado.";
                configHP.observacao = "Proteção da parte a ser ligada à rede para as partes acessíveis aterradas - 1 MPO";
                configHP.v = 1500;
                // In every HP entry built here, vI and vF equal half of v: 1500/750 for the
                // grounded part, 3000/1500 for ungrounded cabinet parts, and 1500/750 or 4000/2000
                // for applied parts.
                configHP.vI = configHP.vF = 750;
                form1.ensaio.configHGI7000HP.medidas.Add(configHP);
            }

            for (int i = 0; i < numericUpDownQuantGabNaoAterrado.Value; i++) {
                //adiciona medidas para gabinetes nao aterrados
                configHP = new ConfigMedidaHGI7000HP();
                configHP.instrucao = "Cabo HP nos pinos de fase/neutro do plugue. Cabo GBC2/RET no gabinete";
                if (numericUpDownQuantGabNaoAterrado.Value > 1) {
                    configHP.instrucao += " - parte " + (i + 1);
                }
                configHP.observacao = "Proteção da parte a ser ligada à rede para as partes acessíveis não aterradas - 2 MPO";
                configHP.v = 3000;
                configHP.vI = configHP.vF = 1500;
                form1.ensaio.configHGI7000HP.medidas.Add(configHP);
            }

            for (int i = 0; i < numericUpDownQuantPA.Value; i++) {
                //adiciona medidas para partes aplicadas
                configHP = new ConfigMedidaHGI7000HP();
                configHP.instrucao = "Cabo HP nos pinos de fase/neutro do plugue. Cabo GBC2/RET na parte aplicada";
                if (numericUpDownQuantPA.Value > 1) {
                    configHP.instrucao += " - parte " + (i + 1);
                }
                // Type B gets the lower 1500 setting, while BF and CF share 4000. The final else
                // takes any state where neither B nor BF is checked, which among these three
                // buttons means CF.
                if (radioButtonPAB.Checked) {
                    configHP.observacao = "Proteção da parte a ser ligada à rede para as partes aplicadas do tipo B - 1 MPO";
                    configHP.v = 1500;
                    configHP.vI = configHP.vF = 750;
                } else if(radioButtonPABF.Checked) {
                    configHP.observacao = "Proteção da parte a ser ligada à rede para as partes aplicadas do tipo BF - 2 MPO";
                    configHP.v = 4000;
                    configHP.vI = configHP.vF = 2000;
                } else {
                    configHP.observacao = "Proteção da parte a ser ligada à rede para as partes aplicadas do tipo CF - 2 MPO";
                    configHP.v = 4000;
                    configHP.vI = configHP.vF = 2000;
                }
                form1.ensaio.configHGI7000HP.medidas.Add(configHP);
            }

            // Copies the wizard's choices onto form1's matching radio buttons so the main form
            // shows the class and applied-part type that the generated lists assume.
            form1.radioButtonClasseProtI.Checked = radioButtonClasseI.Checked;
            form1.radioButtonClasseProtII.Checked = radioButtonClasseII.Checked;
            form1.radioButtonPAB.Checked = radioButtonPAB.Checked;
            form1.radioButtonPABF.Checked = radioButtonPABF.Checked;
            form1.radioButtonPACF.Checked = radioButtonPACF.Checked;

            MessageBox.Show("Configuração gerada.");
            // The message box is modal, so the modified flag and the grid refreshes run only after
            // the user dismisses it. The flag is set before the three grids are redrawn from the
            // new lists.
            form1.controlModificado = true;
            form1.atualizaDataGridHGI7000GB();
            form1.atualizaDataGridHGI7000LC();
            form1.atualizaDataGridHGI7000HP();
            this.Close();
        }

        private void radioButtonClasseI_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonClasseI.Checked) {
                numericUpDownQuantGabAterrado.Enabled = true;
            } else {
                numericUpDownQuantGabAterrado.Enabled = false;
            }
        }
    }
}
