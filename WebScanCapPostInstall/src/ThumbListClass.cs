using System.Collections.Generic;

namespace WebScanCap_PostInstall
{
    /// <summary>Thumbprints of WebScan's own binding certificates: a binding of one of these on port 58080 may be replaced.</summary>
    public class ThumbListClass
    {
        public List<string> GetThumbList()
        {
            List<string> thumbList = new List<string>();
            thumbList.Add("4dbc405fdbbfc721f91818221340ab99f884f19e");
            return thumbList;
        }
    }
}
