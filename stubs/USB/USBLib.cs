/*
 * Passes each packet to an in-process TestadorSimulado under a lock and copies its 64-byte reply
 * after a zero report ID; connection follows the simulator's ligado flag and the form argument is
 * ignored.
 */
using System;
using CONTROLADOR;
using Simulador;

// Substituto da biblioteca USB HID do testador: entrega cada pacote ao testador simulado
// (stubs/Testador) no mesmo processo e põe a resposta no relatório de entrada.
namespace USB
{
    public class USBLib
    {
        public enum StatusTransmissao { ENVIANDO_PACOTE, PACOTE_ENVIADO, PACOTE_RECEBIDO, ESCRITA_TIMEOUT, LEITURA_TIMEOUT, DISPOSITIVO_DESCONECTADO_ESCRITA, DISPOSITIVO_DESCONECTADO_LEITURA }
        public enum StatusPacoteLeitura { AGUARDANDO, DISPONIVEL_LEITURA, DISPOSITIVO_DESCONECTADO }

        public delegate void DeviceAddedEvent();
        public delegate void DeviceRemovedEvent();
        public DeviceAddedEvent deviceAddedEvent;
        public DeviceRemovedEvent deviceRemovedEvent;

        public volatile bool dispositivoConectado = false;
        public volatile StatusTransmissao statusTransmissao;
        public volatile StatusPacoteLeitura statusPacoteLeitura;

        // byte 0: ID do relatório HID; bytes 1 a 64: o pacote
        public byte[] inputReportBuffer = new byte[65];

        public TestadorSimulado testador = new TestadorSimulado();

        public USBLib(Form1 form1)
        {
        }

        public void conectar()
        {
            dispositivoConectado = testador.ligado;
        }

        public void reconectar()
        {
            conectar();
        }

        public void desconectar()
        {
            dispositivoConectado = false;
        }

        public void EnviaDados(byte[] dados)
        {
            statusTransmissao = StatusTransmissao.ENVIANDO_PACOTE;

            if (!dispositivoConectado || !testador.ligado)
            {
                statusTransmissao = StatusTransmissao.DISPOSITIVO_DESCONECTADO_ESCRITA;
                return;
            }

            byte[] resposta;
            lock (testador) resposta = testador.responde(dados);
            statusTransmissao = StatusTransmissao.PACOTE_ENVIADO;

            inputReportBuffer[0] = 0;
            Array.Copy(resposta, 0, inputReportBuffer, 1, 64);
            statusPacoteLeitura = StatusPacoteLeitura.DISPONIVEL_LEITURA;
        }
    }
}
