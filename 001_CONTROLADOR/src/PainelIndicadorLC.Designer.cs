using System.Windows.Forms;

namespace CONTROLADOR {
    partial class PainelIndicadorLC {
        private void InitializeComponent() {
            this.labelTitulo = new Label();
            this.labelStatus = new Label();
            this.labelFugaCA = new Label();
            this.labelFugaCC = new Label();
            this.labelAlimentacao = new Label();
            this.labelTitulo.Text = "Corrente de fuga";
            PainelIndicador.monta(this, this.labelTitulo, this.labelStatus, 1, this.labelFugaCA, this.labelFugaCC, this.labelAlimentacao);
        }

        private Label labelTitulo;
        private Label labelStatus;
        private Label labelFugaCA;
        private Label labelFugaCC;
        private Label labelAlimentacao;
    }
}
