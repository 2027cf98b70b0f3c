using System;
using System.Windows.Forms;

namespace CONTROLADOR {
    // Pergunta ao operador, aberta com ShowDialog pela thread do ensaio, que depois lê os sinalizadores:
    // o primeiro botão refaz a medida (medidaRefaz), o do meio segue sem mudar nada e o terceiro
    // cancela o ensaio (cancelaEnsaio).
    public partial class FormRefazer : Form {
        Form1 pai;

        // Medida reprovada: refazer ou continuar.
        public FormRefazer(Form1 pai) : this(pai, "A medida foi reprovada.", "REFAZER", "CONTINUAR", null) {
        }

        // Dois botões (alimentação fora do intervalo): o primeiro não muda nada, pois a leitura se
        // repete sozinha e medidaRefaz faria repetir também a primeira medida LC.
        public FormRefazer(Form1 pai, string msg, string b1, string b2) : this(pai, msg, null, b1, b2) {
        }

        public FormRefazer(Form1 pai, string msg, string b1, string b2, string b3) {
            InitializeComponent();
            this.pai = pai;
            labelMensagem.Text = msg;
            btnRefazer.Text = b1;
            btnRefazer.Visible = b1 != null;
            btnContinuar.Text = b2;
            btnContinuar.Visible = b2 != null;
            btnCancelar.Text = b3;
            btnCancelar.Visible = b3 != null;
        }

        private void btnRefazer_Click(object sender, EventArgs e) {
            pai.medidaRefaz = true;
        }

        private void btnCancelar_Click(object sender, EventArgs e) {
            pai.cancelaEnsaio = true;
        }
    }
}
