using System;
using System.Windows.Forms;

namespace WebScanCap_PostInstall
{
    static class Program
    {
        /// <summary>
        /// WebScanCapPostInstall.exe [UpdateURL=url] [ChkUpdates=Y|N] [DomainString=origin|origin...] [/quiet]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                // Everything after the first '=' is the value, so a value may itself contain '='.
                // An argument with no '=' yields itself whole, which only /quiet relies on.
                string value = arg.Substring(arg.IndexOf('=') + 1);
                // Prefixes are matched ignoring case. If the same option is given twice, the later
                // value wins.
                if (arg.StartsWith("UpdateURL=", StringComparison.OrdinalIgnoreCase))
                {
                    GlobalVars.UpdateURL = value;
                }
                else if (arg.StartsWith("ChkUpdates=", StringComparison.OrdinalIgnoreCase))
                {
                    GlobalVars.ChkUpdates = value;
                }
                else if (arg.StartsWith("DomainString=", StringComparison.OrdinalIgnoreCase))
                {
                    GlobalVars.DomainString = value;
                }
                else if (arg.Equals("/quiet", StringComparison.OrdinalIgnoreCase))
                {
                    GlobalVars.isQuiet = true;
                }
            }

            // These two calls have to come before any window is created, so they stay ahead of the
            // PiForm constructor.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PiForm());
        }
    }
}
