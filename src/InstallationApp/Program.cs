/*
 * Shows the main form with the command-line arguments, then returns the form's response code as
 * the process exit code.
 */
using System;
using System.Windows.Forms;
using System.Web;

namespace InstallationApp
{
    static class Program
    {
        [STAThread]
        static int Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FrmMain f = new FrmMain(Environment.GetCommandLineArgs());
            Application.Run(f);
            // Run blocks until the form closes, so this reads the code's final value.
            return f.ResponseCode;
        }
    }
}
