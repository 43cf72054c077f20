/*
 * Hosts one TWAIN scanning session in a hidden, minimized form and reports every outcome through
 * the static WebScanCaptureMain events. Init must run first: it builds the toolkit, opens a data
 * source, sets its capabilities and reads identity and serial-number strings into the public
 * fields. StartScan enables the source; images then arrive one by one through ReportImage, which
 * pairs each front image with the following back image and raises one item event per pair.
 * Shutdown, a failed Init or any other close ends in FormClosing, which closes the driver,
 * releases the toolkit and reports shutdown completion only when Shutdown asked for it.
 */
using System;
using TwainCsToolKit;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using TwainInterFace;
using WebScanCaptureLib;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Reflection;


namespace WebScanCapture
{
    public partial class WebScanTwainDLM : Form
    {
        #region Member Data
        /// <summary>
        /// Request passed to Init; ReportImage reads its sequence start and increment, and
        /// BmpToByteArray reads its reformat flag, so both depend on Init having run.
        /// </summary>
        InitReqMessage initMsg;
        TWAINCSToolkit twainToolkit;
        /// <summary>
        /// Set only after MSG_OPENDS succeeds, so FormClosing calls CloseDriver only for a source
        /// that was actually opened.
        /// </summary>
        bool tkOpenBool;
        /// <summary>
        /// Raised at the start of FormClosing so that ReportImage answers any late transfer
        /// callback with RESET instead of building items.
        /// </summary>
        bool isClosing;
        /// <summary>
        /// True while the next image is the front of a new item; ReportImage flips it after every
        /// image, and StartScan resets it to true.
        /// </summary>
        bool isFrontImg;
        /// <summary>
        /// Count of items started in this form's lifetime; it is not reset by StartScan, so item
        /// numbers keep rising across scans.
        /// </summary>
        int itemNum;
        /// <summary>
        /// Set only by Shutdown, so closes caused by Init failures or by the user raise no
        /// ShutdownComplete event.
        /// </summary>
        bool shutdownCalled;

        /// <summary>
        /// One entry per item; the last entry is the item still waiting for its back image.
        /// </summary>
        List<ScanItemReadyEventArgs> itemArgsList;

        /// <summary>
        /// These public attributes stay "N/A" (set in Load) until Init reads them from the driver
        /// and the OS.
        /// </summary>
        public string makeString;
        public string modelString;
        public string snString;
        public string apiVerString;
        public string releaseVerString;
        public string osVerString; 

        #endregion

        public WebScanTwainDLM()
        {
            InitializeComponent(); 
        }

        #region Form Events
        private void WebScanTwainDLM_Load(object sender, EventArgs e)
        {
            itemNum = 0;
            tkOpenBool = false;
            isClosing = false;
            isFrontImg = true;
            makeString = "N/A";
            modelString = "N/A";
            snString = "N/A";
            apiVerString = "N/A";
            releaseVerString = "N/A";
            osVerString = "N/A";
        }

        /// <summary>
        /// The order matters: the driver is closed before the toolkit is cleaned up, and the
        /// toolkit reference is cleared so no later call reaches a released toolkit.
        /// </summary>
        private void WebScanTwainDLM_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                isClosing = true;

                // Shut down scanner driver if still open
                if (tkOpenBool)
                {
                    twainToolkit.CloseDriver();
                }

                // Release the TWAIN tookit
                if (twainToolkit != null)
                {
                    twainToolkit.Cleanup();
                    twainToolkit = null;
                }

                // Send shutdown complete event if shutdown called with interface open
                if (shutdownCalled)
                {
                    ShutdownCompleteEventArgs args = new ShutdownCompleteEventArgs();
                    args.m_bSuccess = true;
                    args.m_strShutDownStat = "Shutdown routine completed successfully.";
                    WebScanCaptureMain.OnShutdownComplete(this, args);
                    shutdownCalled = false;
                }
            }
            catch (Exception ex)
            {
                // Even when teardown throws, a pending Shutdown still gets its completion event,
                // here marked as failed with the exception text.
                if (shutdownCalled)
                {
                    ShutdownCompleteEventArgs args = new ShutdownCompleteEventArgs();
                    args.m_bSuccess = false;
                    args.m_strShutDownStat = "Failed to shutdown scanner: " + ex.Message;
                    WebScanCaptureMain.OnShutdownComplete(this, args);
                    shutdownCalled = false;
                }

                MessageBox.Show("Exception at FormClosing: " + ex.Message);
            }

        }
        #endregion

        // Initialize TWAIN interface
        public void Init(InitReqMessage msg)
        {
            try
            {
                // The request is stored before anything else because the callbacks depend on it;
                // the toolkit created next gets ReportImage as its image callback and
                // RunInUiThread with this form, so driver callbacks can be marshalled onto the
                // form's thread.
                initMsg = msg;

                // Create TWAIN Toolkit
                twainToolkit = new TWAINCSToolkit(Handle, null, ReportImage, null,
                    "WELSAVO", "DirectLink Merchant", "WebScan", 2, 3,
                    new string[] { "DF_APP2", "DG_CONTROL", "DG_IMAGE" },
                    "USA", "testing...", "ENGLISH_USA", (ushort)(Assembly.GetExecutingAssembly().GetName().Version.Major),
                    (ushort)(Assembly.GetExecutingAssembly().GetName().Version.Build), false, true, RunInUiThread, this);

                itemArgsList = new List<ScanItemReadyEventArgs>();

                // Get installed TWAIN data sources.
                String szIdentity = "";
                String szStatus = "";
                string szParam = "";
                // GetDrivers also writes an identity string into szIdentity; that identity is what
                // MSG_OPENDS below opens and what the attribute parsing later splits on commas.
                String[] aszDrivers = twainToolkit.GetDrivers(ref szIdentity);

                // Each failure branch in Init follows the same pattern: raise ScanError, then
                // InitializeComplete with success false, then Close, which runs FormClosing and
                // releases whatever was already set up.
                if (aszDrivers == null)
                {
                    // No drivers are installed
                    ScanErrorEventArgs scanErrArgs = new ScanErrorEventArgs();
                    scanErrArgs.m_nErr = (Int64)ScanError.SCAN_ERR_INIT_FAILED;
                    scanErrArgs.m_strError = "Initialize Error: No TWAIN drivers are installed.";
                    WebScanCaptureMain.OnScanError(this, scanErrArgs);

                    InitializeCompleteEventArgs eventArgs = new InitializeCompleteEventArgs();
                    eventArgs.m_bSuccess = false;
                    eventArgs.m_strInitReqStat = "Initialize Error: No TWAIN drivers are installed.";
                    WebScanCaptureMain.OnInitializeComplete(this, eventArgs);

                    Close();

                    return;
                }

                // Open the driver
                TWAINCSToolkit.STS sts;
                sts = twainToolkit.Send("DG_CONTROL", 
                                        "DAT_IDENTITY", 
                                        "MSG_OPENDS", 
                                        ref szIdentity, 
                                        ref szStatus);
                if (sts != TWAINCSToolkit.STS.SUCCESS)
                {
                    ScanErrorEventArgs scanErrArgs = new ScanErrorEventArgs();
                    scanErrArgs.m_nErr = (Int64)ScanError.SCAN_ERR_INIT_FAILED;
                    scanErrArgs.m_strError = "Initialize Error: Could not open TWAIN driver.";
                    WebScanCaptureMain.OnScanError(this, scanErrArgs);

                    InitializeCompleteEventArgs eventArgs = new InitializeCompleteEventArgs();
                    eventArgs.m_bSuccess = false;
                    eventArgs.m_strInitReqStat = "Initialize Error: Could not open TWAIN driver.";
                    WebScanCaptureMain.OnInitializeComplete(this, eventArgs);

                    Close();

                    return;
                }

                // From here on a failure also needs the driver closed, which FormClosing does
                // because this flag is now true.
                tkOpenBool = true;

                // Set the memory transfer mode
                szStatus = "";
                // The capability is set as a comma-separated string of capability name, container
                // type, item type and value, and Send reports rejection through sts and szStatus.
                szParam = "ICAP_XFERMECH,TWON_ONEVALUE,TWTY_UINT16,2";
                sts = twainToolkit.Send("DG_CONTROL",
                                        "DAT_CAPABILITY",
                                        "MSG_SET",
                                        ref szParam,
                                        ref szStatus);

                if (sts != TWAINCSToolkit.STS.SUCCESS)
                {
                    ScanErrorEventArgs scanErrArgs = new ScanErrorEventArgs();
                    scanErrArgs.m_nErr = (Int64)ScanError.SCAN_ERR_INIT_FAILED;
                    scanErrArgs.m_strError = "Initialize Error: Could not set the memory transfer mechanism. sts=" + sts.ToString() + " -- szStatus=" + szStatus;
                    WebScanCaptureMain.OnScanError(this, scanErrArgs);

                    InitializeCompleteEventArgs eventArgs = new InitializeCompleteEventArgs();
                    eventArgs.m_bSuccess = false;
                    eventArgs.m_strInitReqStat = "Initialize Error: Could not set the memory transfer mechanism. sts=" + sts.ToString() + " -- szStatus=" + szStatus;
                    WebScanCaptureMain.OnInitializeComplete(this, eventArgs);

                    Close();

                    return;
                }

                // Set transport's display indicator capability to false
                szStatus = "";
                // The value 0 of the TWTY_BOOL item is false.
                szParam = "CAP_INDICATORS,TWON_ONEVALUE,TWTY_BOOL,0";
                sts = twainToolkit.Send("DG_CONTROL",
                                        "DAT_CAPABILITY",
                                        "MSG_SET",
                                        ref szParam,
                                        ref szStatus);

                if (sts != TWAINCSToolkit.STS.SUCCESS)
                {
                    ScanErrorEventArgs scanErrArgs = new ScanErrorEventArgs();
                    scanErrArgs.m_nErr = (Int64)ScanError.SCAN_ERR_INIT_FAILED;
                    scanErrArgs.m_strError = "Initialize Error: Could not set the indicator capability. sts=" + sts.ToString() + " -- szStatus=" + szStatus;
                    WebScanCaptureMain.OnScanError(this, scanErrArgs);

                    InitializeCompleteEventArgs eventArgs = new InitializeCompleteEventArgs();
                    eventArgs.m_bSuccess = false;
                    eventArgs.m_strInitReqStat = "Initialize Error: Could not set the indicator capability. sts=" + sts.ToString() + " -- szStatus=" + szStatus;
                    WebScanCaptureMain.OnInitializeComplete(this, eventArgs);

                    Close();

                    return;
                }

                // Get machine attributes
                string[] driverSplitStr = szIdentity.Split(new char[] { ',' });
                // Make and model are taken as the last two comma-separated fields of the identity
                // and the API version as the sixth field (index 5), so the identity must have at
                // least six fields.
                makeString = driverSplitStr[driverSplitStr.Length - 2];
                modelString = driverSplitStr[driverSplitStr.Length - 1];
                apiVerString = driverSplitStr[5];

                szStatus = "";
                // For MSG_GETCURRENT, szParam goes in holding only the capability name and comes
                // back holding the reply string, which is parsed below.
                szParam = "CAP_SERIALNUMBER";
                sts = twainToolkit.Send("DG_CONTROL",
                                        "DAT_CAPABILITY",
                                        "MSG_GETCURRENT",
                                        ref szParam,
                                        ref szStatus);

                if (sts != TWAINCSToolkit.STS.SUCCESS)
                {
                    ScanErrorEventArgs scanErrArgs = new ScanErrorEventArgs();
                    scanErrArgs.m_nErr = (Int64)ScanError.SCAN_ERR_INIT_FAILED;
                    scanErrArgs.m_strError = "Initialize Error: Could not get the serial number. sts=" + sts.ToString() + " -- szStatus=" + szStatus;
                    WebScanCaptureMain.OnScanError(this, scanErrArgs);

                    InitializeCompleteEventArgs eventArgs = new InitializeCompleteEventArgs();
                    eventArgs.m_bSuccess = false;
                    eventArgs.m_strInitReqStat = "Initialize Error: Could not get the serial number. sts=" + sts.ToString() + " -- szStatus=" + szStatus;
                    WebScanCaptureMain.OnInitializeComplete(this, eventArgs);

                    Close();

                    return;
                }

                string[] curSplitStr = szParam.Split(new char[] { ',' });
                // The serial number is the last comma-separated field of the reply; for example, a
                // reply ending in ",ABC123" gives "ABC123".
                snString = curSplitStr[curSplitStr.Length - 1];

                osVerString = System.Environment.OSVersion.ToString();

                InitializeCompleteEventArgs args = new InitializeCompleteEventArgs();
                args.m_bSuccess = true;
                args.m_strInitReqStat = "WebScan TWAIN DLM interface initialized successfully.";
                WebScanCaptureMain.OnInitializeComplete(this, args);
            }
            catch (Exception ex)
            {
                ScanErrorEventArgs scanErrArgs = new ScanErrorEventArgs();
                scanErrArgs.m_nErr = (Int64)ScanError.SCAN_ERR_INIT_FAILED;
                scanErrArgs.m_strError = "Initialize Error: " + ex.Message;
                WebScanCaptureMain.OnScanError(this, scanErrArgs);

                InitializeCompleteEventArgs eventArgs = new InitializeCompleteEventArgs();
                eventArgs.m_bSuccess = false;
                eventArgs.m_strInitReqStat = "Initialize Error: " + ex.Message;
                WebScanCaptureMain.OnInitializeComplete(this, eventArgs);

                Close();
            }
        }

        /// <summary>
        /// Success here only means the source was enabled; the images arrive later and
        /// asynchronously through ReportImage.
        /// </summary>
        public void StartScan()
        {
            try
            {
                // A new scan always starts with a front image, so a pair left unfinished by an
                // earlier scan is not completed by this one.
                isFrontImg = true;
                 
                String szStatus = "";
                // The form's window handle is passed as the last comma-separated field of the
                // value string.
                string szCapValue = "0,0," + Handle;
                TWAINCSToolkit.STS sts = twainToolkit.Send("DG_CONTROL",
                                        "DAT_USERINTERFACE",
                                        "MSG_ENABLEDS",
                                        ref szCapValue,
                                        ref szStatus);
                if (sts != TWAINCSToolkit.STS.SUCCESS)
                {
                    StartScanCompleteEventArgs args0 = new StartScanCompleteEventArgs();
                    args0.m_bSuccess = false;
                    args0.m_strStartFeedInitStat = "Failed to start feeding: sts=" + sts.ToString() + " -- szStatus=" + szStatus;
                    WebScanCaptureMain.OnStartScanComplete(this, args0);
                }
                else
                {
                    StartScanCompleteEventArgs args0 = new StartScanCompleteEventArgs();
                    args0.m_bSuccess = true;
                    args0.m_strStartFeedInitStat = "Start Scan routine completed successfully.";
                    WebScanCaptureMain.OnStartScanComplete(this, args0);
                }
            }
            catch (Exception ex)
            {
                StartScanCompleteEventArgs args0 = new StartScanCompleteEventArgs();
                args0.m_bSuccess = false;
                args0.m_strStartFeedInitStat = "Failed to start feeding: " + ex.Message;
                WebScanCaptureMain.OnStartScanComplete(this, args0);                
            }
        }

        /// <summary>
        /// Ends the toolkit's scanning session; Init must have created the toolkit first.
        /// </summary>
        public void StopScan()
        {
            twainToolkit.StopSession();
        }

        /// <summary>
        /// Flags the close as a requested shutdown, so FormClosing reports ShutdownComplete after
        /// teardown.
        /// </summary>
        public void Shutdown()
        {
            shutdownCalled = true;
            Close();
        }

        #region Delegate Functions
        /// <summary>
        /// Matches the toolkit's RunInUiThreadDelegate; from another thread it calls itself through
        /// Invoke, which waits until the nested call has run the action on the form's thread.
        /// </summary>
        public static void RunInUiThread(object a_object, Action a_action)
        {
            Control form = (Control)a_object;
            if (form.InvokeRequired)
            {
                form.Invoke(new TWAINCSToolkit.RunInUiThreadDelegate(RunInUiThread), a_object, a_action);
            }
            else
            {
                a_action();
            }
        }

        /// <summary>
        /// Called by the toolkit for each transfer; the returned message tells the toolkit how to
        /// continue, RESET while closing and ENDXFER otherwise.
        /// </summary>
        private TWAINCSToolkit.MSG ReportImage(string szTag, string szDg, string szDat, string szMsg, TWAINCSToolkit.STS sts, Bitmap bitmap, string szFile, string szTwimageinfo, byte[] abImage, int iImageOffset)
        {
            if (isClosing)
            {
                return TWAINCSToolkit.MSG.RESET;
            }

            // From a worker thread the same arguments are queued to the form's thread with
            // BeginInvoke and ENDXFER is returned at once, so the actual image handling happens in
            // the queued call.
            if (InvokeRequired)
            {
                MethodInvoker invoker = null;
                if (this.InvokeRequired && invoker == null) { invoker = delegate { ReportImage(szTag, szDg, szDat, szMsg, sts, bitmap, szFile, szTwimageinfo, abImage, iImageOffset); }; }
                BeginInvoke(invoker);

                return TWAINCSToolkit.MSG.ENDXFER;
            }

            // A null bitmap marks the end of the session rather than an image; a non-success
            // status is shown to the user.
            if (bitmap == null)
            {
                if (sts != TWAINCSToolkit.STS.SUCCESS)
                {
                    MessageBox.Show("End of session status: " + sts);
                }

                return TWAINCSToolkit.MSG.ENDXFER;
            }

            // Images are expected to alternate front then back; the item event is raised only
            // after the back image, so a session yielding a single image leaves its item in the
            // list without raising it.
            if (isFrontImg)
            {
                ++itemNum;

                ScanItemReadyEventArgs args = new ScanItemReadyEventArgs();
                args.m_nItemNum = itemNum;
                // The first item already adds one increment to the start; for example, with start
                // 100 and increment 2, items 1, 2 and 3 get 100+2=102, 104 and 106.
                args.m_nSequenceNum = initMsg.m_seqStart + (itemNum * initMsg.m_nSequenceIncrement);
                args.m_strMicrLine = "";
                args.m_pBWFrontImgBuf = BmpToByteArray(bitmap);

                itemArgsList.Add(args);

                isFrontImg = false;
            }
            else
            {
                // The back image is added to the most recent front entry, and the entry is written
                // back so that the list holds the completed item.
                ScanItemReadyEventArgs args = itemArgsList[itemArgsList.Count - 1];
                args.m_pBWBackImgBuf = BmpToByteArray(bitmap);
                itemArgsList[itemArgsList.Count - 1] = args;

                WebScanCaptureMain.OnScanItemReady(this, args);

                isFrontImg = true;
            }

            return TWAINCSToolkit.MSG.ENDXFER;
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Encodes the image as PNG when the Init request's reformat flag is true, otherwise as
        /// TIFF; any encoding failure returns null, so an item's image buffer can be null.
        /// </summary>
        byte[] BmpToByteArray(Image image)
        {
            try
            {
                ImageFormat imgFormat;
                if (initMsg.m_reformatBool)
                {
                    imgFormat = ImageFormat.Png;
                }
                else
                {
                    imgFormat = ImageFormat.Tiff;
                }

                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, imgFormat);
                    return ms.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
