/*
 * Runs a single-threaded apartment message loop with visual styles enabled, showing a WebScanCS
 * form until that form closes.
 */
using System;
using System.Windows.Forms;

namespace WebScanCapture
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WebScanCS());
        }
    }
}
