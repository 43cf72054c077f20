// Stand-in for the maker's WebScanCaptureLib (check scanner library): WebScanCaptureMain drives a
// virtual check scanner in place of the vendor devices. Its pages are the image files in the folder
// named by the environment variable WEBSCAN_FEED, in name order; no such folder = no scanner
// attached. Each check is two pages (front, back); the MICR line is the front file's name without
// extension. Every call returns at once and is answered through its event, raised from the
// library's own worker (a thread-pool thread), one call after another in the order they were made.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace WebScanCaptureLib
{
    public class WebScanCaptureMain
    {
        public static event EventHandler<InitializeCompleteEventArgs> InitializeCompleteEvent;
        public static event EventHandler<ScannerInfoReadyEventArgs> ScannerInfoReadyEvent;
        public static event EventHandler<StartScanCompleteEventArgs> StartScanCompleteEvent;
        public static event EventHandler<StopScanCompleteEventArgs> StopScanCompleteEvent;
        public static event EventHandler<ShutdownCompleteEventArgs> ShutdownCompleteEvent;
        public static event EventHandler<ScanItemReadyEventArgs> ScanItemReadyEvent;
        public static event EventHandler<ScanErrorEventArgs> ScanErrorEvent;
        public static event EventHandler<WriteLogEventArgs> WriteLogEvent;

        /// <summary>
        /// True from a successful initialize to shutdown.
        /// </summary>
        public volatile bool instanceInitialized;

        /// <summary>
        /// True while the feed runs: from StartScanner until the feeder is empty or StopScanner.
        /// </summary>
        public volatile bool isProcessing;

        /// <summary>
        /// Vendor family of each scanner type this library serves (1-12 and 17); null for the rest.
        /// </summary>
        private static readonly string[] families = { null, "Panini", "DigitalCheck", "Canon", "Canon", "Canon",
            "Burroughs", "Panini", "Epson", "Canon", "Epson", "Canon", "RDM", null, null, null, null, "Panini" };

        private readonly object queueLock = new object();
        private Task queue = Task.FromResult(0);
        private CheckScanner device;
        private InitReqMessage initMsg;
        private int itemNum;

        public static void OnInitializeComplete(object sender, InitializeCompleteEventArgs e) { InitializeCompleteEvent?.Invoke(sender, e); }
        public static void OnScannerInfoReady(object sender, ScannerInfoReadyEventArgs e) { ScannerInfoReadyEvent?.Invoke(sender, e); }
        public static void OnStartScanComplete(object sender, StartScanCompleteEventArgs e) { StartScanCompleteEvent?.Invoke(sender, e); }
        public static void OnShutdownComplete(object sender, ShutdownCompleteEventArgs e) { ShutdownCompleteEvent?.Invoke(sender, e); }
        public static void OnScanItemReady(object sender, ScanItemReadyEventArgs e) { ScanItemReadyEvent?.Invoke(sender, e); }
        public static void OnScanError(object sender, ScanErrorEventArgs e) { ScanErrorEvent?.Invoke(sender, e); }

        public void InitializeScanner(InitReqMessage msg)
        {
            Queue(() =>
            {
                InitializeCompleteEventArgs e = new InitializeCompleteEventArgs();
                try
                {
                    Log("InitializeScanner: scanner type " + msg.m_scannerType + ".", 3);
                    string family = msg.m_scannerType >= 0 && msg.m_scannerType < families.Length ? families[msg.m_scannerType] : null;
                    if (family == null)
                    {
                        throw new Exception("scanner type " + msg.m_scannerType + " is not a check scanner.");
                    }
                    string feed = Environment.GetEnvironmentVariable("WEBSCAN_FEED");
                    if (string.IsNullOrEmpty(feed) || !Directory.Exists(feed))
                    {
                        throw new Exception("no " + family + " scanner attached.");
                    }

                    isProcessing = false;
                    device = new CheckScanner(family, msg.m_scannerType, feed);
                    initMsg = msg;
                    itemNum = 0;
                    instanceInitialized = true;
                    e.m_bSuccess = true;
                    e.m_strInitReqStat = "Scanner initialized successfully.";
                }
                catch (Exception ex)
                {
                    e.m_bSuccess = false;
                    e.m_strInitReqStat = "Initialize Error: " + ex.Message;
                    Fail(200, e.m_strInitReqStat);
                }
                OnInitializeComplete(Sender, e);
            });
        }

        public void GetScannerInfo()
        {
            Queue(() =>
            {
                ScannerInfoReadyEventArgs e = new ScannerInfoReadyEventArgs();
                try
                {
                    Log("GetScannerInfo.", 4);
                    CheckScanner scanner = Initialized();
                    e.m_bSuccess = true;
                    e.m_strScanInfoReqStat = "Scanner info retrieved successfully.";
                    e.m_strMake = scanner.family;
                    e.m_nModelNum = "Virtual check scanner (type " + scanner.scannerType + ")";
                    e.m_strSerialNum = "N/A";
                    e.m_strApiVersion = typeof(WebScanCaptureMain).Assembly.GetName().Version.ToString();
                    e.m_strRelease = "N/A";
                    e.m_strOsVersion = Environment.OSVersion.ToString();
                }
                catch (Exception ex)
                {
                    e.m_bSuccess = false;
                    e.m_strScanInfoReqStat = "Get Scanner Info Error: " + ex.Message;
                    Fail(201, e.m_strScanInfoReqStat);
                }
                OnScannerInfoReady(Sender, e);
            });
        }

        public void StartScanner()
        {
            Queue(() =>
            {
                StartScanCompleteEventArgs e = new StartScanCompleteEventArgs();
                try
                {
                    Log("StartScanner.", 5);
                    Initialized();
                    isProcessing = true;
                    e.m_bSuccess = true;
                    e.m_strStartFeedInitStat = "Feeding started.";
                }
                catch (Exception ex)
                {
                    e.m_bSuccess = false;
                    e.m_strStartFeedInitStat = "Start Scan Error: " + ex.Message;
                    Fail(202, e.m_strStartFeedInitStat);
                }
                OnStartScanComplete(Sender, e);
                if (e.m_bSuccess)
                {
                    Queue(FeedNext);
                }
            });
        }

        public void StopScanner()
        {
            // Cleared at once, so no further check is fed once the call is made.
            isProcessing = false;
            Queue(() =>
            {
                StopScanCompleteEventArgs e = new StopScanCompleteEventArgs();
                try
                {
                    Log("StopScanner.", 6);
                    Initialized();
                    e.m_bSuccess = true;
                    e.m_strTrkStopStat = "Feeding stopped.";
                }
                catch (Exception ex)
                {
                    e.m_bSuccess = false;
                    e.m_strTrkStopStat = "Stop Scan Error: " + ex.Message;
                    Fail(203, e.m_strTrkStopStat);
                }
                StopScanCompleteEvent?.Invoke(Sender, e);
            });
        }

        public void ShutdownScanner()
        {
            isProcessing = false;
            Queue(() =>
            {
                Log("ShutdownScanner.", 7);
                object sender = Sender;
                ShutdownCompleteEventArgs e = new ShutdownCompleteEventArgs();
                e.m_bSuccess = true;
                e.m_strShutDownStat = device != null ? "Shutdown complete." : "Shutdown complete (scanner was not initialized).";
                device = null;
                instanceInitialized = false;
                OnShutdownComplete(sender, e);
            });
        }

        /// <summary>
        /// Feeds the next check, then queues itself again, until the feed is stopped or the feeder
        /// holds no further pair of pages.
        /// </summary>
        private void FeedNext()
        {
            if (!isProcessing)
            {
                return;
            }

            ScanItemReadyEventArgs e = new ScanItemReadyEventArgs();
            try
            {
                string[] pages = Directory.GetFiles(device.feedDir).OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).ToArray();
                if (pages.Length < (itemNum + 1) * 2)
                {
                    isProcessing = false;
                    Log("Feeder empty after " + itemNum + " checks.", 5);
                    return;
                }

                string front = pages[itemNum * 2];
                e.m_nItemNum = itemNum + 1;
                e.m_nSequenceNum = initMsg.m_seqStart + itemNum * initMsg.m_nSequenceIncrement;
                e.m_strMicrLine = Path.GetFileNameWithoutExtension(front);
                e.m_pBWFrontImgBuf = File.ReadAllBytes(front);
                e.m_pBWBackImgBuf = File.ReadAllBytes(pages[itemNum * 2 + 1]);
                itemNum++;
            }
            catch (Exception ex)
            {
                isProcessing = false;
                Fail(206, "Feeding Error: " + ex.Message);
                return;
            }

            Log("Item " + e.m_nItemNum + " scanned, sequence " + e.m_nSequenceNum + ".", 8);
            OnScanItemReady(Sender, e);
            Queue(FeedNext);
        }

        private CheckScanner Initialized()
        {
            if (device == null)
            {
                throw new Exception("scanner not initialized.");
            }
            return device;
        }

        private object Sender
        {
            get { return (object)device ?? this; }
        }

        private void Fail(Int64 code, string text)
        {
            Log(text, 1);
            OnScanError(Sender, new ScanErrorEventArgs() { m_nErr = code, m_strError = text });
        }

        private void Log(string msg, Int64 code)
        {
            WriteLogEvent?.Invoke(this, new WriteLogEventArgs() { m_strMsg = "WebScanCaptureMain: " + msg, m_nCode = code });
        }

        /// <summary>
        /// Runs the calls one after another on the thread pool, in the order they were made.
        /// </summary>
        private void Queue(Action action)
        {
            lock (queueLock)
            {
                queue = queue.ContinueWith(t => action(), TaskScheduler.Default);
            }
        }

        /// <summary>
        /// The virtual device, sender of the events. ToString names its vendor family.
        /// </summary>
        private class CheckScanner
        {
            public readonly string family;
            public readonly int scannerType;
            public readonly string feedDir;

            public CheckScanner(string family, int scannerType, string feedDir)
            {
                this.family = family;
                this.scannerType = scannerType;
                this.feedDir = feedDir;
            }

            public override string ToString()
            {
                return family + " virtual check scanner (type " + scannerType + ")";
            }
        }
    }
}
