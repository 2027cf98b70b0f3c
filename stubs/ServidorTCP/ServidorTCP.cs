using System;
using System.Threading;
using Simulador;

// Substituto do testador com módulo WiFi: programa de console que serve o testador simulado em
// 127.0.0.1:13000 (a porta de TCP.cs) até ser encerrado.
namespace ServidorTCP
{
    static class Program
    {
        static void Main()
        {
            new ServidorTestador(new TestadorSimulado(), 13000).inicia();
            Console.WriteLine("Testador simulado em 127.0.0.1:13000");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
