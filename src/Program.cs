using System;
using System.Configuration;
using System.Windows.Forms;

namespace LotusToCloud
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The domain form comes first while no
        /// Google Apps domain ("Releam") is saved; it opens the main window itself once the domain
        /// is validated.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["Releam"]))
            {
                Application.Run(new DomainNameValidationForm());
            }
            else
            {
                Application.Run(new MainForm());
            }
        }
    }
}
