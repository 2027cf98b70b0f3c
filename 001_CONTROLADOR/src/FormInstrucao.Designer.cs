using System.Drawing;
using System.Windows.Forms;

namespace CONTROLADOR {
    partial class FormInstrucao {
        private void InitializeComponent() {
            this.labelTitulo = new Label();
            this.textBoxInstrucao = new TextBox();
            this.pictureBoxImagem = new PictureBox();
            this.painelBotoes = new FlowLayoutPanel();
            this.btnIniciar = new Button();
            this.btnCancelar = new Button();
            this.labelTitulo.Dock = DockStyle.Top;
            this.labelTitulo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.labelTitulo.Height = 36;
            this.labelTitulo.TextAlign = ContentAlignment.MiddleCenter;
            this.textBoxInstrucao.Dock = DockStyle.Fill;
            this.textBoxInstrucao.Font = new Font("Microsoft Sans Serif", 12F);
            this.textBoxInstrucao.Multiline = true;
            this.textBoxInstrucao.ReadOnly = true;
            this.textBoxInstrucao.ScrollBars = ScrollBars.Vertical;
            this.textBoxInstrucao.TabStop = false;
            this.pictureBoxImagem.Dock = DockStyle.Right;
            this.pictureBoxImagem.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxImagem.Width = 320;
            this.painelBotoes.Dock = DockStyle.Bottom;
            this.painelBotoes.FlowDirection = FlowDirection.RightToLeft;
            this.painelBotoes.Height = 48;
            this.painelBotoes.Controls.Add(this.btnCancelar);
            this.painelBotoes.Controls.Add(this.btnIniciar);
            this.btnIniciar.Size = new Size(140, 38);
            this.btnIniciar.Text = "INICIAR";
            this.btnIniciar.Click += new System.EventHandler(this.btnIniciar_Click);
            this.btnCancelar.Size = new Size(140, 38);
            this.btnCancelar.Text = "CANCELAR";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // Só fecha pelos botões: a thread do ensaio sempre recebe uma resposta.
            this.AcceptButton = this.btnIniciar;
            this.ClientSize = new Size(720, 400);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxInstrucao);
            this.Controls.Add(this.pictureBoxImagem);
            this.Controls.Add(this.painelBotoes);
            this.Controls.Add(this.labelTitulo);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
        }

        private Label labelTitulo;
        private TextBox textBoxInstrucao;
        private PictureBox pictureBoxImagem;
        private FlowLayoutPanel painelBotoes;
        internal Button btnIniciar;
        internal Button btnCancelar;
    }
}
