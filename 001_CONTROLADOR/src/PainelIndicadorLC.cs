using System.Drawing;
using System.Windows.Forms;

namespace CONTROLADOR {
    // Indicador do ensaio de corrente de fuga (LC): fuga CA e CC (ou a única fuga do PE701M/PE702) e a alimentação.
    public partial class PainelIndicadorLC : UserControl {
        public PainelIndicadorLC() {
            InitializeComponent();
        }

        // PE701M e PE702 medem uma só corrente de fuga e não leem a alimentação.
        public void ajustaLayout(byte testador) {
            labelFugaCC.Visible = !PainelIndicador.testadorPE(testador);
            labelAlimentacao.Visible = !PainelIndicador.testadorPE(testador);
        }

        public void iniciaMedida() {
            PainelIndicador.estado(labelStatus, Color.Blue, "ENSAIANDO");
        }

        public void atualiza(Resultado resultado, int indexMedida) {
            labelFugaCA.BeginInvoke(
                new MethodInvoker(() => {
                    ResultadoMedidaLC medida = resultado.resultadoLC.medidas[indexMedida];
                    if (PainelIndicador.testadorPE(resultado.testador))
                        labelFugaCA.Text = (medida.ifuga <= Definicoes.CORRENTE_MAX.LC_GERAL ? medida.ifuga.ToString() : "SUP") + " uA";
                    else {
                        labelFugaCA.Text = (medida.ifugaCA <= Definicoes.CORRENTE_MAX.LC_CA ? medida.ifugaCA.ToString() : "SUP") + " uA CA";
                        labelFugaCC.Text = (medida.ifugaCC <= Definicoes.CORRENTE_MAX.LC_CC ? medida.ifugaCC.ToString() : "SUP") + " uA CC";
                    }
                }
                )
            );
        }

        // As fases 2 e 3 só aparecem quando lidas (diferentes de SUPER), como no ResultadoTXT.
        public void atualizaVAlim(Resultado resultado) {
            labelAlimentacao.BeginInvoke(
                new MethodInvoker(() => {
                    ResultadoLC lc = resultado.resultadoLC;
                    if (lc.vAlimF2 != Constantes.SUPER && lc.vAlimF3 != Constantes.SUPER)
                        labelAlimentacao.Text = lc.vAlim.ToString() + "V " + lc.vAlimF2.ToString() + "V " + lc.vAlimF3.ToString() + "V";
                    else
                        labelAlimentacao.Text = lc.vAlim.ToString() + " V";
                }
                )
            );
        }

        public void finalizaMedida(Resultado resultado, int indexMedida) {
            PainelIndicador.resultado(labelStatus, resultado.resultadoLC.medidas[indexMedida].resultado);
            atualiza(resultado, indexMedida);
        }

        public void zera() {
            PainelIndicador.zera(labelStatus, labelFugaCA, labelFugaCC, labelAlimentacao);
        }
    }
}
