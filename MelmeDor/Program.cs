/*
 * Starts the Windows Forms program. On Windows Vista or later (major version 6 and up) it first
 * marks the process as DPI aware, then turns on visual styles. After that it hands control to a
 * Visual Basic application base, which shows a splash screen and then opens the main calculator
 * form with the command-line arguments.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MelmeDor
{
	static class Program
	{
        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();

        [STAThread]
        static void Main(string[] args)
        {
            if (Environment.OSVersion.Version.Major >= 6) SetProcessDPIAware();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var application = new PCBCalcualtorACS3761xApp();
            application.Run(args);
        }

        /// <summary>
        /// Run on this base class calls OnCreateSplashScreen and OnCreateMainForm, and it shows the
        /// splash screen while the main form loads.
        /// </summary>
        class PCBCalcualtorACS3761xApp : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
        {
            protected override void OnCreateSplashScreen()
            {
                SplashScreen = new Weldetec.Support.WeldetecSplashScreen();
                SplashScreen.TopMost = false;
            }

            protected override void OnCreateMainForm()
            {
                MainForm = new PCBCalculatorForm(this.CommandLineArgs.ToArray());
            }
        }
	}
}
