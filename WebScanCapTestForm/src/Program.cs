using System;
using System.Windows.Forms;

namespace WebScanCap_TestForm
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. Runs SampleForm, or TestForm when started with
        /// the argument TestForm.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 && args[0] == "TestForm" ? (Form)new TestForm() : new SampleForm());
        }
    }
}
