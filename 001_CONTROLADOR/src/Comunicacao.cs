/*
 * Runs a fixed 64-byte request/reply protocol with a tester device over either a USB link
 * (USB.USBLib) or a TCP link (TCP). conectar picks the link, and the enviaMedida* and reset
 * methods fill pacoteEnviar with a tester code in byte 0 and a command byte in byte 1. They then
 * call solicitaRespostaEquipamento, which sends through enviaPacote with retries and classifies
 * the reply in pacoteRecebido by its byte 1. The solicitaResposta* methods poll with command 0x61
 * and decode little-endian fields from pacoteRecebido into a Resultado. Both buffers are shared by
 * every call, so each request overwrites the previous one. atualizaInfoEquipamento has to run
 * first, because the EEPROM and slave-mode requests address the device by the model it stores in
 * form1.
 */
using Serilog;
using System;
using System.Text;
using System.Threading;

namespace CONTROLADOR
{   public class Comunicacao
    {
        /// <summary>
        /// Owner form: it gives status label text and the result combo box, and it stores the
        /// tester model and firmware that later requests read back.
        /// </summary>
        private Form1 form1;

        /// <summary>
        /// Set to true as soon as the TCP connection thread is started, not when the link is
        /// actually up; dispositivoDisponivel reads tcp.conectado for that.
        /// </summary>
        public bool tcpConectada = false;
        /// <summary>
        /// Chooses the link in conectar and dispositivoDisponivel: true means TCP, false means USB.
        /// </summary>
        public bool tcpHabilitada = false;
        /// <summary>
        /// Server passed to the TCP constructor in conectarTCP; it must be set before conectar runs
        /// with tcpHabilitada true.
        /// </summary>
        public string tcpServer = "";
        /// <summary>
        /// Created anew on every conectarTCP call, so it is null until TCP has been connected at
        /// least once.
        /// </summary>
        public TCP tcp;

        /// <summary>
        /// enviaPacote sends over USB while this is true and over tcp otherwise, so it decides the
        /// send path independently of tcpHabilitada.
        /// </summary>
        public bool usbConectada = false;
        public USB.USBLib usb;
        /// <summary>
        /// Error code copied from reply byte 2 whenever solicitaRespostaEquipamento classifies a
        /// reply as ERRO; other replies leave it unchanged.
        /// </summary>
        public byte codErroRecebido = 0;

        public byte[] bytesRecebidosUSB = new byte[64];
        /// <summary>
        /// Reply buffer: enviaPacoteUSB copies 64 bytes into it and tcp.enviaDados receives into
        /// it. Every request overwrites it, so callers decode it before sending anything else.
        /// </summary>
        public byte[] pacoteRecebido = new byte[64];
        /// <summary>
        /// Request buffer shared by all builders. Each builder writes only the bytes its layout
        /// uses, and any other byte keeps whatever an earlier request left there.
        /// </summary>
        public byte[] pacoteEnviar = new byte[64];
        public int posPacoteRecebidos = 0;
        public bool flagDesconectar = false;

        private ILogger log;

        /// <summary>
        /// Only stores the form and a logger tagged with this class; no link is opened until
        /// conectar.
        /// </summary>
        public Comunicacao(Form1 _form1)
        {
            form1 = _form1;
            log = Log.ForContext<Comunicacao>();
        }

        /// <summary>
        /// reconexao only matters for USB: it is passed to conectarUSB to skip the first-connection
        /// setup, while TCP always runs the same way.
        /// </summary>
        public void conectar(bool reconexao)
        {
            if (tcpHabilitada)
                conectarTCP();
            else 
                conectarUSB(reconexao);
        }

        /// <summary>
        /// Starts tcp.threadConexao on its own named thread and returns at once, without waiting
        /// for the connection to succeed.
        /// </summary>
        public void conectarTCP()
        { 
            tcp = new TCP(form1, tcpServer);

            Thread thread_conexao = new Thread(new ThreadStart(tcp.threadConexao));
            thread_conexao.Name = "TCPThreadConexao";
            thread_conexao.Start();

            // Marks TCP as in use so desconectar will close it, even if the thread has not
            // connected yet.
            tcpConectada = true;
        }

        /// <summary>
        /// Replaces usb with a new USBLib instance each time it runs and opens it before the device
        /// state is checked.
        /// </summary>
        public void conectarUSB(bool reconexao)
        {
            usb = new USB.USBLib(form1);
            usb.conectar();
            usbConectada = true;

            // On reconnection it stops here, so the status label, the add/remove delegates and
            // form1.comunicacaoAberta are not set up again by this call.
            if (reconexao)
                return ;

            // Sets the initial status from the current device state, because the add/remove events
            // assigned below only report later changes.
            if (usb.dispositivoConectado)
            {
                usbDeviceConectado();
            }
            else
            {
                usbDeviceDesconectado();
            }

            // From here on, plugging or unplugging the device runs usbDeviceConectado or
            // usbDeviceDesconectado.
            usb.deviceAddedEvent = new USB.USBLib.DeviceAddedEvent(usbDeviceConectado);
            usb.deviceRemovedEvent = new USB.USBLib.DeviceRemovedEvent(usbDeviceDesconectado);
            form1.comunicacaoAberta();
        }

        /// <summary>
        /// With TCP it needs tcp to exist, which means conectarTCP must have run. With USB it needs
        /// both the port to be open and the device to be present.
        /// </summary>
        public bool dispositivoDisponivel()
        {
            if(tcpHabilitada)
                return tcp.conectado;
            else
                return (usbConectada && usb.dispositivoConectado);
        }

        /// <summary>
        /// Closes whichever links are marked open and clears their flags, so a second call does
        /// nothing.
        /// </summary>
        public void desconectar()
        {
            if (usbConectada)
            {
                usb.desconectar();
                usbConectada = false;
            }

            if (tcpConectada)
            {
                tcp.desconectar();
                tcpConectada = false;
            }
        }

        /// <summary>
        /// Queries model, firmware and serial number, shows them in the status label, and then
        /// fills the result combo with the number of stored results. The version query comes first
        /// because the two later requests put form1.testadorModelo in byte 0.
        /// </summary>
        public void atualizaInfoEquipamento()
        {
            // If a query gets no matching reply, its outputs stay 0, which hides the ID and
            // firmware text and leaves the combo empty.
            int numSerie = 0, firmware = 0, quantidade = 0;
            byte modelo = 0;

            solicitaVersaoNumSerie(ref modelo, ref firmware, ref numSerie);
            form1.testadorFirmware = firmware;
            form1.testadorNumSerie = numSerie;
            form1.testadorModelo = modelo;

            // Appends to the text that usbDeviceConectado has just written instead of replacing
            // it.
            form1.toolStripStatusLabel1.Text += Testador.NomeTestador(form1.testadorModelo);

            if (numSerie != 0)
                form1.toolStripStatusLabel1.Text += " ID: " + numSerie;

            // Firmware arrives as an integer in hundredths. For example, 137 is divided by 100 and
            // shown as "1.37" with en-US formatting, so the decimal point does not depend on the
            // machine's culture.
            if (firmware != 0)
            {
                float fVersao = firmware;

                fVersao /= 100;
                form1.toolStripStatusLabel1.Text += " Firmware: " + fVersao.ToString("0.00", System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            }

            solicitaQuantResultadoEEPROM(ref quantidade);

            // One combo entry "n/total" is added per stored result, in place of the old list; with
            // zero results the list stays empty.
            Utils.SynchronizedInvoke(form1.comboBoxResultados, () => form1.comboBoxResultados.Items.Clear());
            for (int loop = 0; loop < quantidade; loop++)
                Utils.SynchronizedInvoke(form1.comboBoxResultados, () =>
                {
                   form1.comboBoxResultados.Items.Add((loop + 1).ToString() + "/" + quantidade.ToString());
                });

            // Sends the slave-mode exit request once the queries are done.
            solicitaSaidaModoEscravo();
        }

        /// <summary>
        /// Runs on first connection and on the device-added event. It writes the label, lets
        /// atualizaInfoEquipamento append the device details, and records the final label text with
        /// Validacao.InsereBD under "CONEXAO".
        /// </summary>
        public void usbDeviceConectado()
        {
            form1.toolStripStatusLabel1.Text = "Porta USB aberta: Dispositivo detectado.";

            atualizaInfoEquipamento();

            Validacao.InsereBD("CONEXAO", form1.toolStripStatusLabel1.Text);
            
            solicitaSaidaModoEscravo();
        }

        public void usbDeviceDesconectado()
        {
            form1.toolStripStatusLabel1.Text = "Porta USB aberta: Dispositivo não detectado.";
        }        

        /// <summary>
        /// Sends pacoteEnviar and waits for a reply in pacoteRecebido, returning true once a reply
        /// has been received. Each outer attempt sends up to twice, 300 ms apart. If both sends
        /// fail on USB and maxTentativas is above 1, it reconnects and waits 500 ms after the first
        /// attempt and 5000 ms after later ones. With maxTentativas 3 that makes at most 6 sends;
        /// with 0 or less it returns false without sending.
        /// </summary>
        public bool enviaPacote(int maxTentativas)
        {
            int tentativa = 1;
            bool erro;

            do
            {
                // The limit is checked at the top of the loop, so with maxTentativas 1 a failed
                // double send makes tentativa 2 and the next pass returns false.
                if (tentativa > maxTentativas)
                {
                    return false;
                }
                else if (tentativa > 1)
                    log.Error("Erro - Tentativa " + tentativa + "-1 de enviar pacote pela USB");
                    
                // USB path: success means enviaPacoteUSB left the status at PACOTE_RECEBIDO. TCP
                // path: tcp.enviaDados fills pacoteRecebido and reports the result through its own
                // status.
                if (usbConectada)
                {
                    enviaPacoteUSB();
                    erro = !(usb.statusTransmissao == USB.USBLib.StatusTransmissao.PACOTE_RECEBIDO);
                }
                else
                {
                    tcp.enviaDados(pacoteEnviar, pacoteRecebido);
                    erro = !(tcp.statusTransmissao == TCP.StatusTransmissao.PACOTE_RECEBIDO);
                }

                // Second send in the same attempt, after a 300 ms pause, before any reconnection
                // is tried.
                if (erro)
                {
                    log.Error("Erro - Tentativa " + tentativa + "-2 de enviar pacote pela USB");
                    Thread.Sleep(300);

                    if (usbConectada)
                    {
                        enviaPacoteUSB();
                        erro = !(usb.statusTransmissao == USB.USBLib.StatusTransmissao.PACOTE_RECEBIDO);
                    }
                    else
                    {
                        tcp.enviaDados(pacoteEnviar, pacoteRecebido);
                        erro = !(tcp.statusTransmissao == TCP.StatusTransmissao.PACOTE_RECEBIDO);
                    }
                }

                // A reconnection happens only on USB with more than one attempt allowed. Otherwise
                // the loop just counts the attempt and sends again without pausing.
                if (erro)
                {               
                    if ((maxTentativas > 1) && usbConectada)
                    {
                        usb.reconectar();                       

                        if(tentativa == 1)
                            Thread.Sleep(500);
                        else
                            Thread.Sleep(5000);
                    }
                    tentativa++;
                }
            } while (erro);

            return true;
        }        

        /// <summary>
        /// Writes pacoteEnviar and then waits for the matching input report. Reply data reaches
        /// pacoteRecebido only when the read status becomes DISPONIVEL_LEITURA, and the status is
        /// then set to PACOTE_RECEBIDO, which is the condition enviaPacote checks.
        /// </summary>
        public void enviaPacoteUSB()
        {
            int timeout = 0;

            usb.EnviaDados(pacoteEnviar);

            // Spins without sleeping until the USB layer changes the write status away from
            // ENVIANDO_PACOTE.
            while (usb.statusTransmissao == USB.USBLib.StatusTransmissao.ENVIANDO_PACOTE) {}

            if (usb.statusTransmissao == USB.USBLib.StatusTransmissao.ESCRITA_TIMEOUT)
                log.Error("Erro no envio de pacote USB: Timeout");

            if (usb.statusTransmissao == USB.USBLib.StatusTransmissao.DISPOSITIVO_DESCONECTADO_ESCRITA)
                log.Error("Erro no envio de pacote USB: Dispositivo desconectado");
             
            if (usb.statusTransmissao == USB.USBLib.StatusTransmissao.PACOTE_ENVIADO)
            {
                // Polls in 1 ms sleeps. More than 1000 polls, so at least about one second, count
                // as a read timeout. The timeout then overwrites the transmission status so the
                // caller sees a failure.
                while (usb.statusPacoteLeitura == USB.USBLib.StatusPacoteLeitura.AGUARDANDO)
                {
                    Thread.Sleep(1);
                    timeout++;                    

                    if (timeout > 1000)
                    {
                        log.Error("Erro no recebimento de pacote USB: timeout");
                        timeout = 0;
                        usb.statusTransmissao = USB.USBLib.StatusTransmissao.LEITURA_TIMEOUT;
                        break;
                    }
                }

                if (usb.statusPacoteLeitura == USB.USBLib.StatusPacoteLeitura.DISPOSITIVO_DESCONECTADO)
                {
                    usb.statusTransmissao = USB.USBLib.StatusTransmissao.DISPOSITIVO_DESCONECTADO_LEITURA;
                    log.Error("Erro no recebimento de pacote USB: Dispositivo desconectado");
                }
            }

            // This check sits outside the PACOTE_ENVIADO branch, so a report already marked
            // available is taken whatever the write status was.
            if (usb.statusPacoteLeitura == USB.USBLib.StatusPacoteLeitura.DISPONIVEL_LEITURA)
            {
                // Skips the first byte of the input report and copies the next 64 bytes. It then
                // resets the read status to AGUARDANDO so the next send waits for a fresh report.
                Array.Copy(usb.inputReportBuffer, 1, pacoteRecebido, 0, 64);
                usb.statusTransmissao = USB.USBLib.StatusTransmissao.PACOTE_RECEBIDO;
                usb.statusPacoteLeitura = USB.USBLib.StatusPacoteLeitura.AGUARDANDO;
            }
        }

        /// <summary>
        /// Builds the HP measurement request. 16-bit fields go low byte first, and the current
        /// limits are sent in thousandths: for example, iMax 1.5 is sent as 1500, bytes 0xDC 0x05.
        /// The reply must carry the same tester code in byte 0, and up to 3 attempts are allowed.
        /// </summary>
        public bool enviaMedidaHP(ConfigEnsaio ensaio, int index)
        {
            ushort imax = (ushort)(ensaio.configHP.medidas[index].iMax * 1000);
            ushort imin = (ushort)(ensaio.configHP.medidas[index].iMin * 1000);

            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x68;

            // HGI7000 and HP7100 use the full layout with ramp voltages and times. The other branch
            // leaves bytes 2-3 and 10-13 with whatever the previous packet left in them.
            if (ensaio.testador == Testador.HGI7000 || ensaio.testador == Testador.HP7100)
            {
                pacoteEnviar[2] = (byte)(ensaio.configHP.medidas[index].v & 0xFF);
                pacoteEnviar[3] = (byte)(ensaio.configHP.medidas[index].v >> 8);

                pacoteEnviar[4] = (byte)(ensaio.configHP.medidas[index].vI & 0xFF);
                pacoteEnviar[5] = (byte)(ensaio.configHP.medidas[index].vI >> 8);

                pacoteEnviar[6] = (byte)(ensaio.configHP.medidas[index].vF & 0xFF);
                pacoteEnviar[7] = (byte)(ensaio.configHP.medidas[index].vF >> 8);

                pacoteEnviar[8] = (byte)(ensaio.configHP.medidas[index].tempo & 0xFF);
                pacoteEnviar[9] = (byte)(ensaio.configHP.medidas[index].tempo >> 8);

                pacoteEnviar[10] = (byte)(ensaio.configHP.medidas[index].tempoS & 0xFF);
                pacoteEnviar[11] = (byte)(ensaio.configHP.medidas[index].tempoS >> 8);

                pacoteEnviar[12] = (byte)(ensaio.configHP.medidas[index].tempoD & 0xFF);
                pacoteEnviar[13] = (byte)(ensaio.configHP.medidas[index].tempoD >> 8);

                pacoteEnviar[14] = (byte)(imax & 0xFF);
                pacoteEnviar[15] = (byte)(imax >> 8);

                pacoteEnviar[16] = (byte)(imin & 0xFF);
                pacoteEnviar[17] = (byte)(imin >> 8);

                pacoteEnviar[18] = (byte)(ensaio.configHP.medidas[index].freq);

                // Only firmware above 136 gets the 8 scanner bytes at offsets 19-26. With older
                // firmware those offsets keep earlier contents.
                if (form1.testadorFirmware > 136)
                    Array.Copy(ensaio.configHP.medidas[index].scanner, 0, pacoteEnviar, 19, 8);
            }
            else
            {
                // For the other testers, vMin and vMax take the offsets the ramp start and end
                // voltages use in the full layout.
                pacoteEnviar[4] = (byte)(ensaio.configHP.medidas[index].vMin & 0xFF);
                pacoteEnviar[5] = (byte)(ensaio.configHP.medidas[index].vMin >> 8);

                pacoteEnviar[6] = (byte)(ensaio.configHP.medidas[index].vMax & 0xFF);
                pacoteEnviar[7] = (byte)(ensaio.configHP.medidas[index].vMax >> 8);

                pacoteEnviar[8] = (byte)(ensaio.configHP.medidas[index].tempo & 0xFF);
                pacoteEnviar[9] = (byte)(ensaio.configHP.medidas[index].tempo >> 8);

                pacoteEnviar[14] = (byte)(imax & 0xFF);
                pacoteEnviar[15] = (byte)(imax >> 8);

                pacoteEnviar[16] = (byte)(imin & 0xFF);
                pacoteEnviar[17] = (byte)(imin >> 8);

                pacoteEnviar[18] = (byte)(ensaio.configHP.medidas[index].freq);
            }
            
            return (solicitaRespostaEquipamento(ensaio.testador, 3) != TipoResposta.SEM_RESPOSTA);           
        }

        /// <summary>
        /// Builds the IR request: a 16-bit time, then r_max and r_min as 32-bit little-endian
        /// values at offsets 4-7 and 8-11. It succeeds when a reply from the same tester arrives
        /// within 3 attempts.
        /// </summary>
        public bool enviaMedidaIR(ConfigEnsaio ensaio, int index)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x72;

            pacoteEnviar[2] = (byte)(ensaio.configIR.medidas[index].tempo & 0xFF);
            pacoteEnviar[3] = (byte)(ensaio.configIR.medidas[index].tempo >> 8);

            // Each of the four bytes is masked and shifted in turn, so for example r_max
            // 0x01020304 becomes 0x04, 0x03, 0x02, 0x01.
            pacoteEnviar[4] = (byte)(ensaio.configIR.medidas[index].r_max & 0xFF);
            pacoteEnviar[5] = (byte)((ensaio.configIR.medidas[index].r_max & 0xFF00) >> 8);
            pacoteEnviar[6] = (byte)((ensaio.configIR.medidas[index].r_max & 0xFF0000) >> 16);
            pacoteEnviar[7] = (byte)(ensaio.configIR.medidas[index].r_max >> 24);

            pacoteEnviar[8] = (byte)(ensaio.configIR.medidas[index].r_min & 0xFF);
            pacoteEnviar[9] = (byte)((ensaio.configIR.medidas[index].r_min & 0xFF00) >> 8);
            pacoteEnviar[10] = (byte)((ensaio.configIR.medidas[index].r_min & 0xFF0000) >> 16);
            pacoteEnviar[11] = (byte)(ensaio.configIR.medidas[index].r_min >> 24);

            // LGI2000 and LGI3000 take a type byte at offset 12; the others take a 16-bit voltage
            // and optional scanner bytes.
            if (ensaio.testador == Testador.LGI2000 || ensaio.testador == Testador.LGI3000)
            {                
                pacoteEnviar[12] = (byte)(ensaio.configIR.medidas[index].tipo);
            }
            else
            {
                pacoteEnviar[12] = (byte)(ensaio.configIR.medidas[index].tensao & 0xFF);
                pacoteEnviar[13] = (byte)(ensaio.configIR.medidas[index].tensao >> 8);

                // Scanner bytes go to offsets 14-21 only for firmware above 136, the same
                // threshold used by the HP, GB and LC builders.
                if (form1.testadorFirmware > 136)
                    Array.Copy(ensaio.configIR.medidas[index].scanner, 0, pacoteEnviar, 14, 8);
            }

            return (solicitaRespostaEquipamento(ensaio.testador, 3) != TipoResposta.SEM_RESPOSTA);
        } 
        
        /// <summary>
        /// Builds the GB request. LGI2000 and LGI3000 get only the low byte of the time. The others
        /// get the current in tenths, then time, frequency and, for firmware above 136, scanner
        /// bytes at offsets 6-13.
        /// </summary>
        public bool enviaMedidaGB(ConfigEnsaio ensaio, int index)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x67;

            if (ensaio.testador == Testador.LGI2000 || ensaio.testador == Testador.LGI3000)
            {                
                pacoteEnviar[2] = (byte)(ensaio.configGB.medidas[index].tempo & 0xFF);
            }
            else
            {
                // The current is sent in tenths, so i 25.5 becomes 255, sent as bytes 0xFF 0x00.
                // solicitaRespostaGB divides the reply current by 10 to match.
                Int32 corrente = (Int32)(ensaio.configGB.medidas[index].i * 10);
                pacoteEnviar[2] = (byte)(corrente & 0xFF);
                pacoteEnviar[3] = (byte)(corrente >> 8);

                pacoteEnviar[4] = (byte)(ensaio.configGB.medidas[index].tempo);
                pacoteEnviar[5] = (byte)(ensaio.configGB.medidas[index].freq);

                if (form1.testadorFirmware > 136)
                    Array.Copy(ensaio.configGB.medidas[index].scanner, 0, pacoteEnviar, 6, 8);
            }

            return (solicitaRespostaEquipamento(ensaio.testador, 3) != TipoResposta.SEM_RESPOSTA);
        }

        /// <summary>
        /// Builds the LC request. The LGI2000 and LGI3000 layout has four single bytes. The other
        /// layout has switch settings, times, the supply voltage window at offsets 13-16 and, for
        /// firmware above 136, scanner bytes at offsets 20-27.
        /// </summary>
        public bool enviaMedidaLC(ConfigEnsaio ensaio, int medidaIndex)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x6C;

            if (ensaio.testador == Testador.LGI2000 || ensaio.testador == Testador.LGI3000)
            {
                // Convert.ToByte throws OverflowException for values outside 0-255, whereas the
                // (byte) casts used elsewhere keep only the low 8 bits.
                pacoteEnviar[2] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].metodo);
                pacoteEnviar[3] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].local);
                pacoteEnviar[4] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].tempo1);
                pacoteEnviar[5] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].tempo2);
            }
            else
            {
                pacoteEnviar[2] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].S5);
                pacoteEnviar[3] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].S9);
                pacoteEnviar[4] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].S1);
                pacoteEnviar[5] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].S7);
                pacoteEnviar[6] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].S10);
                pacoteEnviar[7] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].S12);
                pacoteEnviar[8] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].S13);
                pacoteEnviar[9] = (byte)(ensaio.configLC.medidas[medidaIndex].DMT1);
                pacoteEnviar[10] = (byte)(ensaio.configLC.medidas[medidaIndex].DMT2);
                pacoteEnviar[11] = (byte)(ensaio.configLC.medidas[medidaIndex].tempo1);
                pacoteEnviar[12] = (byte)(ensaio.configLC.medidas[medidaIndex].tempo2);
                // The same supply voltage limits that enviaMedidaLCVAlim sends in its own request
                // are embedded here too.
                pacoteEnviar[13] = (byte)(ensaio.configLC.valimMin & 0xFF);
                pacoteEnviar[14] = (byte)(ensaio.configLC.valimMin >> 8);
                pacoteEnviar[15] = (byte)(ensaio.configLC.valimMax & 0xFF);
                pacoteEnviar[16] = (byte)(ensaio.configLC.valimMax >> 8);
                pacoteEnviar[17] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].SF1);
                pacoteEnviar[18] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].SF2);
                pacoteEnviar[19] = Convert.ToByte(ensaio.configLC.medidas[medidaIndex].SF3);

                if (form1.testadorFirmware > 136)
                    Array.Copy(ensaio.configLC.medidas[medidaIndex].scanner, 0, pacoteEnviar, 20, 8);
            }   

            return (solicitaRespostaEquipamento(ensaio.testador, 3) != TipoResposta.SEM_RESPOSTA);
        }

        /// <summary>
        /// Sends only the LC supply voltage window, min then max, each as 16 bits low byte first;
        /// solicitaRespostaLCVAlim reads the measured supply voltages back.
        /// </summary>
        public bool enviaMedidaLCVAlim(ConfigEnsaio ensaio)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x6d;

            pacoteEnviar[2] = (byte)(ensaio.configLC.valimMin & 0xFF);
            pacoteEnviar[3] = (byte)(ensaio.configLC.valimMin >> 8);
            pacoteEnviar[4] = (byte)(ensaio.configLC.valimMax & 0xFF);
            pacoteEnviar[5] = (byte)(ensaio.configLC.valimMax >> 8);

            return (solicitaRespostaEquipamento(ensaio.testador, 3) != TipoResposta.SEM_RESPOSTA);
        }

        /// <summary>
        /// Builds the TF request. This is the only builder that allows 10 attempts instead of 3, so
        /// enviaPacote may reconnect USB several times before it gives up.
        /// </summary>
        public bool enviaMedidaTF(ConfigEnsaio ensaio, int medidaIndex)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x74;

            if (ensaio.testador == Testador.LGI2000 || ensaio.testador == Testador.LGI3000)
            {
                pacoteEnviar[2] = (byte)(ensaio.configTF.medidas[medidaIndex].tempo & 0xFF);
                pacoteEnviar[3] = (byte)(ensaio.configTF.medidas[medidaIndex].tempo >> 8);

                pacoteEnviar[4] = (byte)(ensaio.configTF.medidas[medidaIndex].limite_v & 0xFF);
                pacoteEnviar[5] = (byte)(ensaio.configTF.medidas[medidaIndex].limite_v >> 8);

                // The limit is written only when formaControle is CORRENTE. Otherwise bytes 6-7 keep
                // values from an earlier packet.
                if (ensaio.configTF.formaControle == TFFormaControle.CORRENTE)
                {
                    // In current control mode the limit goes in thousandths, the scale that
                    // solicitaRespostaTF reverses on i_p.
                    ushort ilimite = (ushort)(ensaio.configTF.medidas[medidaIndex].limite_pi * 1000);
                    pacoteEnviar[6] = (byte)(ilimite & 0xFF);
                    pacoteEnviar[7] = (byte)(ilimite >> 8);
                }

                pacoteEnviar[8] = (byte)(ensaio.configTF.formaControle);
            }
            else
            {
                pacoteEnviar[2] = (byte)(ensaio.configTF.medidas[medidaIndex].tomada);
                pacoteEnviar[3] = (byte)(ensaio.configTF.medidas[medidaIndex].tempo & 0xFF);
                pacoteEnviar[4] = (byte)(ensaio.configTF.medidas[medidaIndex].tempo >> 8);

                // For the other testers the voltage limit goes in tenths and the current limit in
                // thousandths. For example, limite_v 12.5 becomes 125 and limite_pi 0.25 becomes
                // 250.
                ushort alarme = (ushort)(ensaio.configTF.medidas[medidaIndex].limite_v * 10);
                pacoteEnviar[5] = (byte)(alarme & 0xFF);
                pacoteEnviar[6] = (byte)(alarme >> 8);

                ushort ilimite = (ushort)(ensaio.configTF.medidas[medidaIndex].limite_pi * 1000);
                pacoteEnviar[7] = (byte)(ilimite & 0xFF);
                pacoteEnviar[8] = (byte)(ilimite >> 8);
            }

            return (solicitaRespostaEquipamento(ensaio.testador, 10) != TipoResposta.SEM_RESPOSTA);
        }

        /// <summary>
        /// Asks the device to reset its relays and returns true as soon as a reply is classified as
        /// RELES_RESET. Each round sends the reset once and then polls twice with 0x61. A second
        /// round repeats this, so there are at most 6 requests, each with up to 3 send attempts of
        /// its own.
        /// </summary>
        public bool enviaResetReles(ConfigEnsaio ensaio)
        {
            int tentativa = 1;
            int retorno;
                        
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x6b;

            // This overload does not check the tester code in the reply; only the reply type
            // counts.
            while (tentativa < 4)
            {
                retorno = solicitaRespostaEquipamento(3);

                if (retorno == TipoResposta.RELES_RESET)
                    return true;
                else
                {
                    // After a reply that is not RELES_RESET, the next request is a poll, not a
                    // second reset command.
                    pacoteEnviar[0] = ensaio.testador;
                    pacoteEnviar[1] = 0x61;
                    tentativa++;
                }
            }                    

            // Second round: the reset command is restored once before the polls start again.
            tentativa = 1;
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x6b;

            while (tentativa<4)
            {
                retorno = solicitaRespostaEquipamento(3);

                if (retorno == TipoResposta.RELES_RESET)
                    return true;
                else
                {
                    pacoteEnviar[0] = ensaio.testador;
                    pacoteEnviar[1] = 0x61;
                    tentativa++;
                }
            }
            return false;
        }

        /// <summary>
        /// Same two-round pattern as enviaResetReles, waiting for SCANNER_RESET after the scanner
        /// reset command.
        /// </summary>
        public bool enviaResetScanner(ConfigEnsaio ensaio)
        {
            int tentativa = 1;
            int retorno;

            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x77;

            while (tentativa < 4)
            {
                retorno = solicitaRespostaEquipamento(3);

                if (retorno == TipoResposta.SCANNER_RESET)
                    return true;
                else
                {
                    pacoteEnviar[0] = ensaio.testador;
                    pacoteEnviar[1] = 0x61;
                    tentativa++;
                }
            }

            tentativa = 1;
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x77;

            while (tentativa < 4)
            {
                retorno = solicitaRespostaEquipamento(3);

                if (retorno == TipoResposta.SCANNER_RESET)
                    return true;
                else
                {
                    pacoteEnviar[0] = ensaio.testador;
                    pacoteEnviar[1] = 0x61;
                    tentativa++;
                }
            }

            return false;

        }


        /// <summary>
        /// Same two-round pattern, waiting for INTERROMPEU_MEDIDA after the stop-measurement
        /// command; any other reply type counts as a failed try.
        /// </summary>
        public bool interrompeMedida(ConfigEnsaio ensaio)
        {
            int tentativa = 1;
            int retorno;

            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x69;

            while (tentativa < 4)
            {
                retorno = solicitaRespostaEquipamento(3);

                if (retorno == TipoResposta.INTERROMPEU_MEDIDA)
                    return true;
                else
                {
                    pacoteEnviar[0] = ensaio.testador;
                    pacoteEnviar[1] = 0x61;
                    tentativa++;
                }
            }

            tentativa = 1;
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x69;

            while (tentativa < 4)
            {
                retorno = solicitaRespostaEquipamento(3);

                if (retorno == TipoResposta.INTERROMPEU_MEDIDA)
                    return true;
                else
                {
                    pacoteEnviar[0] = ensaio.testador;
                    pacoteEnviar[1] = 0x61;
                    tentativa++;
                }
            }

            return false;
        }

        /// <summary>
        /// Wraps the untargeted overload and also requires reply byte 0 to equal the given tester
        /// code. A reply from another code is reported as SEM_RESPOSTA even though it was received
        /// and classified.
        /// </summary>
        public int solicitaRespostaEquipamento(byte testador, int maxTentativas)
        {
            int retorno = solicitaRespostaEquipamento(maxTentativas);

            if (retorno != TipoResposta.SEM_RESPOSTA)
            {
                if(pacoteRecebido[0] ==  testador)
                    return retorno;
                else
                    return TipoResposta.SEM_RESPOSTA;
            }
            else
            {
                return TipoResposta.SEM_RESPOSTA;
            }
        }

        /// <summary>
        /// Sends the current pacoteEnviar and maps reply byte 1, read as a character, to a
        /// TipoResposta constant. An unknown character or a failed send both give SEM_RESPOSTA.
        /// </summary>
        public int solicitaRespostaEquipamento(int maxTentativas)
        {   
            if (enviaPacote(maxTentativas))
            {
                if (pacoteRecebido[1] == 'a')
                    return TipoResposta.ACK;
                else if (pacoteRecebido[1] == 'r')
                    return TipoResposta.RESULTADO_MEDIDA;
                else if (pacoteRecebido[1] == 'm')
                    return TipoResposta.LEITURAS;
                else if (pacoteRecebido[1] == 'e')
                {
                    // Only the ERRO reply updates codErroRecebido. Callers read it right after
                    // this return, before another ERRO reply replaces it.
                    codErroRecebido = pacoteRecebido[2];
                    return TipoResposta.ERRO;
                }                
                else if (pacoteRecebido[1] == 'p')
                    return TipoResposta.RESULTADO_EEPROM;                
                else if (pacoteRecebido[1] == 'j')                
                    return TipoResposta.QUANT_RESULTADO_EEPROM;

                else if (pacoteRecebido[1] == 'k')
                    return TipoResposta.RELES_RESET;
                else if (pacoteRecebido[1] == 'w')
                    return TipoResposta.SCANNER_RESET;

                else if (pacoteRecebido[1] == 'i')
                    return TipoResposta.INTERROMPEU_MEDIDA;

                else if (pacoteRecebido[1] == 'v')
                    return TipoResposta.VERSAO_NUM_SERIE;

                else if (pacoteRecebido[1] == 's')
                    return TipoResposta.RESULTADO_A_ENVIAR;
                else
                    return TipoResposta.SEM_RESPOSTA;    
            }            
            else
                return TipoResposta.SEM_RESPOSTA;
        }

        /// <summary>
        /// Polls with 0x61 for an HP reading. Voltage comes from bytes 2-3, current from bytes 4-5
        /// and the step from byte 6. etapa is written only when a reading or final result arrives,
        /// and keeps the caller's value otherwise.
        /// </summary>
        public int solicitaRespostaHP(ConfigEnsaio ensaio, Resultado resultado, int resultadoIndex, ref ushort etapa, int maxTentativas)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x61;

            int retorno = solicitaRespostaEquipamento(maxTentativas);

            if (retorno == TipoResposta.RESULTADO_MEDIDA || retorno == TipoResposta.LEITURAS)
            {
                ushort vMedido = pacoteRecebido[2];
                vMedido += (ushort)(pacoteRecebido[3] << 8);
                resultado.resultadoHP.medidas[resultadoIndex].v = vMedido;

                ushort iMedido = pacoteRecebido[4];
                iMedido += (ushort)(pacoteRecebido[5] << 8);
                etapa = pacoteRecebido[6];

                resultado.resultadoHP.medidas[resultadoIndex].i = iMedido;
                // Reverses the thousandths scale used for iMax and iMin, so a raw 1500 stands for
                // 1.5 in the current unit.
                resultado.resultadoHP.medidas[resultadoIndex].i = (resultado.resultadoHP.medidas[resultadoIndex].i) / 1000;
            }

            return retorno;    
        }

        /// <summary>
        /// Polls for an IR reading. The resistance is a 32-bit little-endian value in bytes 4-7.
        /// Each byte is widened to UInt32 before shifting, so byte 7 can reach bit 31 without going
        /// through a signed int.
        /// </summary>
        public int solicitaRespostaIR(ConfigEnsaio ensaio, Resultado resultado, int resultadoIndex, int maxTentativas)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x61;

            int retorno = solicitaRespostaEquipamento(maxTentativas);

            if (retorno == TipoResposta.RESULTADO_MEDIDA || retorno == TipoResposta.LEITURAS)
            {
                if (ensaio.testador != Testador.LGI2000 && ensaio.testador != Testador.LGI3000)
                {
                    // LGI2000 and LGI3000 send no voltage, so their v field is left unchanged.
                    resultado.resultadoIR.medidas[resultadoIndex].v = pacoteRecebido[2];
                    resultado.resultadoIR.medidas[resultadoIndex].v += (pacoteRecebido[3] << 8);
                }

                // The first assignment replaces the old r and the next three add to it. Raw bytes
                // 0x10 0x27 0x00 0x00 give 10000.
                resultado.resultadoIR.medidas[resultadoIndex].r = pacoteRecebido[4];
                resultado.resultadoIR.medidas[resultadoIndex].r += ((UInt32)pacoteRecebido[5] << 8);
                resultado.resultadoIR.medidas[resultadoIndex].r += ((UInt32)pacoteRecebido[6] << 16);
                resultado.resultadoIR.medidas[resultadoIndex].r += ((UInt32)pacoteRecebido[7] << 24);
            }

            return retorno;
        }

        /// <summary>
        /// Polls for a GB reading with current in bytes 2-3 and resistance in bytes 4-5, both as
        /// raw 16-bit values.
        /// </summary>
        public int solicitaRespostaGB(ConfigEnsaio ensaio, Resultado resultado, int resultadoIndex, int maxTentativas)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x61;

            int retorno = solicitaRespostaEquipamento(maxTentativas);

            if (retorno == TipoResposta.RESULTADO_MEDIDA || retorno == TipoResposta.LEITURAS)
            {
                resultado.resultadoGB.medidas[resultadoIndex].i = pacoteRecebido[2];
                resultado.resultadoGB.medidas[resultadoIndex].i += (ushort)(pacoteRecebido[3] << 8);

                resultado.resultadoGB.medidas[resultadoIndex].r = pacoteRecebido[4];
                resultado.resultadoGB.medidas[resultadoIndex].r += (ushort)(pacoteRecebido[5] << 8);
            }

            // Only a reading just received is scaled, so a failed poll leaves the stored value as it is.
            if (ensaio.testador != Testador.LGI2000 && ensaio.testador != Testador.LGI3000 && (retorno == TipoResposta.RESULTADO_MEDIDA || retorno == TipoResposta.LEITURAS))
                resultado.resultadoGB.medidas[resultadoIndex].i = resultado.resultadoGB.medidas[resultadoIndex].i / 10;

            return retorno;
        }  

        /// <summary>
        /// Polls for an LC reading. LGI2000 and LGI3000 send one leakage current in bytes 2-3; the
        /// others send AC and DC leakage in bytes 2-3 and 4-5.
        /// </summary>
        public int solicitaRespostaLC(ConfigEnsaio ensaio, Resultado resultado, int resultadoIndex, int maxTentativas)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x61;

            int retorno = solicitaRespostaEquipamento(maxTentativas);

            if (retorno == TipoResposta.RESULTADO_MEDIDA || retorno == TipoResposta.LEITURAS)
            {
                if (ensaio.testador == Testador.LGI2000 || ensaio.testador == Testador.LGI3000)
                {
                    resultado.resultadoLC.medidas[resultadoIndex].ifuga = pacoteRecebido[2];
                    resultado.resultadoLC.medidas[resultadoIndex].ifuga += (ushort)(pacoteRecebido[3] << 8);
                }
                else
                {
                    resultado.resultadoLC.medidas[resultadoIndex].ifugaCA = pacoteRecebido[2];
                    resultado.resultadoLC.medidas[resultadoIndex].ifugaCA += (ushort)(pacoteRecebido[3] << 8);

                    resultado.resultadoLC.medidas[resultadoIndex].ifugaCC = pacoteRecebido[4];
                    resultado.resultadoLC.medidas[resultadoIndex].ifugaCC += (ushort)(pacoteRecebido[5] << 8);
                }
            }

            return retorno;
        }        

        /// <summary>
        /// Polls for the three supply voltages as 16-bit values in bytes 2-3, 4-5 and 6-7. It takes
        /// no result index, since the values belong to the whole LC result.
        /// </summary>
        public int solicitaRespostaLCVAlim(ConfigEnsaio ensaio, Resultado resultado, int maxTentativas)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x61;

            int retorno = solicitaRespostaEquipamento(maxTentativas);
            
            if (retorno == TipoResposta.RESULTADO_MEDIDA || retorno == TipoResposta.LEITURAS)
            {
                resultado.resultadoLC.vAlim = pacoteRecebido[2];
                resultado.resultadoLC.vAlim += (ushort)(pacoteRecebido[3] << 8);

                resultado.resultadoLC.vAlimF2 = pacoteRecebido[4];
                resultado.resultadoLC.vAlimF2 += (ushort)(pacoteRecebido[5] << 8);

                resultado.resultadoLC.vAlimF3 = pacoteRecebido[6];
                resultado.resultadoLC.vAlimF3 += (ushort)(pacoteRecebido[7] << 8);
            }

            return retorno;
        }

        /// <summary>
        /// Polls for a TF reading. In both layouts the voltage is a 12-bit value from byte 2 and
        /// the low nibble of byte 3; the current is a 16-bit value from bytes 4-5.
        /// </summary>
        public int solicitaRespostaTF(ConfigEnsaio ensaio, Resultado resultado, int resultadoIndex, int maxTentativas)
        {
            pacoteEnviar[0] = ensaio.testador;
            pacoteEnviar[1] = 0x61;

            int retorno = solicitaRespostaEquipamento(maxTentativas);
            
            if (retorno == TipoResposta.RESULTADO_MEDIDA || retorno == TipoResposta.LEITURAS)
            {
                ushort vmedido, imedido;
                  
                if (ensaio.testador == Testador.LGI2000 || ensaio.testador == Testador.LGI3000)
                {
                    vmedido = pacoteRecebido[2];
                    // Only bits 0-3 of byte 3 belong to the voltage. The other layout reuses bits
                    // 4-7 of that byte for the power factor.
                    vmedido += (ushort)((pacoteRecebido[3] & 0x0F) << 8);
                    resultado.resultadoTF.medidas[resultadoIndex].v = vmedido;

                    imedido = pacoteRecebido[4];
                    imedido += (ushort)(pacoteRecebido[5] << 8);

                    // When formaControle is CORRENTE the value is scaled by 1/1000, the same factor
                    // enviaMedidaTF uses when it sends limite_pi in that mode.
                    if (ensaio.configTF.formaControle == TFFormaControle.CORRENTE)
                        resultado.resultadoTF.medidas[resultadoIndex].i_p = (double)imedido / 1000;
                    else
                        resultado.resultadoTF.medidas[resultadoIndex].i_p = imedido;
                }
                else
                {
                    vmedido = pacoteRecebido[2];
                    vmedido += (ushort)((pacoteRecebido[3] & 0x0F) << 8);
                    // Voltage is sent in tenths and current in thousandths. For example, bytes 2-3
                    // = 0xE8 0x03 give 1000, shown as 100.0.
                    resultado.resultadoTF.medidas[resultadoIndex].v = (double)vmedido / 10;

                    imedido = pacoteRecebido[4];
                    imedido += (ushort)(pacoteRecebido[5] << 8);
                    resultado.resultadoTF.medidas[resultadoIndex].i = (double)imedido / 1000;

                    resultado.resultadoTF.medidas[resultadoIndex].pap = pacoteRecebido[6];
                    // pap and pat are 14-bit values. Bits 6-7 of bytes 7 and 9 are masked off here
                    // because they carry part of the power factor.
                    resultado.resultadoTF.medidas[resultadoIndex].pap += (ushort)((pacoteRecebido[7] & 0x3F) << 8);

                    resultado.resultadoTF.medidas[resultadoIndex].pat = pacoteRecebido[8];
                    resultado.resultadoTF.medidas[resultadoIndex].pat += (ushort)((pacoteRecebido[9] & 0x3F) << 8);

                    // Puts together an 8-bit signed power factor in hundredths: bits 0-3 come from
                    // the high nibble of byte 3, bits 4-5 from bits 6-7 of byte 7, and bits 6-7
                    // from bits 6-7 of byte 9. For example, byte3 0x50, byte7 0x40, byte9 0x00
                    // give 5+16 = 21, so 0.21. With byte9 0xC0 the sum is 213, which becomes -43
                    // as sbyte, so -0.43.
                    sbyte fp = (sbyte)((pacoteRecebido[3] >> 4) + ((pacoteRecebido[7] & 0xC0) >> 2) + (pacoteRecebido[9] & 0xC0));

                    resultado.resultadoTF.medidas[resultadoIndex].fp = (double)fp / 100;
                }
            }

            return retorno;
        }

        /// <summary>
        /// Reads one part of a stored result, addressed by a 16-bit position (low byte first) and a
        /// part number. The request goes to form1.testadorModelo, so atualizaInfoEquipamento must
        /// have run. The buffer is left untouched unless the reply is RESULTADO_EEPROM.
        /// </summary>
        public int solicitaResultadoEEPROM(int pos, int parte, ref byte[] bufferResultado)
        {
            pacoteEnviar[0] = form1.testadorModelo;
            pacoteEnviar[1] = 0x70;
            pacoteEnviar[2] = (byte)(pos & 0xFF);
            pacoteEnviar[3] = (byte)((pos >> 8) & 0xFF);
            pacoteEnviar[4] = (byte)parte;
            int retorno = solicitaRespostaEquipamento(3);

            if (retorno == TipoResposta.RESULTADO_EEPROM)
            {
                // The LGI2000 with firmware 3 or lower returns 60 data bytes starting at offset 4;
                // all others return 59 bytes starting at offset 5. The part index sets the
                // destination, for example part 2 goes to 120 or 118, so bufferResultado must hold
                // (parte+1) times that chunk size.
                if (form1.testadorModelo == Testador.LGI2000 && form1.testadorFirmware <= 3)
                    Array.Copy(pacoteRecebido, 4, bufferResultado, parte * 60, 60);
                else
                    Array.Copy(pacoteRecebido, 5, bufferResultado, parte * 59, 59);
            }

            return retorno;
        }

        /// <summary>
        /// Stores the count of results held in the device, read as 16 bits low byte first. For
        /// example, bytes 0x05 0x00 give 5. quant is left as it was if no matching reply comes
        /// back.
        /// </summary>
        public int solicitaQuantResultadoEEPROM(ref int quant)
        {
            pacoteEnviar[0] = form1.testadorModelo;
            pacoteEnviar[1] = 0x6a;

            int retorno = solicitaRespostaEquipamento(3);
            
            if (retorno == TipoResposta.QUANT_RESULTADO_EEPROM)
            {
                quant = pacoteRecebido[2] + (pacoteRecebido[3] << 8);
            }

            return retorno;
        }

        /// <summary>
        /// Requests the exit from slave mode and returns the reply type as it comes back, with no
        /// extra decoding.
        /// </summary>
        public int solicitaSaidaModoEscravo()
        {
            pacoteEnviar[0] = form1.testadorModelo;
            pacoteEnviar[1] = 0x6f;

            return solicitaRespostaEquipamento(3);
        }

        /// <summary>
        /// Asks whether there is a result to send. It returns the reply type, and
        /// RESULTADO_A_ENVIAR is the one that matches; pacoteRecebido holds the rest of the reply.
        /// </summary>
        public int solicitaResultadoAEnviar()
        {
            pacoteEnviar[0] = form1.testadorModelo;
            pacoteEnviar[1] = 0x73;

            return solicitaRespostaEquipamento(3);
        }

        /// <summary>
        /// Reads model, firmware and serial number. It works before the model is known, which is
        /// why atualizaInfoEquipamento calls it first.
        /// </summary>
        public int solicitaVersaoNumSerie(ref byte modelo, ref int versao, ref int numSerie)
        {
            pacoteEnviar[0] = Testador.QUALQUER;
            pacoteEnviar[1] = 0x76;

            int retorno = solicitaRespostaEquipamento(3);

            if (retorno == TipoResposta.VERSAO_NUM_SERIE)
            {
                // The model is taken from byte 0 of the reply, because this request is sent with
                // the fixed byte Testador.QUALQUER instead of a known tester code.
                modelo = pacoteRecebido[0];
                // The firmware comes as three ASCII digits, each made numeric by subtracting 0x30.
                // For example, '1','3','7' give 137. Non-digit bytes produce values outside 0-999.
                versao = (pacoteRecebido[2] - 0x30) * 100 + (pacoteRecebido[3] - 0x30) * 10 + (pacoteRecebido[4] - 0x30);
                // Serial number, 16 bits, low byte first.
                numSerie = pacoteRecebido[5] + (pacoteRecebido[6] << 8);
            }

            return retorno;
        }

        /// <summary>
        /// Sends a raw debug request with 0x64 in byte 0 and the low bytes of tx1 and tx2 after it.
        /// The reply's first three bytes are returned whether or not a reply arrived, so after a
        /// failed send they come from the previous packet.
        /// </summary>
        public void pacoteDebug(ushort tx1, ushort tx2, ref ushort rx0, ref ushort rx1, ref ushort rx2)
        {
            log.Information("Enviando pacote debug: d " + tx1.ToString() + tx2.ToString());
            pacoteEnviar[0] = 0x64;
            pacoteEnviar[1] = (byte)(tx1);
            pacoteEnviar[2] = (byte)(tx2);

            solicitaRespostaEquipamento(3);

            rx0 = pacoteRecebido[0];
            rx1 = pacoteRecebido[1];
            rx2 = pacoteRecebido[2];
        }

        /// <summary>
        /// Log helper: the whole 64-byte request decoded with the system default encoding, then the
        /// first 20 bytes as decimal numbers.
        /// </summary>
        public string pacoteEnviar2str()
        {
            string str = Encoding.Default.GetString(pacoteEnviar) + " -- ";


            for (int i = 0; i < 20; i++)
            {
                str += pacoteEnviar[i].ToString() + " ";
            }

            return str;
        }

        /// <summary>
        /// Log helper for the reply: the full buffer as text, then only the first 10 bytes as
        /// decimal numbers.
        /// </summary>
        public string pacoteRecebido2str()
        {
            string str = Encoding.Default.GetString(pacoteRecebido) + " -- ";

            for (int i = 0; i < 10; i++)
            {
                str += pacoteRecebido[i].ToString() + " ";
            }

            return str;
        }
    }
}
