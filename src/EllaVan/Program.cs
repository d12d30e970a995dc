using System;
using System.Windows.Forms;

namespace EllaVan
{
    static class Program
    {
        /// <summary>
        /// The start: opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
