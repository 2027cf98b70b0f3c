/*
 * Accepts loopback TCP clients, each on its own background thread. It answers every 64 bytes
 * received with the simulated tester's 64-byte reply, computed under a lock on the tester.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

// Substituto do módulo WiFi do testador: serve o testador simulado em TCP (127.0.0.1), um pacote
// de 64 bytes de resposta, numa só escrita, para cada pacote de 64 bytes recebido.
namespace Simulador
{
    public class ServidorTestador
    {
        public readonly TestadorSimulado testador;
        TcpListener ouvinte;
        List<TcpClient> clientes = new List<TcpClient>();

        public ServidorTestador(TestadorSimulado _testador, int porta)
        {
            testador = _testador;
            ouvinte = new TcpListener(IPAddress.Loopback, porta);
        }

        public void inicia()
        {
            ouvinte.Start();
            new Thread(aceita) { IsBackground = true }.Start();
        }

        // Fecha a porta e as conexões abertas
        public void para()
        {
            ouvinte.Stop();
            lock (clientes)
                foreach (TcpClient c in clientes) c.Close();
        }

        void aceita()
        {
            try
            {
                while (true)
                {
                    TcpClient cliente = ouvinte.AcceptTcpClient();
                    lock (clientes) clientes.Add(cliente);
                    new Thread(() => atende(cliente)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void atende(TcpClient cliente)
        {
            byte[] pacote = new byte[64];

            try
            {
                NetworkStream stream = cliente.GetStream();
                while (true)
                {
                    for (int n = 0, lidos; n < 64; n += lidos)
                        if ((lidos = stream.Read(pacote, n, 64 - n)) == 0) return;

                    byte[] resposta;
                    lock (testador) resposta = testador.responde(pacote);
                    stream.Write(resposta, 0, 64);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                cliente.Close();
                lock (clientes) clientes.Remove(cliente);
            }
        }
    }
}
