using System.Windows.Forms;

namespace CONTROLADOR {
    partial class PainelIndicadorIR {
        private void InitializeComponent() {
            this.labelTitulo = new Label();
            this.labelStatus = new Label();
            this.labelResistencia = new Label();
            this.labelTensao = new Label();
            this.labelTitulo.Text = "Resistência de isolação";
            PainelIndicador.monta(this, this.labelTitulo, this.labelStatus, 1, this.labelResistencia, this.labelTensao);
        }

        private Label labelTitulo;
        private Label labelStatus;
        private Label labelResistencia;
        private Label labelTensao;
    }
}
