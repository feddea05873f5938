/*
 * Starts the Windows Forms application with the main dialog, first handing any command-line
 * arguments to it as files to open.
 */
using System;
using System.Windows.Forms;

namespace Hyperion.Apps.EmeterV2Suite
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                if (args.Length > 0)
                {
                    EmeterV2SuiteDlg dlg = new EmeterV2SuiteDlg();
                    dlg.OpenFiles(args);
                    Application.Run(dlg);
                }
                else
                {
                    Application.Run(new EmeterV2SuiteDlg()); 
                }
            }
            catch (Exception ex)
            {
                // Exceptions that reach here, including from the dialog constructor or OpenFiles,
                // are shown in one message box, with the message and stack trace run together.
                MessageBox.Show("Master error; " + ex.Message + ex.StackTrace);
            }
        }
    }
}
