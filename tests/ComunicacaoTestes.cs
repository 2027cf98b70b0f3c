/*
 * Drives the real Comunicacao class against the simulated tester, either through the in-process
 * USB substitute or, in the Wi-Fi case, through a ServidorTestador reached at 127.0.0.1. The USB
 * tests call single request methods directly and check what each returns for an echo mismatch, an
 * 'e' reply and an unplugged cable. The two window tests build Form1 and read its status label and
 * results combo. Environment variables and the working folder belong to the whole process, so the
 * first test clears TESTADOR_REGISTROS in a finally block and the Wi-Fi test relies on
 * PastaTemporaria for its relative folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CONTROLADOR;
using Simulador;
using Xunit;

namespace Testes
{
    public class ComunicacaoTestes
    {
        // Comunicacao real sobre o substituto USB, sem a janela (a reconexão não mexe nela)
        static Comunicacao comunicacaoUSB()
        {
            Comunicacao c = new Comunicacao(null);
            c.conectarUSB(true);
            return c;
        }

        // Espera até 15 s pela condição, atendendo a fila de mensagens da janela
        static bool espera(Func<bool> condicao)
        {
            for (int i = 0; i < 300 && !condicao(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condicao();
        }

        [Fact]
        public void InicioMostraTestadorEListaResultadosGravados()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                // The variable must be set before Form1 is built, since TestadorSimulado reads
                // TESTADOR_REGISTROS only when constructed; the files can be empty because here
                // they are only counted and sorted.
                for (int n = 1; n <= 3; n++)
                    pasta.Escreve("registros/" + n, "");
                Environment.SetEnvironmentVariable("TESTADOR_REGISTROS", Path.Combine(pasta.caminho, "registros"));
                try
                {
                    using (Form1 form = new Form1())
                    {
                        form.Show();
                        // Model code 104 gives HGI7000, the serial is the simulator's fixed 1234
                        // and firmware "137" shows as 1.37; the combo holds one "n/N" entry per
                        // file for the count of 3 carried by the 0x6a reply.
                        Assert.Equal("Porta USB aberta: Dispositivo detectado.HGI7000 ID: 1234 Firmware: 1.37", form.toolStripStatusLabel1.Text);
                        Assert.Equal(new[] { "1/3", "2/3", "3/3" }, form.comboBoxResultados.Items.Cast<string>());
                        form.Close();
                    }
                }
                finally
                {
                    // Cleared in finally so simulators built later in this process start with no
                    // results folder, even when an assertion fails.
                    Environment.SetEnvironmentVariable("TESTADOR_REGISTROS", null);
                }
            }
        }

        [Fact]
        public void RespostaSemEcoDoTestadorContaComoSemResposta()
        {
            Comunicacao c = comunicacaoUSB();

            // o pedido de versão vai com 0x71 e a resposta traz o modelo (0x68) no byte 0
            c.pacoteEnviar[0] = 0x71;
            c.pacoteEnviar[1] = 0x76;
            // Waiting for the sent 0x71 yields 0, the no-answer value, while waiting for the model
            // byte accepts the same reply as VERSAO_NUM_SERIE.
            Assert.Equal(0, c.solicitaRespostaEquipamento((byte)0x71, 3));
            Assert.Equal(TipoResposta.VERSAO_NUM_SERIE, c.solicitaRespostaEquipamento((byte)0x68, 3));
        }

        [Fact]
        public void RespostaDeErroGuardaSeuCodigo()
        {
            Comunicacao c = comunicacaoUSB();
            ushort etapa = 0;

            // The error is one-shot: the simulator answers the next 0x61 read with 'e' and code 7,
            // then clears both the flag and its configuration, so it is armed again before the GB
            // call.
            c.usb.testador.erroNaProximaLeitura(7);
            Assert.Equal(Definicoes.RESULTADO_MEDIDA.ERRO, c.solicitaRespostaHP(new ConfigEnsaio { testador = 0x68 }, new Resultado(), 0, ref etapa, 3));
            Assert.Equal(7, c.codErroRecebido);

            // a leitura do GB já guardada (em A) não é dividida de novo por 10
            Resultado r = new Resultado { resultadoGB = new ResultadoGB(1) };
            r.resultadoGB.medidas[0].i = 25;
            c.usb.testador.erroNaProximaLeitura(7);
            Assert.Equal(Definicoes.RESULTADO_MEDIDA.ERRO, c.solicitaRespostaGB(new ConfigEnsaio { testador = 0x68 }, r, 0, 3));
            Assert.Equal(25, r.resultadoGB.medidas[0].i);
        }

        [Fact]
        public void TestadorQueNaoRespondeEsgotaAsTentativas()
        {
            Comunicacao c = comunicacaoUSB();

            // With the cable flag off, EnviaDados marks DISPOSITIVO_DESCONECTADO_ESCRITA and
            // returns without a reply, so no attempt gets an answer and enviaPacote gives false.
            c.usb.testador.ligado = false;
            Assert.False(c.enviaPacote(2));
        }

        [Fact]
        public void WifiConectaETornaAConectarQuandoOServidorVolta()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            {
                pasta.Escreve("rsc/config", "<Configs><TCP><habilitada>True</habilitada><server>127.0.0.1</server></TCP></Configs>");
                pasta.Escreve("registros/r1", "");
                // The relative folder "registros" resolves against the temporary working folder
                // PastaTemporaria set, where only r1 was written, so the list should read 1/1.
                ServidorTestador servidor = new ServidorTestador(new TestadorSimulado { pastaRegistros = "registros" }, 13000);
                servidor.inicia();
                Form1 form = new Form1();
                try
                {
                    string conectado = "Dispositivo WIFI conectado.HGI7000 ID: 1234 Firmware: 1.37";
                    form.Show();
                    Assert.True(espera(() => form.toolStripStatusLabel1.Text == conectado));
                    // Stopping the server must bring the label to the not-connected text, and
                    // starting it again must reconnect the same form.
                    servidor.para();
                    Assert.True(espera(() => form.toolStripStatusLabel1.Text == "Dispositivo WIFI não conectado."));
                    servidor.inicia();
                    Assert.True(espera(() => form.toolStripStatusLabel1.Text == conectado));
                    // a reconexão refaz a lista dos resultados gravados em vez de repeti-la
                    DateTime fim = DateTime.Now.AddSeconds(1);
                    espera(() => DateTime.Now > fim);
                    Assert.Equal(new[] { "1/1" }, form.comboBoxResultados.Items.Cast<string>());
                }
                finally
                {
                    // Closing the form and stopping the server run even after a failed assertion,
                    // so the server on port 13000 is not left running for later tests.
                    form.Close();
                    form.Dispose();
                    servidor.para();
                }
            }
        }
    }
}
