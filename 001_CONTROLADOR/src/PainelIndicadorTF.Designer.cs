using System.Windows.Forms;

namespace CONTROLADOR {
    partial class PainelIndicadorTF {
        private void InitializeComponent() {
            this.labelTitulo = new Label();
            this.labelStatus = new Label();
            this.labelTensao = new Label();
            this.labelCorrente = new Label();
            this.labelPotenciaAparente = new Label();
            this.labelPotenciaAtiva = new Label();
            this.labelFP = new Label();
            this.labelTitulo.Text = "Ensaio funcional";
            PainelIndicador.monta(this, this.labelTitulo, this.labelStatus, 2, this.labelTensao, this.labelCorrente, this.labelPotenciaAparente, this.labelPotenciaAtiva, this.labelFP);
        }

        private Label labelTitulo;
        private Label labelStatus;
        private Label labelTensao;
        private Label labelCorrente;
        private Label labelPotenciaAparente;
        private Label labelPotenciaAtiva;
        private Label labelFP;
    }
}
