/*
 * Shows one insulation-resistance measurement in the single-column PainelIndicador layout, reading
 * values from resultado.resultadoIR.medidas at the given index; every label change is posted with
 * BeginInvoke, so calls can come from a thread other than the UI thread.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CONTROLADOR {
    // Indicador do ensaio de resistência de isolação (IR): resistência e tensão.
    public partial class PainelIndicadorIR : UserControl {
        public PainelIndicadorIR() {
            InitializeComponent();
        }

        // PE701M e PE702 não informam a tensão do IR.
        public void ajustaLayout(byte testador) {
            labelTensao.Visible = !PainelIndicador.testadorPE(testador);
        }

        public void iniciaMedida() {
            PainelIndicador.estado(labelStatus, Color.Blue, "ENSAIANDO");
        }

        public void atualiza(Resultado resultado, int indexMedida) {
            labelResistencia.BeginInvoke(
                new MethodInvoker(() => {
                    // The lambda reads the measurement when the UI thread runs it, not when it is
                    // posted, so it shows whatever the result holds at that moment.
                    labelResistencia.Text = Utils.RIR2string(resultado.resultadoIR.medidas[indexMedida].r);
                    labelTensao.Text = resultado.resultadoIR.medidas[indexMedida].v.ToString() + " V";
                }
                )
            );
        }

        public void finalizaMedida(Resultado resultado, int indexMedida) {
            PainelIndicador.resultado(labelStatus, resultado.resultadoIR.medidas[indexMedida].resultado);
            atualiza(resultado, indexMedida);
        }

        public void zera() {
            PainelIndicador.zera(labelStatus, labelResistencia, labelTensao);
        }
    }
}
