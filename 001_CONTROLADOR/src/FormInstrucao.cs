using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CONTROLADOR {
    // Tela de instrução antes de cada medida. Aberta sem ser modal, com o Form1 desabilitado,
    // enquanto a thread do ensaio espera continuaEnsaio ou cancelaEnsaio.
    public partial class FormInstrucao : Form {
        Form1 pai;

        public FormInstrucao(Form1 pai, string titulo, string instrucao, string imagem) {
            InitializeComponent();
            this.pai = pai;
            Text = titulo;
            labelTitulo.Text = titulo;
            textBoxInstrucao.Text = instrucao;
            if (File.Exists(imagem))
                pictureBoxImagem.Image = Image.FromFile(imagem);
            else
                pictureBoxImagem.Visible = false;
        }

        private void btnIniciar_Click(object sender, EventArgs e) {
            pai.continuaEnsaio = true;
            fecha();
        }

        private void btnCancelar_Click(object sender, EventArgs e) {
            pai.cancelaEnsaio = true;
            fecha();
        }

        private void fecha() {
            pai.Enabled = true;
            Close();
        }
    }
}
