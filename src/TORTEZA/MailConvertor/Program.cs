/*
 * Startup either shows an OK alert when Util.checkPrevInstance reports an earlier instance, or
 * runs the splash form and then the main view.
 */
using System;
using System.Windows.Forms;
using PrinoVex.Gadgets;
using TORTEZA.MailConvertor.View;

namespace TORTEZA.MailConvertor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (Util.checkPrevInstance())
            {
                Util.ShowAlert("PrinoVex Mail Converter", "An instance of the application is already running. Please close the previous instance.", Choice.OK);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Application.Run blocks until the splash form closes, so the main view only opens
                // after the splash is dismissed.
                Application.Run(new Splash());
                Application.Run(new SysFrmMainView());
            }
        }
    }
}
