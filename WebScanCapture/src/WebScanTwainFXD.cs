/*
 * Captures the front and back of one document, either from a TWAIN scanner or by importing image
 * files, lets the user crop each side, and hands the result to WebScanCaptureMain as a single scan
 * item. Load builds the toolkit and fills the device list, and openCloseButton_Click opens the
 * chosen source and configures it. scanButton_Click starts a transfer or an import, and the scan
 * button's text records which step the workflow is on. Scanned bitmaps arrive in ReportImage, move
 * to the UI thread and go to cropImageControl1, whose ImageDone event stores each cropped side as
 * JPEG bytes in itemArg. The final click publishes itemArg and closes the form; FormClosing sets
 * isClosing before tearing down the toolkit, so late callbacks are refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WebScanCaptureLib;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using TwainCsToolKit;
using CropImageControl;

namespace WebScanCapture
{
    public partial class WebScanTwainFXD : Form
    {
        /// <summary>
        /// Request passed in by the creator. Its m_seqStart and m_nSequenceIncrement are added
        /// together to give the sequence number of each item built in cropImageControl1_ImageDone.
        /// </summary>
        private InitReqMessage initMsg = null;
        /// <summary>
        /// Created in Load and used for every TWAIN message. FormClosing calls Cleanup on it and
        /// then sets it to null, so nothing may use it once the form has started closing.
        /// </summary>
        private TWAINCSToolkit twainToolkit;
        /// <summary>
        /// Full CSV identity strings, stored at the same index as their display names in
        /// twainDevicesComboBox, so the combo box's SelectedIndex picks the identity to send to the
        /// driver.
        /// </summary>
        private List<string> identityList;
        /// <summary>
        /// True only when the open source answers CAP_DUPLEX with a last field other than "0". It
        /// decides whether a capture-mode change is sent to the driver.
        /// </summary>
        private bool duplexAvailableBool = false;
        /// <summary>
        /// Set once a source has been opened and fully configured. The native-import toggle and
        /// FormClosing read it to decide whether CloseDriver must be called.
        /// </summary>
        private bool tkOpenBool = false;
        /// <summary>
        /// Which side the next cropped image belongs to. cropImageControl1_ImageDone reads it to
        /// choose between starting a new itemArg and filling in the back buffer of the existing
        /// one.
        /// </summary>
        private bool isFrontImg = false;
        /// <summary>
        /// Set at the very start of FormClosing. ReportImage checks it before anything else and
        /// answers RESET instead of touching controls that are being disposed.
        /// </summary>
        private bool isClosing = false;
        /// <summary>
        /// Latch that makes the image processors accept only the first bitmap of a transfer
        /// (simplex) or the first two (duplex). A scan click or the end-of-session callback clears
        /// it.
        /// </summary>
        private bool imageCapturedBool = false;
        /// <summary>
        /// In duplex mode, tells the first bitmap of a transfer (the front) apart from the second
        /// (the back).
        /// </summary>
        private bool frontCapturedBool = false;
        /// <summary>
        /// Two-slot buffer for one duplex transfer: slot 0 holds the front bitmap and slot 1 holds
        /// the back, which waits until the front has been cropped. A new array is made on every
        /// duplex scan click.
        /// </summary>
        private Bitmap[] duplexImgArray;
        /// <summary>
        /// The item being assembled. The front crop creates it, the back crop completes it, and the
        /// final click passes it to OnScanItemReady.
        /// </summary>
        private ScanItemReadyEventArgs itemArg;
        /// <summary>
        /// Image format chosen from the extension of the imported front file; backFormat below does
        /// the same for the back file.
        /// </summary>
        private ImageFormat frontFormat;
        private ImageFormat backFormat;

        /// <summary>
        /// Scanner description fields. They are filled when a source opens or when native import is
        /// turned on, shown in the info labels, and copied into ScannerInfoReadyEventArgs.
        /// </summary>
        public string makeString;
        public string modelString;
        public string snString;
        public string apiVerString;
        public string releaseVerString;
        public string osVerString;

        /// <summary>
        /// Only stores the request. TWAIN setup waits until Load because the toolkit needs the
        /// window Handle.
        /// </summary>
        public WebScanTwainFXD(InitReqMessage msg)
        {
            InitializeComponent();
            initMsg = msg;
        }

        /// <summary>
        /// Builds the toolkit for this window, lists the installed drivers with the system default
        /// preselected, and reports the outcome through OnInitializeComplete. On any exception it
        /// raises OnScanError, then reports a failed OnInitializeComplete and closes the form, so
        /// the caller gets an initialize result on both paths.
        /// </summary>
        private void WebScanTwainFXD_Load(object sender, EventArgs e)
        {
            try
            {
                // The icon is loaded from a path in WebScanCS. If loading it throws, the whole
                // initialization fails through the catch below.
                Icon = new System.Drawing.Icon(WebScanCS.discLogoPath);
                // The import dialog starts on the desktop. The filter lists common image types
                // plus an all-files option, so unlisted types reach the Tiff fallback in
                // scanButton_Click.
                openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                openFileDialog1.Filter = "Image Files (*.bmp;*.jpg;*.gif;*.tif;*.png*;)|*.bmp;*.jpg;*.gif;*.tif;*.png*;|All files (*.*)|*.*";

                // ReportImage becomes the toolkit's image callback. Every transferred bitmap, and
                // the end-of-session notice, arrives through it, possibly on a thread other than
                // the UI thread.
                TWAINCSToolkit.ReportImageDelegate callbackFp = new TWAINCSToolkit.ReportImageDelegate(ReportImage);
                string[] dataGroups = new string[3];
                dataGroups[0] = "DF_APP2";
                dataGroups[1] = "DG_CONTROL";
                dataGroups[2] = "DG_IMAGE";
                // Handle ties the toolkit to this window. RunInUiThread, with this form as its
                // target, lets the toolkit move work onto the UI thread. The major and build
                // numbers of the executing assembly's version are cast to ushort for the
                // application identity.
                twainToolkit = new TWAINCSToolkit(Handle, null, callbackFp, null, "Example Imaging", "DirectLink Merchant", "WebScan", 2, 3, dataGroups, "USA", "testing...", "ENGLISH_USA", (ushort)Assembly.GetExecutingAssembly().GetName().Version.Major, (ushort)Assembly.GetExecutingAssembly().GetName().Version.Build, false, true, RunInUiThread, this);

                // Get the list of installed TWAIN drivers
                identityList = new List<string>();
                duplexAvailableBool = false;
                tkOpenBool = false;
                isClosing = false;
                // Stays -1 when no driver matches the default, which leaves the combo box with
                // nothing selected.
                int nDefaultIndex = -1;
                string defaultDriver = "";
                // GetDrivers returns the identity CSV of each driver and writes the default
                // driver's identity into defaultDriver.
                string[] drivers = twainToolkit.GetDrivers(ref defaultDriver);
                // With no drivers the combo box stays empty and SelectedIndex is set to -1 below.
                // Pressing Open then ends in its catch, because the list is indexed with -1.
                if (drivers == null)
                {
                    MessageBox.Show("There are no TWAIN drivers installed on this system...");
                }
                else
                {
                    // Add the Twain drivers to the combo box
                    for (int i = 0; i < drivers.Length; i++)
                    {
                        string driver = drivers[i];
                        identityList.Add(driver);
                        // CsvParse splits the identity into fields. Field 11 is the text shown in
                        // the combo box, while the full string goes into identityList at the same
                        // position.
                        string[] fields = TWAINCSToolkit.CsvParse(driver);
                        twainDevicesComboBox.Items.Add(fields[11]);
                        // Exact string comparison with the default identity. For example, drivers
                        // {A, B, C} with default B give nDefaultIndex 1.
                        if (driver == defaultDriver)
                            nDefaultIndex = i;
                    }
                }

                // Default to the default TWAIN driver
                twainDevicesComboBox.SelectedIndex = nDefaultIndex;

                // Success is reported once the driver list is built. No source is open at this
                // point.
                InitializeCompleteEventArgs omsg = new InitializeCompleteEventArgs();
                omsg.m_bSuccess = true;
                omsg.m_strInitReqStat = "WebScan TWAIN FXD initialized successfully.";
                WebScanCaptureMain.OnInitializeComplete(this, omsg);
            }
            catch (Exception ex)
            {
                // The error event is raised before the failed initialize result, so listeners see
                // the reason first.
                ScanErrorEventArgs err = new ScanErrorEventArgs();
                err.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_INITIALIZE;
                err.m_strError = "Initialize Error: " + ex.Message;
                WebScanCaptureMain.OnScanError(this, err);
                InitializeCompleteEventArgs omsg = new InitializeCompleteEventArgs();
                omsg.m_bSuccess = false;
                omsg.m_strInitReqStat = "Initialize Error: " + ex.Message;
                WebScanCaptureMain.OnInitializeComplete(this, omsg);
                // Closing here runs FormClosing, which cleans up the toolkit if it was created
                // before the exception.
                this.Close();
            }
        }

        /// <summary>
        /// The button text holds the state. On Open it sends MSG_OPENDS, then a chain of MSG_SET
        /// capability requests, probes duplex and the serial number, fills the labels and raises
        /// OnScannerInfoReady. Each failure shows a message and returns the button and the controls
        /// that depend on it to their closed state. On Close it calls CloseDriver and disables the
        /// same controls.
        /// </summary>
        private void openCloseButton_Click(object sender, EventArgs e)
        {
            // Every early return below sets the cursor back to Default itself; the catch block
            // falls through to the reset at the end of the method.
            Cursor = Cursors.WaitCursor;

            if (openCloseButton.Text == "Open")
            {
                try
                {
                    // Get the selected TWAIN driver identity
                    string szIdentity = identityList[twainDevicesComboBox.SelectedIndex];

                    // Open the TWAIN source
                    string szStatus = "";
                    // MSG_OPENDS is sent with the full identity string of the selected entry. If
                    // nothing is selected, SelectedIndex is -1 and the list indexer throws before
                    // this call, so the catch below handles it.
                    TWAINCSToolkit.STS sts = twainToolkit.Send("DG_CONTROL", "DAT_IDENTITY", "MSG_OPENDS", ref szIdentity, ref szStatus);
                    if (sts != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("Unable to open scanner (it is turned on and plugged in?)");
                        Cursor = Cursors.Default;
                        return;
                    }

                    // Set the transfer method
                    szStatus = "";
                    // Capability strings are CSV: name, container, item type, value. In TWAIN,
                    // transfer-mechanism value 2 is the memory transfer named in the error message
                    // below.
                    string szCapability = "ICAP_XFERMECH,TWON_ONEVALUE,TWTY_UINT16,2";
                    sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);
                    if (sts != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("Could not set the memory transfer mechanism. sts=" + sts + " -- szStatus=" + szStatus);
                        openCloseButton.Text = "Open";
                        setDefaultButton.Enabled = false;
                        settingsButton.Enabled = false;
                        capModeComboBox.SelectedIndex = -1;
                        capModeComboBox.Enabled = false;
                        Cursor = Cursors.Default;
                        return;
                    }

                    // Don't display TWAIN indicators
                    szStatus = "";
                    // Unlike the settings chain that follows, this request must return SUCCESS; a
                    // driver that answers CAPUNSUPPORTED aborts the open.
                    szCapability = "CAP_INDICATORS,TWON_ONEVALUE,TWTY_BOOL,0";
                    sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);
                    if (sts != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("Could not set the indicator capability. sts=" + sts + " -- szStatus=" + szStatus);
                        openCloseButton.Text = "Open";
                        setDefaultButton.Enabled = false;
                        settingsButton.Enabled = false;
                        capModeComboBox.SelectedIndex = -1;
                        capModeComboBox.Enabled = false;
                        Cursor = Cursors.Default;
                        return;
                    }

                    // Set flow for scan...
                    //   1) Set 200 x 200 DPI resolution.
                    //   2) Set grayscale color mode.
                    //   3) Set Automatic deskew.
                    //   4) Set 8-bit bit depth.  This is needed for the
                    //      HP ScanJet N6310.  If you are using a Documate 262
                    //      it will return an error but that is OK because
                    //      the Documate 262 only does 1-bit B&W.
                    //   5) Enable Automatic Border Detection.
                    //   6) Enable Autobright.
                    szStatus = "";
                    // Each step of this chain accepts SUCCESS or CAPUNSUPPORTED, so a driver
                    // without a capability still opens. Any other status takes the matching else
                    // branch, which names the failed setting and resets the controls. The order in
                    // the code is deskew, X and Y resolution, pixel type, deskew again, bit depth,
                    // border detection, then autobright.
                    szCapability = "ICAP_AUTOMATICDESKEW,TWON_ONEVALUE,TWTY_BOOL,1";
                    sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);

                    if (sts == TWAINCSToolkit.STS.SUCCESS || sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                    {
                        szStatus = "";
                        // A FIX32 value of 200 sets 200 dots per inch horizontally; the next
                        // request sets the same vertically.
                        szCapability = "ICAP_XRESOLUTION,TWON_ONEVALUE,TWTY_FIX32,200";
                        sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);

                        if (sts == TWAINCSToolkit.STS.SUCCESS || sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                        {
                            szStatus = "";
                            szCapability = "ICAP_YRESOLUTION,TWON_ONEVALUE,TWTY_FIX32,200";
                            sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);

                            if (sts == TWAINCSToolkit.STS.SUCCESS || sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                            {
                                szStatus = "";
                                // In TWAIN, pixel type 1 is gray, which matches the grayscale step
                                // in the list above.
                                szCapability = "ICAP_PIXELTYPE,TWON_ONEVALUE,TWTY_UINT16,1";
                                sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);

                                if (sts == TWAINCSToolkit.STS.SUCCESS || sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                                {
                                    szStatus = "";
                                    szCapability = "ICAP_AUTOMATICDESKEW,TWON_ONEVALUE,TWTY_BOOL,1";
                                    sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);

                                    if (sts == TWAINCSToolkit.STS.SUCCESS || sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                                    {
                                        szStatus = "";
                                        szCapability = "ICAP_BITDEPTH,TWON_ONEVALUE,TWTY_UINT16,8";
                                        sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);

                                        if (sts == TWAINCSToolkit.STS.SUCCESS || sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                                        {
                                            szStatus = "";
                                            szCapability = "ICAP_AUTOMATICBORDERDETECTION,TWON_ONEVALUE,TWTY_BOOL,1";
                                            sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);

                                            if (sts == TWAINCSToolkit.STS.SUCCESS || sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                                            {
                                                szStatus = "";
                                                szCapability = "ICAP_AUTOBRIGHT,TWON_ONEVALUE,TWTY_BOOL,1";
                                                sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szCapability, ref szStatus);

                                                if (sts == TWAINCSToolkit.STS.SUCCESS || sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                                                {
                                                    // Check the TWAIN driver's duplex capability
                                                    szStatus = "";
                                                    // MSG_GETCURRENT asks for the current value. On
                                                    // success the toolkit writes the reply back into
                                                    // szCapability as CSV, which is why the fields are
                                                    // then split from this same string.
                                                    szCapability = "CAP_DUPLEX";
                                                    sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_GETCURRENT", ref szCapability, ref szStatus);

                                                    if (sts == TWAINCSToolkit.STS.CAPUNSUPPORTED)
                                                    {
                                                        // We got an error back, so there is no CAP_DUPLEX -- can't use Duplex
                                                        duplexAvailableBool = false;
                                                        // Selecting index 0 raises
                                                        // capModeComboBox_SelectedIndexChanged. With
                                                        // duplexAvailableBool false that handler sends
                                                        // nothing and only enables the scan button as "Scan
                                                        // Front".
                                                        capModeComboBox.SelectedIndex = 0;
                                                    }
                                                    else if (sts == TWAINCSToolkit.STS.SUCCESS)
                                                    {
                                                        // We got no error, so the TWAIN driver recognizes CAP_DUPLEX in some way
                                                        // Parse the CSV to see if duplex is really available
                                                        string[] fields = szCapability.Split(',');

                                                        // For example, a reply ending in ",0" means duplex
                                                        // is reported as absent, while any other last field,
                                                        // such as ",1", counts as available.
                                                        if (fields[fields.Length - 1] == "0")
                                                        {
                                                            duplexAvailableBool = false;
                                                            capModeComboBox.SelectedIndex = 0;
                                                        }
                                                        else
                                                        {
                                                            duplexAvailableBool = true;
                                                            // With duplex available no mode is preselected. The
                                                            // scan button stays disabled until the user picks
                                                            // Simplex or Duplex and that choice has been sent to
                                                            // the driver.
                                                            capModeComboBox.SelectedIndex = -1;
                                                            capModeComboBox.Enabled = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Any status from the duplex probe other than
                                                        // SUCCESS or CAPUNSUPPORTED aborts the open, like a
                                                        // failed setting.
                                                        MessageBox.Show("Could not set the indicator capability. sts=" + sts + " -- szStatus=" + szStatus);
                                                        openCloseButton.Text = "Open";
                                                        setDefaultButton.Enabled = false;
                                                        settingsButton.Enabled = false;
                                                        capModeComboBox.SelectedIndex = -1;
                                                        capModeComboBox.Enabled = false;
                                                        Cursor = Cursors.Default;
                                                        return;
                                                    }

                                                    // Parse the CSV to get the user-friendly values we will send back...
                                                    string[] tokens = szIdentity.Split(',');

                                                    // Get the make and model...
                                                    this.makeString = tokens[tokens.Length - 2];
                                                    // Make is the second-to-last comma field of the
                                                    // identity and model is the last; for a 10-field
                                                    // identity these are tokens[8] and tokens[9]. The
                                                    // API version comes from tokens[5].
                                                    this.modelString = tokens[tokens.Length - 1];

                                                    // Get the API Version...
                                                    this.apiVerString = tokens[5];

                                                    // Get the serial number...
                                                    szStatus = "";
                                                    // The serial number is optional. Any status other
                                                    // than SUCCESS, including CAPUNSUPPORTED, gives
                                                    // "N/A"; otherwise the last CSV field of the reply
                                                    // is used.
                                                    szCapability = "CAP_SERIALNUMBER";
                                                    sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_GETCURRENT", ref szCapability, ref szStatus);
                                                    if (sts != TWAINCSToolkit.STS.SUCCESS)
                                                    {
                                                        this.snString = "N/A";
                                                    }
                                                    else
                                                    {
                                                        string[] fields = szCapability.Split(',');
                                                        this.snString = fields[fields.Length - 1];
                                                    }

                                                    // Get the OS version...
                                                    osVerString = Environment.OSVersion.ToString();

                                                    // Update the labels...
                                                    makeLabel.Text = "Make: " + makeString;
                                                    modelLabel.Text = "Model: " + modelString;
                                                    snLabel.Text = "SN#: " + snString;
                                                    apiLabel.Text = "API Ver: " + apiVerString;
                                                    releaseLabel.Text = "Release: " + releaseVerString;
                                                    osLabel.Text = "OS: " + osVerString;

                                                    // Disable open menu item, enable all the other fields...
                                                    openCloseButton.Text = "Close";
                                                    // These controls are enabled only here, after every
                                                    // capability step has passed.
                                                    setDefaultButton.Enabled = true;
                                                    settingsButton.Enabled = true;
                                                    // Applied again here so the combo box is enabled
                                                    // exactly when duplex was detected.
                                                    capModeComboBox.Enabled = duplexAvailableBool;

                                                    // Keep track of the fact that ToolKit is now open
                                                    tkOpenBool = true;

                                                    // Fire an event to let the caller know we have what they want...
                                                    ScannerInfoReadyEventArgs omsg = new ScannerInfoReadyEventArgs();
                                                    // The event carries the same values shown in the
                                                    // labels, so the caller receives the scanner
                                                    // description the user sees.
                                                    omsg.m_bSuccess = true;
                                                    omsg.m_strScanInfoReqStat = "Scanner info retrieved successfully.";
                                                    omsg.m_strMake = makeString;
                                                    omsg.m_nModelNum = modelString;
                                                    omsg.m_strSerialNum = snString;
                                                    omsg.m_strApiVersion = apiVerString;
                                                    omsg.m_strRelease = releaseVerString;
                                                    omsg.m_strOsVersion = osVerString;
                                                    WebScanCaptureMain.OnScannerInfoReady(this, omsg);
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Could not enable autobright. sts=" + sts + " -- szStatus=" + szStatus);
                                                    openCloseButton.Text = "Open";
                                                    setDefaultButton.Enabled = false;
                                                    settingsButton.Enabled = false;
                                                    capModeComboBox.SelectedIndex = -1;
                                                    capModeComboBox.Enabled = false;
                                                    Cursor = Cursors.Default;
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                MessageBox.Show("Could not enable automatic border detection. sts=" + sts + " -- szStatus=" + szStatus);
                                                openCloseButton.Text = "Open";
                                                setDefaultButton.Enabled = false;
                                                settingsButton.Enabled = false;
                                                capModeComboBox.SelectedIndex = -1;
                                                capModeComboBox.Enabled = false;
                                                Cursor = Cursors.Default;
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("Could not set the bit depth. sts=" + sts + " -- szStatus=" + szStatus);
                                            openCloseButton.Text = "Open";
                                            setDefaultButton.Enabled = false;
                                            settingsButton.Enabled = false;
                                            capModeComboBox.SelectedIndex = -1;
                                            capModeComboBox.Enabled = false;
                                            Cursor = Cursors.Default;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("Could not set the Automatic Deskew capability. sts=" + sts + " -- szStatus=" + szStatus);
                                        openCloseButton.Text = "Open";
                                        setDefaultButton.Enabled = false;
                                        settingsButton.Enabled = false;
                                        capModeComboBox.SelectedIndex = -1;
                                        capModeComboBox.Enabled = false;
                                        Cursor = Cursors.Default;
                                        return;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Could not set the pixel type. sts=" + sts + " -- szStatus=" + szStatus);
                                    openCloseButton.Text = "Open";
                                    setDefaultButton.Enabled = false;
                                    settingsButton.Enabled = false;
                                    capModeComboBox.SelectedIndex = -1;
                                    capModeComboBox.Enabled = false;
                                    Cursor = Cursors.Default;
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Could not set the Y-Resolution. sts=" + sts + " -- szStatus=" + szStatus);
                                openCloseButton.Text = "Open";
                                setDefaultButton.Enabled = false;
                                settingsButton.Enabled = false;
                                capModeComboBox.SelectedIndex = -1;
                                capModeComboBox.Enabled = false;
                                Cursor = Cursors.Default;
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Could not set the X-Resolution. sts=" + sts + " -- szStatus=" + szStatus);
                            openCloseButton.Text = "Open";
                            setDefaultButton.Enabled = false;
                            settingsButton.Enabled = false;
                            capModeComboBox.SelectedIndex = -1;
                            capModeComboBox.Enabled = false;
                            Cursor = Cursors.Default;
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Could not set the Automatic Deskew capability. sts=" + sts + " -- szStatus=" + szStatus);
                        openCloseButton.Text = "Open";
                        setDefaultButton.Enabled = false;
                        settingsButton.Enabled = false;
                        capModeComboBox.SelectedIndex = -1;
                        capModeComboBox.Enabled = false;
                        Cursor = Cursors.Default;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions, including the case where nothing is selected, are shown in full
                    // and the controls are reset; the cursor is restored at the end of the method.
                    MessageBox.Show(ex.ToString());
                    openCloseButton.Text = "Open";
                    setDefaultButton.Enabled = false;
                    settingsButton.Enabled = false;
                    capModeComboBox.SelectedIndex = -1;
                    capModeComboBox.Enabled = false;
                }
            }
            else  // If the button text is not "Open" then it must be "Close..."
            {
                // If CloseDriver throws, the message is shown, and the button text, the control
                // states and tkOpenBool keep their open values.
                try
                {
                    // Close the TWAIN source
                    twainToolkit.CloseDriver();
                    openCloseButton.Text = "Open";
                    setDefaultButton.Enabled = false;
                    settingsButton.Enabled = false;
                    capModeComboBox.SelectedIndex = -1;
                    capModeComboBox.Enabled = false;
                    tkOpenBool = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sends DAT_IDENTITY MSG_SET with the selected identity to make it the default TWAIN
        /// source. The status is not checked, so the confirmation appears whatever the driver
        /// answers. With nothing selected, the -1 index throws and the exception text is shown
        /// instead.
        /// </summary>
        private void setDefaultButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Set the selected identity as default
                string szIdentity = identityList[twainDevicesComboBox.SelectedIndex];
                string szUnused = "";
                twainToolkit.Send("DG_CONTROL", "DAT_IDENTITY", "MSG_SET", ref szIdentity, ref szUnused);
                MessageBox.Show("\"" + twainDevicesComboBox.Text + "\" is now the default TWAIN device.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
       }

        /// <summary>
        /// Shows the driver's own settings dialog without starting a scan. The parameter CSV
        /// follows TWAIN's TW_USERINTERFACE fields: show UI on, modal off, then this window's
        /// handle as the parent.
        /// </summary>
        private void settingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // On a duplex-capable source the capture mode is cleared first. That disables the
                // scan button through capModeComboBox_SelectedIndexChanged, and choosing a mode
                // again sends CAP_DUPLEXENABLED again.
                if (capModeComboBox.Enabled == true)
                    capModeComboBox.SelectedIndex = -1;

                // Set parameters and enable the TWAIN driver
                string szParams = "1,0," + Handle;
                string szStatus = "";
                TWAINCSToolkit.STS sts = twainToolkit.Send(
                    "DG_CONTROL", "DAT_USERINTERFACE", "MSG_ENABLEDSUIONLY", ref szParams, ref szStatus);
                if (sts != TWAINCSToolkit.STS.SUCCESS)
                {
                    MessageBox.Show("DAT_USERINTERFACE-MSG_ENABLEDSUIONLY failed. sts=" + sts + " -- szStatus=" + szStatus);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the chosen mode to the driver when the source supports duplex, then sets the scan
        /// button from the selection. Index 0 (Simplex) sends CAP_DUPLEXENABLED with 0, index 1
        /// (Duplex) sends it with 1, and -1 sends nothing.
        /// </summary>
        private void capModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (duplexAvailableBool && capModeComboBox.SelectedIndex > -1)
            {
                try
                {
                    string szIdentity;

                    // Determine the scan mode...
                    if (capModeComboBox.SelectedIndex == 0)
                        szIdentity = "CAP_DUPLEXENABLED,TWON_ONEVALUE,TWTY_BOOL,0";
                    else
                        szIdentity = "CAP_DUPLEXENABLED,TWON_ONEVALUE,TWTY_BOOL,1";

                    // Set the scan mode...
                    string szUnused = "";
                    TWAINCSToolkit.STS sts = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szIdentity, ref szUnused);

                    if (sts != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("Error setting scan mode: sts=" + sts + " -- szIdentity=" + szIdentity);
                        // Setting -1 here re-enters this handler. That inner call skips the send
                        // and disables the scan button, and the outer call then does the same.
                        capModeComboBox.SelectedIndex = -1;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    capModeComboBox.SelectedIndex = -1;
                }
            }

            // Set scanButton text and visiblilty...
            if (capModeComboBox.SelectedIndex == -1)
                scanButton.Enabled = false;
            else if (capModeComboBox.SelectedIndex == 0)
            {
                // scanButton_Click reads this text as its state: "Scan Front" starts the simplex
                // sequence and "Scan Item" starts the duplex one.
                scanButton.Enabled = true;
                scanButton.Text = "Scan Front";
            }
            else
            {
                scanButton.Enabled = true;
                scanButton.Text = "Scan Item";
            }
        }

        /// <summary>
        /// Switches between file import and TWAIN capture. Checking it disables both TWAIN group
        /// boxes, clears every image, reports fixed scanner info through OnScannerInfoReady and
        /// closes an open source. Unchecking re-enables the groups and rebuilds the scan button
        /// from the capture mode.
        /// </summary>
        private void useNativeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Determine the native checkbox state...
                if (useNativeCheckBox.Checked)
                {
                    // Disable the TWAIN FXD settings...
                    twainSetGroupBox.Enabled = false;
                    scanInfoGroupBox.Enabled = false;

                    // Enable ability to pick local image files from PC...
                    scanButton.Text = "Import Front";
                    // "Import Front" moves scanButton_Click into its import branch and makes the
                    // next click open the file dialog.
                    scanButton.Enabled = true;

                    // Clear pictures boxes...
                    cropImageControl1.SetImage(null);
                    frontImgPictureBox.Image = null;
                    backImgPictureBox.Image = null;

                    // Set other misc information...
                    this.makeString = "IMPORT";
                    this.modelString = "IMPORT";
                    this.snString = "N/A";
                    this.apiVerString = "N/A";
                    this.releaseVerString = "N/A";
                    this.osVerString = Environment.OSVersion.ToString();;

                    // Fire off scanner info...
                    ScannerInfoReadyEventArgs omsg = new ScannerInfoReadyEventArgs();
                    omsg.m_bSuccess = true;
                    omsg.m_strScanInfoReqStat = "Use Native Import option enabled.";
                    omsg.m_strMake = this.makeString;
                    omsg.m_nModelNum = this.modelString;
                    omsg.m_strSerialNum = this.snString;
                    omsg.m_strApiVersion = this.apiVerString;
                    omsg.m_strRelease = this.releaseVerString;
                    omsg.m_strOsVersion = this.osVerString;
                    omsg.m_strOsVersion = Environment.OSVersion.ToString();
                    WebScanCaptureMain.OnScannerInfoReady(this, omsg);

                    // Close the TWAIN driver...
                    if (tkOpenBool)
                    {
                        // Guarded by tkOpenBool, so turning import on and off without ever opening
                        // a source makes no TWAIN call.
                        twainToolkit.CloseDriver();
                        openCloseButton.Text = "Open";
                        tkOpenBool = false;
                    }
                }
                else
                {
                    // Enable the TWAIN FXD settings...
                    twainSetGroupBox.Enabled = true;
                    scanInfoGroupBox.Enabled = true;
                    // Index -1 gives the text "Scan Item", but the next line keeps the button
                    // disabled, for example when duplex was detected and no mode has been chosen.
                    scanButton.Text = (capModeComboBox.SelectedIndex == 0) ? "Scan Front" : "Scan Item";
                    scanButton.Enabled = (capModeComboBox.SelectedIndex == -1) ? false : true;

                    // Clear pictures boxes...
                    cropImageControl1.SetImage(null);
                    frontImgPictureBox.Image = null;
                    backImgPictureBox.Image = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The button text is the workflow state. In import mode, "Import Front" and "Import Back"
        /// open a file, and any other text, reached as "Complete Scan", publishes itemArg and
        /// closes. Simplex runs Scan Front, Rescan Front, Scan Back (set by ImageDone), Rescan
        /// Back, then Complete Scan. Duplex runs Scan Item, Rescan Item, then Complete Scan once
        /// both sides are cropped.
        /// </summary>
        private void scanButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Handle Native Scanning Mode...
                if (useNativeCheckBox.Checked)
                {
                    // Scan front of doc...
                    if (scanButton.Text == "Import Front")
                    {
                        // Use file dialog to get and load image file...
                        if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // The extension is compared in upper case. For example, "photo.jpeg"
                            // gives ".JPEG" and so Jpeg, while ".tif", ".tiff" or any unlisted
                            // extension falls through to Tiff.
                            string ext = Path.GetExtension(openFileDialog1.FileName);
                            if (ext.ToUpper() == ".BMP")
                                frontFormat = ImageFormat.Bmp;
                            else if (ext.ToUpper() == ".JPG")
                                frontFormat = ImageFormat.Jpeg;
                            else if (ext.ToUpper() == ".JPEG")
                                frontFormat = ImageFormat.Jpeg;
                            else if (ext.ToUpper() == ".GIF")
                                frontFormat = ImageFormat.Gif;
                            else if (ext.ToUpper() == ".PNG")
                                frontFormat = ImageFormat.Png;
                            else
                                frontFormat = ImageFormat.Tiff;

                            // Read into memory: Image.FromFile would keep the file open for as long as
                            // the image lives.
                            Image img = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(openFileDialog1.FileName)));
                            // The loaded image goes to the crop control; the user's finished crop
                            // comes back through cropImageControl1_ImageDone.
                            cropImageControl1.SetImage(img);

                            // isFrontImg true tells cropImageControl1_ImageDone to start a new
                            // itemArg when this image is cropped.
                            isFrontImg = true;
                        }
                    }
                    // Scan back of doc...
                    else if (scanButton.Text == "Import Back")
                    {
                        // Use file dialog to get and load image file...
                        if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            string ext = Path.GetExtension(openFileDialog1.FileName);
                            if (ext.ToUpper() == ".BMP")
                                backFormat = ImageFormat.Bmp;
                            else if (ext.ToUpper() == ".JPG")
                                backFormat = ImageFormat.Jpeg;
                            else if (ext.ToUpper() == ".JPEG")
                                backFormat = ImageFormat.Jpeg;
                            else if (ext.ToUpper() == ".GIF")
                                backFormat = ImageFormat.Gif;
                            else if (ext.ToUpper() == ".PNG")
                                backFormat = ImageFormat.Png;
                            else
                                backFormat = ImageFormat.Tiff;

                            Image img = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(openFileDialog1.FileName)));
                            cropImageControl1.SetImage(img);

                            // With isFrontImg false, cropImageControl1_ImageDone adds the back
                            // buffer to the itemArg made by the front import.
                            isFrontImg = false;
                        }
                    }
                    // Publish completed item...
                    else
                    {
                        // Reached with the text "Complete Scan". OnScanItemReady receives the
                        // itemArg built from both cropped sides, and closing the form then
                        // releases TWAIN in FormClosing.
                        WebScanCaptureMain.OnScanItemReady(this, itemArg);
                        this.Close();
                        return;
                    }
                }

                // Handle Simplex Scanning Mode...
                else if (capModeComboBox.SelectedIndex == 0)
                {
                    // Clearing the latch lets ProcessSimplexImg accept the first bitmap of the
                    // coming transfer.
                    imageCapturedBool = false;

                    // Scan front of doc...
                    if (scanButton.Text == "Scan Front")
                    {
                        isFrontImg = true;
                        // Only the first press changes the text. A rescan keeps it, so repeated
                        // presses rescan the same side until a crop finishes.
                        scanButton.Text = "Rescan Front";
                    }

                    // Rescan front of doc...
                    else if (scanButton.Text == "Rescan Front")
                        isFrontImg = true;

                    // Scan back of doc...
                    else if (scanButton.Text == "Scan Back")
                    {
                        isFrontImg = false;
                        scanButton.Text = "Rescan Back";
                    }

                    // Rescan back of doc...
                    else if (scanButton.Text == "Rescan Back")
                        isFrontImg = false;

                    // Publish completed item...
                    else
                    {
                        // Same publish step as import mode, taken once the back has been cropped
                        // and the text reads "Complete Scan".
                        WebScanCaptureMain.OnScanItemReady(this, itemArg);
                        this.Close();
                        return;
                    }

                    // Enable the scanner...
                    string szParams = "0,0," + Handle;
                    string szStatus = "";
                    // Show UI off ("0,0," plus the handle) starts the transfer with no driver
                    // dialog. The images then arrive through ReportImage.
                    TWAINCSToolkit.STS sts = twainToolkit.Send(
                          "DG_CONTROL", "DAT_USERINTERFACE", "MSG_ENABLEDS", ref szParams, ref szStatus);
                    if (sts != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("DAT_USERINTERFACE-MSG_ENABLEDS failed. sts=" + sts + " -- szStatus=" + szStatus);
                    }
                }

                // Handle Duplex Scanning Mode...
                else
                {
                    // Each duplex press starts fresh: both latches are cleared, a new two-slot
                    // array is made and the previews are emptied, so the next two bitmaps become
                    // front and back.
                    imageCapturedBool = false;
                    frontCapturedBool = false;
                    duplexImgArray = new Bitmap[2];
                    frontImgPictureBox.Image = null;
                    backImgPictureBox.Image = null;

                    // Scan item...
                    if (scanButton.Text == "Scan Item")
                    {
                        isFrontImg = true;
                        scanButton.Text = "Rescan Item";
                    }

                    // Rescan item...
                    else if (scanButton.Text == "Rescan Item")
                        isFrontImg = true;

                    // Publish completed item...
                    else
                    {
                        // Publishes the item built from both cropped sides and closes; FormClosing
                        // then closes the driver.
                        WebScanCaptureMain.OnScanItemReady(this, itemArg);
                        this.Close();
                        return;
                    }

                    // Enable the scanner in duplex...
                    string szParams = "0,0," + Handle;
                    string szStatus = "";
                    // The duplex setting itself was sent earlier as CAP_DUPLEXENABLED; this is the
                    // same enable call as in simplex.
                    TWAINCSToolkit.STS sts = twainToolkit.Send(
                          "DG_CONTROL", "DAT_USERINTERFACE", "MSG_ENABLEDS", ref szParams, ref szStatus);
                    if (sts != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("DAT_USERINTERFACE-MSG_ENABLEDS failed. sts=" + sts + " -- szStatus=" + szStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Empties all previews and the crop control, points isFrontImg at the front, and sets the
        /// button text back to the first step of the current mode. Import mode takes priority over
        /// the capture mode, and a capture mode of -1 gives "Scan Item".
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clear images...
                frontImgPictureBox.Image = null;
                backImgPictureBox.Image = null;
                cropImageControl1.SetImage(null);

                // Reset buttons and flags...
                isFrontImg = true;
                if (useNativeCheckBox.Checked)
                    scanButton.Text = "Import Front";
                else if (capModeComboBox.SelectedIndex == 0)
                    scanButton.Text = "Scan Front";
                else
                    scanButton.Text = "Scan Item";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Receives each finished crop. In import and simplex modes the front starts a new itemArg
        /// and the back completes it, each step moving the button text on. In duplex mode the front
        /// crop loads the cached back bitmap straight into the crop control, so the back is cropped
        /// without another button press.
        /// </summary>
        private void cropImageControl1_ImageDone(object sender, ImageDoneEventArgs e)
        {
            // Handle Native Import Mode...
            if (useNativeCheckBox.Checked)
            {
                // Cache front of doc...
                if (isFrontImg)
                {
                    itemArg = new ScanItemReadyEventArgs();
                    itemArg.m_nItemNum = 1;
                    // For example, m_seqStart 100 and m_nSequenceIncrement 1 give sequence number
                    // 101, and item number 1 is used for every item this form builds.
                    itemArg.m_nSequenceNum = initMsg.m_seqStart + initMsg.m_nSequenceIncrement;
                    itemArg.m_strMicrLine = "";
                    // Always stored as JPEG bytes, whatever the source format was. BmpToByteArray
                    // returns null if encoding fails, which leaves the buffer null.
                    itemArg.m_pBWFrontImgBuf = BmpToByteArray(e.endImg, ImageFormat.Jpeg);
                    frontImgPictureBox.Image = e.endImg;
                    // "Import Back" makes the next click open the file dialog for the back side.
                    scanButton.Text = "Import Back";
                }
                // Cache back of doc...
                else
                {
                    // Uses the itemArg made by the front branch, so the front must be cropped
                    // before the back.
                    itemArg.m_pBWBackImgBuf = BmpToByteArray(e.endImg, ImageFormat.Jpeg);
                    backImgPictureBox.Image = e.endImg;
                    scanButton.Text = "Complete Scan";
                }

                // Clear crop image control...
                cropImageControl1.SetImage(null);
            }

            // Handle Simplex Mode...
            else if (capModeComboBox.SelectedIndex == 0)
            {
                // Cache front of doc...
                if (isFrontImg)
                {
                    itemArg = new ScanItemReadyEventArgs();
                    itemArg.m_nItemNum = 1;
                    itemArg.m_nSequenceNum = initMsg.m_seqStart + initMsg.m_nSequenceIncrement;
                    itemArg.m_strMicrLine = "";
                    itemArg.m_pBWFrontImgBuf = BmpToByteArray(e.endImg, ImageFormat.Jpeg);
                    frontImgPictureBox.Image = e.endImg;
                    // "Scan Back" moves scanButton_Click to the back side, and its next press
                    // rescans as "Rescan Back".
                    scanButton.Text = "Scan Back";
                }
                // Cache back of doc...
                else
                {
                    itemArg.m_pBWBackImgBuf = BmpToByteArray(e.endImg, ImageFormat.Jpeg);
                    backImgPictureBox.Image = e.endImg;
                    scanButton.Text = "Complete Scan";
                }

                // Clear crop image control...
                cropImageControl1.SetImage(null);
            }

            // Handle Duplex Mode...
            else
            {
                // Cache front of doc...
                if (isFrontImg)
                {
                    itemArg = new ScanItemReadyEventArgs();
                    itemArg.m_nItemNum = 1;
                    itemArg.m_nSequenceNum = initMsg.m_seqStart + initMsg.m_nSequenceIncrement;
                    itemArg.m_strMicrLine = "";
                    itemArg.m_pBWFrontImgBuf = BmpToByteArray(e.endImg, ImageFormat.Jpeg);
                    frontImgPictureBox.Image = e.endImg;
                    // duplexImgArray[1] holds the back bitmap that ProcessDuplexImg cached from
                    // the same transfer.
                    cropImageControl1.SetImage(duplexImgArray[1]);
                    isFrontImg = false;
                }
                // Cache back of doc...
                else
                {
                    itemArg.m_pBWBackImgBuf = BmpToByteArray(e.endImg, ImageFormat.Jpeg);
                    backImgPictureBox.Image = e.endImg;
                    scanButton.Text = "Complete Scan";
                    cropImageControl1.SetImage(null);
                    // isFrontImg returns to true, so a rescan starts with the front again.
                    isFrontImg = true;
                }
            }
        }

        /// <summary>
        /// Shows crop control errors as a message box, except those reported from the two named
        /// methods, which are dropped without any message.
        /// </summary>
        private void cropImageControl1_ControlError(object sender, ControlErrorArgs e)
        {
            if (e.methodName != "CropImageControl_Resize" && e.methodName != "overlayPictureBox_MouseMove")
                MessageBox.Show("Crop Image Control error: " + e.controlEx.Message + "\r\n\r\nat " + e.methodName);
        }

        /// <summary>
        /// The order of steps matters. isClosing is set first so ReportImage stops using controls,
        /// CloseDriver runs only when a source is open, and Cleanup runs last before the toolkit is
        /// set to null. Exceptions are shown but do not cancel the close.
        /// </summary>
        private void WebScanTwainFXD_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Set isClosing to keep ReportImage() from using
                // cropImageControl1.SetImage if the thread has not finished yet...
                isClosing = true;

                // Close the TWAIN driver...
                if (tkOpenBool)
                    twainToolkit.CloseDriver();

                // Close the TWAINCS ToolKit
                if (twainToolkit != null)
                {
                    twainToolkit.Cleanup();
                    twainToolkit = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at FormClosing: " + ex.Message);
            }
        }

        /// <summary>
        /// Toolkit callback that runs work on the UI thread. From another thread it calls itself
        /// through Control.Invoke, which waits until the UI thread has run it; there InvokeRequired
        /// is false and the action runs directly. a_object must be a Control, which Load provides
        /// by passing this form; anything else makes the cast throw.
        /// </summary>
        public static void RunInUiThread(Object a_object, Action a_action)
        {
            Control control = (Control)a_object;
            if (control.InvokeRequired == true)
                control.Invoke(new TWAINCSToolkit.RunInUiThreadDelegate(RunInUiThread), a_object, a_action);
            else
                a_action();
        }

        /// <summary>
        /// Image callback from the toolkit. It returns ENDXFER after each image and RESET once
        /// closing has begun. Off the UI thread it queues a copy of itself with BeginInvoke and
        /// returns ENDXFER at once; the queued call does the work and its return value is
        /// discarded. A null bitmap marks the end of the session.
        /// </summary>
        private TWAINCSToolkit.MSG ReportImage(string a_szTag, string a_szDg, string a_szDat, string a_szMsg, TWAINCSToolkit.STS a_sts, Bitmap a_bitmap, string a_szFile, string a_szTwimageinfo, byte[] a_abImage, int a_iImageOffset)
        {
            //If this is not happening at the main thread, make it happen...
            MethodInvoker invoker = null;

            // Checked first, so no control is touched once FormClosing has begun.
            if (isClosing)
            {
                return TWAINCSToolkit.MSG.RESET;
            }
            if (InvokeRequired)
            {
                if (invoker == null)
                {
                    invoker = delegate
                    {
                        ReportImage(a_szTag, a_szDg, a_szDat, a_szMsg, a_sts, a_bitmap, a_szFile, a_szTwimageinfo, a_abImage, a_iImageOffset);
                    };
                }
                // BeginInvoke does not wait, so the toolkit carries on while the image is handled
                // on the UI thread; queued calls run in the order they were posted.
                BeginInvoke(invoker);
                return TWAINCSToolkit.MSG.ENDXFER;
            }

            // a_bitmap will be null when they are done scanning
            if (a_bitmap == null)
            {
                // A status other than SUCCESS is shown to the user; a SUCCESS end is silent.
                if (a_sts != TWAINCSToolkit.STS.SUCCESS)
                    MessageBox.Show("End of session status: " + a_sts);

                // Clearing the latch at the end of the session means the next transfer is accepted
                // even without a scan click.
                imageCapturedBool = false;
                return TWAINCSToolkit.MSG.ENDXFER;
            }

            // The capture mode chooses the handler. Index 0 is simplex, and any other index takes
            // the duplex path.
            if (capModeComboBox.SelectedIndex == 0)
                ProcessSimplexImg(a_bitmap);
            else
                ProcessDuplexImg(a_bitmap);

            return TWAINCSToolkit.MSG.ENDXFER;
        }

        /// <summary>
        /// Passes only the first bitmap of a transfer to the crop control. Later pages of the same
        /// transfer are ignored until a scan click or the end-of-session call clears
        /// imageCapturedBool.
        /// </summary>
        private void ProcessSimplexImg(Bitmap a_bitmap)
        {
            // Only process image if one hasn't been allready...
            if (imageCapturedBool == false)
            {
                // Pass to crop image control...
                cropImageControl1.SetImage(a_bitmap);
                imageCapturedBool = true;
            }
        }

        /// <summary>
        /// Takes the first two bitmaps of a transfer. The first is the front and goes straight to
        /// the crop control; the second is cached as the back, which cropImageControl1_ImageDone
        /// loads after the front is cropped. Needs the array that scanButton_Click creates, and
        /// ignores any further bitmaps until the latch is cleared.
        /// </summary>
        private void ProcessDuplexImg(Bitmap a_bitmap)
        {
            // Only process image if one hasn't been allready...
            if (imageCapturedBool == false)
            {
                // Pass front image to crop image control...
                if (!frontCapturedBool)
                {
                    duplexImgArray[0] = a_bitmap;
                    cropImageControl1.SetImage(a_bitmap);
                    frontCapturedBool = true;
                }
                // Cache back image...
                else
                {
                    duplexImgArray[1] = a_bitmap;
                    imageCapturedBool = true;
                }
            }
        }

        /// <summary>
        /// Encodes the image in the given format into a memory stream and returns its bytes. Any
        /// exception gives null instead of being passed on, so callers receive a null buffer on
        /// failure.
        /// </summary>
        private byte[] BmpToByteArray(Image image, ImageFormat format)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, format);
                    return ms.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
