using System;
using System.Windows.Forms;

namespace SetupERPGalraroFramework
{
    internal static class Program
    {
        /// <summary>
        /// Ponto de entrada: o assistente começa no passo 2.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmSegundoPasso());
        }
    }
}
