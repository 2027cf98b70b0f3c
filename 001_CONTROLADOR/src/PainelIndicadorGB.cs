/*
 * Shows one ground-bond measurement in the panel, updating a status label and two reading labels
 * laid out by the designer. Every update method posts its label changes with BeginInvoke, so any
 * thread can call them, and they return before the labels change. zera clears the panel,
 * iniciaMedida marks it blue with "ENSAIANDO", atualiza shows current and resistance for one entry
 * of resultado.resultadoGB.medidas, and finalizaMedida shows the same readings plus a green
 * "APROVADO" or red "REPROVADO" verdict. ajustaLayout only changes the title text and does not use
 * BeginInvoke.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CONTROLADOR {
    public partial class PainelIndicadorGB : UserControl {
        public PainelIndicadorGB() {
            InitializeComponent();
        }

        /// <summary>
        /// For the 5350, 5360 and 56 testers the title becomes "Continuidade de aterramento"; any
        /// other value keeps the title set by the designer, "Resistência de aterramento".
        /// </summary>
        public void ajustaLayout(byte testador) {
            switch (testador) {
                case Constantes.TESTADOR_5350:
                case Constantes.TESTADOR_5360:
                case Constantes.TESTADOR_56:
                    labelTitulo.Text = "Continuidade de aterramento";
                    break;
            }
        }

        /// <summary>
        /// Colour and text go in two separate posts to the label; both run on the UI thread in the
        /// order they were posted.
        /// </summary>
        public void iniciaMedida() {
            labelStatus.BeginInvoke(
                new MethodInvoker(() => {
                    labelStatus.BackColor = Color.Blue;
                }
                )
            );
            labelStatus.BeginInvoke(
                new MethodInvoker(() => { 
                    labelStatus.Text = "ENSAIANDO"; 
                }
                )
            );
        }

        /// <summary>
        /// indexMedida selects the entry of resultado.resultadoGB.medidas to show. The lambdas read
        /// that entry when they run on the UI thread, not when atualiza is called.
        /// </summary>
        public void atualiza(Resultado resultado, int indexMedida) {
            if (resultado.testador == Constantes.TESTADOR_PE701M)
                labelCorrente.BeginInvoke(
                    new MethodInvoker(() => {
                        // For the PE701M the current is shown as given, in mA, with no fixed
                        // number of decimals.
                        labelCorrente.Text = resultado.resultadoGB.medidas[indexMedida].i.ToString() + " mA";
                    }
                    )
                );
            else
                labelCorrente.BeginInvoke(
                    new MethodInvoker(() => {
                        // Other testers show amps with one decimal, using the current culture's
                        // separators.
                        labelCorrente.Text = resultado.resultadoGB.medidas[indexMedida].i.ToString("N1") + " A";
                    }
                    )
                );


            // Readings at or above Constantes.SUPER are shown as "SUP mR" instead of a number.
            if (resultado.resultadoGB.medidas[indexMedida].r < Constantes.SUPER)
                labelResistencia.BeginInvoke(
                    new MethodInvoker(() => {
                        // "D3" pads to three digits, so a resistance of 45 is shown as "045 mR";
                        // this format works only on integer types.
                        labelResistencia.Text = resultado.resultadoGB.medidas[indexMedida].r.ToString("D3") + " mR";
                    }
                    )
                );
            else
                labelResistencia.BeginInvoke(
                    new MethodInvoker(() => {
                        labelResistencia.Text = "SUP mR";
                    }
                    )
                );

        }

        public void finalizaMedida(Resultado resultado, int indexMedida) {
            // Only APROVADO turns the status green; every other result value counts as failed and
            // turns it red.
            if (resultado.resultadoGB.medidas[indexMedida].resultado == Definicoes.RESULTADO.APROVADO) {
                labelStatus.BeginInvoke(
                    new MethodInvoker(() => {
                        labelStatus.BackColor = Color.Green;
                    }
                    )
                );
                labelStatus.BeginInvoke(
                    new MethodInvoker(() => {
                        labelStatus.Text = "APROVADO";
                    }
                    )
                );
            }
            else {
                labelStatus.BeginInvoke(
                    new MethodInvoker(() => {
                        labelStatus.BackColor = Color.Red;
                    }
                    )
                );
                labelStatus.BeginInvoke(
                    new MethodInvoker(() => {
                        labelStatus.Text = "REPROVADO";
                    }
                    )
                );
            }

            // Repeats the reading display of atualiza, so the final values stay on screen with the
            // verdict.
            if (resultado.testador == Constantes.TESTADOR_PE701M)
                labelCorrente.BeginInvoke(
                    new MethodInvoker(() => {
                        labelCorrente.Text = resultado.resultadoGB.medidas[indexMedida].i.ToString() + " mA";
                    }
                    )
                );
            else
                labelCorrente.BeginInvoke(
                    new MethodInvoker(() => {
                        labelCorrente.Text = resultado.resultadoGB.medidas[indexMedida].i.ToString("N1") + " A";
                    }
                    )
                );

            if (resultado.resultadoGB.medidas[indexMedida].r < Constantes.SUPER)
                labelResistencia.BeginInvoke(
                    new MethodInvoker(() => {
                        labelResistencia.Text = resultado.resultadoGB.medidas[indexMedida].r.ToString("D3") + " mR";
                    }
                    )
                );
            else
                labelResistencia.BeginInvoke(
                    new MethodInvoker(() => {
                        labelResistencia.Text = "SUP mR";
                    }
                    )
                );
        }

        /// <summary>
        /// Sets the status back to light gray and empties all three value labels; the title is not
        /// touched.
        /// </summary>
        public void zera() {
            labelStatus.BeginInvoke(
                new MethodInvoker(() => {
                    labelStatus.BackColor = Color.LightGray;
                }
                )
            );
            labelStatus.BeginInvoke(
                new MethodInvoker(() => {
                    labelStatus.Text = "";
                }
                )
            );

            labelCorrente.BeginInvoke(
                new MethodInvoker(() => {
                    labelCorrente.Text = "";
                }
                )
            );

            labelResistencia.BeginInvoke(
                new MethodInvoker(() => {
                    labelResistencia.Text = "";
                }
                )
            );
        }


    }
}
