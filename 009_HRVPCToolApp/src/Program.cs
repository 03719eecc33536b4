using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SELTEVIA.Util.Configuration;
using Dorrevia.HRV.PCTool;

namespace HRVPCToolApp
{
    /// <summary>
    /// The program's start: settings folders, the chosen language, then the main window.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // Every settings class keeps its file below this folder, so it is set before any of them is touched.
            ApplicationPaths.SetCompanyAndApplicationFolder("Dorrevia", Dorrevia.HRV.AssemblyConstants.AssemblyProduct);

            // LanguageControl saves the culture and MainForm restarts the program to apply it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(ProgramSettings.Instance.CultureInfoName);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
