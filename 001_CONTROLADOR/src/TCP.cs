using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;

namespace CONTROLADOR
{
    /// <summary>
    /// Keeps one WiFi link to the device: threadConexao connects and pings in a loop, enviaDados
    /// swaps one 64-byte packet at a time, desconectar stops the loop.
    /// </summary>
    public class TCP
    {
     
        public TcpClient client;
        private NetworkStream stream;
      
        private Ping pinger = null;
        private Thread threadPinger;
        private Form1 form1;
        private Serilog.ILogger log;

        //configurações
        public string server = "";
        private int port = 13000;

        //estados
        public bool conectado = false;
        
        /// <summary>
        /// Only ENVIANDO_PACOTE, PACOTE_RECEBIDO, LEITURA_TIMEOUT and the two
        /// DISPOSITIVO_DESCONECTADO values are set here; callers read statusTransmissao after
        /// enviaDados returns.
        /// </summary>
        public enum StatusTransmissao { ENVIANDO_PACOTE = 0, PACOTE_ENVIADO = 1, PACOTE_RECEBIDO = 2, 
       AGUARDANDO_RECEBIMENTO = 3, DISPOSITIVO_DESCONECTADO_ESCRITA = 4, DISPOSITIVO_DESCONECTADO_LEITURA = 5,
       LEITURA_TIMEOUT = 6, ESCRITA_TIMEOUT = 7 }
         public StatusTransmissao statusTransmissao;

        //threads
        private volatile bool threadConexaoFechar = false;
        /// <summary>
        /// desconectar spins on this flag, so threadConexao must clear it on its way out or
        /// desconectar never returns.
        /// </summary>
        private volatile bool threadConexaoRodando = false;       

        //construtor 
        public TCP(Form1 _form1, string _server)
        {
            form1 = _form1;
            server = _server;
            // The logger context is the Comunicacao type, so entries from this class are tagged
            // with that type.
            log = Serilog.Log.ForContext<Comunicacao>();
        }

        
        //Thread de Conexão com o Dispositivo
        //tenta continuadamente uma conexão com um dispositivo WiFi remoto
        public void threadConexao()
        {
            // Set before the loop so a desconectar call made right after the thread starts waits
            // for it to finish.
            threadConexaoRodando = true;

            // Loops until desconectar sets threadConexaoFechar; each pass either connects and
            // pings until the link drops, or retries at once when server is blank or the connect
            // fails.
            while (!threadConexaoFechar)
            {
                //atualiza status
                form1.toolStripStatusLabel1.Text = "Dispositivo WIFI não conectado.";

                //somente conecta se o server não estiver em branco
                if (!string.IsNullOrWhiteSpace(server))
                {
                    //conecta via TCP/IP
                    try
                    {
                        // A new TcpClient each attempt, since a closed client cannot be
                        // reconnected.
                        client = new TcpClient();
                        client.Connect(server, port);
                        conectado = true;
                    }
                    catch (Exception e)
                    {
                        //caso der erro informa
                        conectado = false;
                        client.Close();
                        log.Error("Erro na conexão. IP: " + server);
                        log.Debug(e, "Exceção");
                    }

                    //caso a conexão for efetuada
                    if (conectado)
                    {
                        // If this block throws, conectado stays true, so the ping loop below still
                        // runs on the open client.
                        try
                        {
                            //conecta a stream
                            stream = client.GetStream();

                            //confirma a conexão
                            form1.toolStripStatusLabel1.Text = "Dispositivo WIFI conectado.";

                            //lê as características do dispositivo
                            form1.comunicacao.atualizaInfoEquipamento();

                        }
                        catch (Exception e)
                        {
                            //caso ocorrer algum erro informa
                            log.Error("Erro ao aguardar conexão do server.");
                            log.Error("Exceção:" + e.Message);
                        }
                    }
                    
                }


                //se a conexão for estabelecida continua tentando verificar a conexão até se desconectar
                if (conectado)
                {
                    // The ping loop ends on the first failed reply, on conectado going false, or
                    // on threadConexaoFechar; pings are skipped while form1.ensaioExecutando is
                    // set so they do not disturb a transfer. One Ping serves every reconnection.
                    if (pinger == null) pinger = new Ping();

                    PingReply reply;

                    bool sucesso = true;

                    do
                    {
                        //só pinga se não estiver transmitindo algo para não atrapalhar
                        if (!form1.ensaioExecutando)
                        {
                            // Waits up to 5000 ms for a reply, so with the 1 s sleep a drop is
                            // seen within about 6 s.
                            try
                            {
                                reply = pinger.Send(server,5000);
                                if (reply.Status != IPStatus.Success) sucesso = false;
                            }
                            catch (PingException) { sucesso = false; }
                            //conexão fechada pelo dispositivo (o ping ao computador não a percebe)
                            try { if (client.Client.Poll(0, SelectMode.SelectRead) && client.Available == 0) sucesso = false; }
                            catch { sucesso = false; }
                        }

                        //espera 1 segundo
                        Thread.Sleep(1000);                       

                    } while (sucesso && conectado && !threadConexaoFechar);

                    
                    
                    //se chegou aqui é por que o dispositivo foi desconectado
                    stream.Close();
                    client.Close();
                    // Clearing conectado lets the outer loop go straight back to connecting.
                    conectado = false;
                    //atualiza o status na barra inferior caso a conexão não tenha sido fechada via programa
                    if (!threadConexaoFechar) form1.toolStripStatusLabel1.Text = "Dispositivo WIFI não conectado.";

                }
                
            }
            
            threadConexaoRodando = false;
        }

        /// <summary>
        /// Same check as the loop in threadConexao, with a 5 s sleep, but uses the pinger created
        /// there, so it can only run after a connection has been made; on failure it closes the
        /// link through desconectar.
        /// </summary>
        public void pingaServer()
        {
            PingReply reply;

            bool sucesso = true;

            do
            {
                //só pinga se não estiver transmitindo algo para não atrapalhar
                if (!form1.ensaioExecutando)
                {
                    try
                    {
                        reply = pinger.Send(server,5000);
                        if (reply.Status != IPStatus.Success) sucesso = false;
                    }
                    catch (PingException) { sucesso = false; }
                }

                //espera 5 segundos
                Thread.Sleep(5000);

            } while (sucesso && conectado);

            //se chegou aqui é por que o dispositivo foi desconectado
            desconectar();

        }

        /// <summary>
        /// Both buffers must hold at least 64 bytes; one write of 64 bytes, then reads until the
        /// 64-byte reply is whole.
        /// </summary>
        public void enviaDados(byte[] bufferEnviar, byte[] bufferReceber)
        {
            int tam_lido = 0;

            statusTransmissao = StatusTransmissao.ENVIANDO_PACOTE;

            //envia buffer 
            try
            {
                stream.Write(bufferEnviar, 0, 64);
            }
            catch
            {
                statusTransmissao = StatusTransmissao.DISPOSITIVO_DESCONECTADO_ESCRITA;
            }

            //aguarda resposta de volta por 500ms
            try
            {
                //lê a resposta
                Stopwatch timeout = Stopwatch.StartNew();

                // Busy-waits up to 500 ms for the reply, holding a CPU core the whole time. A
                // reply split across TCP segments is read piece by piece until its 64 bytes are in.
                while (tam_lido < 64 && timeout.ElapsedMilliseconds < 500)
                {
                    if (stream.DataAvailable)
                        tam_lido += stream.Read(bufferReceber, tam_lido, 64 - tam_lido);
                }

            }
            catch
            {
                statusTransmissao = StatusTransmissao.DISPOSITIVO_DESCONECTADO_LEITURA;
            }

            // Only an untouched ENVIANDO_PACOTE is refined, so a write or read failure status is
            // kept.
            if (statusTransmissao == StatusTransmissao.ENVIANDO_PACOTE)
            {
                if (tam_lido == 64)
                    statusTransmissao = StatusTransmissao.PACOTE_RECEBIDO;
                else
                    statusTransmissao = StatusTransmissao.LEITURA_TIMEOUT;
            }
            
        }

        /// <summary>
        /// Blocks the caller until threadConexao exits, which can take up to a 5 s ping timeout
        /// plus the 1 s sleep.
        /// </summary>
        public void desconectar()
        {
            //fecha threads
            threadConexaoFechar = true;

            //fecha a conexão tcpip
            if (conectado) stream.Close();
            // client is checked for null because desconectar may run before any connection
            // attempt.
            if (client != null) client.Close();

            //aguarda fechar as threads, atendendo o que a thread de conexão pede à janela
            while (threadConexaoRodando) Application.DoEvents();

            //reseta estado de conexão
            conectado = false;
            form1.toolStripStatusLabel1.Text = "Dispositivo WIFI não conectado.";
        }
    }
}
