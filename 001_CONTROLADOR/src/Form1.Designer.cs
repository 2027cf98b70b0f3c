using System.Drawing;
using System.Windows.Forms;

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
            this.menuStrip1 = new MenuStrip();
            this.menuFerramentas = new ToolStripMenuItem();
            this.menuRelatorioValidacao = new ToolStripMenuItem();
            this.menuDebugUSB = new ToolStripMenuItem();
            this.labelEnsaio = new Label();
            this.comboBoxEnsaios = new ComboBox();
            this.btnInicia = new Button();
            this.btnStop = new Button();
            this.labelResultadoFinal = new Label();
            this.painelIndicadorHP = new PainelIndicadorHP();
            this.painelIndicadorGB = new PainelIndicadorGB();
            this.painelIndicadorIR = new PainelIndicadorIR();
            this.painelIndicadorLC = new PainelIndicadorLC();
            this.painelIndicadorTF = new PainelIndicadorTF();
            this.textoSaida = new RichTextBox();
            this.labelContadores = new Label();
            this.textBoxEnsaiosRealizados = new TextBox();
            this.textBoxAprovados = new TextBox();
            this.textBoxReprovados = new TextBox();
            this.textBoxDuracaoMedia = new TextBox();
            this.groupBoxEEPROM = new GroupBox();
            this.comboBoxResultados = new ComboBox();
            this.radioButtonEEPROMPDF = new RadioButton();
            this.radioButtonEEPROMTXT = new RadioButton();
            this.radioButtonEEPROMTXTUnico = new RadioButton();
            this.radioButtonEEPROMExcel = new RadioButton();
            this.labelModeloExcel = new Label();
            this.textBoxEEPROMModeloExcel = new TextBox();
            this.checkBoxEEPROMExcelAbre = new CheckBox();
            this.checkBoxEEPROMExcelPDF = new CheckBox();
            this.btnGravaEEPROM = new Button();
            this.labelArquivoEEPROM = new Label();
            this.richTextBoxResultados = new RichTextBox();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.groupBoxEEPROM.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // menuStrip1
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.menuFerramentas });
            this.menuFerramentas.Text = "Ferramentas";
            this.menuFerramentas.DropDownItems.AddRange(new ToolStripItem[] { this.menuRelatorioValidacao, this.menuDebugUSB });
            this.menuRelatorioValidacao.Text = "Relatório de validação";
            this.menuRelatorioValidacao.Click += new System.EventHandler(this.menuRelatorioValidacao_Click);
            this.menuDebugUSB.Text = "Debug USB";
            this.menuDebugUSB.CheckOnClick = true;
            this.menuDebugUSB.Click += new System.EventHandler(this.menuDebugUSB_Click);
            // ensaio
            this.labelEnsaio.Location = new Point(12, 36);
            this.labelEnsaio.Size = new Size(48, 20);
            this.labelEnsaio.Text = "Ensaio:";
            this.comboBoxEnsaios.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEnsaios.Location = new Point(60, 33);
            this.comboBoxEnsaios.Size = new Size(400, 21);
            this.comboBoxEnsaios.SelectedIndexChanged += new System.EventHandler(this.comboBoxEnsaios_SelectedIndexChanged);
            this.btnInicia.Location = new Point(470, 30);
            this.btnInicia.Size = new Size(100, 28);
            this.btnInicia.Text = "INICIA";
            this.btnInicia.Click += new System.EventHandler(this.btnInicia_Click);
            this.btnStop.Enabled = false;
            this.btnStop.Location = new Point(576, 30);
            this.btnStop.Size = new Size(100, 28);
            this.btnStop.Text = "STOP";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.labelResultadoFinal.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            this.labelResultadoFinal.ForeColor = Color.White;
            this.labelResultadoFinal.Location = new Point(686, 30);
            this.labelResultadoFinal.Size = new Size(402, 28);
            this.labelResultadoFinal.TextAlign = ContentAlignment.MiddleCenter;
            // painéis indicadores
            this.painelIndicadorHP.Location = new Point(12, 66);
            this.painelIndicadorHP.Size = new Size(315, 131);
            this.painelIndicadorGB.Location = new Point(12, 201);
            this.painelIndicadorGB.Size = new Size(315, 131);
            this.painelIndicadorIR.Location = new Point(12, 336);
            this.painelIndicadorIR.Size = new Size(315, 131);
            this.painelIndicadorLC.Location = new Point(12, 471);
            this.painelIndicadorLC.Size = new Size(315, 131);
            this.painelIndicadorTF.Location = new Point(12, 606);
            this.painelIndicadorTF.Size = new Size(315, 131);
            // textoSaida
            this.textoSaida.Location = new Point(340, 70);
            this.textoSaida.ReadOnly = true;
            this.textoSaida.Size = new Size(420, 580);
            // contadores
            this.labelContadores.Location = new Point(340, 660);
            this.labelContadores.Size = new Size(420, 18);
            this.labelContadores.Text = "Ensaios        Aprovados     Reprovados    Duração média (s)";
            this.textBoxEnsaiosRealizados.Location = new Point(340, 680);
            this.textBoxEnsaiosRealizados.ReadOnly = true;
            this.textBoxEnsaiosRealizados.Size = new Size(95, 20);
            this.textBoxAprovados.Location = new Point(441, 680);
            this.textBoxAprovados.ReadOnly = true;
            this.textBoxAprovados.Size = new Size(95, 20);
            this.textBoxReprovados.Location = new Point(542, 680);
            this.textBoxReprovados.ReadOnly = true;
            this.textBoxReprovados.Size = new Size(95, 20);
            this.textBoxDuracaoMedia.Location = new Point(643, 680);
            this.textBoxDuracaoMedia.ReadOnly = true;
            this.textBoxDuracaoMedia.Size = new Size(95, 20);
            // groupBoxEEPROM
            this.groupBoxEEPROM.Controls.AddRange(new Control[] {
                this.comboBoxResultados, this.radioButtonEEPROMPDF, this.radioButtonEEPROMTXT, this.radioButtonEEPROMTXTUnico,
                this.radioButtonEEPROMExcel, this.labelModeloExcel, this.textBoxEEPROMModeloExcel, this.checkBoxEEPROMExcelAbre,
                this.checkBoxEEPROMExcelPDF, this.btnGravaEEPROM, this.labelArquivoEEPROM, this.richTextBoxResultados });
            this.groupBoxEEPROM.Location = new Point(770, 64);
            this.groupBoxEEPROM.Size = new Size(318, 673);
            this.groupBoxEEPROM.Text = "Resultados armazenados no testador";
            this.comboBoxResultados.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxResultados.Location = new Point(10, 22);
            this.comboBoxResultados.Size = new Size(296, 21);
            this.comboBoxResultados.SelectedIndexChanged += new System.EventHandler(this.comboBoxResultados_SelectedIndexChanged);
            this.radioButtonEEPROMPDF.Location = new Point(10, 50);
            this.radioButtonEEPROMPDF.Size = new Size(60, 24);
            this.radioButtonEEPROMPDF.Text = "PDF";
            this.radioButtonEEPROMTXT.Location = new Point(72, 50);
            this.radioButtonEEPROMTXT.Size = new Size(60, 24);
            this.radioButtonEEPROMTXT.Text = "TXT";
            this.radioButtonEEPROMTXTUnico.Location = new Point(134, 50);
            this.radioButtonEEPROMTXTUnico.Size = new Size(90, 24);
            this.radioButtonEEPROMTXTUnico.Text = "TXT único";
            this.radioButtonEEPROMExcel.Location = new Point(226, 50);
            this.radioButtonEEPROMExcel.Size = new Size(80, 24);
            this.radioButtonEEPROMExcel.Text = "Excel";
            this.labelModeloExcel.Location = new Point(10, 82);
            this.labelModeloExcel.Size = new Size(80, 20);
            this.labelModeloExcel.Text = "Modelo Excel:";
            this.textBoxEEPROMModeloExcel.Location = new Point(90, 79);
            this.textBoxEEPROMModeloExcel.Size = new Size(216, 20);
            this.checkBoxEEPROMExcelAbre.Location = new Point(10, 104);
            this.checkBoxEEPROMExcelAbre.Size = new Size(130, 24);
            this.checkBoxEEPROMExcelAbre.Text = "Abrir no Excel";
            this.checkBoxEEPROMExcelPDF.Location = new Point(146, 104);
            this.checkBoxEEPROMExcelPDF.Size = new Size(160, 24);
            this.checkBoxEEPROMExcelPDF.Text = "Converter para PDF";
            this.btnGravaEEPROM.Location = new Point(10, 132);
            this.btnGravaEEPROM.Size = new Size(100, 26);
            this.btnGravaEEPROM.Text = "Gravar";
            this.btnGravaEEPROM.Click += new System.EventHandler(this.btnGravaEEPROM_Click);
            this.labelArquivoEEPROM.Location = new Point(10, 162);
            this.labelArquivoEEPROM.Size = new Size(296, 30);
            this.richTextBoxResultados.Location = new Point(10, 196);
            this.richTextBoxResultados.ReadOnly = true;
            this.richTextBoxResultados.Size = new Size(296, 468);
            // statusStrip1
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1 });
            // Form1
            this.ClientSize = new Size(1100, 770);
            this.Controls.AddRange(new Control[] {
                this.labelEnsaio, this.comboBoxEnsaios, this.btnInicia, this.btnStop, this.labelResultadoFinal,
                this.painelIndicadorHP, this.painelIndicadorGB, this.painelIndicadorIR, this.painelIndicadorLC, this.painelIndicadorTF,
                this.textoSaida, this.labelContadores, this.textBoxEnsaiosRealizados, this.textBoxAprovados, this.textBoxReprovados,
                this.textBoxDuracaoMedia, this.groupBoxEEPROM, this.statusStrip1, this.menuStrip1 });
            this.MainMenuStrip = this.menuStrip1;
            this.Text = "CONTROLADOR " + ControladorVersao.versao;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.groupBoxEEPROM.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuFerramentas;
        private ToolStripMenuItem menuRelatorioValidacao;
        public ToolStripMenuItem menuDebugUSB;
        private Label labelEnsaio;
        public ComboBox comboBoxEnsaios;
        public Button btnInicia;
        public Button btnStop;
        public Label labelResultadoFinal;
        public PainelIndicadorHP painelIndicadorHP;
        public PainelIndicadorGB painelIndicadorGB;
        public PainelIndicadorIR painelIndicadorIR;
        public PainelIndicadorLC painelIndicadorLC;
        public PainelIndicadorTF painelIndicadorTF;
        public RichTextBox textoSaida;
        private Label labelContadores;
        public TextBox textBoxEnsaiosRealizados;
        public TextBox textBoxAprovados;
        public TextBox textBoxReprovados;
        public TextBox textBoxDuracaoMedia;
        private GroupBox groupBoxEEPROM;
        public ComboBox comboBoxResultados;
        public RadioButton radioButtonEEPROMPDF;
        public RadioButton radioButtonEEPROMTXT;
        public RadioButton radioButtonEEPROMTXTUnico;
        public RadioButton radioButtonEEPROMExcel;
        private Label labelModeloExcel;
        public TextBox textBoxEEPROMModeloExcel;
        public CheckBox checkBoxEEPROMExcelAbre;
        public CheckBox checkBoxEEPROMExcelPDF;
        public Button btnGravaEEPROM;
        public Label labelArquivoEEPROM;
        public RichTextBox richTextBoxResultados;
        private StatusStrip statusStrip1;
        public ToolStripStatusLabel toolStripStatusLabel1;
    }
}
