// Stand-in for the TwainInterFace error codes: only the one the WebScanCapture TWAIN DLM form reports.
namespace TwainInterFace
{
    public enum ScanError
    {
        /// <summary>The init error code the forms report (200).</summary>
        SCAN_ERR_INIT_FAILED = 200
    }
}
