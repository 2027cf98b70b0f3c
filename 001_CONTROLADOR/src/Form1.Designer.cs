namespace CONTROLADOR {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFerramentas = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRelatorioValidacao = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugUSB = new System.Windows.Forms.ToolStripMenuItem();
            this.labelEnsaio = new System.Windows.Forms.Label();
            this.comboBoxEnsaios = new System.Windows.Forms.ComboBox();
            this.btnInicia = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.labelResultadoFinal = new System.Windows.Forms.Label();
            this.painelIndicadorHP = new CONTROLADOR.PainelIndicadorHP();
            this.painelIndicadorGB = new CONTROLADOR.PainelIndicadorGB();
            this.painelIndicadorIR = new CONTROLADOR.PainelIndicadorIR();
            this.painelIndicadorLC = new CONTROLADOR.PainelIndicadorLC();
            this.painelIndicadorTF = new CONTROLADOR.PainelIndicadorTF();
            this.textoSaida = new System.Windows.Forms.RichTextBox();
            this.labelContadores = new System.Windows.Forms.Label();
            this.textBoxEnsaiosRealizados = new System.Windows.Forms.TextBox();
            this.textBoxAprovados = new System.Windows.Forms.TextBox();
            this.textBoxReprovados = new System.Windows.Forms.TextBox();
            this.textBoxDuracaoMedia = new System.Windows.Forms.TextBox();
            this.groupBoxEEPROM = new System.Windows.Forms.GroupBox();
            this.comboBoxResultados = new System.Windows.Forms.ComboBox();
            this.radioButtonEEPROMPDF = new System.Windows.Forms.RadioButton();
            this.radioButtonEEPROMTXT = new System.Windows.Forms.RadioButton();
            this.radioButtonEEPROMTXTUnico = new System.Windows.Forms.RadioButton();
            this.radioButtonEEPROMExcel = new System.Windows.Forms.RadioButton();
            this.labelModeloExcel = new System.Windows.Forms.Label();
            this.textBoxEEPROMModeloExcel = new System.Windows.Forms.TextBox();
            this.checkBoxEEPROMExcelAbre = new System.Windows.Forms.CheckBox();
            this.checkBoxEEPROMExcelPDF = new System.Windows.Forms.CheckBox();
            this.btnGravaEEPROM = new System.Windows.Forms.Button();
            this.labelArquivoEEPROM = new System.Windows.Forms.Label();
            this.richTextBoxResultados = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.groupBoxEEPROM.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuFerramentas });
            this.menuFerramentas.Text = "Ferramentas";
            this.menuFerramentas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuRelatorioValidacao, this.menuDebugUSB });
            this.menuRelatorioValidacao.Text = "Relatório de validação";
            this.menuRelatorioValidacao.Click += new System.EventHandler(this.menuRelatorioValidacao_Click);
            this.menuDebugUSB.Text = "Debug USB";
            this.menuDebugUSB.CheckOnClick = true;
            this.menuDebugUSB.Click += new System.EventHandler(this.menuDebugUSB_Click);
            // 
            // ensaio
            // 
            this.labelEnsaio.Location = new System.Drawing.Point(12, 36);
            this.labelEnsaio.Size = new System.Drawing.Size(48, 20);
            this.labelEnsaio.Text = "Ensaio:";
            this.comboBoxEnsaios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnsaios.Location = new System.Drawing.Point(60, 33);
            this.comboBoxEnsaios.Size = new System.Drawing.Size(400, 21);
            this.comboBoxEnsaios.SelectedIndexChanged += new System.EventHandler(this.comboBoxEnsaios_SelectedIndexChanged);
            this.btnInicia.Location = new System.Drawing.Point(470, 30);
            this.btnInicia.Size = new System.Drawing.Size(100, 28);
            this.btnInicia.Text = "INICIA";
            this.btnInicia.Click += new System.EventHandler(this.btnInicia_Click);
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(576, 30);
            this.btnStop.Size = new System.Drawing.Size(100, 28);
            this.btnStop.Text = "STOP";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.labelResultadoFinal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labelResultadoFinal.ForeColor = System.Drawing.Color.White;
            this.labelResultadoFinal.Location = new System.Drawing.Point(686, 30);
            this.labelResultadoFinal.Size = new System.Drawing.Size(402, 28);
            this.labelResultadoFinal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // painéis indicadores
            // 
            this.painelIndicadorHP.Location = new System.Drawing.Point(12, 66);
            this.painelIndicadorHP.Size = new System.Drawing.Size(315, 131);
            this.painelIndicadorGB.Location = new System.Drawing.Point(12, 201);
            this.painelIndicadorGB.Size = new System.Drawing.Size(315, 131);
            this.painelIndicadorIR.Location = new System.Drawing.Point(12, 336);
            this.painelIndicadorIR.Size = new System.Drawing.Size(315, 131);
            this.painelIndicadorLC.Location = new System.Drawing.Point(12, 471);
            this.painelIndicadorLC.Size = new System.Drawing.Size(315, 131);
            this.painelIndicadorTF.Location = new System.Drawing.Point(12, 606);
            this.painelIndicadorTF.Size = new System.Drawing.Size(315, 131);
            // 
            // textoSaida
            // 
            this.textoSaida.Location = new System.Drawing.Point(340, 70);
            this.textoSaida.ReadOnly = true;
            this.textoSaida.Size = new System.Drawing.Size(420, 580);
            // 
            // contadores
            // 
            this.labelContadores.Location = new System.Drawing.Point(340, 660);
            this.labelContadores.Size = new System.Drawing.Size(420, 18);
            this.labelContadores.Text = "Ensaios        Aprovados     Reprovados    Duração média (s)";
            this.textBoxEnsaiosRealizados.Location = new System.Drawing.Point(340, 680);
            this.textBoxEnsaiosRealizados.ReadOnly = true;
            this.textBoxEnsaiosRealizados.Size = new System.Drawing.Size(95, 20);
            this.textBoxAprovados.Location = new System.Drawing.Point(441, 680);
            this.textBoxAprovados.ReadOnly = true;
            this.textBoxAprovados.Size = new System.Drawing.Size(95, 20);
            this.textBoxReprovados.Location = new System.Drawing.Point(542, 680);
            this.textBoxReprovados.ReadOnly = true;
            this.textBoxReprovados.Size = new System.Drawing.Size(95, 20);
            this.textBoxDuracaoMedia.Location = new System.Drawing.Point(643, 680);
            this.textBoxDuracaoMedia.ReadOnly = true;
            this.textBoxDuracaoMedia.Size = new System.Drawing.Size(95, 20);
            // 
            // groupBoxEEPROM
            // 
            this.groupBoxEEPROM.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.comboBoxResultados, this.radioButtonEEPROMPDF, this.radioButtonEEPROMTXT, this.radioButtonEEPROMTXTUnico,
                this.radioButtonEEPROMExcel, this.labelModeloExcel, this.textBoxEEPROMModeloExcel, this.checkBoxEEPROMExcelAbre,
                this.checkBoxEEPROMExcelPDF, this.btnGravaEEPROM, this.labelArquivoEEPROM, this.richTextBoxResultados });
            this.groupBoxEEPROM.Location = new System.Drawing.Point(770, 64);
            this.groupBoxEEPROM.Size = new System.Drawing.Size(318, 673);
            this.groupBoxEEPROM.Text = "Resultados armazenados no testador";
            this.comboBoxResultados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResultados.Location = new System.Drawing.Point(10, 22);
            this.comboBoxResultados.Size = new System.Drawing.Size(296, 21);
            this.comboBoxResultados.SelectedIndexChanged += new System.EventHandler(this.comboBoxResultados_SelectedIndexChanged);
            this.radioButtonEEPROMPDF.Location = new System.Drawing.Point(10, 50);
            this.radioButtonEEPROMPDF.Size = new System.Drawing.Size(60, 24);
            this.radioButtonEEPROMPDF.Text = "PDF";
            this.radioButtonEEPROMTXT.Location = new System.Drawing.Point(72, 50);
            this.radioButtonEEPROMTXT.Size = new System.Drawing.Size(60, 24);
            this.radioButtonEEPROMTXT.Text = "TXT";
            this.radioButtonEEPROMTXTUnico.Location = new System.Drawing.Point(134, 50);
            this.radioButtonEEPROMTXTUnico.Size = new System.Drawing.Size(90, 24);
            this.radioButtonEEPROMTXTUnico.Text = "TXT único";
            this.radioButtonEEPROMExcel.Location = new System.Drawing.Point(226, 50);
            this.radioButtonEEPROMExcel.Size = new System.Drawing.Size(80, 24);
            this.radioButtonEEPROMExcel.Text = "Excel";
            this.labelModeloExcel.Location = new System.Drawing.Point(10, 82);
            this.labelModeloExcel.Size = new System.Drawing.Size(80, 20);
            this.labelModeloExcel.Text = "Modelo Excel:";
            this.textBoxEEPROMModeloExcel.Location = new System.Drawing.Point(90, 79);
            this.textBoxEEPROMModeloExcel.Size = new System.Drawing.Size(216, 20);
            this.checkBoxEEPROMExcelAbre.Location = new System.Drawing.Point(10, 104);
            this.checkBoxEEPROMExcelAbre.Size = new System.Drawing.Size(130, 24);
            this.checkBoxEEPROMExcelAbre.Text = "Abrir no Excel";
            this.checkBoxEEPROMExcelPDF.Location = new System.Drawing.Point(146, 104);
            this.checkBoxEEPROMExcelPDF.Size = new System.Drawing.Size(160, 24);
            this.checkBoxEEPROMExcelPDF.Text = "Converter para PDF";
            this.btnGravaEEPROM.Location = new System.Drawing.Point(10, 132);
            this.btnGravaEEPROM.Size = new System.Drawing.Size(100, 26);
            this.btnGravaEEPROM.Text = "Gravar";
            this.btnGravaEEPROM.Click += new System.EventHandler(this.btnGravaEEPROM_Click);
            this.labelArquivoEEPROM.Location = new System.Drawing.Point(10, 162);
            this.labelArquivoEEPROM.Size = new System.Drawing.Size(296, 30);
            this.richTextBoxResultados.Location = new System.Drawing.Point(10, 196);
            this.richTextBoxResultados.ReadOnly = true;
            this.richTextBoxResultados.Size = new System.Drawing.Size(296, 468);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1 });
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1100, 770);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.labelEnsaio, this.comboBoxEnsaios, this.btnInicia, this.btnStop, this.labelResultadoFinal,
                this.painelIndicadorHP, this.painelIndicadorGB, this.painelIndicadorIR, this.painelIndicadorLC, this.painelIndicadorTF,
                this.textoSaida, this.labelContadores, this.textBoxEnsaiosRealizados, this.textBoxAprovados, this.textBoxReprovados,
                this.textBoxDuracaoMedia, this.groupBoxEEPROM, this.statusStrip1, this.menuStrip1 });
            this.MainMenuStrip = this.menuStrip1;
            this.Text = "CONTROLADOR " + ControladorVersao.versao;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.groupBoxEEPROM.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFerramentas;
        private System.Windows.Forms.ToolStripMenuItem menuRelatorioValidacao;
        public System.Windows.Forms.ToolStripMenuItem menuDebugUSB;
        private System.Windows.Forms.Label labelEnsaio;
        public System.Windows.Forms.ComboBox comboBoxEnsaios;
        public System.Windows.Forms.Button btnInicia;
        public System.Windows.Forms.Button btnStop;
        public System.Windows.Forms.Label labelResultadoFinal;
        public PainelIndicadorHP painelIndicadorHP;
        public PainelIndicadorGB painelIndicadorGB;
        public PainelIndicadorIR painelIndicadorIR;
        public PainelIndicadorLC painelIndicadorLC;
        public PainelIndicadorTF painelIndicadorTF;
        public System.Windows.Forms.RichTextBox textoSaida;
        private System.Windows.Forms.Label labelContadores;
        public System.Windows.Forms.TextBox textBoxEnsaiosRealizados;
        public System.Windows.Forms.TextBox textBoxAprovados;
        public System.Windows.Forms.TextBox textBoxReprovados;
        public System.Windows.Forms.TextBox textBoxDuracaoMedia;
        private System.Windows.Forms.GroupBox groupBoxEEPROM;
        public System.Windows.Forms.ComboBox comboBoxResultados;
        public System.Windows.Forms.RadioButton radioButtonEEPROMPDF;
        public System.Windows.Forms.RadioButton radioButtonEEPROMTXT;
        public System.Windows.Forms.RadioButton radioButtonEEPROMTXTUnico;
        public System.Windows.Forms.RadioButton radioButtonEEPROMExcel;
        private System.Windows.Forms.Label labelModeloExcel;
        public System.Windows.Forms.TextBox textBoxEEPROMModeloExcel;
        public System.Windows.Forms.CheckBox checkBoxEEPROMExcelAbre;
        public System.Windows.Forms.CheckBox checkBoxEEPROMExcelPDF;
        public System.Windows.Forms.Button btnGravaEEPROM;
        public System.Windows.Forms.Label labelArquivoEEPROM;
        public System.Windows.Forms.RichTextBox richTextBoxResultados;
        private System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
