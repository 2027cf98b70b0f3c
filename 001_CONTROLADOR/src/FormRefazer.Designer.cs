using System.Drawing;
using System.Windows.Forms;

namespace CONTROLADOR {
    partial class FormRefazer {
        private void InitializeComponent() {
            this.labelMensagem = new Label();
            this.painelBotoes = new FlowLayoutPanel();
            this.btnRefazer = new Button();
            this.btnContinuar = new Button();
            this.btnCancelar = new Button();
            this.labelMensagem.Dock = DockStyle.Fill;
            this.labelMensagem.Font = new Font("Microsoft Sans Serif", 12F);
            this.labelMensagem.TextAlign = ContentAlignment.MiddleCenter;
            this.painelBotoes.Dock = DockStyle.Bottom;
            this.painelBotoes.Height = 48;
            this.painelBotoes.Controls.Add(this.btnRefazer);
            this.painelBotoes.Controls.Add(this.btnContinuar);
            this.painelBotoes.Controls.Add(this.btnCancelar);
            // Todos os botões fecham o diálogo.
            foreach (Button botao in this.painelBotoes.Controls) {
                botao.Size = new Size(170, 38);
                botao.DialogResult = DialogResult.OK;
            }
            this.btnRefazer.Click += new System.EventHandler(this.btnRefazer_Click);
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            this.ClientSize = new Size(540, 170);
            this.Controls.Add(this.labelMensagem);
            this.Controls.Add(this.painelBotoes);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Refazer medida";
            this.TopMost = true;
        }

        private Label labelMensagem;
        private FlowLayoutPanel painelBotoes;
        internal Button btnRefazer;
        internal Button btnContinuar;
        internal Button btnCancelar;
    }
}
