using System;
using System.Windows.Forms;

namespace CONTROLADOR
{
    static class Program
    {
        // Ponto de entrada: abre a janela principal
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
