/*
 * Opens the three operator dialogs on a Form1 built over a minimal config, presses their buttons,
 * then reads the flags each leaves on the parent (continuaEnsaio, cancelaEnsaio, medidaRefaz) or
 * the values written into a Resultado. Modal dialogs are driven from their Shown event, because
 * ShowDialog returns only after the form closes.
 */
using System.Linq;
using System.Windows.Forms;
using CONTROLADOR;
using Xunit;

namespace Testes
{
    // Diálogos pelos quais a thread do ensaio espera o operador (FormInstrucao, FormRefazer, FormFinal)
    public class DialogosTestes
    {
        // Form1 como o programa o cria, sobre um rsc/config mínimo com um dado final (Lote)
        static Form1 form1(PastaTemporaria pasta)
        {
            // Final field 0 (Lacre) is hidden and field 1 (Lote) shown, which the FormFinal test
            // depends on.
            pasta.Escreve("rsc/config", "<Configs><dadosDigitadosFinal><mostra0>False</mostra0><nome0>Lacre</nome0>" +
                "<mostra1>True</mostra1><nome1>Lote</nome1></dadosDigitadosFinal></Configs>");
            return new Form1();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void InstrucaoIniciaOuCancelaEReabilitaAJanela(bool inicia)
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            using (Form1 pai = form1(pasta))
            {
                // Disabled first so the assertion below proves the dialog itself re-enables the
                // parent.
                pai.Enabled = false;
                FormInstrucao f = new FormInstrucao(pai, "Ensaio de rigidez dielétrica - Medida 1", "Conecte as pontas", "");
                f.Show();
                (inicia ? f.btnIniciar : f.btnCancelar).PerformClick();
                // Each button sets one of the two flags and leaves the other false, and the dialog
                // is disposed after the click.
                Assert.Equal(inicia, pai.continuaEnsaio);
                Assert.Equal(!inicia, pai.cancelaEnsaio);
                Assert.True(pai.Enabled);
                Assert.True(f.IsDisposed);
            }
        }

        // botoes: 1 = medida reprovada, 3 = GB não iniciou, 2 = alimentação fora do intervalo
        [Theory]
        [InlineData(1, "REFAZER", true, false)]
        [InlineData(1, "CONTINUAR", false, false)]
        [InlineData(3, "REPROVAR E CONTINUAR", false, false)]
        [InlineData(3, "CANCELAR ENSAIO", false, true)]
        [InlineData(2, "REFAZER", false, false)]
        [InlineData(2, "CANCELAR ENSAIO", false, true)]
        public void RefazerMarcaORefazerOuOCancelamento(int botoes, string botao, bool refaz, bool cancela)
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            using (Form1 pai = form1(pasta))
            {
                FormRefazer f = botoes == 1 ? new FormRefazer(pai)
                    : botoes == 3 ? new FormRefazer(pai, "A medida não pôde ser feita.", "REFAZER", "REPROVAR E CONTINUAR", "CANCELAR ENSAIO")
                    : new FormRefazer(pai, "A alimentação está fora do intervalo", "REFAZER", "CANCELAR ENSAIO");
                // Single throws unless exactly one visible button carries the expected text, so
                // each case also checks the labels the constructor shows; the click must close the
                // dialog or ShowDialog never returns.
                f.Shown += (s, e) => new[] { f.btnRefazer, f.btnContinuar, f.btnCancelar }.Single(b => b.Visible && b.Text == botao).PerformClick();
                f.ShowDialog();
                // Only REFAZER on the failed-measure dialog sets medidaRefaz; REFAZER on the
                // supply dialog leaves it false, and only CANCELAR ENSAIO sets cancelaEnsaio.
                Assert.Equal(refaz, pai.medidaRefaz);
                Assert.Equal(cancela, pai.cancelaEnsaio);
            }
        }

        [Fact]
        public void FinalPreencheSoOsDadosMostrados()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            using (Form1 pai = form1(pasta))
            {
                Resultado resultado = new Resultado { dadosDigitadosFinal = pai.config.dadosDigitadosFinal };
                FormFinal f = new FormFinal(pai, resultado);
                // Index 1 is the only shown field, so the six-slot valor array keeps null
                // everywhere else, including the hidden Lacre slot 0.
                f.Shown += (s, e) => { f.textBoxValor[1].Text = "L-17"; f.btnOK.PerformClick(); };
                f.ShowDialog();
                Assert.Equal(new string[] { null, "L-17", null, null, null, null }, resultado.dadosDigitadosFinal.valor);
            }
        }
    }
}
