using System;
using System.Windows.Forms;

namespace editor
{
    static class Program
    {
        // Ponto de entrada: abre a janela principal (o Form1 lê o arquivo da linha de comando)
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
