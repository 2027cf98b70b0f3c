/*
 * Shows one functional-test measurement in a two-column PainelIndicador grid and posts every
 * change to the UI thread. ajustaLayout hides the power and FP cells for PE701M and PE702.
 * atualiza leaves those cells untouched for those models, choosing by the model stored in the
 * result rather than the one passed to ajustaLayout.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CONTROLADOR {
    // Indicador do ensaio funcional (TF): tensão, corrente (ou i_p), potências e fator de potência.
    public partial class PainelIndicadorTF : UserControl {
        public PainelIndicadorTF() {
            InitializeComponent();
        }

        // PE701M e PE702 só informam a tensão e i_p.
        public void ajustaLayout(byte testador) {
            labelPotenciaAparente.Visible = !PainelIndicador.testadorPE(testador);
            labelPotenciaAtiva.Visible = !PainelIndicador.testadorPE(testador);
            labelFP.Visible = !PainelIndicador.testadorPE(testador);
        }

        public void iniciaMedida() {
            PainelIndicador.estado(labelStatus, Color.Blue, "ENSAIANDO");
        }

        // Unidades como no ResultadoTXT: i_p é corrente (A) quando formaControle é CORRENTE, senão potência (VA).
        public void atualiza(Resultado resultado, int indexMedida) {
            labelTensao.BeginInvoke(
                new MethodInvoker(() => {
                    ResultadoMedidaTF medida = resultado.resultadoTF.medidas[indexMedida];
                    // F1 keeps one decimal, so 220.04 shows as 220.0 V, with the decimal separator
                    // of the current culture; current uses F3 and FP uses F2.
                    labelTensao.Text = medida.v.ToString("F1") + " V";
                    // For PE models only the current cell is rewritten. An i_p of 12.7 shows as
                    // 12.700 A under CORRENTE control, and as 13 VA otherwise.
                    if (!PainelIndicador.testadorPE(resultado.testador)) {
                        labelCorrente.Text = medida.i.ToString("F3") + " A";
                        labelPotenciaAparente.Text = medida.pap.ToString() + " VA";
                        labelPotenciaAtiva.Text = medida.pat.ToString() + " W";
                        labelFP.Text = "FP " + medida.fp.ToString("F2");
                    }
                    else if (resultado.resultadoTF.formaControle == TFFormaControle.CORRENTE)
                        labelCorrente.Text = medida.i_p.ToString("F3") + " A";
                    else
                        labelCorrente.Text = medida.i_p.ToString("F0") + " VA";
                }
                )
            );
        }

        public void finalizaMedida(Resultado resultado, int indexMedida) {
            // Status and values are posted as separate calls, so the final readings are redrawn
            // along with the verdict.
            PainelIndicador.resultado(labelStatus, resultado.resultadoTF.medidas[indexMedida].resultado);
            atualiza(resultado, indexMedida);
        }

        public void zera() {
            PainelIndicador.zera(labelStatus, labelTensao, labelCorrente, labelPotenciaAparente, labelPotenciaAtiva, labelFP);
        }
    }
}
