/*
 * Drives the main window through real construction, showing, clicks and closing inside a temporary
 * folder. It checks what the window reads from the cfg and rsc files at start, what it writes back
 * when closed, what a finished remote run leaves on the clipboard and in rsc/id, and how the USB
 * debug menu switches on and off. The windows run on the test thread, so every wait pumps messages
 * through espera instead of blocking.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CONTROLADOR;
using Xunit;

namespace Testes
{
    // Janela principal: o que o início carrega, o que o fechamento grava, o debug USB
    public class Form1Testes
    {
        // Processa as mensagens da janela até a condição valer (ou o tempo acabar)
        static bool espera(Func<bool> condicao, int ms)
        {
            // Sleeping 20 ms between passes keeps the loop from spinning, while DoEvents lets
            // clicks, timers and invokes reach the form during the wait.
            for (DateTime fim = DateTime.Now.AddMilliseconds(ms); !condicao() && DateTime.Now < fim; Thread.Sleep(20))
                Application.DoEvents();
            // The condition is checked once more after the loop, so a timeout still returns true
            // if the condition became true on the last pass.
            return condicao();
        }

        [Fact]
        public void InicioCarregaValidacaoConfigPermissoesEUltimaID()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                pasta.Escreve("cfg/valida", "<Validacao><habilitada>False</habilitada><servidor>servidorTeste</servidor></Validacao>");
                pasta.Escreve("rsc/config", "<Configs><inicio_remoto>True</inicio_remoto><EEPROM><TXTUnico>True</TXTUnico><ExcelModelo>modelo.xlsx</ExcelModelo></EEPROM></Configs>");
                // Per the assertions, permission code 3 in rsc/p is read as TROCA_ENSAIO; the
                // closing test shows that 2 becomes EDICAO_ENSAIO.
                pasta.Escreve("rsc/p", "3\nabcd\n");
                // The two lines of rsc/id are read in order as the filled-in id and the operator.
                pasta.Escreve("rsc/id", "A7\nJoana\n");

                using (Form1 form = new Form1())
                {
                    Assert.Equal("servidorTeste", Validacao.servidor);
                    Assert.True(form.inicioRemotoAtivo);
                    Assert.True(form.radioButtonEEPROMTXTUnico.Checked);
                    Assert.False(form.radioButtonEEPROMPDF.Checked);
                    Assert.Equal("modelo.xlsx", form.textBoxEEPROMModeloExcel.Text);
                    Assert.Equal(TipoPermissao.TROCA_ENSAIO, form.opcaoPermissoes);
                    Assert.Equal("A7", form.idPreenchido);
                    Assert.Equal("Joana", form.operadorPreenchido);
                }
            }
        }

        [Fact]
        public void FechamentoGravaConfigLidaNoProximoInicio()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                pasta.Escreve("rsc/config", "<Configs/>");
                pasta.Escreve("rsc/p", "2\nabcd\n");

                // This form is not in a using block because Close on a shown form disposes it; per
                // the assertions, closing also writes the rsc/config that the second window reads.
                Form1 form = new Form1();
                form.Show();
                form.radioButtonEEPROMExcel.Checked = true;
                form.checkBoxEEPROMExcelAbre.Checked = true;
                form.comunicacao.tcpServer = "127.0.0.1";
                form.Close();

                using (Form1 outro = new Form1())
                {
                    Assert.True(outro.radioButtonEEPROMExcel.Checked);
                    Assert.True(outro.checkBoxEEPROMExcelAbre.Checked);
                    Assert.Equal("127.0.0.1", outro.comunicacao.tcpServer);
                    Assert.Equal(TipoPermissao.EDICAO_ENSAIO, outro.opcaoPermissoes);
                }
            }
        }

        [Fact]
        public void EnsaioTerminadoDeixaMensagemNaAreaDeTransferenciaEGuardaID()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                pasta.Escreve("rsc/config", "<Configs><arquivo_ensaio>ensaios/gb.ens</arquivo_ensaio><inicio_remoto>True</inicio_remoto><dadosDigitados>" +
                    "<identificacao>False</identificacao><operador>False</operador><tempumid>False</tempumid></dadosDigitados></Configs>");
                // The results directory is the temporary folder itself, so the run writes its
                // output inside it.
                pasta.Escreve("ensaios/gb.ens", "<configEnsaio><geral><testador>104</testador></geral><resultados><diretorioResultados>" + pasta.caminho +
                    "</diretorioResultados></resultados><ensaioGB><ordem>1</ordem><quant>1</quant><medidaGB><numero>0</numero><inicioAuto>True</inicioAuto>" +
                    "<corrente>25</corrente><rMax>100</rMax><tempo>1</tempo><freq>60</freq></medidaGB></ensaioGB></configEnsaio>");

                using (Form1 form = new Form1())
                {
                    form.Show();
                    form.idPreenchido = "A8";
                    Clipboard.Clear();
                    form.btnInicia.PerformClick();
                    // Waits up to 20 s for the start button to come back enabled, which marks the
                    // end of the run; the output text becomes the failure message.
                    Assert.True(espera(() => form.btnInicia.Enabled, 20000), form.textoSaida.Text);
                    // One more pass of messages runs before the clipboard is read.
                    Application.DoEvents();
                    Assert.Equal("#CONTROLADOR FINAL APROVADO", Clipboard.GetText());
                    // The id set before the run is written to rsc/id, followed by an empty
                    // operator line.
                    Assert.Equal(new[] { "A8", "" }, File.ReadAllLines("rsc/id"));
                }
            }
        }

        [Fact]
        public void DebugUSBMostraOEcoAteSerDesligado()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            using (Form1 form = new Form1())
            {
                form.Show();
                form.menuDebugUSB.PerformClick();
                // The first click starts the echo loop; the sent byte 01 and the same byte
                // received appear in the output, and the start button stays disabled while the
                // loop runs.
                Assert.True(espera(() => form.textoSaida.Text.Contains("Enviado: 01\nRecebido: 01"), 5000), form.textoSaida.Text);
                Assert.False(form.btnInicia.Enabled);

                form.menuDebugUSB.PerformClick();
                // The second click stops the loop; the test waits for cancelaEnsaio to drop back
                // to false and then expects the start button to be enabled again.
                Assert.True(espera(() => !form.cancelaEnsaio, 2000));
                Assert.True(form.btnInicia.Enabled);
            }
        }
    }
}
