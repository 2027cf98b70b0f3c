/*
 * Wizard form that, on OK, rebuilds the GB, LC, IR and TF measurement lists inside the owning
 * Form1's ensaio from the radio and numeric choices on screen. The constructor keeps the Form1
 * reference and enables the 60601 option only for the LGI3000 tester. The click handler clears all
 * four lists and refills them one section at a time. It chains Form1's four order combo boxes,
 * copies the class and applied-part choices back to Form1, marks Form1 modified, refreshes its
 * four grids and closes. A separate handler switches the TF input between current and power.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CONTROLADOR;

namespace editor
{
    public class FormLGI2000Assistente : Form
    {
        /// <summary>
        /// Owning editor form; the click handler writes its ensaio lists, combo boxes, radio
        /// buttons and modified flag, and calls its grid refresh methods.
        /// </summary>
        Form1 form1;

        public FormLGI2000Assistente(Form1 _form1)
        {
            InitializeComponent();

            // Pressing Enter anywhere on the form runs buttonOK_Click.
            this.AcceptButton = buttonOK;

            form1 = _form1;

            // The designer leaves the 60601 button disabled, so for any other tester it can never
            // be checked and LC always takes the 62353 branch.
            if (form1.radioButtonTestadorLGI3000.Checked)
            {
                Text = "Assistente de configuração - LGI3000";
                radioButtonLC60601.Enabled = true;
            }

            CenterToScreen();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Clearing first makes each OK replace the four lists rather than append to them, so
            // earlier entries in Form1 are lost.
            form1.ensaio.configLGI2000GB.medidas.Clear();
            form1.ensaio.configLGI2000LC.medidas.Clear();
            form1.ensaio.configLGI2000IR.medidas.Clear();
            form1.ensaio.configLGI2000TF.medidas.Clear();

            if (radioButtonClasseI.Checked)
            {
                form1.comboBoxOrdem1.SelectedIndex = 1;

                ConfigMedidaGB medidaGB = new ConfigMedidaGB();
                medidaGB.inicio = true;
                medidaGB.instrucao = "";
                medidaGB.tempo = 5;
                medidaGB.r_max = 300;
                medidaGB.r_min = 0;
                form1.ensaio.configLGI2000GB.medidas.Add(medidaGB);
            }
            else
            {
                form1.comboBoxOrdem1.SelectedIndex = 0;
            }

            form1.comboBoxOrdem2.SelectedIndex = form1.comboBoxOrdem1.SelectedIndex + 1;

            if (radioButtonLC60601.Checked)
            {
                if (radioButtonClasseI.Checked)
                {
                    ConfigMedidaLC medidaLC1 = new ConfigMedidaLC();
                    medidaLC1.inicio = true;
                    medidaLC1.instrucao = "";
                    medidaLC1.metodo = LCMetodo.NLTD;
                    medidaLC1.local = LCLocal.TERRA;
                    medidaLC1.i_min = 0;
                    medidaLC1.i_max = 5000;
                    form1.ensaio.configLGI2000LC.medidas.Add(medidaLC1);

                    ConfigMedidaLC medidaLC2 = new ConfigMedidaLC();
                    medidaLC2.inicio = true;
                    medidaLC2.instrucao = "";
                    medidaLC2.metodo = LCMetodo.NDTD;
                    medidaLC2.local = LCLocal.TERRA;
                    medidaLC2.i_min = 0;
                    medidaLC2.i_max = 5000;
                    form1.ensaio.configLGI2000LC.medidas.Add(medidaLC2);
                }

                ConfigMedidaLC medidaLC3 = new ConfigMedidaLC();
                medidaLC3.inicio = true;
                medidaLC3.instrucao = "";
                medidaLC3.metodo = LCMetodo.NLTL;
                medidaLC3.local = LCLocal.TOQUE;
                medidaLC3.i_min = 0;
                medidaLC3.i_max = 100;
                form1.ensaio.configLGI2000LC.medidas.Add(medidaLC3);

                ConfigMedidaLC medidaLC4 = new ConfigMedidaLC();
                medidaLC4.inicio = true;
                medidaLC4.instrucao = "";
                medidaLC4.metodo = LCMetodo.NDTL;
                medidaLC4.local = LCLocal.TOQUE;
                medidaLC4.i_min = 0;
                medidaLC4.i_max = 500;
                form1.ensaio.configLGI2000LC.medidas.Add(medidaLC4);

                if (radioButtonClasseI.Checked)
                {
                    ConfigMedidaLC medidaLC5 = new ConfigMedidaLC();
                    medidaLC5.inicio = true;
                    medidaLC5.instrucao = "";
                    medidaLC5.metodo = LCMetodo.NLTD;
                    medidaLC5.local = LCLocal.TOQUE;
                    medidaLC5.i_min = 0;
                    medidaLC5.i_max = 500;
                    form1.ensaio.configLGI2000LC.medidas.Add(medidaLC5);
                }

                // PACIENTE limits default to 100 and 500. PACF lowers them to 20 and 50, and
                // corrDif2 also feeds the Class I NLTD PACIENTE entry below.
                int corrDif1 = 100;
                int corrDif2 = 500;

                if (radioButtonPACF.Checked)
                {
                    corrDif1 = 20;
                    corrDif2 = 50;
                }

                ConfigMedidaLC medidaLC6 = new ConfigMedidaLC();
                medidaLC6.inicio = true;
                medidaLC6.instrucao = "";
                medidaLC6.metodo = LCMetodo.NLTL;
                medidaLC6.local = LCLocal.PACIENTE;
                medidaLC6.i_min = 0;
                medidaLC6.i_max = corrDif1;
                form1.ensaio.configLGI2000LC.medidas.Add(medidaLC6);

                ConfigMedidaLC medidaLC7 = new ConfigMedidaLC();
                medidaLC7.inicio = true;
                medidaLC7.instrucao = "";
                medidaLC7.metodo = LCMetodo.NDTL;
                medidaLC7.local = LCLocal.PACIENTE;
                medidaLC7.i_min = 0;
                medidaLC7.i_max = corrDif2;
                form1.ensaio.configLGI2000LC.medidas.Add(medidaLC7);

                if (radioButtonClasseI.Checked)
                {
                    ConfigMedidaLC medidaLC8 = new ConfigMedidaLC();
                    medidaLC8.inicio = true;
                    medidaLC8.instrucao = "";
                    medidaLC8.metodo = LCMetodo.NLTD;
                    medidaLC8.local = LCLocal.PACIENTE;
                    medidaLC8.i_min = 0;
                    medidaLC8.i_max = corrDif2;
                    form1.ensaio.configLGI2000LC.medidas.Add(medidaLC8);
                }
            }
            else
            {
                // 62353 branch: one EQUIPAMENTO measurement, whose method comes from the
                // Direto/Alternativo choice.
                ConfigMedidaLC medidaLC1 = new ConfigMedidaLC();
                medidaLC1.inicio = true;
                medidaLC1.instrucao = "";
                if (radioButtonLCDireto.Checked)
                    medidaLC1.metodo = LCMetodo.DIRETO;
                else
                    medidaLC1.metodo = LCMetodo.ALTERNATIVO;
                medidaLC1.local = LCLocal.EQUIPAMENTO;
                medidaLC1.i_min = 0;
                if (medidaLC1.metodo == LCMetodo.DIRETO)
                {
                    if (radioButtonClasseI.Checked)
                        medidaLC1.i_max = 500;
                    else
                        medidaLC1.i_max = 100;
                }
                else
                {
                    if (radioButtonClasseI.Checked)
                        medidaLC1.i_max = 1000;
                    else
                        medidaLC1.i_max = 500;
                }
                form1.ensaio.configLGI2000LC.medidas.Add(medidaLC1);

                // PAB skips the PARTE_APLICADA measurement. Otherwise PABF sets i_max 5000 and the
                // remaining choice, PACF, sets 50.
                if (!radioButtonPAB.Checked)
                {
                    ConfigMedidaLC medidaLC2 = new ConfigMedidaLC();
                    medidaLC2.inicio = true;
                    medidaLC2.instrucao = "";
                    if (radioButtonLCDireto.Checked)
                        medidaLC2.metodo = LCMetodo.DIRETO;
                    else
                        medidaLC2.metodo = LCMetodo.ALTERNATIVO;
                    medidaLC2.local = LCLocal.PARTE_APLICADA;
                    medidaLC2.i_min = 0;
                    if (radioButtonPABF.Checked)
                        medidaLC2.i_max = 5000;
                    else
                        medidaLC2.i_max = 50;
                    form1.ensaio.configLGI2000LC.medidas.Add(medidaLC2);
                }
            }


            // IR, when chosen, takes the order slot after LC and adds two measurements, or three
            // when the applied part is not PAB. All of them share the same r_max, r_min and tempo.
            if (radioButtonIRReealiza.Checked)
            {
                form1.comboBoxOrdem3.SelectedIndex = form1.comboBoxOrdem2.SelectedIndex + 1;

                ConfigMedidaIR medidaIR = new ConfigMedidaIR();
                medidaIR.inicio = true;
                medidaIR.instrucao = "";
                medidaIR.r_max = 100000001;
                medidaIR.r_min = 10000000;
                medidaIR.tempo = 5;
                medidaIR.tipo = IRTipo.F_N_PARA_GAB;
                form1.ensaio.configLGI2000IR.medidas.Add(medidaIR);

                medidaIR = new ConfigMedidaIR();
                medidaIR.inicio = true;
                medidaIR.instrucao = "";
                medidaIR.r_max = 100000001;
                medidaIR.r_min = 10000000;
                medidaIR.tempo = 5;
                medidaIR.tipo = IRTipo.F_N_PARA_PA;
                form1.ensaio.configLGI2000IR.medidas.Add(medidaIR);

                if (!radioButtonPAB.Checked)
                {
                    medidaIR = new ConfigMedidaIR();
                    medidaIR.inicio = true;
                    medidaIR.instrucao = "";
                    medidaIR.r_max = 100000001;
                    medidaIR.r_min = 10000000;
                    medidaIR.tempo = 5;
                    medidaIR.tipo = IRTipo.PAF_PARA_GAB;
                    form1.ensaio.configLGI2000IR.medidas.Add(medidaIR);
                }
            }
            else
            {
                form1.comboBoxOrdem3.SelectedIndex = 0;
            }

            // TF chains from IR's slot when IR runs and from LC's otherwise, so the numbering has
            // no gap for a skipped IR step.
            if (!radioButtonTFNaoRealiza.Checked)
            {
                if (radioButtonIRReealiza.Checked)
                    form1.comboBoxOrdem4.SelectedIndex = form1.comboBoxOrdem3.SelectedIndex + 1;
                else
                    form1.comboBoxOrdem4.SelectedIndex = form1.comboBoxOrdem2.SelectedIndex + 1;

                ConfigMedidaTF medidaTF = new ConfigMedidaTF();
                medidaTF.inicio = true;
                medidaTF.instrucao = "";
                medidaTF.tempo = 10;

                // Voltage limits are the entered value ±20%, truncated by the int cast and capped
                // at 400. Example: 220 gives v_max 264 and v_min 176. The control's maximum of 400
                // gives 480, capped to 400, and 320.
                double limite;
                limite = (double)numericUpDownTFTensao.Value * 1.2;
                if (limite < 400)
                    medidaTF.v_max = (int)limite;
                else
                    medidaTF.v_max = 400;

                limite = (double)numericUpDownTFTensao.Value * 0.8;
                if (limite < 400)
                    medidaTF.v_min = (int)limite;
                else
                    medidaTF.v_min = 400;

                // Only the chosen pair is set: i_min/i_max for current mode, p_min/p_max for power
                // mode. The pair that is not chosen keeps whatever a new ConfigMedidaTF holds.
                if (radioButtonTFCorrente.Checked)
                {
                    // Current mode is ±20% capped at 10000. The default 1000 gives i_max 1200 and
                    // i_min 800.
                    limite = (double)numericUpDownTFPI.Value * 1.2;
                    if (limite < 10000)
                        medidaTF.i_max = (int)limite;
                    else
                        medidaTF.i_max = 10000;

                    limite = (double)numericUpDownTFPI.Value * 0.8;
                    if (limite < 10000)
                        medidaTF.i_min = (int)limite;
                    else
                        medidaTF.i_min = 10000;
                }
                else
                {
                    // Power mode is ±20% capped at 4000. For example, 3500 gives p_max 4000 after
                    // capping and p_min 2800.
                    limite = (double)numericUpDownTFPI.Value * 1.2;
                    if (limite < 4000)
                        medidaTF.p_max = (int)limite;
                    else
                        medidaTF.p_max = 4000;

                    limite = (double)numericUpDownTFPI.Value * 0.8;
                    if (limite < 4000)
                        medidaTF.p_min = (int)limite;
                    else
                        medidaTF.p_min = 4000;
                }

                form1.ensaio.configLGI2000TF.medidas.Add(medidaTF);
            }
            else
            {
                form1.comboBoxOrdem4.SelectedIndex = 0;
            }

            // Mirrors the class and applied-part choices onto Form1's matching radio buttons, so
            // its screen agrees with the generated lists.
            form1.radioButtonClasseProtI.Checked = radioButtonClasseI.Checked;
            form1.radioButtonClasseProtII.Checked = radioButtonClasseII.Checked;

            form1.radioButtonPAB.Checked = radioButtonPAB.Checked;
            form1.radioButtonPABF.Checked = radioButtonPABF.Checked;
            form1.radioButtonPACF.Checked = radioButtonPACF.Checked;

            MessageBox.Show("Configuração gerada.");

            // The flag is set and the grids are refreshed only after all four lists are filled, so
            // the grids show the new configuration.
            form1.controlModificado = true;

            form1.atualizaDataGridGB();
            form1.atualizaDataGridLC();
            form1.atualizaDataGridIR();
            form1.atualizaDataGridTF();

            Close();
        }

        /// <summary>
        /// Wired to both control-mode buttons and reads only radioButtonTFCorrente, so the run made
        /// after the last change shows the final mode. The value is reset to 1000 on each run,
        /// which is within both maxima.
        /// </summary>
        private void radioButtonTFCorrentePotencia_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTFCorrente.Checked)
            {
                labelTFPI.Text = "Corrente (mA)";
                // Setting Maximum before Value matters because NumericUpDown rejects a Value above
                // Maximum.
                numericUpDownTFPI.Maximum = 10000;
                numericUpDownTFPI.Value = 1000;
            }
            else
            {
                labelTFPI.Text = "Potência (VA)";
                numericUpDownTFPI.Maximum = 4000;
                numericUpDownTFPI.Value = 1000;
            }
        }

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonClasseI;
        private System.Windows.Forms.RadioButton radioButtonClasseII;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioButtonLCDireto;
        private System.Windows.Forms.RadioButton radioButtonLCAlternativo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// PAB, PABF and PACF share groupBox3, with PAB checked by default, so exactly one
        /// applied-part type reaches the LC and IR rules.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonPAB;
        private System.Windows.Forms.RadioButton radioButtonPACF;
        private System.Windows.Forms.RadioButton radioButtonPABF;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonTFCorrente;
        private System.Windows.Forms.Label labelTFPI;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// TF not run, current control and power control share groupBox1. Choosing either control
        /// mode therefore means TF is generated.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonTFNaoRealiza;
        private System.Windows.Forms.NumericUpDown numericUpDownTFPI;
        private System.Windows.Forms.RadioButton radioButtonTFPotencia;
        private System.Windows.Forms.NumericUpDown numericUpDownTFTensao;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// IR's two buttons share groupBox2, with not run checked by default.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonIRReealiza;
        private System.Windows.Forms.RadioButton radioButtonIRNaoRealiza;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Sits in groupBox4 with Direto and Alternativo, so checking it clears both. The click
        /// handler tests it before the 62353 choices.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonLC60601;
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when one exists, then lets Form release the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonClasseI = new System.Windows.Forms.RadioButton();
            this.radioButtonClasseII = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonLC60601 = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonLCDireto = new System.Windows.Forms.RadioButton();
            this.radioButtonLCAlternativo = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonPAB = new System.Windows.Forms.RadioButton();
            this.radioButtonPACF = new System.Windows.Forms.RadioButton();
            this.radioButtonPABF = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonTFCorrente = new System.Windows.Forms.RadioButton();
            this.labelTFPI = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButtonTFNaoRealiza = new System.Windows.Forms.RadioButton();
            this.numericUpDownTFPI = new System.Windows.Forms.NumericUpDown();
            this.radioButtonTFPotencia = new System.Windows.Forms.RadioButton();
            this.numericUpDownTFTensao = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonIRReealiza = new System.Windows.Forms.RadioButton();
            this.radioButtonIRNaoRealiza = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTFPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTFTensao)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.radioButtonClasseI);
            this.groupBox5.Controls.Add(this.radioButtonClasseII);
            this.groupBox5.Location = new System.Drawing.Point(14, 45);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(498, 34);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Classe";
            // 
            // radioButtonClasseI
            // 
            this.radioButtonClasseI.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonClasseI.AutoSize = true;
            this.radioButtonClasseI.Checked = true;
            this.radioButtonClasseI.Location = new System.Drawing.Point(169, 11);
            this.radioButtonClasseI.Name = "radioButtonClasseI";
            this.radioButtonClasseI.Size = new System.Drawing.Size(150, 17);
            this.radioButtonClasseI.TabIndex = 0;
            this.radioButtonClasseI.TabStop = true;
            this.radioButtonClasseI.Text = "Classe I (com aterramento)";
            this.radioButtonClasseI.UseVisualStyleBackColor = true;
            // 
            // radioButtonClasseII
            // 
            this.radioButtonClasseII.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonClasseII.AutoSize = true;
            this.radioButtonClasseII.Location = new System.Drawing.Point(325, 11);
            this.radioButtonClasseII.Name = "radioButtonClasseII";
            this.radioButtonClasseII.Size = new System.Drawing.Size(155, 17);
            this.radioButtonClasseII.TabIndex = 1;
            this.radioButtonClasseII.TabStop = true;
            this.radioButtonClasseII.Text = "Classe II (sem aterramento) ";
            this.radioButtonClasseII.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButtonLC60601);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.radioButtonLCDireto);
            this.groupBox4.Controls.Add(this.radioButtonLCAlternativo);
            this.groupBox4.Location = new System.Drawing.Point(14, 85);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(498, 34);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            // 
            // radioButtonLC60601
            // 
            this.radioButtonLC60601.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonLC60601.AutoSize = true;
            this.radioButtonLC60601.Enabled = false;
            this.radioButtonLC60601.Location = new System.Drawing.Point(425, 12);
            this.radioButtonLC60601.Name = "radioButtonLC60601";
            this.radioButtonLC60601.Size = new System.Drawing.Size(55, 17);
            this.radioButtonLC60601.TabIndex = 4;
            this.radioButtonLC60601.TabStop = true;
            this.radioButtonLC60601.Text = "60601";
            this.radioButtonLC60601.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Corrente de fuga - método";
            // 
            // radioButtonLCDireto
            // 
            this.radioButtonLCDireto.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonLCDireto.AutoSize = true;
            this.radioButtonLCDireto.Checked = true;
            this.radioButtonLCDireto.Location = new System.Drawing.Point(169, 12);
            this.radioButtonLCDireto.Name = "radioButtonLCDireto";
            this.radioButtonLCDireto.Size = new System.Drawing.Size(92, 17);
            this.radioButtonLCDireto.TabIndex = 2;
            this.radioButtonLCDireto.TabStop = true;
            this.radioButtonLCDireto.Text = "62353 - Direto";
            this.radioButtonLCDireto.UseVisualStyleBackColor = true;
            // 
            // radioButtonLCAlternativo
            // 
            this.radioButtonLCAlternativo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonLCAlternativo.AutoSize = true;
            this.radioButtonLCAlternativo.Location = new System.Drawing.Point(279, 12);
            this.radioButtonLCAlternativo.Name = "radioButtonLCAlternativo";
            this.radioButtonLCAlternativo.Size = new System.Drawing.Size(114, 17);
            this.radioButtonLCAlternativo.TabIndex = 3;
            this.radioButtonLCAlternativo.TabStop = true;
            this.radioButtonLCAlternativo.Text = "62353 - Alternativo";
            this.radioButtonLCAlternativo.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.radioButtonPAB);
            this.groupBox3.Controls.Add(this.radioButtonPACF);
            this.groupBox3.Controls.Add(this.radioButtonPABF);
            this.groupBox3.Location = new System.Drawing.Point(14, 125);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(498, 34);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Parte aplicada";
            // 
            // radioButtonPAB
            // 
            this.radioButtonPAB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonPAB.AutoSize = true;
            this.radioButtonPAB.Checked = true;
            this.radioButtonPAB.Location = new System.Drawing.Point(169, 13);
            this.radioButtonPAB.Name = "radioButtonPAB";
            this.radioButtonPAB.Size = new System.Drawing.Size(56, 17);
            this.radioButtonPAB.TabIndex = 4;
            this.radioButtonPAB.TabStop = true;
            this.radioButtonPAB.Text = "Tipo B";
            this.radioButtonPAB.UseVisualStyleBackColor = true;
            // 
            // radioButtonPACF
            // 
            this.radioButtonPACF.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonPACF.AutoSize = true;
            this.radioButtonPACF.Location = new System.Drawing.Point(325, 13);
            this.radioButtonPACF.Name = "radioButtonPACF";
            this.radioButtonPACF.Size = new System.Drawing.Size(62, 17);
            this.radioButtonPACF.TabIndex = 6;
            this.radioButtonPACF.TabStop = true;
            this.radioButtonPACF.Text = "Tipo CF";
            this.radioButtonPACF.UseVisualStyleBackColor = true;
            // 
            // radioButtonPABF
            // 
            this.radioButtonPABF.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonPABF.AutoSize = true;
            this.radioButtonPABF.Location = new System.Drawing.Point(244, 13);
            this.radioButtonPABF.Name = "radioButtonPABF";
            this.radioButtonPABF.Size = new System.Drawing.Size(62, 17);
            this.radioButtonPABF.TabIndex = 5;
            this.radioButtonPABF.TabStop = true;
            this.radioButtonPABF.Text = "Tipo BF";
            this.radioButtonPABF.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonTFCorrente);
            this.groupBox1.Controls.Add(this.labelTFPI);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.radioButtonTFNaoRealiza);
            this.groupBox1.Controls.Add(this.numericUpDownTFPI);
            this.groupBox1.Controls.Add(this.radioButtonTFPotencia);
            this.groupBox1.Controls.Add(this.numericUpDownTFTensao);
            this.groupBox1.Location = new System.Drawing.Point(14, 240);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(498, 126);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // radioButtonTFCorrente
            // 
            this.radioButtonTFCorrente.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonTFCorrente.AutoSize = true;
            this.radioButtonTFCorrente.Checked = true;
            this.radioButtonTFCorrente.Location = new System.Drawing.Point(169, 33);
            this.radioButtonTFCorrente.Name = "radioButtonTFCorrente";
            this.radioButtonTFCorrente.Size = new System.Drawing.Size(124, 17);
            this.radioButtonTFCorrente.TabIndex = 10;
            this.radioButtonTFCorrente.TabStop = true;
            this.radioButtonTFCorrente.Text = "Controle por corrente";
            this.radioButtonTFCorrente.UseVisualStyleBackColor = true;
            this.radioButtonTFCorrente.CheckedChanged += new System.EventHandler(this.radioButtonTFCorrentePotencia_CheckedChanged);
            // 
            // labelTFPI
            // 
            this.labelTFPI.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelTFPI.AutoSize = true;
            this.labelTFPI.Location = new System.Drawing.Point(322, 78);
            this.labelTFPI.Name = "labelTFPI";
            this.labelTFPI.Size = new System.Drawing.Size(71, 13);
            this.labelTFPI.TabIndex = 22;
            this.labelTFPI.Text = "Corrente (mA)";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(22, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 15;
            this.label10.Text = "Teste funcional";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(166, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Tensão (V)";
            // 
            // radioButtonTFNaoRealiza
            // 
            this.radioButtonTFNaoRealiza.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonTFNaoRealiza.AutoSize = true;
            this.radioButtonTFNaoRealiza.Location = new System.Drawing.Point(169, 10);
            this.radioButtonTFNaoRealiza.Name = "radioButtonTFNaoRealiza";
            this.radioButtonTFNaoRealiza.Size = new System.Drawing.Size(78, 17);
            this.radioButtonTFNaoRealiza.TabIndex = 9;
            this.radioButtonTFNaoRealiza.TabStop = true;
            this.radioButtonTFNaoRealiza.Text = "Não realiza";
            this.radioButtonTFNaoRealiza.UseVisualStyleBackColor = true;
            // 
            // numericUpDownTFPI
            // 
            this.numericUpDownTFPI.Location = new System.Drawing.Point(325, 94);
            this.numericUpDownTFPI.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownTFPI.Name = "numericUpDownTFPI";
            this.numericUpDownTFPI.Size = new System.Drawing.Size(62, 20);
            this.numericUpDownTFPI.TabIndex = 13;
            this.numericUpDownTFPI.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // radioButtonTFPotencia
            // 
            this.radioButtonTFPotencia.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonTFPotencia.AutoSize = true;
            this.radioButtonTFPotencia.Location = new System.Drawing.Point(169, 56);
            this.radioButtonTFPotencia.Name = "radioButtonTFPotencia";
            this.radioButtonTFPotencia.Size = new System.Drawing.Size(126, 17);
            this.radioButtonTFPotencia.TabIndex = 11;
            this.radioButtonTFPotencia.TabStop = true;
            this.radioButtonTFPotencia.Text = "Controle por potência";
            this.radioButtonTFPotencia.UseVisualStyleBackColor = true;
            this.radioButtonTFPotencia.CheckedChanged += new System.EventHandler(this.radioButtonTFCorrentePotencia_CheckedChanged);
            // 
            // numericUpDownTFTensao
            // 
            this.numericUpDownTFTensao.Location = new System.Drawing.Point(169, 94);
            this.numericUpDownTFTensao.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownTFTensao.Name = "numericUpDownTFTensao";
            this.numericUpDownTFTensao.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownTFTensao.TabIndex = 12;
            this.numericUpDownTFTensao.Value = new decimal(new int[] {
            220,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.radioButtonIRReealiza);
            this.groupBox2.Controls.Add(this.radioButtonIRNaoRealiza);
            this.groupBox2.Location = new System.Drawing.Point(14, 165);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(498, 69);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Resistência de isolação";
            // 
            // radioButtonIRReealiza
            // 
            this.radioButtonIRReealiza.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonIRReealiza.AutoSize = true;
            this.radioButtonIRReealiza.Location = new System.Drawing.Point(169, 18);
            this.radioButtonIRReealiza.Name = "radioButtonIRReealiza";
            this.radioButtonIRReealiza.Size = new System.Drawing.Size(60, 17);
            this.radioButtonIRReealiza.TabIndex = 7;
            this.radioButtonIRReealiza.TabStop = true;
            this.radioButtonIRReealiza.Text = "Realiza";
            this.radioButtonIRReealiza.UseVisualStyleBackColor = true;
            // 
            // radioButtonIRNaoRealiza
            // 
            this.radioButtonIRNaoRealiza.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonIRNaoRealiza.AutoSize = true;
            this.radioButtonIRNaoRealiza.Checked = true;
            this.radioButtonIRNaoRealiza.Location = new System.Drawing.Point(169, 41);
            this.radioButtonIRNaoRealiza.Name = "radioButtonIRNaoRealiza";
            this.radioButtonIRNaoRealiza.Size = new System.Drawing.Size(78, 17);
            this.radioButtonIRNaoRealiza.TabIndex = 8;
            this.radioButtonIRNaoRealiza.TabStop = true;
            this.radioButtonIRNaoRealiza.Text = "Não realiza";
            this.radioButtonIRNaoRealiza.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(220, 381);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 14;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(497, 26);
            this.label6.TabIndex = 15;
            this.label6.Text = "Esse assistente gera uma configuração baseada na norma IEC 62353 (opcionalmente I" +
                "EC 60601-1 para\r\ncorrente de fuga) porém ele não substutuí uma avaliação feita a " +
                "partir da própria norma.";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormLGI2000Assistente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 416);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "FormLGI2000Assistente";
            this.Text = "Assistente de configuração - LGI2000";
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTFPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTFTensao)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
