using System;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.Win
{
    static class Program
    {
        /// <summary>
        /// The splash reads the system configuration and scans the plugins, then closes itself;
        /// the main window follows.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LoadingForm(Global.Plugins));
            Application.Run(new MasterForm());
        }
    }
}
