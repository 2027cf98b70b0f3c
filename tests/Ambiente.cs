using System;
using System.IO;
using Xunit;

// Os testes mudam a pasta de trabalho do processo (os programas usam caminhos relativos): um de cada vez.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testes
{
    // Pasta de trabalho temporária, como a pasta de saída de onde o programa é iniciado.
    public sealed class PastaTemporaria : IDisposable
    {
        public readonly string caminho;
        readonly string anterior;

        public PastaTemporaria()
        {
            caminho = Path.Combine(Path.GetTempPath(), "testes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(caminho, "rsc"));
            Directory.CreateDirectory(Path.Combine(caminho, "cfg"));
            anterior = Environment.CurrentDirectory;
            Environment.CurrentDirectory = caminho;
        }

        public void Escreve(string relativo, string conteudo)
        {
            string arq = Path.Combine(caminho, relativo);
            Directory.CreateDirectory(Path.GetDirectoryName(arq));
            File.WriteAllText(arq, conteudo);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = anterior;
            try { Directory.Delete(caminho, true); } catch (IOException) { }
        }
    }
}
