using System;
using System.Windows.Forms;

namespace norletro
{
    static class Program
    {
        /// <summary>
        /// The program's start: the main window runs until it is closed.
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
