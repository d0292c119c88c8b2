using System;
using System.Windows.Forms;

namespace clapToBeta
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            // The free version: with the ads page and the "Get ClapTo" link
            Application.Run(new fClapPopUp(true));
        }
    }
}
