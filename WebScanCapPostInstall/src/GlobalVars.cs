namespace WebScanCap_PostInstall
{
    /// <summary>The installer's settings from the command line; Program sets them, PiForm reads them.</summary>
    public static class GlobalVars
    {
        public static string UpdateURL;
        public static string ChkUpdates;
        public static string DomainString;     //Origin domains separated by '|'
        public static bool isQuiet;
    }
}
