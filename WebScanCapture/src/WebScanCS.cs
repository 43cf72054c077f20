/*
 * Runs a tray-only Windows Forms app that hosts a local HTTPS OWIN endpoint and relays scanner
 * commands between a hub and the capture back ends. The command methods InitScanner,
 * GetScannerInfo, StartCapture, StopCapture and ShutDownScanner branch on the scanner type that
 * InitScanner stores. Five types go to per-type forms held in fields, and every other type goes to
 * the shared WebScanCaptureMain instance. Results come back through the wscMain_* handlers, which
 * write a log line and forward a response message to static WebScanServiceHub methods; the command
 * methods call the same handlers directly for requests they answer themselves or that fail.
 * Alongside this, timers prune old log files and poll an update server whose address comes from an
 * encrypted config file, and a downloaded installer runs only after its Authenticode signature and
 * signer thumbprint both pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.Xml;
using Microsoft.Owin.Hosting;
using WebScanCaptureLib;
using System.ComponentModel;
using System.Security.Principal;
using System.Runtime.InteropServices;

namespace WebScanCapture
{
    /// <summary>
    /// The form stays minimized and out of the taskbar, so the user works only through the tray
    /// icon's context menu.
    /// </summary>
    public class WebScanCS : Form
    {
        /// <summary>
        /// Built once from Application.StartupPath when the class is first used; Load applies
        /// discLogoPath to both the form and the tray icon, while SetNotifyLogo builds its own
        /// paths.
        /// </summary>
        public static string connLogoPath = Application.StartupPath + "\\images\\LightLogo.ico";
        public static string discLogoPath = Application.StartupPath + "\\images\\DarkLogo.ico";

        /// <summary>
        /// Version parts of this build, read in Load and compared part by part against the server
        /// version in UpdateCheck. wsAssemblyNum joins only major, minor and build (for example
        /// 2.3.5) and appears in the title, in balloon titles and in hub responses.
        /// </summary>
        private int majInt;
        private int minInt;
        private int buildInt;
        private int revInt;
        private string wsAssemblyNum;

        /// <summary>
        /// Created in Load after the HTTPS host starts; it handles every scanner type other than
        /// the five form-backed ones.
        /// </summary>
        public WebScanCaptureMain wscMain;
        private WebScanSettingsForm wsSettings;
        private AboutForm aboutForm;
        /// <summary>
        /// Request from the last InitScanner call. Every later command branches on its
        /// m_scannerType, so before InitScanner has run those methods dereference null, land in
        /// their catch blocks and report a failure to the hub.
        /// </summary>
        private InitReqMessage initMsg;
        /// <summary>
        /// One form per locally handled scanner type. InitScanner creates it, GetScannerInfo reads
        /// its make and model strings, and ShutDownScanner closes it and clears the field, except
        /// for the DLM form, which gets Shutdown called on it instead.
        /// </summary>
        private WebScanTwainUI wsTwainUI;
        private WebScanTwainDLM wsTwainDLM;
        private WebScanTwainFXD wsTwainFXD;
        private WebScanImportForm wsImportForm;
        private WebScanWiaFXD wsWiaFXD;

        /// <summary>
        /// Starts as the base update address from update.xml, made to end in '/', and then has
        /// version.html appended. After SetUpdateURL it is therefore the address UpdateCheck
        /// downloads the version string from.
        /// </summary>
        private string updateUrlRoot;
        /// <summary>
        /// A single client serves both the version check and the installer download; it is null
        /// whenever the updater is switched off.
        /// </summary>
        private WebClient webClient;
        /// <summary>
        /// targetName is the installer URL (base address plus installerName), and locationName is
        /// the local path under CommonApplicationData's Update folder where DownloadFileAsync saves
        /// the file. Both are empty when update.xml gives no address.
        /// </summary>
        private string targetName;
        private string locationName;
        /// <summary>
        /// Set only by the Check For Updates menu item, so that UpdateCheck confirms an up-to-date
        /// result with a message box after a manual check. Timer-driven checks leave it false and
        /// stay silent, and it is reset only in the up-to-date branch.
        /// </summary>
        private bool chkUpdateClickBool;
        /// <summary>
        /// Holds the accepted signer thumbprints, filled in Load; WebClient_DownloadComplete runs
        /// an installer only if its signing certificate's thumbprint equals one entry exactly.
        /// </summary>
        private List<string> welsavoCertThumbs;

        private IContainer components;
        private Timer logCleanTimer;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Timer updateTimer;
        private ToolStripSeparator sepToolStripMenuItem;
        private ToolStripMenuItem installUpdatesToolStripMenuItem;
        private ToolStripMenuItem updateProgressToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem updateErrorToolStripMenuItem;

        /// <summary>
        /// Empty until the first WriteLogEntry call, which picks a new tick-stamped file name;
        /// every later entry in this run appends to that same file.
        /// </summary>
        public string logFilePath = "";
        /// <summary>
        /// Joined to both the update base address and the local Update folder, so the server must
        /// publish the installer under exactly this name.
        /// </summary>
        String installerName = "WebScanCapture_Setup.msi";

        /// <summary>
        /// The handlers subscribe to static events on WebScanCaptureMain, so they are in place
        /// before Load creates the wscMain instance and receive events raised by any instance.
        /// </summary>
        public WebScanCS()
        {
            InitializeComponent();

            WebScanCaptureMain.InitializeCompleteEvent += wscMain_InitializeCompleteEvent;
            WebScanCaptureMain.ScannerInfoReadyEvent += wscMain_ScannerInfoReadyEvent;
            WebScanCaptureMain.StartScanCompleteEvent += wscMain_StartScanCompleteEvent;
            WebScanCaptureMain.StopScanCompleteEvent += wscMain_StopScanCompleteEvent;
            WebScanCaptureMain.ShutdownCompleteEvent += wscMain_ShutdownCompleteEvent;
            WebScanCaptureMain.ScanItemReadyEvent += wscMain_ScanItemReadyEvent;
            WebScanCaptureMain.ScanErrorEvent += wscMain_ScanErrorEvent;
            WebScanCaptureMain.WriteLogEvent += wscMain_WriteLogEvent;
        }

        /// <summary>
        /// GetProcessesByName counts this process too, so a length above 1 means another copy is
        /// running, and this one closes. Otherwise the order of steps matters:
        /// GlobalObjects.webScanCS is set before the HTTPS host starts, and the version fields are
        /// filled before SetUpdater, whose first UpdateCheck compares against them.
        /// </summary>
        private void WebScanCS_Load(object sender, EventArgs e)
        {
            try
            {
                Process[] ap = Process.GetProcessesByName("WebScanCapture");

                if(ap.Length > 1)
                {
                    MessageBox.Show("WebScan Load Exception: Another instance of WebScan is already running.  Ensure that WebScan has been closed by all other users and try again.");
                    Close();
                }
                else
                {
                    //Initialize valid certificate thumbprints for updating
                    welsavoCertThumbs = new List<string>();
                    // Only the certificate side is upper-cased during comparison, so entries must
                    // be stored in upper case, as they are here.
                    welsavoCertThumbs.Add("56EF42C47FA43BFCE912B209A6EC83A4B6028121");//WELSAVO Code Signing Certificate
                    welsavoCertThumbs.Add("EC51E579D6F50678FCF00FA5595B7C5586800529");//WELSAVO Test Signing Cert

                    // Assigned before WebApp.Start, so it is already set when the host begins
                    // serving requests.
                    GlobalObjects.webScanCS = this;

                    string url = "https://127.0.0.1:58080/";
                    WebApp.Start<WebScanCapture.Startup>(url);

                    wscMain = new WebScanCaptureMain();

                    // Major, minor and build come from the executing assembly and the revision
                    // from the entry assembly; only the first three make up wsAssemblyNum.
                    majInt = Assembly.GetExecutingAssembly().GetName().Version.Major;
                    minInt = Assembly.GetExecutingAssembly().GetName().Version.Minor;
                    buildInt = Assembly.GetExecutingAssembly().GetName().Version.Build;
                    revInt = Assembly.GetEntryAssembly().GetName().Version.Revision;
                    wsAssemblyNum = majInt + "." + minInt + "." + buildInt;

                    this.Text = "WebScan (version " + wsAssemblyNum + ")";

                    Icon = new Icon(discLogoPath);

                    notifyIcon1.Icon = new Icon(discLogoPath);
                    notifyIcon1.ShowBalloonTip(1000, "WebScan " + wsAssemblyNum, "WebScan started.  Waiting for connection...", ToolTipIcon.None);

                    // From here on the log clean timer ticks every 10 minutes; the interval is set
                    // in InitializeComponent.
                    logCleanTimer.Enabled = true;
                    SetUpdater();
                }
            }
            catch (Exception exc)
            {
                // Any startup failure, such as the port failing to bind or an icon file failing to
                // load, shows the message together with its inner exception. The form then closes,
                // and FormClosing ends the application.
                MessageBox.Show("WebScan Load Exception: " + exc.Message + "  " + (exc.InnerException != null ? exc.InnerException.Message : ""));
                Close();
            }
        }

        /// <summary>
        /// A right-click shows the menu at the cursor, and BringToFront and Focus put the menu
        /// above other windows so that it takes input.
        /// </summary>
        private void notifyIcon1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(MousePosition);
                    contextMenuStrip1.BringToFront();
                    contextMenuStrip1.Focus();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Notify Icon Click Exception: " + exc.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts the separate log viewer executable from the startup folder; if the file is
        /// missing, the error shows up as the exception message below.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process logViewerProcess = new Process()
                {
                    StartInfo = new ProcessStartInfo()
                    {
                        FileName = Application.StartupPath + "\\WebScanCaptureLogView.exe"
                    }
                };

                logViewerProcess.Start();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Open Click Exception: " + exc.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Close runs WebScanCS_FormClosing, which calls Application.Exit and ends the process's
        /// message loop.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch(Exception exc)
            {
                MessageBox.Show("Exit Click Exception: " + exc.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps at most one settings window. A new form is built when none exists or the last one
        /// was closed and disposed; otherwise the open one is restored from minimized and focused.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (wsSettings == null)
                {
                    wsSettings = new WebScanSettingsForm(this);
                    wsSettings.Show();
                    wsSettings.Focus();
                }
                else if (wsSettings.IsDisposed)
                {
                    wsSettings = new WebScanSettingsForm(this);
                    wsSettings.Show();
                    wsSettings.Focus();
                }
                else
                {
                    wsSettings.WindowState = FormWindowState.Normal;
                    wsSettings.Focus();
                }
            }
            catch(Exception exc)
            {
                MessageBox.Show("Settings Click Exception: " + exc.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same single-instance pattern as the settings window; the form receives the
        /// major.minor.build text.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (aboutForm == null)
                {
                    aboutForm = new AboutForm(wsAssemblyNum);
                    aboutForm.Show();
                    aboutForm.Focus();
                }
                else if (aboutForm.IsDisposed)
                {
                    aboutForm = new AboutForm(wsAssemblyNum);
                    aboutForm.Show();
                    aboutForm.Focus();
                }
                else
                {
                    aboutForm.WindowState = FormWindowState.Normal;
                    aboutForm.Focus();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("About Click Exception: " + exc.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Application.Exit closes every open form, the per-scanner forms included, and ends the
        /// message loop.
        /// </summary>
        private void WebScanCS_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                notifyIcon1 = null;

                Application.Exit();
            }
            catch(Exception exc)
            {
                MessageBox.Show("Form Closing Exception: " + exc.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fires every 10 minutes, but CleanLogs skips its work while the hub is connected.
        /// </summary>
        private void logCleanTimer_Tick(object sender, EventArgs e)
        {
            CleanLogs();
        }

        /// <summary>
        /// Shows the green icon when connected and the dark icon otherwise; each call loads the
        /// icon file from disk again.
        /// </summary>
        public void SetNotifyLogo(bool connectedBool)
        {
            try
            {
                // The hub calls this from its own thread; the tray icon is painted on the form's.
                if (this.InvokeRequired)
                {
                    // Invoke blocks the calling thread until the UI thread has run the same call,
                    // and the return keeps the off-thread pass from touching the icon.
                    this.Invoke(new Action<bool>(SetNotifyLogo), new object[] { connectedBool });
                    return;
                }

                if (connectedBool)
                {
                    notifyIcon1.Icon = new Icon(Application.StartupPath + "\\images\\GreenLogo.ico");
                }
                else
                {
                    notifyIcon1.Icon = new Icon(Application.StartupPath + "\\images\\DarkLogo.ico");
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("StartLogoTimer() Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Marshalled to the UI thread the same way as SetNotifyLogo; the balloon title always
        /// carries the major.minor.build version.
        /// </summary>
        public void ShowNotifyTooltip(String msg, ToolTipIcon ttIcon)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<String, ToolTipIcon>(ShowNotifyTooltip), new object[] { msg, ttIcon });
                    return;
                }

                notifyIcon1.ShowBalloonTip(500, "WebScan " + wsAssemblyNum, msg, ttIcon);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ShowNotifyTooltip() Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Picks the log file lazily. On the first call of a run it creates the log folder, names
        /// the file log_ plus DateTime.Now.Ticks plus .txt and creates it empty. CleanLogs later
        /// reads that tick count back out of the name to judge the file's age.
        /// </summary>
        public void WriteLogEntry(DateTime dtArg, String msg, int category)
        {
            try
            {
                if (logFilePath == "")
                {
                    if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\log"))
                    {
                        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\log");
                    }

                    logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\log\\log_" + DateTime.Now.Ticks + ".txt";

                    // Opening and disposing a writer creates the empty file.
                    using (StreamWriter sw = new StreamWriter(logFilePath, true))
                    {
                       
                    }
                }

                // Each entry opens, appends to and closes the file, so nothing stays open between
                // calls, and a deleted file is recreated by the append-mode writer.
                using (StreamWriter sw = new StreamWriter(logFilePath, true))
                {
                    // Writes one line per entry with a fixed MM/dd/yyyy HH:mm:ss.fff time stamp.
                    // Callers in this file use category 1 for errors and 3 through 8 for init,
                    // info, start, stop, shutdown and scanned items.
                    sw.WriteLine("<line><cat>" + category + "</cat><dt>" + dtArg.ToString("MM/dd/yyyy HH:mm:ss.fff") + "</dt><msg>" + msg + "</msg></line>");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("WriteLogEntry() Exception: " + e.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the request first so the later commands can branch on it, then either opens the
        /// form for a locally handled type or passes the request to wscMain. On success this method
        /// sends no completion itself; the only completion it sends is the failure reply in the
        /// catch block.
        /// </summary>
        public void InitScanner(InitReqMessage msg)
        {
            try
            {
                String msgStr = "WebScanCS received InitScan() call from WebScanHub.  Sending to WebScanCaptureMain.";
                WriteLogEntry(DateTime.Now, msgStr, 3);
                
                initMsg = msg;

                // Types 13, 14, 15, 16 and 19 are handled by forms in this process; within this
                // block, only 19 reaches the final else.
                if (initMsg.m_scannerType == 13 || initMsg.m_scannerType == 14 || initMsg.m_scannerType == 15 || initMsg.m_scannerType == 16 || initMsg.m_scannerType == 19)
                {
                    if (initMsg.m_scannerType == 13)//Browser UI
                    {
                        wsTwainUI = new WebScanTwainUI(msg);
                        wsTwainUI.Show();
                        wsTwainUI.Focus();
                    }
                    else if(initMsg.m_scannerType == 14)//Browser DLM
                    {
                        wsTwainDLM = new WebScanTwainDLM();
                        wsTwainDLM.Show();
                        wsTwainDLM.Focus();
                        // The DLM form is shown before Init receives the request, unlike the other
                        // forms, which take the request in their constructors.
                        wsTwainDLM.Init(msg);
                    }
                    else if(initMsg.m_scannerType == 15)//Browser FXD
                    {
                        wsTwainFXD = new WebScanTwainFXD(msg);
                        wsTwainFXD.Show();
                        wsTwainFXD.Focus();
                    }
                    else if (initMsg.m_scannerType == 16)//Browser Import Image
                    {
                        wsImportForm = new WebScanImportForm(msg);
                        wsImportForm.Show();
                        wsImportForm.Focus();
                    }
                    else//Browser WIA-FXD
                    {
                        wsWiaFXD = new WebScanWiaFXD(msg);
                        wsWiaFXD.Show();
                        wsWiaFXD.Focus();
                    }
                }
                else
                {
                    // Any other type, including unknown values, goes to wscMain; the static events
                    // subscribed in the constructor are the path back from it.
                    wscMain.InitializeScanner(msg);
                }
                
            }
            catch (Exception exc)
            {
                //report error to Log Viewer and to WebScanHub
                //return initializeCompleteMessage to WebScanHub initialized call with success = false
                String errorStr = "InititializeScan error:\n\n" + exc.Message;

                // The error event is raised before the failed completion, so the hub receives the
                // init error code first and then an unsuccessful initialize reply carrying the
                // same text.
                ScanErrorEventArgs se_e = new ScanErrorEventArgs();
                se_e.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_INITIALIZE;
                se_e.m_strError = errorStr;
                wscMain_ScanErrorEvent(this, se_e);

                InitializeCompleteEventArgs ice_e = new InitializeCompleteEventArgs();
                ice_e.m_bSuccess = false;
                ice_e.m_strInitReqStat = errorStr;

                wscMain_InitializeCompleteEvent(this, ice_e);
            }
        }
        
        /// <summary>
        /// 
        /// Initialize Complete Event Handler
        /// Generates the initializeCompleteMessage object to be passed to WebScanHub initialized()
        /// Invoked by the InitializeCompleteEvent delegate
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wscMain_InitializeCompleteEvent(object sender, InitializeCompleteEventArgs e)
        {
            // Copies the success flag and status text into an InitRespMessage. A failure in the
            // hub call is only logged at category 1 and never rethrown, so callers such as the
            // catch in InitScanner are not re-entered.
            try
            {
                String msg = "WebScanCS received InitScanComplete() msg from WebScanCaptureMain.  Sending to WebScanHub.";
                WriteLogEntry(DateTime.Now, msg, 3);
                WebScanServiceHub.Initialized(new InitRespMessage()
                {
                    m_bSuccess = e.m_bSuccess,
                    m_strInitReqStat = e.m_strInitReqStat
                });
            }
            catch (Exception exc)
            {
                WriteLogEntry(DateTime.Now, "Exception at Initialize Complete Event: " + exc.Message, 1);
            }
        }
        
        /// <summary>
        /// 
        /// Request Scanner Info
        /// Receives command from WebScanHub to retrieve the scanner information
        /// For Twain UI consumers, uses SetTwainProperties to get the make, model number, and serial num.  
        /// For all others uses wscMain GetScannerInfo()
        /// 
        /// </summary>
        public void GetScannerInfo()
        {
            // Form-backed types are answered at once from the strings their forms hold, passed
            // straight to the ready handler. Import Image reports success with N/A in every field.
            // Reading a form's fields after ShutDownScanner has cleared it throws and falls
            // through to the catch below.
            try
            {
                String msg = "WebScanCS received GetScannerInfo() call from WebScanHub.  Sending to WebScanCaptureMain.";
                WriteLogEntry(DateTime.Now, msg, 4);

                if (initMsg.m_scannerType == 13 || initMsg.m_scannerType == 14 || initMsg.m_scannerType == 15 || initMsg.m_scannerType == 16 || initMsg.m_scannerType == 19)
                {
                    if (initMsg.m_scannerType == 13)//Browser UI
                    {
                        ScannerInfoReadyEventArgs sire_e = new ScannerInfoReadyEventArgs();
                        sire_e.m_bSuccess = true;
                        sire_e.m_strScanInfoReqStat = "Scanner info retrieved successfully.";
                        sire_e.m_strMake = wsTwainUI.makeString;
                        sire_e.m_nModelNum = wsTwainUI.modelString;
                        sire_e.m_strSerialNum = wsTwainUI.snString;
                        sire_e.m_strApiVersion = wsTwainUI.apiVerString;
                        sire_e.m_strRelease = wsTwainUI.releaseVerString;
                        sire_e.m_strOsVersion = wsTwainUI.osVerString;

                        wscMain_ScannerInfoReadyEvent(this, sire_e);
                    }
                    else if(initMsg.m_scannerType == 14)//Browser DLM
                    {
                        ScannerInfoReadyEventArgs sire_e = new ScannerInfoReadyEventArgs();
                        sire_e.m_bSuccess = true;
                        sire_e.m_strScanInfoReqStat = "Scanner info retrieved successfully.";
                        sire_e.m_strMake = wsTwainDLM.makeString;
                        sire_e.m_nModelNum = wsTwainDLM.modelString;
                        sire_e.m_strSerialNum = wsTwainDLM.snString;
                        sire_e.m_strApiVersion = wsTwainDLM.apiVerString;
                        sire_e.m_strRelease = wsTwainDLM.releaseVerString;
                        sire_e.m_strOsVersion = wsTwainDLM.osVerString;

                        wscMain_ScannerInfoReadyEvent(this, sire_e);
                    }
                    else if(initMsg.m_scannerType == 15)//Browser FXD
                    {
                        ScannerInfoReadyEventArgs sire_e = new ScannerInfoReadyEventArgs();
                        sire_e.m_bSuccess = true;
                        sire_e.m_strScanInfoReqStat = "Scanner info retrieved successfully.";
                        sire_e.m_strMake = wsTwainFXD.makeString;
                        sire_e.m_nModelNum = wsTwainFXD.modelString;
                        sire_e.m_strSerialNum = wsTwainFXD.snString;
                        sire_e.m_strApiVersion = wsTwainFXD.apiVerString;
                        sire_e.m_strRelease = wsTwainFXD.releaseVerString;
                        sire_e.m_strOsVersion = wsTwainFXD.osVerString;

                        wscMain_ScannerInfoReadyEvent(this, sire_e);
                    }
                    else if (initMsg.m_scannerType == 16)//Browser Import Image
                    {
                        ScannerInfoReadyEventArgs sire_e = new ScannerInfoReadyEventArgs();
                        sire_e.m_bSuccess = true;
                        sire_e.m_strScanInfoReqStat = "Request not supported with this interface type.";
                        sire_e.m_strMake = "N/A";
                        sire_e.m_nModelNum = "N/A";
                        sire_e.m_strSerialNum = "N/A";
                        sire_e.m_strApiVersion = "N/A";
                        sire_e.m_strRelease = "N/A";
                        sire_e.m_strOsVersion = "N/A";

                        wscMain_ScannerInfoReadyEvent(this, sire_e);
                    }
                    else//Browser WIA-FXD
                    {
                        ScannerInfoReadyEventArgs sire_e = new ScannerInfoReadyEventArgs();
                        sire_e.m_bSuccess = true;
                        sire_e.m_strScanInfoReqStat = "Scanner info retrieved successfully.";
                        sire_e.m_strMake = wsWiaFXD.makeString;
                        sire_e.m_nModelNum = wsWiaFXD.modelString;
                        sire_e.m_strSerialNum = wsWiaFXD.snString;
                        sire_e.m_strApiVersion = wsWiaFXD.apiVerString;
                        sire_e.m_strRelease = wsWiaFXD.releaseVerString;
                        sire_e.m_strOsVersion = wsWiaFXD.osVerString;

                        wscMain_ScannerInfoReadyEvent(this, sire_e);
                    }
                }
                else
                {
                    // Nothing is returned here; the subscribed ScannerInfoReadyEvent handler is
                    // the path back for the reply from wscMain.
                    wscMain.GetScannerInfo();
                }                
            }
            catch (Exception exc)
            {
                String errString = "WebScanCS failed to Get Scanner Info: " + exc.Message;

                ScanErrorEventArgs se_e = new ScanErrorEventArgs();
                se_e.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_GET_SCAN_INFO;
                se_e.m_strError = errString;
                wscMain_ScanErrorEvent(this, se_e);

                // The failure reply still fills every string with N/A, so on this path the hub
                // message carries no null fields.
                ScannerInfoReadyEventArgs sire_e = new ScannerInfoReadyEventArgs();
                sire_e.m_bSuccess = false;
                sire_e.m_strScanInfoReqStat = errString;
                sire_e.m_strMake = "N/A";
                sire_e.m_nModelNum = "N/A";
                sire_e.m_strSerialNum = "N/A";
                sire_e.m_strApiVersion = "N/A";
                sire_e.m_strRelease = "N/A";
                sire_e.m_strOsVersion = "N/A";

                wscMain_ScannerInfoReadyEvent(this, sire_e);
            }
        }

        /// <summary>
        /// 
        /// Scan Info Ready Event Handler
        /// Generates the scanInfoRespMessage object to be passed back to WebScanHub to get_ScannerInfo()
        /// Invoked by the ScannerInfoReadyEvent delegate
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wscMain_ScannerInfoReadyEvent(object sender, ScannerInfoReadyEventArgs e)
        {
            // Adds this app's major.minor.build version as m_strWsVersion, so the hub learns both
            // the scanner's versions and WebScan's own in one reply.
            try
            {
                String msg = "WebScanCS received ScanInfoRetrieved() msg from WebScanCaptureMain.  Sending to WebScanHub.";
                WriteLogEntry(DateTime.Now, msg, 4);

                WebScanServiceHub.ScanInfoRetrieved(new ScanInfoRespMessage()
                {
                    m_bSuccess = e.m_bSuccess,
                    m_strScanInfoReqStat = e.m_strScanInfoReqStat,
                    m_strMake = e.m_strMake,
                    m_nModelNum = e.m_nModelNum,
                    m_strSerialNum = e.m_strSerialNum,
                    m_strApiVersion = e.m_strApiVersion,
                    m_strRelease = e.m_strRelease,
                    m_strOsVersion = e.m_strOsVersion,
                    m_strWsVersion = wsAssemblyNum
                });
            }
            catch (Exception exc)
            {
                WriteLogEntry(DateTime.Now, "Exception at Scanner Info Ready Event: " + exc.Message, 1);
            }
        }

        /// <summary>
        /// 
        /// Start Capture
        /// Sends the command to WebScanCaptureMain StartScanner()
        /// 
        /// </summary>
        public void StartCapture()
        {
            // Only the DLM type and the wscMain types actually start a feed. The other form types
            // reply at once with success and a "skipped" status, while for DLM this method itself
            // sends no reply.
            try
            {
                String msg = "WebScanCS received StartFeed() call from WebScanHub.  Sending to WebScanCaptureMain.";
                WriteLogEntry(DateTime.Now, msg, 5);

                if( initMsg.m_scannerType == 13 || initMsg.m_scannerType == 14 || initMsg.m_scannerType == 15 || initMsg.m_scannerType == 16 || initMsg.m_scannerType == 19)
                {
                    if (initMsg.m_scannerType == 13)//Browser UI
                    {
                        StartScanCompleteEventArgs sce_e = new StartScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strStartFeedInitStat = "Start call skipped.  StartFeed not supported with this interface type.";
                        wscMain_StartScanCompleteEvent(this, sce_e);
                    }
                    else if(initMsg.m_scannerType == 14)//Browser DLM
                    {
                        // StartScan is marshalled onto the DLM form's own thread when called from
                        // elsewhere. TwainCloseDelegate is a parameterless void delegate, so it
                        // fits StartScan as well as Close.
                        if(wsTwainDLM.InvokeRequired)
                        {
                            wsTwainDLM.Invoke(new TwainCloseDelegate(wsTwainDLM.StartScan), new object[] { });
                        }
                        else
                        {
                            wsTwainDLM.StartScan();
                        }
                    }
                    else if(initMsg.m_scannerType == 15)//Browser FXD
                    {
                        StartScanCompleteEventArgs sce_e = new StartScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strStartFeedInitStat = "Start call skipped.  StartFeed not supported with this interface type.";
                        wscMain_StartScanCompleteEvent(this, sce_e);
                    }
                    else if(initMsg.m_scannerType == 16)//Browser Import Image
                    {
                        StartScanCompleteEventArgs sce_e = new StartScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strStartFeedInitStat = "Start call skipped.  StartFeed not supported with this interface type.";
                        wscMain_StartScanCompleteEvent(this, sce_e);
                    }
                    else//Browser WIA-FXD
                    {
                        StartScanCompleteEventArgs sce_e = new StartScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strStartFeedInitStat = "Start call skipped.  StartFeed not supported with this interface type.";
                        wscMain_StartScanCompleteEvent(this, sce_e);
                    }
                }
                else
                { 
                    wscMain.StartScanner();
                }
            }
            catch (Exception exc)
            {
                // Uses the same error-then-failed-reply order as InitScanner's catch, with the
                // start-feed error code.
                String errStr = "WebScanCS failed to Start Capture: " + exc.Message;

                ScanErrorEventArgs se_e = new ScanErrorEventArgs();
                se_e.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_START_FEED;
                se_e.m_strError = errStr;
                wscMain_ScanErrorEvent(this, se_e);

                StartScanCompleteEventArgs sce_e = new StartScanCompleteEventArgs();
                sce_e.m_bSuccess = false;
                sce_e.m_strStartFeedInitStat = errStr;

                wscMain_StartScanCompleteEvent(this, sce_e);
            }
        }

        /// <summary>
        /// 
        /// Start Scan Complete Event Handler
        /// Generates the startScanRespMessage object to be passed to WebScanHub startFeedInitialized()
        /// Invoked by the StartScanCompleteEvent delegate
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wscMain_StartScanCompleteEvent(object sender, StartScanCompleteEventArgs e)
        {
            // Forwards the flag and status to StartFeedInitialized; hub failures are logged at
            // category 1 and swallowed.
            try
            {
                String msg = "WebScanCS received StartFeedInitialized() msg from WebScanCaptureMain.  Sending to WebScanHub.";
                WriteLogEntry(DateTime.Now, msg, 5);

                WebScanServiceHub.StartFeedInitialized(new StartScanRespMessage()
                {
                    m_bSuccess = e.m_bSuccess,
                    m_strStartFeedInitStat = e.m_strStartFeedInitStat
                });
            }
            catch (Exception exc)
            {
                WriteLogEntry(DateTime.Now, "Exception at Start Scan Complete Event: " + exc.Message, 1);
            }
        }

        /// <summary>
        /// 
        /// Stop Capture
        /// Sends the command to WebScanCaptureMain StopScanner()
        /// 
        /// </summary>
        public void StopCapture()
        {
            // Every form-backed type, DLM included, is answered at once with success and a
            // "skipped" status; only wscMain types actually stop a feed.
            try
            {
                String msg = "WebScanCS received StopFeed() call from WebScanHub.  Sending to WebScanCaptureMain.";
                WriteLogEntry(DateTime.Now, msg, 6);

                if (initMsg.m_scannerType == 13 || initMsg.m_scannerType == 14 || initMsg.m_scannerType == 15 || initMsg.m_scannerType == 16 || initMsg.m_scannerType == 19)
                {
                    if (initMsg.m_scannerType == 13)//Browser UI
                    {
                        StopScanCompleteEventArgs sce_e = new StopScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strTrkStopStat = "Stop call skipped.  StopFeed not supported with this interface type.";

                        wscMain_StopScanCompleteEvent(this, sce_e);
                    }
                    else if(initMsg.m_scannerType == 14)//Browser DLM
                    {
                        StopScanCompleteEventArgs sce_e = new StopScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strTrkStopStat = "Stop call skipped.  StopFeed not supported with this interface type.";
                        wscMain_StopScanCompleteEvent(this, sce_e);
                    }
                    else if(initMsg.m_scannerType == 15)//Browser FXD
                    {
                        StopScanCompleteEventArgs sce_e = new StopScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strTrkStopStat = "Stop call skipped.  StopFeed not supported with this interface type.";
                        wscMain_StopScanCompleteEvent(this, sce_e);
                    }
                    else if(initMsg.m_scannerType == 16)//Browser Import Image
                    {
                        StopScanCompleteEventArgs sce_e = new StopScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strTrkStopStat = "Stop call skipped.  StopFeed not supported with this interface type.";
                        wscMain_StopScanCompleteEvent(this, sce_e);
                    }
                    else//Browser WIA-FXD
                    {
                        StopScanCompleteEventArgs sce_e = new StopScanCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strTrkStopStat = "Stop call skipped.  StopFeed not supported with this interface type.";
                        wscMain_StopScanCompleteEvent(this, sce_e);
                    }
                }
                else
                {
                    // wscMain's reply is expected through StopScanCompleteEvent, which this class
                    // subscribed to in the constructor.
                    wscMain.StopScanner();
                }
            }
            catch (Exception exc)
            {
                // Sends the stop-feed error code first, then an unsuccessful stop reply with the
                // same text.
                String errStr = "WebScanCS failed to Stop Capture: " + exc.Message;

                ScanErrorEventArgs se_e = new ScanErrorEventArgs();
                se_e.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_STOP_FEED;
                se_e.m_strError = errStr;
                wscMain_ScanErrorEvent(this, se_e);

                StopScanCompleteEventArgs sce_e = new StopScanCompleteEventArgs();
                sce_e.m_bSuccess = false;
                sce_e.m_strTrkStopStat = errStr;
                wscMain_StopScanCompleteEvent(this, sce_e);
            }
        }

        /// <summary>
        /// 
        /// Stop Scan Complete Event Handler
        /// Generates the stopScanRespMessage object to be passed to WebScanHub trackStopped()
        /// Invoked by the StopScanCompleteEvent delegate
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wscMain_StopScanCompleteEvent(object sender, StopScanCompleteEventArgs e)
        {
            // Forwards through TrackStopped; like the other relay handlers, it logs hub errors and
            // swallows them.
            try
            {
                String msg = "WebScanCS received StopFeedComplete() msg from WebScanCaptureMain.  Sending to WebScanHub.";
                WriteLogEntry(DateTime.Now, msg, 6);

                WebScanServiceHub.TrackStopped(new StopScanRespMessage()
                {
                    m_bSuccess = e.m_bSuccess,
                    m_strTrkStopStat = e.m_strTrkStopStat
                });
            }
            catch (Exception exc)
            {
                WriteLogEntry(DateTime.Now, "Exception at Stop Scan Complete Event: " + exc.Message, 1);
            }
        }

        /// <summary>
        /// 
        /// Shutdown Scanner
        /// Sends the command to WebScanCaptureMain ShutdownScanner()
        /// 
        /// </summary>
        public void ShutDownScanner()
        {
            // For form-backed types, the form is closed on its own thread, its field is cleared
            // and success is reported. The DLM form instead gets Shutdown, and no reply is sent
            // from here. A form that is already disposed keeps its field reference but still gets
            // the success reply.
            try
            {
                String msg = "WebScanCS received Shutdown() call from WebScanHub.  Sending to WebScanCaptureMain.";
                WriteLogEntry(DateTime.Now, msg, 7);

                if (initMsg.m_scannerType == 13 || initMsg.m_scannerType == 14 || initMsg.m_scannerType == 15 || initMsg.m_scannerType == 16 || initMsg.m_scannerType == 19)
                {
                    if (initMsg.m_scannerType == 13)//Browser UI
                    {
                        // A null or disposed form is skipped, and only the success reply below is
                        // sent.
                        if (wsTwainUI != null)
                        {
                            if(!wsTwainUI.IsDisposed)
                            {
                                if(wsTwainUI.InvokeRequired)
                                {
                                    // Invoke blocks until Close has run on the form's thread, so
                                    // the field is cleared only after the form has closed.
                                    wsTwainUI.Invoke(new TwainCloseDelegate(wsTwainUI.Close), new object[] {});
                                }
                                else
                                {
                                    wsTwainUI.Close();
                                }

                                // With the field cleared, a later GetScannerInfo for this type
                                // throws and replies with a failure until InitScanner builds a new
                                // form.
                                wsTwainUI = null;
                            }
                        }

                        ShutdownCompleteEventArgs sce_e = new ShutdownCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strShutDownStat = "Shutdown complete.";
                        wscMain_ShutdownCompleteEvent(this, sce_e);
                    }
                    else if(initMsg.m_scannerType == 14)//Browser DLM
                    {
                        if(wsTwainDLM.InvokeRequired)
                        {
                            wsTwainDLM.Invoke(new TwainCloseDelegate(wsTwainDLM.Shutdown), new object[] { });
                        }
                        else
                        {
                            wsTwainDLM.Shutdown();
                        }
                    }
                    else if (initMsg.m_scannerType == 15)//Browser FXD
                    {
                        if (wsTwainFXD != null)
                        {
                            if (!wsTwainFXD.IsDisposed)
                            {
                                if (wsTwainFXD.InvokeRequired)
                                {
                                    wsTwainFXD.Invoke(new TwainCloseDelegate(wsTwainFXD.Close), new object[] { });
                                }
                                else
                                {
                                    wsTwainFXD.Close();
                                }

                                wsTwainFXD = null;
                            }
                        }

                        ShutdownCompleteEventArgs sce_e = new ShutdownCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strShutDownStat = "Shutdown complete.";
                        wscMain_ShutdownCompleteEvent(this, sce_e);
                    }
                    else if (initMsg.m_scannerType == 16)
                    {
                        // Same close-and-clear sequence for the Import Image form, followed by the
                        // success reply.
                        if (wsImportForm != null)
                        {
                            if (!wsImportForm.IsDisposed)
                            {
                                if (wsImportForm.InvokeRequired)
                                {
                                    wsImportForm.Invoke(new TwainCloseDelegate(wsImportForm.Close), new object[] { });
                                }
                                else
                                {
                                    wsImportForm.Close();
                                }

                                wsImportForm = null;
                            }
                        }

                        ShutdownCompleteEventArgs sce_e = new ShutdownCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strShutDownStat = "Shutdown complete.";
                        wscMain_ShutdownCompleteEvent(this, sce_e);
                    }
                    else//Browser WIA-FXD
                    {
                        if (wsWiaFXD != null)
                        {
                            if (!wsWiaFXD.IsDisposed)
                            {
                                if (wsWiaFXD.InvokeRequired)
                                {
                                    wsWiaFXD.Invoke(new TwainCloseDelegate(wsWiaFXD.Close), new object[] { });
                                }
                                else
                                {
                                    wsWiaFXD.Close();
                                }

                                wsWiaFXD = null;
                            }
                        }

                        ShutdownCompleteEventArgs sce_e = new ShutdownCompleteEventArgs();
                        sce_e.m_bSuccess = true;
                        sce_e.m_strShutDownStat = "Shutdown complete.";

                        wscMain_ShutdownCompleteEvent(this, sce_e);
                    }
                }
                else
                {
                    // wscMain's reply is expected through ShutdownCompleteEvent.
                    wscMain.ShutdownScanner();
                }
            }
            catch (Exception exc)
            {
                // Sends the shutdown error code first, then an unsuccessful shutdown reply with
                // the same text.
                String errstr = "WebScanCS failed to Shutdown: " + exc.Message;

                ScanErrorEventArgs se_e = new ScanErrorEventArgs();
                se_e.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_SHUTDOWN;
                se_e.m_strError = errstr;
                wscMain_ScanErrorEvent(this, se_e);

                ShutdownCompleteEventArgs sce_e = new ShutdownCompleteEventArgs();
                sce_e.m_bSuccess = false;
                sce_e.m_strShutDownStat = errstr;

                wscMain_ShutdownCompleteEvent(this, sce_e);
            }
        }

        /// <summary>
        /// 
        /// Shutdown Complete Event Handler
        /// Generates the shutdownScanRespMessage object to be passed to WebScanHub shutdown()
        /// Invoked by the ShutdownCompleteEvent delegate
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wscMain_ShutdownCompleteEvent(object sender, ShutdownCompleteEventArgs e)
        {
            // Forwards to ShutDownComplete. initMsg is left unchanged, so later commands still
            // branch on the last type until the next InitScanner call.
            try
            {
                String msg = "WebScanCS received ShutdownComplete() msg from WebScanCaptureMain.  Sending to WebScanHub.";
                WriteLogEntry(DateTime.Now, msg, 7);

                WebScanServiceHub.ShutDownComplete(new ShutdownScanRespMessage()
                {
                    m_bSuccess = e.m_bSuccess,
                    m_strShutDownStat = e.m_strShutDownStat
                });
            }
            catch (Exception exc)
            {
                WriteLogEntry(DateTime.Now, "Exception at Shutdown Complete Event: " + exc.Message, 1);
            }
        }

        /// <summary>
        /// 
        /// Scan Item Ready Event Handler
        /// Generates the scanItemMessage object to be passed to WebScanHub ItemScanned()
        /// Invoked by the ScanItemReadyEvent delegate
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wscMain_ScanItemReadyEvent(object sender, ScanItemReadyEventArgs e)
        {
            // Copies the item number, sequence number, MICR line and the four image buffers
            // (black-and-white and gray, front and back) field by field without conversion.
            try
            {
                String msg = "WebScanCS received ItemScanned() msg from WebScanCaptureMain.  Sending to WebScanHub.";
                WriteLogEntry(DateTime.Now, msg, 8);

                WebScanServiceHub.ItemScanned(new ScanItemMessage()
                {
                    m_nItemNum = e.m_nItemNum,
                    m_nSequenceNum = e.m_nSequenceNum,
                    m_strMicrLine = e.m_strMicrLine,
                    m_pBWFrontImgBuf = e.m_pBWFrontImgBuf,
                    m_pBWBackImgBuf = e.m_pBWBackImgBuf,
                    m_pGrayFrontImgBuf = e.m_pGrayFrontImgBuf,
                    m_pGrayBackImgBuf = e.m_pGrayBackImgBuf
                });
            }
            catch (Exception exc)
            {
                WriteLogEntry(DateTime.Now, "Exception at Scan Item Ready Event: " + exc.Message, 1);
            }
        }

        /// <summary>
        /// 
        /// Scan Error Event Handler
        /// Generates the captureErrorMessage object to be passed to WebScanHub captureError()
        /// Invoked by the ScanErrorEvent delegate
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wscMain_ScanErrorEvent(object sender, ScanErrorEventArgs e)
        {
            // Logs at category 1 before forwarding; both the catch blocks of the command methods
            // and the subscribed ScanErrorEvent reach CaptureError through here.
            try
            {
                String msg = "WebScanCS received CaptureError() msg from WebScanCaptureMain.  Sending to WebScanHub.";
                WriteLogEntry(DateTime.Now, msg, 1);

                WebScanServiceHub.CaptureError(new ScanErrorMessage()
                {
                    m_nErr = e.m_nErr,
                    m_strError = e.m_strError
                });
            }
            catch (Exception exc)
            {
                WriteLogEntry(DateTime.Now, "Exception at Scan Error Event: " + exc.Message, 1);
            }
        }

        /// <summary>
        /// 
        /// Write Log Event Handler
        /// Invoked by the WriteLogEvent delegate.  Writes an entry to the log file.
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wscMain_WriteLogEvent(object sender, WriteLogEventArgs e)
        {
            try
            {
                // The category is wscMain's code cast to int, and the time stamp is taken here
                // rather than when the message was produced. Errors are swallowed, since
                // WriteLogEntry already reports its own failures in a message box.
                WriteLogEntry(DateTime.Now, e.m_strMsg, (int)e.m_nCode);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 
        /// Set Update Check Menu Item Visibility
        /// Sets the visibility of the Update Check menu item
        /// 
        /// </summary>
        /// <param name="val">The value to set</param>
        public void SetUpdateMenuItemVis(bool val)
        {
            // Public, so callers outside this class can show or hide Check For Updates directly.
            checkForUpdatesToolStripMenuItem.Visible = val;
        }

        /// <summary>
        /// 
        /// Set Updater
        /// Retrieves the update URL, creates the webClient
        /// Enables the updateTimer and checkforUpdateToolStrip items if retrieved
        /// Disables the updateTimer, checkForUpdateToolStrip and installUpdatesToolStrip if not retrieved
        /// 
        /// </summary>
        public void SetUpdater()
        {
            // The updater runs only if update.xml yields an address and its check flag is Y. In
            // that case one WebClient is built with progress and completion handlers, the timer
            // starts and a check runs immediately. Otherwise the client is dropped and the update
            // menu items and timer are switched off.
            bool ucDetectBool = SetUpdateURL();

            if(ucDetectBool)
            {
                webClient = new WebClient();
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(WebClient_DownloadProgressChanged);
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(WebClient_DownloadComplete);
                checkForUpdatesToolStripMenuItem.Visible = true;
                updateTimer.Enabled = true;
                // Called during Load on the UI thread, so the first version download holds up
                // startup until it returns or fails.
                UpdateCheck();//Do initial check for updates
            }
            else
            {
                this.updateTimer.Enabled = false;
                this.checkForUpdatesToolStripMenuItem.Visible = false;
                this.installUpdatesToolStripMenuItem.Visible = false;
                this.webClient = null;
            }
        }

        /// <summary>
        /// 
        /// Set Update URL
        /// Processes the update.xml file to retrieve the update url
        /// Returns a boolean to indicate whether or not the url was retrieved
        /// 
        /// </summary>
        /// <returns>Returns a boolean indicating whether or not the url was retrieved</returns>
        private bool SetUpdateURL()
        {
            // Reads update.xml, decrypts it with DES using the Keys strings as ASCII bytes, and
            // parses the result. Under the first node, child 0 holds the check flag and child 1
            // the base address. Any failure, such as a missing file, wrong key, bad XML or too few
            // children, shows an error box and returns false, which switches the updater off.
            try
            {
                //Construct the path
                String ucFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\update.xml";

                // Decrypt file then put in string                
                DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
                // DES takes an 8-byte key and an 8-byte IV, so both ASCII strings must be exactly
                // 8 characters long; any other length throws here.
                cryptic.Key = System.Text.Encoding.ASCII.GetBytes(Keys.GetKeyString());
                cryptic.IV = System.Text.Encoding.ASCII.GetBytes(Keys.GetVectString());
                String xContent;
                using (FileStream fileStream = new FileStream(ucFile, FileMode.Open, FileAccess.Read))
                {
                    ICryptoTransform des = cryptic.CreateDecryptor();
                    // The decryptor removes padding at the end of the stream, so a wrong key
                    // normally surfaces as a cryptographic exception during ReadToEnd.
                    CryptoStream cryptoStream = new CryptoStream(fileStream, des, CryptoStreamMode.Read);
                    xContent = new StreamReader(cryptoStream).ReadToEnd();
                    cryptoStream.Close();
                    fileStream.Close();
                }
                                                
                //Get the update uri root
                XmlDocument updateDoc = new XmlDocument();
                // With no resolver, the parsed content cannot pull in external entities or DTDs.
                updateDoc.XmlResolver = null;
                updateDoc.LoadXml(xContent);
                // FirstChild is used as the root, so the decrypted text must begin with that
                // element, with no XML declaration or comment before it.
                XmlNode rootNode = updateDoc.FirstChild;
                XmlNode checkNode = rootNode.ChildNodes[0];
                XmlNode urlNode = rootNode.ChildNodes[1];

                updateUrlRoot = urlNode.InnerText;

                if (updateUrlRoot.Trim().Length > 0)
                {
                    // For a base address "base", these steps give "base/", then targetName
                    // "base/WebScanCapture_Setup.msi", and finally updateUrlRoot
                    // "base/version.html". A base that already ends in '/' does not get a second
                    // one.
                    if (updateUrlRoot[updateUrlRoot.Length - 1] != '/')
                    {
                        updateUrlRoot += "/";
                        
                    }

                    targetName = updateUrlRoot + installerName;
                    if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\Update\\"))
                    {
                        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\Update\\");
                    }
                    locationName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\Update\\" + installerName;
                    updateUrlRoot += "version.html";

                    // Only Y or y enables checking; with any other flag the paths are still set,
                    // but returning false turns the updater off.
                    if (checkNode.InnerText.ToUpper() == "Y")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A blank or whitespace-only address clears all three fields, so nothing can
                    // be downloaded.
                    targetName = "";

                    locationName = "";

                    updateUrlRoot = "";

                    return false;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Updater Error: \n\n" + exc.Message);

                return false;
            }
        }

        /// <summary>
        /// 
        /// Update Check
        /// Compares the current version to version.html at the update url
        /// Indicates if an update is available from Uri
        /// Enables the Install Updates toolstrip item if an update is available
        /// 
        /// </summary>
        private void UpdateCheck()
        {
            // Downloads version.html synchronously, parses it as a Version and compares it with
            // this build. A newer server version swaps Check For Updates for Install Updates;
            // otherwise the check logs up-to-date. Download and parse failures each show an error
            // balloon, write to the update log, reveal View Updater Status and return, and only an
            // unexpected failure elsewhere stops the timer.
            try
            {
                string currentServerVersion = "0.0.0.0";

                try
                {
                    // ServicePointManager's callback is static, so it replaces certificate
                    // validation for every HTTPS request in the process; a server is accepted only
                    // when the chain and name checks report no errors.
                    ServicePointManager.ServerCertificateValidationCallback = delegate (Object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };
                    // The whole response body must be the version string, and DownloadString
                    // blocks the UI thread until it returns.
                    currentServerVersion = webClient.DownloadString(updateUrlRoot);
                }
                catch (Exception exc)
                {
                    // The balloon points to View Updater Status, which opens the settings window
                    // on its update page.
                    this.notifyIcon1.ShowBalloonTip(1000, "WebScan Updater Exception.", "An exception occurred with the last WebScan update check.  Click the 'View Updater Status' menu item for more info.", ToolTipIcon.Error);
                    WriteUpdateLog(exc.Message);
                    updateErrorToolStripMenuItem.Visible = true;
                    if(wsSettings != null)
                    {
                        wsSettings.SetUpdateCheckStatus();
                    }
                    return;
                }
                                
                System.Version currServerVersion;

                try
                {
                    currServerVersion = System.Version.Parse(currentServerVersion);
                }
                catch(Exception exc)
                {
                    this.notifyIcon1.ShowBalloonTip(1000, "WebScan Updater Exception.", "An exception occurred with the last WebScan update check.  Click the 'View Updater Status' menu item for more info.", ToolTipIcon.Error);
                    WriteUpdateLog(exc.Message);
                    updateErrorToolStripMenuItem.Visible = true;
                    if (wsSettings != null)
                    {
                        wsSettings.SetUpdateCheckStatus();
                    }
                    return;
                }

                bool updateAvail = false;

                if (currServerVersion.Major > majInt)
                {
                    updateAvail = true;
                }
                else if (currServerVersion.Major < majInt)
                {
                    updateAvail = false;
                }
                else if (currServerVersion.Minor != minInt)
                {
                    updateAvail = currServerVersion.Minor > minInt;
                }
                else if (currServerVersion.Build > buildInt)
                {
                    updateAvail = true;
                }
                else if (currServerVersion.Build < buildInt)
                {
                    updateAvail = false;
                }
                else if (currServerVersion.Revision > revInt)
                {
                    updateAvail = true;
                }
                else
                {
                    updateAvail = false;
                }

                if (updateAvail == true)
                {
                    // Reveals the separator and Install Updates; Install Updates stays visible
                    // until a download starts.
                    sepToolStripMenuItem.Visible = true;
                    checkForUpdatesToolStripMenuItem.Visible = false;
                    installUpdatesToolStripMenuItem.Visible = true;
                    updateErrorToolStripMenuItem.Visible = false;
                    this.notifyIcon1.ShowBalloonTip(1000, "Available Update", "An update is available for download.  Click the 'Install Updates' menu item to download.", ToolTipIcon.None);
                    WriteUpdateLog("WebScan version " + currentServerVersion + " is available for download.");
                    if (wsSettings != null)
                    {
                        wsSettings.SetUpdateCheckStatus();
                    }
                }
                else
                {
                    updateErrorToolStripMenuItem.Visible = false;
                    // A manual check gets a confirmation box, while timer-driven checks only write
                    // to the update log.
                    if (chkUpdateClickBool)
                    {
                        MessageBox.Show("WebScan is up-to-date!", "WebScan Updater", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    chkUpdateClickBool = false;
                    WriteUpdateLog("WebScan is up-to-date!");
                    if (wsSettings != null)
                    {
                        wsSettings.SetUpdateCheckStatus();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception at UpdateCheck():" + e.Message);
                // Stopping the timer halts periodic checks until something enables the timer
                // again.
                updateTimer.Enabled = false;
            }
        }

        /// <summary>
        /// 
        /// Start Update
        /// Checks that the user is an administrator, then downloads the installer asynchronously
        /// Restores the installUpdatesToolStrip if the download could not be started
        /// 
        /// </summary>
        private void installUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Only a process in the Administrators role may start the download; under User Account
            // Control, an unelevated process normally reports false here even for an admin
            // account. The download runs in the background, and the WebClient events wired in
            // SetUpdater handle progress and completion.
            try
            {
                bool allowUpdate = true;
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);

                if (principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    allowUpdate = true;
                }
                else
                {
                    MessageBox.Show("Could not apply updates.  User does not have required permissions.  Contact your system administrator to install updates.");
                    allowUpdate = false;
                }

                if (allowUpdate)
                {
                    // The menu switches to the progress item before the download starts; the catch
                    // switches it back if DownloadFileAsync throws immediately, for example when
                    // targetName is empty and the Uri cannot be built.
                    installUpdatesToolStripMenuItem.Visible = false;
                    updateProgressToolStripMenuItem.Visible = true;
                }

                if (allowUpdate)
                {     
                    webClient.DownloadFileAsync(new Uri(targetName), locationName);
                }
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.Message);
                installUpdatesToolStripMenuItem.Visible = true;
                updateProgressToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// 
        /// Backup Files
        /// Backs up the configuration files to application_path\temp
        /// Used only prior to install of new version
        /// 
        /// </summary>
        /// <returns>Returns a boolean indicating success of the copies</returns>
        private bool BackupFiles()
        {
            // Recreates the temp folder under the startup folder and copies seven config files
            // into it. A missing source file throws and the method returns false, leaving any
            // copies already made in place. Deleting the old folder first stops File.Copy from
            // failing on existing targets.
            try
            {
                if (Directory.Exists(Application.StartupPath + "\\temp"))
                {
                    Directory.Delete(Application.StartupPath + "\\temp", true);
                }
                Directory.CreateDirectory(Application.StartupPath + "\\temp");
                File.Copy(Application.StartupPath + "\\BUICSCAN.INI", Application.StartupPath + "\\temp\\BUICSCAN.INI");
                File.Copy(Application.StartupPath + "\\endorse.ini", Application.StartupPath + "\\temp\\endorse.ini");
                File.Copy(Application.StartupPath + "\\ERRORS.ini", Application.StartupPath + "\\temp\\ERRORS.ini");
                File.Copy(Application.StartupPath + "\\image.ini", Application.StartupPath + "\\temp\\image.ini");
                File.Copy(Application.StartupPath + "\\panini.xml", Application.StartupPath + "\\temp\\panini.xml");
                File.Copy(Application.StartupPath + "\\reader.ini", Application.StartupPath + "\\temp\\reader.ini");
                File.Copy(Application.StartupPath + "\\update.xml", Application.StartupPath + "\\temp\\update.xml");

                return true;

            }
            catch(UnauthorizedAccessException)
            {
                MessageBox.Show("Could not apply updates.  User does not have required permissions.  Contact your system administrator to install updates.");
                return false;
            }
            catch(Exception exc)
            {
                MessageBox.Show("Updater Error: \n\n" + exc.Message);

                return false;
            }
        }

        /// <summary>
        /// 
        /// Clean Logs
        /// Deletes all log files older than ten days
        /// 
        /// </summary>
        private void CleanLogs()
        {
            // Runs only while the hub is disconnected. Each file's age is the current tick count
            // minus the tick count parsed from its name, and any failure ends the pass silently
            // until the next tick.
            try
            {
                if (!WebScanServiceHub.isConnected)
                {
                    if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\log"))
                    {
                        string[] logFileArr = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\log");
                        if (logFileArr.Length > 0)
                        {
                            for (int i = 0; i < logFileArr.Length; i++)
                            {
                                // TrimStart removes any leading run of these four characters
                                // rather than the exact prefix; for example,
                                // log_638000000000000000 becomes 638000000000000000.
                                char[] charRem = { 'l', 'o', 'g', '_' };
                                String logNameStr = Path.GetFileNameWithoutExtension(logFileArr[i]).TrimStart(charRem);

                                long currTime = DateTime.Now.Ticks;
                                // The name must be the tick count written by WriteLogEntry. Any
                                // other file in this folder is skipped and left in place.
                                long logTime;
                                if (!long.TryParse(logNameStr, out logTime))
                                {
                                    continue;
                                }
                                long timeDif = currTime - logTime;

                                // 10 days × 86,400 seconds × 10,000,000 ticks per second =
                                // 8,640,000,000,000. A file named with ticks from eleven days ago
                                // is deleted, and one from nine days ago stays.
                                if (timeDif > 8640000000000L) //ten days in ticks
                                {
                                    File.Delete(logFileArr[i]);
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
            
        }

        /// <summary>
        /// 
        /// Write to Update Log
        /// Checks to see if the update xml exists.  Writes a new file if not. 
        /// Otherwise parses existing and writes msg string.
        /// Triggered from actions in UpdateCheck() alone
        /// 
        /// </summary>
        /// <param name="msg">The string message to log</param>
        private void WriteUpdateLog(string msg)
        {
            // Keeps UcLog.xml with the newest record first. A missing file is written fresh with
            // one record; otherwise the document is loaded and a new record is inserted before the
            // current first child. msg goes raw into InnerXml, so it must be well-formed text, or
            // the load throws and the error box appears.
            try
            {
                //Construct the path
                String checkFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\UpdateCheck\\UcLog.xml";
                if (!File.Exists(checkFile))
                {
                    //Create the directory if it doesn't already exist
                    string dirPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\UpdateCheck\\";
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }

                    using (StreamWriter sw = new StreamWriter(checkFile, false))
                    {
                        sw.WriteLine("<root>");
                        sw.WriteLine("\t<record>");
                        // Dates in this log use dashes (MM-dd-yyyy), unlike the slashes in
                        // WriteLogEntry.
                        sw.WriteLine("\t\t<dt>" + DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss") + "</dt>");
                        sw.WriteLine("\t\t<msg>" + msg + "</msg>");
                        sw.WriteLine("\t</record>");
                        sw.WriteLine("</root>");
                    }
                }
                else
                {
                    XmlDocument updateLogDoc = new XmlDocument();
                    updateLogDoc.XmlResolver = null;
                    updateLogDoc.Load(checkFile);
                    // FirstChild is the root element because the file written above begins with
                    // the root tag; firstNode is null for an empty root, and InsertBefore with
                    // null appends the record.
                    XmlNode rootNode = updateLogDoc.FirstChild;
                    XmlNode firstNode = rootNode.FirstChild;
                    XmlElement recordElem = updateLogDoc.CreateElement("record");
                    recordElem.InnerXml = "<dt>" + DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss") + "</dt><msg>" + msg + "</msg>";
                    rootNode.InsertBefore(recordElem, firstNode);
                    updateLogDoc.Save(checkFile);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Exception at WriteUpdateLog():" + exc.Message);
            }
        }

        /// <summary>
        /// 
        /// Check Update Error Handling
        /// Launches the settings form if user selects the error menu item
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateErrorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens or restores the settings window, then selects its update page using the index
            // the settings form exposes.
            settingsToolStripMenuItem_Click(sender, e);
            wsSettings.SetSettingSelectedIndex(wsSettings.updateIndex);
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setting the flag makes UpdateCheck confirm an up-to-date result with a message box.
            chkUpdateClickBool = true;
            UpdateCheck();
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // Fires every 6 hours; while the hub is connected the check is skipped and waits for
            // the next tick.
            if (!WebScanServiceHub.isConnected)
            {
                UpdateCheck();
            }
            
        }

        private delegate void SetFormIconDelegate(String path);

        /// <summary>
        /// A parameterless void delegate used to invoke Close, StartScan and Shutdown on the
        /// scanner forms' threads.
        /// </summary>
        private delegate void TwainCloseDelegate();

        private void Del_SetFormIcon(String path)
        {
            Icon = new Icon(path);
        }

        /// <summary>
        /// WebClient raises this on the thread that started the download, here the UI thread, so
        /// the menu text can be set directly. The percentage is rounded up: 512 of 2048 bytes gives
        /// 25%, and 1 of 3 gives 33.33, shown as 34%. Nothing is shown until the first bytes
        /// arrive.
        /// </summary>
        private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {            
            double bytesInDouble = e.BytesReceived;
            double totalBytesDouble = e.TotalBytesToReceive;

            if (bytesInDouble != 0)
            {
                double returnDouble = bytesInDouble / totalBytesDouble;
                int reportInt = (int)Math.Ceiling(returnDouble * 100);

                updateProgressToolStripMenuItem.Text = "Update Progress: " + reportInt + "%";
            }
        }

        /// <summary>
        /// A completed download must pass two checks before it runs: WinVerifyTrust must accept the
        /// file's Authenticode signature, and then the signer's certificate thumbprint must appear
        /// in welsavoCertThumbs. Failing either removes the installer and restores Check For
        /// Updates; a download error does the same after showing the error.
        /// </summary>
        private void WebClient_DownloadComplete(object sender, AsyncCompletedEventArgs e)
        {

            if (e.Error == null)
            {
                try
                {
                    X509Certificate2 dloadedCert;

                    try
                    {
                        // The signature is checked first, so CreateFromSignedFile below only reads
                        // a file whose signature has already verified.
                        if (!IsAuthenticodeSignatureValid(locationName))
                        {
                            HandleInvalidCert();
                            return;
                        }

                        // CreateFromSignedFile throws for an unsigned file, and that case also
                        // ends in HandleInvalidCert.
                        dloadedCert = new X509Certificate2(X509Certificate.CreateFromSignedFile(locationName));
                    }
                    catch(Exception)
                    {
                        HandleInvalidCert();
                        return;
                    }

                    bool isValidCert = false;

                    // A valid signature alone is not enough. The signer must match an entry in
                    // welsavoCertThumbs exactly.
                    for (int i = 0; i < this.welsavoCertThumbs.Count; i++)
                    {
                        if (dloadedCert.Thumbprint.ToUpper() == welsavoCertThumbs[i])
                        {
                            isValidCert = true;
                            break;
                        }
                    }

                    if (isValidCert)
                    {
                        // Setting runas with UseShellExecute asks for elevation. msiexec installs
                        // into the startup folder, logs to WsUpdate.log in the Update folder and
                        // suppresses any reboot, and the /qb!- switches show a basic progress UI
                        // with no cancel button and no closing dialog.
                        using (Process p = Process.Start(new ProcessStartInfo()
                        {
                            FileName = "msiexec",
                            Arguments = "/i " + "\"" + locationName + "\" " + "/log " + "\"" + System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\Update\\WsUpdate.log" + "\" " + "TARGETDIR=" + "\"" + Application.StartupPath + "\"" + " REBOOT=ReallySuppress /qb!-",
                            UseShellExecute = true,
                            Verb = "runas"
                        }))
                        {
                            // The app exits right after launching msiexec and does not wait for
                            // it. If the user declines the elevation prompt, Process.Start throws
                            // instead and control falls to the catch below.
                            Application.Exit();
                        }
                    }
                    else
                    {
                        HandleInvalidCert();
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Exception at WebClient_DownloadComplete: " + exc.Message);

                    // On any failure here the downloaded installer is deleted and Check For
                    // Updates comes back, while Install Updates stays hidden.
                    if (File.Exists(locationName))
                    {
                        File.Delete(locationName);
                    }

                    checkForUpdatesToolStripMenuItem.Visible = true;//Indicates whether or not a check for updates can be performed
                    updateProgressToolStripMenuItem.Visible = false;
                }
            }
            else
            {
                // Failed downloads arrive with e.Error set; the message shows the inner exception
                // text when there is one, and any partial file is removed.
                MessageBox.Show("Exception at WebClient_DownloadComplete:\r\n" + e.Error.Message + " - " + (e.Error.InnerException != null ? e.Error.InnerException.Message : ""));

                if (File.Exists(locationName))
                {
                    File.Delete(locationName);
                                        
                }

                checkForUpdatesToolStripMenuItem.Visible = true;//Indicates whether or not a check for updates can be performed
                updateProgressToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Win32 trust check from wintrust.dll; LPStruct marshalling passes the action GUID by
        /// pointer.
        /// </summary>
        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, IntPtr pWVTData);

        /// <summary>
        /// Builds the file-info and trust-data structures by hand in unmanaged memory, sized by
        /// pointer width. On 64-bit, p is 8, giving a 32-byte file-info block and 80-byte trust
        /// data with the file-info pointer at offset 40; on 32-bit, they are 16 and 48 bytes with
        /// the pointer at 24. Only a return value of 0 counts as a trusted signature.
        /// </summary>
        private static bool IsAuthenticodeSignatureValid(string filePath)
        {
            int p = IntPtr.Size;
            int fileInfoSize = 4 * p;
            int dataSize = p == 8 ? 80 : 48;
            int fileInfoOffset = p == 8 ? 40 : 24;
            IntPtr pathPtr = Marshal.StringToHGlobalUni(filePath);
            IntPtr fileInfo = Marshal.AllocHGlobal(fileInfoSize);
            IntPtr data = Marshal.AllocHGlobal(dataSize);
            try
            {
                // Both blocks are zeroed, so every field not written below is null or zero.
                for (int i = 0; i < fileInfoSize; i++) Marshal.WriteByte(fileInfo, i, 0);
                for (int i = 0; i < dataSize; i++) Marshal.WriteByte(data, i, 0);
                // Each block begins with its own size, and the file-info block holds the path
                // pointer right after that size, at offset p.
                Marshal.WriteInt32(fileInfo, 0, fileInfoSize);
                Marshal.WriteIntPtr(fileInfo, p, pathPtr);
                Marshal.WriteInt32(data, 0, dataSize);
                // These two writes land at offsets 24 and 32 on 64-bit, and at 12 and 20 on
                // 32-bit.
                Marshal.WriteInt32(data, 3 * p, 2);//WTD_UI_NONE
                Marshal.WriteInt32(data, 3 * p + 8, 1);//WTD_CHOICE_FILE
                Marshal.WriteIntPtr(data, fileInfoOffset, fileInfo);
                Guid actionId = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");//WINTRUST_ACTION_GENERIC_VERIFY_V2
                return WinVerifyTrust(IntPtr.Zero, actionId, data) == 0;
            }
            finally
            {
                // Freed in the finally block after the call, whether it returned or threw.
                Marshal.FreeHGlobal(data);
                Marshal.FreeHGlobal(fileInfo);
                Marshal.FreeHGlobal(pathPtr);
            }
        }

        /// <summary>
        /// Rewrites WsUpdate.log, the same file msiexec would log to, with a short record of the
        /// refusal, deletes the downloaded installer partway through, and brings back Check For
        /// Updates. Every rejected-installer path in WebClient_DownloadComplete runs this method.
        /// </summary>
        private void HandleInvalidCert()
        {
            MessageBox.Show("Installer is not a valid WebScan release!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            string invalidLogFile = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\Update\\WsUpdate.log";

            if (File.Exists(invalidLogFile))
            {
                File.Delete(invalidLogFile);
            }

            using (StreamWriter sw = new StreamWriter(invalidLogFile))
            {
                sw.WriteLine("=== Logging started: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + " ===");
                sw.WriteLine("ERROR : [" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:fff") + "] : Could not continue upgrade.  Installer is not a valid WebScan release.");
                sw.WriteLine("Action start " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:fff") + ": Removing installer");
                if (File.Exists(locationName))
                {
                    File.Delete(locationName);
                }
                sw.WriteLine("Action start " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:fff") + ": Installer removed");
                sw.WriteLine("");
                sw.WriteLine("=== Logging stopped: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + " ===");
            }

            checkForUpdatesToolStripMenuItem.Visible = true;//Indicates whether or not a check for updates can be performed
            updateProgressToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Disposing components releases the timers, tray icon and context menu created with this
        /// container in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tray menu in the order shown, with every update item hidden at first;
        /// SetUpdater and UpdateCheck reveal them later. Intervals are in milliseconds: 600,000 is
        /// 10 minutes for log cleaning and 21,600,000 is 6 hours for update checks, and both timers
        /// stay off until Load and SetUpdater enable them. The form starts minimized and out of the
        /// taskbar, so the tray icon is its only visible part.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.logCleanTimer = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.installUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateProgressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateErrorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sepToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // logCleanTimer
            // 
            this.logCleanTimer.Interval = 600000;
            this.logCleanTimer.Tick += new System.EventHandler(this.logCleanTimer_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Text = "WebScan";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.installUpdatesToolStripMenuItem,
            this.updateProgressToolStripMenuItem,
            this.updateErrorToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem,
            this.sepToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(228, 252);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
            this.openToolStripMenuItem.Text = "Open Log Viewer";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
            this.checkForUpdatesToolStripMenuItem.Text = "Check For Updates";
            this.checkForUpdatesToolStripMenuItem.Visible = false;
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // installUpdatesToolStripMenuItem
            // 
            this.installUpdatesToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.installUpdatesToolStripMenuItem.Name = "installUpdatesToolStripMenuItem";
            this.installUpdatesToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
            this.installUpdatesToolStripMenuItem.Text = "Install Updates";
            this.installUpdatesToolStripMenuItem.Visible = false;
            this.installUpdatesToolStripMenuItem.Click += new System.EventHandler(this.installUpdatesToolStripMenuItem_Click);
            // 
            // updateProgressToolStripMenuItem
            // 
            this.updateProgressToolStripMenuItem.Name = "updateProgressToolStripMenuItem";
            this.updateProgressToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
            this.updateProgressToolStripMenuItem.Text = "Update Progress";
            this.updateProgressToolStripMenuItem.Visible = false;
            // 
            // updateErrorToolStripMenuItem
            // 
            this.updateErrorToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.updateErrorToolStripMenuItem.ForeColor = System.Drawing.Color.OrangeRed;
            this.updateErrorToolStripMenuItem.Name = "updateErrorToolStripMenuItem";
            this.updateErrorToolStripMenuItem.Size = new System.Drawing.Size(227, 26);
            this.updateErrorToolStripMenuItem.Text = "View Updater Status";
            this.updateErrorToolStripMenuItem.Visible = false;
            this.updateErrorToolStripMenuItem.Click += new System.EventHandler(this.updateErrorToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(215, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // sepToolStripMenuItem
            // 
            this.sepToolStripMenuItem.Name = "sepToolStripMenuItem";
            this.sepToolStripMenuItem.Size = new System.Drawing.Size(215, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 21600000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // WebScanCS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 204);
            this.Name = "WebScanCS";
            this.ShowInTaskbar = false;
            this.Text = "WebScan";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebScanCS_FormClosing);
            this.Load += new System.EventHandler(this.WebScanCS_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
