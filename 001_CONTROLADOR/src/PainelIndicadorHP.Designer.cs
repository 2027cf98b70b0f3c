using System.Windows.Forms;

namespace CONTROLADOR {
    partial class PainelIndicadorHP {
        private void InitializeComponent() {
            this.labelTitulo = new Label();
            this.labelStatus = new Label();
            this.labelTensao = new Label();
            this.labelCorrente = new Label();
            this.labelTitulo.Text = "Rigidez dielétrica";
            PainelIndicador.monta(this, this.labelTitulo, this.labelStatus, 1, this.labelTensao, this.labelCorrente);
        }

        private Label labelTitulo;
        private Label labelStatus;
        private Label labelTensao;
        private Label labelCorrente;
    }
}
