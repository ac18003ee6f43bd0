using System;
using System.Windows.Forms;

namespace InfoPathDebugger
{
    /// <summary>
    /// Main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Main entry function.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before the first window is created, or the controls
            // keep the classic look.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }      
    }


}
