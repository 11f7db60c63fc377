using System;
using System.Windows.Forms;

namespace WeldetecExample
{
    /// <summary>
    /// Example of the Weldetec library: a register grid for a small device, a Scripts menu and a
    /// report. The first argument may name the scripts folder; else "scripts" beside the exe is used.
    /// The second may name the serial port of a motion stage for the Stage menu.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ExampleForm(args.Length > 0 ? args[0] : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts"),
                args.Length > 1 ? args[1] : null));
        }
    }
}
