using System;
using System.Windows.Forms;

namespace JumpListExplorer
{
    internal static class Program
    {
        /// <summary>
        /// Paths given on the command line are read by Main_Load through
        /// Environment.GetCommandLineArgs.
        /// </summary>
        [STAThread]
        private static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
