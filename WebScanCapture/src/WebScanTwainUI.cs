/*
 * Runs a WinForms TWAIN capture dialog. On load it builds the TWAIN toolkit, lists the installed
 * drivers and reports the initialization result through WebScanCaptureMain. The operator then
 * opens a driver, which sets memory transfer, reads duplex support and scanner details, and picks
 * simplex or duplex mode, which shows one of two button panels. Each scan button enables the
 * source, and the toolkit delivers images to ReportImage on the UI thread, which passes them to
 * ProcessSimplexImg or ProcessDuplexImg; those encode each image with BmpToByteArray into
 * itemArgsList, which scanItemsComboBox indexes one-to-one and SetPicBox displays. Complete
 * Capture raises one ready event per stored item and closes the form, and the closing handler
 * releases the driver and toolkit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TwainCsToolKit;
using System.Reflection;
using System.Drawing.Imaging;
using System.IO;
using WebScanCaptureLib;

namespace WebScanCapture
{
    public partial class WebScanTwainUI : Form
    {
        /// <summary>
        /// Request handed to the second constructor. It supplies the sequence start, the sequence
        /// increment and the output-format flag; with the parameterless constructor it stays null.
        /// </summary>
        private InitReqMessage initMsg;
        private TWAINCSToolkit twainToolkit;
        /// <summary>
        /// Raw identity strings from GetDrivers, kept in the same order as the twainDevicesComboBox
        /// items, so a combo index picks its identity.
        /// </summary>
        private List<string> identityList;
        /// <summary>
        /// True only when the open source answers CAP_DUPLEX with a current value other than "0";
        /// only then does the mode handler send CAP_DUPLEXENABLED.
        /// </summary>
        private bool duplexAvailableBool;
        /// <summary>
        /// True while a data source is open. Close paths call CloseDriver only when it is set.
        /// </summary>
        private bool tkOpenBool;
        /// <summary>
        /// Side the next image belongs to. The button handlers set it before a scan, and duplex
        /// processing flips it after each image.
        /// </summary>
        private bool isFrontImg;
        /// <summary>
        /// In simplex it starts at 0 and only Next Item advances it. In duplex it counts the items
        /// added, and each new front increments it before use.
        /// </summary>
        private int itemNum;
        /// <summary>
        /// Set at the start of closing so that image callbacks arriving during teardown stop being
        /// processed.
        /// </summary>
        private bool isClosing;
        /// <summary>
        /// When true, incoming images replace those of the item selected in scanItemsComboBox
        /// instead of adding a new item.
        /// </summary>
        private bool isRescanBool;
        /// <summary>
        /// Becomes true once a rescan has stored its back image, so any further images in that
        /// session are dropped.
        /// </summary>
        private bool rescanCompleteBool;
        /// <summary>
        /// One entry per scanned item, at the same index as its scanItemsComboBox entry; each Open
        /// replaces it with an empty list.
        /// </summary>
        private List<ScanItemReadyEventArgs> itemArgsList;

        /// <summary>
        /// WebScan TWAIN UI constructor
        /// </summary>
        public WebScanTwainUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WebScanTwainUI constructor
        /// </summary>
        /// <param name="msg">Initialize request message</param>
        public WebScanTwainUI(InitReqMessage msg)
        {
            InitializeComponent();

            initMsg = msg;
        }

        private void WebScanTwainUI_Load(object sender, EventArgs e)
        {
            try
            {
                // An exception here, or anywhere in this setup, lands in the catch below and is
                // reported as a failed initialization.
                this.Icon = new Icon(WebScanCS.discLogoPath);

                // Passes ReportImage as the image callback and RunInUiThread with this form, so
                // the toolkit can marshal work onto this form's thread.
                twainToolkit = new TWAINCSToolkit(this.Handle,
                    null,
                    ReportImage,
                    null,
                    "WELSAVO", //p_szManufacturer
                    "DirectLink Merchant", //p_szProduct
                    "WebScan", //p_szVersionInfo
                    2, //p_nProtocolMajor
                    3, //p_nProtocolMinor
                    new string[3] { "DF_APP2", "DG_CONTROL", "DG_IMAGE" }, //p_aszSupportedGroups
                    "USA", //p_szCountry
                    "testing...", //p_szInfo
                    "ENGLISH_USA", //p_szLanguage
                    (UInt16)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major, //p_nMajorVersion
                    (UInt16)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build, //p_nMinorVersion
                    false, //p_bAllowLessThan9
                    true, //p_bUseToolkitGui
                    RunInUiThread, //p_optionalRunInUiThreadDelegatePassNullToSkip
                    this); //p_optionalRunInUiThreadDelegateObject

                // Scanner details start as "N/A" and only change when a driver is opened.
                identityList = new List<string>();
                itemNum = 0;
                duplexAvailableBool = false;
                tkOpenBool = false;
                isClosing = false;
                isRescanBool = false;
                rescanCompleteBool = false;
                makeString = "N/A";
                modelString = "N/A";
                snString = "N/A";
                apiVerString = "N/A";
                releaseVerString = "N/A";
                osVerString = "N/A";

                // Stays -1 when no identity exactly equals the default that GetDrivers returns
                // through the ref argument.
                int a_intDefaultPos = -1;
                string a_strDefIdentity = "";
                string[] szIds = twainToolkit.GetDrivers(ref a_strDefIdentity);
                // With no drivers, the error event is raised first, then the failed
                // initialization, and the form closes.
                if (szIds == null)
                {
                    ScanErrorEventArgs a_scanError = new ScanErrorEventArgs();
                    a_scanError.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_INITIALIZE;
                    a_scanError.m_strError = "Initialize Error: No TWAIN drivers are installed.";
                    WebScanCaptureMain.OnScanError(this, a_scanError);

                    InitializeCompleteEventArgs a_retValsInit = new InitializeCompleteEventArgs();
                    a_retValsInit.m_bSuccess = false;
                    a_retValsInit.m_strInitReqStat = "Initialize Error: No TWAIN drivers are installed.";
                    WebScanCaptureMain.OnInitializeComplete(this, a_retValsInit);

                    this.Close();
                    return;
                }

                for (int x = 0; x < szIds.Length; x++)
                {
                    string szId = szIds[x];
                    identityList.Add(szId);
                    string[] aszVals = TWAINCSToolkit.CsvParse(szId);
                    // The device list shows field 11 of each parsed identity; the list position is
                    // the link back to identityList.
                    twainDevicesComboBox.Items.Add(aszVals[11]);

                    if (szId == a_strDefIdentity)
                    {
                        a_intDefaultPos = x;
                    }
                }

                // With -1 nothing is selected. Open would then index identityList at -1, which
                // throws and goes to Open's catch, leaving the controls closed.
                twainDevicesComboBox.SelectedIndex = a_intDefaultPos;

                // Success is reported only after the device list is filled.
                InitializeCompleteEventArgs a_retVals = new InitializeCompleteEventArgs();
                a_retVals.m_bSuccess = true;
                a_retVals.m_strInitReqStat = "WebScan TWAIN UI initialized successfully.";
                WebScanCaptureMain.OnInitializeComplete(this, a_retVals);
            }
            catch (Exception ex)
            {
                // Same two notifications as the no-driver case, carrying the exception message.
                ScanErrorEventArgs a_scanError = new ScanErrorEventArgs();
                a_scanError.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_INITIALIZE;
                a_scanError.m_strError = "Initialize Error: " + ex.Message;
                WebScanCaptureMain.OnScanError(this, a_scanError);

                InitializeCompleteEventArgs a_retValsInit = new InitializeCompleteEventArgs();
                a_retValsInit.m_bSuccess = false;
                a_retValsInit.m_strInitReqStat = "Initialize Error: " + ex.Message;
                WebScanCaptureMain.OnInitializeComplete(this, a_retValsInit);

                this.Close();
            }
        }

        /// <summary>
        /// The button caption doubles as the open or closed state. On Open, each configuration step
        /// that fails closes the driver and puts the controls back to the closed state; a failed
        /// MSG_OPENDS closes the whole form instead.
        /// </summary>
        private void openCloseButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (openCloseButton.Text == "Open")
            {
                try
                {
                    // A fresh list per Open drops the items of an earlier session; the combo box
                    // is cleared further down to match.
                    itemArgsList = new List<ScanItemReadyEventArgs>();

                    string a_strIdentity = identityList[twainDevicesComboBox.SelectedIndex];
                    string a_strStatus = "";
                    // a_strIdentity is passed by ref, and its value after this call is what gets
                    // split below for make, model and API version.
                    TWAINCSToolkit.STS rc = twainToolkit.Send("DG_CONTROL", "DAT_IDENTITY", "MSG_OPENDS", ref a_strIdentity, ref a_strStatus);
                    if (rc != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("Unable to open scanner (it is turned on and plugged in?)");
                        this.Cursor = Cursors.Default;
                        this.Close();
                        return;
                    }
                    tkOpenBool = true;

                    a_strStatus = "";
                    // Sets the transfer mechanism to the value 2, which the error text below calls
                    // the memory transfer mechanism.
                    string a_setMemXfer = "ICAP_XFERMECH,TWON_ONEVALUE,TWTY_UINT16,2";
                    rc = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref a_setMemXfer, ref a_strStatus);
                    if (rc != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("Could not set the memory transfer mechanism. sts=" + rc + " -- szStatus=" + a_strStatus);
                        twainToolkit.CloseDriver();
                        tkOpenBool = false;
                        openCloseButton.Text = "Open";
                        setDefaultButton.Enabled = false;
                        settingsButton.Enabled = false;
                        capModeComboBox.SelectedIndex = -1;
                        capModeComboBox.Enabled = false;
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    a_strStatus = "";
                    // Sets CAP_INDICATORS to false, so the source is asked not to show its
                    // progress indicators.
                    string a_setIndicators = "CAP_INDICATORS,TWON_ONEVALUE,TWTY_BOOL,0";
                    rc = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref a_setIndicators, ref a_strStatus);
                    if (rc != TWAINCSToolkit.STS.SUCCESS)
                    {
                        MessageBox.Show("Could not set the indicator capability. sts=" + rc + " -- szStatus=" + a_strStatus);
                        twainToolkit.CloseDriver();
                        tkOpenBool = false;
                        openCloseButton.Text = "Open";
                        setDefaultButton.Enabled = false;
                        settingsButton.Enabled = false;
                        capModeComboBox.SelectedIndex = -1;
                        capModeComboBox.Enabled = false;
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    a_strStatus = "";
                    string a_setDuplex = "CAP_DUPLEX";

                    // Reads the current duplex setting. CAPUNSUPPORTED is accepted here and then
                    // treated as simplex-only below.
                    rc = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_GETCURRENT", ref a_setDuplex, ref a_strStatus);
                    if (rc != TWAINCSToolkit.STS.SUCCESS && rc != TWAINCSToolkit.STS.CAPUNSUPPORTED)
                    {
                        MessageBox.Show("Could not set the indicator capability. sts=" + rc + " -- szStatus=" + a_strStatus);
                        twainToolkit.CloseDriver();
                        tkOpenBool = false;
                        openCloseButton.Text = "Open";
                        setDefaultButton.Enabled = false;
                        settingsButton.Enabled = false;
                        capModeComboBox.SelectedIndex = -1;
                        capModeComboBox.Enabled = false;
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // The capability reply is comma-separated with the current value last. "0",
                    // like a source without CAP_DUPLEX, forces Simplex; any other value lets the
                    // operator choose.
                    string[] a_args = a_setDuplex.Split(',');
                    if (rc == TWAINCSToolkit.STS.CAPUNSUPPORTED || a_args[a_args.Length - 1] == "0")
                    {
                        duplexAvailableBool = false;
                        // Setting index 0 raises SelectedIndexChanged, which shows the simplex
                        // panel; with duplexAvailableBool false, no capability is sent.
                        capModeComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        duplexAvailableBool = true;
                        // -1 hides both button panels until the operator picks a mode.
                        capModeComboBox.SelectedIndex = -1;
                        capModeComboBox.Enabled = true;
                    }

                    //gets scanner information from identity string
                    string[] a_identSplitString = a_strIdentity.Split(',');
                    // Make and model are the last two comma-separated fields of the identity, and
                    // the API version is field 5.
                    makeString = a_identSplitString[a_identSplitString.Length - 2];
                    modelString = a_identSplitString[a_identSplitString.Length - 1];
                    apiVerString = a_identSplitString[5];

                    a_strStatus = "";
                    string a_setSerialNum = "CAP_SERIALNUMBER";
                    // The serial number is optional: on any failure the label shows "N/A",
                    // otherwise it shows the last field of the reply.
                    rc = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_GETCURRENT", ref a_setSerialNum, ref a_strStatus);
                    if (rc != TWAINCSToolkit.STS.SUCCESS)
                    {
                        snString = "N/A";
                    }
                    else
                    {
                        string[] a_serialSplitString = a_setSerialNum.Split(',');
                        snString = a_serialSplitString[a_serialSplitString.Length - 1];
                    }

                    //gets OS information
                    osVerString = Environment.OSVersion.ToString();

                    makeLabel.Text = "Make: " + makeString;
                    modelLabel.Text = "Model: " + modelString;
                    snLabel.Text = "SN#: " + snString;
                    apiLabel.Text = "API Ver: " + apiVerString;
                    releaseLabel.Text = "Release: " + releaseVerString;
                    osLabel.Text = "OS: " + osVerString;

                    // Only after every step has succeeded does the UI switch to the open state.
                    openCloseButton.Text = "Close";
                    setDefaultButton.Enabled = true;
                    settingsButton.Enabled = true;
                    // Repeats the mode choice made above; assigning an index equal to the current
                    // one raises no event.
                    capModeComboBox.SelectedIndex = duplexAvailableBool ? -1 : 0;
                    capModeComboBox.Enabled = duplexAvailableBool;
                    // Clears the item list and the preview to match the new empty itemArgsList.
                    scanItemsComboBox.Items.Clear();
                    itemNumLabel.Text = "Item Number:";
                    seqNumLabel.Text = "Seq. Number:";
                    micrLabel.Text = "MICR:";
                    pictureBox1.Image = null;
                    pictureBox2.Image = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    // The driver is closed only if MSG_OPENDS had succeeded before the exception.
                    if (tkOpenBool)
                    {
                        twainToolkit.CloseDriver();
                        tkOpenBool = false;
                    }
                    openCloseButton.Text = "Open";
                    setDefaultButton.Enabled = false;
                    settingsButton.Enabled = false;
                    capModeComboBox.SelectedIndex = -1;
                    capModeComboBox.Enabled = false;
                }
            }
            else
            {
                try 
                {
                    // The Close path releases the driver but keeps the toolkit; the toolkit itself
                    // is cleaned up only when the form closes.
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
            // Restores the cursor for the paths that reach the end; the early returns restore it
            // themselves.
            this.Cursor = Cursors.Default;
        }

        private void setDefaultButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Makes the selected identity the TWAIN default with DAT_IDENTITY MSG_SET, then
                // confirms it using the device list's text.
                string szNewDefident = identityList[twainDevicesComboBox.SelectedIndex];
                string a_strStatus = "";
                twainToolkit.Send("DG_CONTROL", "DAT_IDENTITY", "MSG_SET", ref szNewDefident, ref a_strStatus);
                MessageBox.Show("\"" + twainDevicesComboBox.Text + "\" is now the default TWAIN device.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void settingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the mode when it is selectable, which hides both panels so the operator
                // picks a mode again after the driver dialog.
                if (capModeComboBox.Enabled)
                {
                    capModeComboBox.SelectedIndex = -1;
                }

                // MSG_ENABLEDSUIONLY shows only the driver's settings UI. The parameter ends with
                // this form's window handle, and its first field is 1 here but 0 in the scan
                // calls.
                string p_szParam2 = "1,0," + this.Handle;
                string a_strStatus = "";
                twainToolkit.Send("DG_CONTROL", "DAT_USERINTERFACE", "MSG_ENABLEDSUIONLY", ref p_szParam2, ref a_strStatus);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void capModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs for both user and programmatic index changes. The capability is sent only
                // when duplex is available and a mode is chosen.
                if (duplexAvailableBool && (capModeComboBox.SelectedIndex > -1))
                {
                    try
                    {
                        string szDuplexEnabledCap;
                        // Index 0 (Simplex) sends duplex-enabled 0, and index 1 (Duplex) sends 1.
                        if (capModeComboBox.SelectedIndex == 0)
                        {
                            szDuplexEnabledCap = "CAP_DUPLEXENABLED,TWON_ONEVALUE,TWTY_BOOL,0";
                        }
                        else
                        {
                            szDuplexEnabledCap = "CAP_DUPLEXENABLED,TWON_ONEVALUE,TWTY_BOOL,1";
                        }
                        string a_strStatus = "";
                        TWAINCSToolkit.STS rc = twainToolkit.Send("DG_CONTROL", "DAT_CAPABILITY", "MSG_SET", ref szDuplexEnabledCap, ref a_strStatus);
                        if (rc != TWAINCSToolkit.STS.SUCCESS)
                        {
                            MessageBox.Show("Error setting scan mode: sts=" + rc + " -- szIdentity=" + szDuplexEnabledCap);
                            // Resetting to -1 re-enters this handler, which sends nothing and
                            // hides both panels.
                            capModeComboBox.SelectedIndex = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        capModeComboBox.SelectedIndex = -1;
                    }
                }

                // -1 shows no panel, 0 the simplex panel and anything else the duplex panel. Both
                // panels sit at the same spot, so only one is ever visible.
                if (capModeComboBox.SelectedIndex == -1)
                {
                    simplexButtonPanel.Visible = false;
                    duplexButtonPanel.Visible = false;
                }
                else if (capModeComboBox.SelectedIndex == 0)
                {
                    simplexButtonPanel.Visible = true;
                    duplexButtonPanel.Visible = false;
                }
                else
                {
                    simplexButtonPanel.Visible = false;
                    duplexButtonPanel.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
       }

        private void scanSimplexButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Complete Capture stays off until ReportImage sees the end of the session, or
                // comes back at once if enabling the source fails.
                compCapButton.Enabled = false;

                // The button caption doubles as the simplex state: Scan Front, Rescan Front, Scan
                // Back, Rescan Back. Changing these texts here, in contNextSimplexButton_Click, in
                // ProcessSimplexImg or in the designer breaks the flow. Scan Front moves on only
                // when the front arrives, so a scan without an image leaves it at Scan Front.
                if (scanSimplexButton.Text == "Scan Front")
                {
                    isFrontImg = true;
                    isRescanBool = false;
                }
                else if (scanSimplexButton.Text == "Rescan Front")
                {
                    isFrontImg = true;
                    isRescanBool = true;
                    rescanCompleteBool = false;
                }
                else if (scanSimplexButton.Text == "Scan Back")
                {
                    isFrontImg = false;
                    isRescanBool = false;
                    // Scan Back moves its caption on before scanning, unlike Scan Front, which
                    // moves on only in ProcessSimplexImg. It also enables the button that now
                    // reads Next Item.
                    scanSimplexButton.Text = "Rescan Back";
                    contNextSimplexButton.Enabled = true;
                }
                else // (scanSimplexButton.Text == "Rescan Back")
                {
                    isFrontImg = false;
                    isRescanBool = true;
                    rescanCompleteBool = false;
                }

                // MSG_ENABLEDS starts the scan, and images then arrive through ReportImage. The
                // first field is 0 here and 1 in the Settings call.
                string szEnableDsParams = "0,0," + this.Handle;
                string a_strStatus = "";
                TWAINCSToolkit.STS rc = twainToolkit.Send("DG_CONTROL", "DAT_USERINTERFACE", "MSG_ENABLEDS", ref szEnableDsParams, ref a_strStatus);
                if (rc != TWAINCSToolkit.STS.SUCCESS)
                {
                    compCapButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void contNextSimplexButton_Click(object sender, EventArgs e)
        {
            try
            {
                // "Rescan Front" means a front is stored and this button reads Continue, so it
                // moves to the back side. Any other caption here is Rescan Back with the button
                // reading Next Item.
                if (scanSimplexButton.Text == "Rescan Front")
                {
                    // Trace: Scan Front gives a front, then the caption is Rescan Front and
                    // Continue is enabled. Continue sets Scan Back; Scan Back sets Rescan Back and
                    // enables Next Item; Next Item goes back to Scan Front.
                    scanSimplexButton.Text = "Scan Back";
                    contNextSimplexButton.Text = "Next Item";
                    contNextSimplexButton.Enabled = false;
                }
                else
                {
                    // Moves the next item's sequence number on. With m_seqStart 1000 and increment
                    // 10, the first item gets 1000, and after one Next Item the next gets 1010.
                    itemNum++;
                    // Only the selection and the preview are cleared; the item stays in
                    // itemArgsList. The -1 selection fires the handler, which disables the duplex
                    // rescan button.
                    scanItemsComboBox.SelectedIndex = -1;
                    itemNumLabel.Text = "Item Number:";
                    seqNumLabel.Text = "Seq. Number:";
                    micrLabel.Text = "MICR:";
                    pictureBox1.Image = null;
                    pictureBox2.Image = null;
                    scanSimplexButton.Text = "Scan Front";
                    contNextSimplexButton.Text = "Continue";
                    contNextSimplexButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void scanDuplexButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A new duplex session expects a front first; ProcessDuplexImg then alternates
                // sides with every image.
                isFrontImg = true;
                isRescanBool = false;
                compCapButton.Enabled = false;

                string szEnableDsParams = "0,0," + this.Handle;
                string a_strStatus = "";
                TWAINCSToolkit.STS rc = twainToolkit.Send("DG_CONTROL", "DAT_USERINTERFACE", "MSG_ENABLEDS", ref szEnableDsParams, ref a_strStatus);
                if (rc != TWAINCSToolkit.STS.SUCCESS)
                {
                    compCapButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void rescanDuplexButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A rescan writes its front and back over the item selected in scanItemsComboBox.
                // Once the back is stored, any further images in that session are ignored.
                isFrontImg = true;
                isRescanBool = true;
                rescanCompleteBool = false;
                compCapButton.Enabled = false;

                string szEnableDsParams = "0,0," + this.Handle;
                string a_strStatus = "";
                TWAINCSToolkit.STS rc = twainToolkit.Send("DG_CONTROL", "DAT_USERINTERFACE", "MSG_ENABLEDS", ref szEnableDsParams, ref a_strStatus);
                if (rc != TWAINCSToolkit.STS.SUCCESS)
                {
                    compCapButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void scanItemsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection sets which entry a rescan overwrites and what SetPicBox shows.
            if (scanItemsComboBox.SelectedIndex > -1)
            {
                rescanDuplexButton.Enabled = true;
                SetPicBox();
            }
            else
            {
                rescanDuplexButton.Enabled = false;
            }
        }

        private void compCapButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Raises OnScanItemReady for each item in list order. An exception from a handler
                // stops the loop and skips the Close, leaving the form open.
                if (itemArgsList != null && itemArgsList.Count > 0)
                {
                    for (int i = 0; i < itemArgsList.Count; i++)
                    {
                        WebScanCaptureMain.OnScanItemReady(this, itemArgsList[i]);
                    }
                }

                // Closing raises FormClosing, which releases the driver and the toolkit.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void WebScanTwainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Set before any teardown so that callbacks arriving during cleanup return early
                // from ReportImage.
                isClosing = true;

                if (tkOpenBool)
                {
                    twainToolkit.CloseDriver();
                }

                // Cleanup runs whenever a toolkit exists, even if no driver was open. Nulling the
                // field keeps a second closing pass from cleaning up again.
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

        public static void RunInUiThread(
               object a_object,
               Action a_action)
        {
            // a_object must be a Control; the form passes itself when it builds the toolkit.
            Control a_control = (Control)a_object;

            //does the delegate need to be invoked into the control's thread?  
            if (a_control.InvokeRequired)
            {
                //box it in the RunInUIThread 
                a_control.Invoke(new TWAINCSToolkit.RunInUiThreadDelegate(RunInUiThread), a_object, a_action);
                // Invoke blocks until the re-entered call has run the action on the control's
                // thread, so the action runs exactly once.
                return;
            }
            a_action();
        }

        private TWAINCSToolkit.MSG ReportImage(string a_szTag, string a_szDg, string a_szDat, string a_szMsg, TWAINCSToolkit.STS a_sts, Bitmap a_bitmap, string a_szFile, string a_szTwimageinfo, byte[] a_abImage, int a_iImageOffset)
        {
            // Once closing, it returns RESET instead of ENDXFER and does nothing else.
            if (isClosing)
            {
                return TWAINCSToolkit.MSG.RESET;
            }

            // Each delegate captures its own arguments, and the re-entered call on the UI thread
            // does the real work.
            MethodInvoker del = null;

            // you cannot interact with the UI since this is a different thread, and .NET likes to throw exceptions 
            // so as described, you'll have to use InvokeRequired and a secondary method with a delegate 
            // and "BeginInvoke" it to the main window 
            if (this.InvokeRequired)
            {
                // if it does require invoking, handle the closure against a delegate 
                if (del == null)
                    del = delegate { ReportImage(a_szTag, a_szDg, a_szDat, a_szMsg, a_sts, a_bitmap, a_szFile, a_szTwimageinfo, a_abImage, a_iImageOffset); };

                // call it back 
                BeginInvoke(del);
                // RETURN, since the actual processing of the data will happen in the secondary method via delegate 
                return TWAINCSToolkit.MSG.ENDXFER;
            }

            // A null bitmap marks the end of a transfer session rather than an image. Besides a
            // refused MSG_ENABLEDS, which starts no session, this is the only place that re-enables
            // Complete Capture, so the operator cannot finish while a scan is still running.
            if (a_bitmap == null)
            {
                if (a_sts != TWAINCSToolkit.STS.SUCCESS)
                {
                    MessageBox.Show("End of session status: " + a_sts);
                }
                
                compCapButton.Enabled = true;
                return TWAINCSToolkit.MSG.ENDXFER;
            }

            // The mode is read when the image arrives: index 0 is simplex, and any other index,
            // including -1, takes the duplex path.
            if (capModeComboBox.SelectedIndex == 0)
            {
                ProcessSimplexImg(a_bitmap);
            }
            else
            {
                ProcessDuplexImg(a_bitmap);
            }

            return TWAINCSToolkit.MSG.ENDXFER;
        }

        private void SetPicBox()
        {
            // Reads the selected entry, so callers must make sure SelectedIndex is a valid
            // itemArgsList index.
            itemNumLabel.Text = "Item Number: " + itemArgsList[scanItemsComboBox.SelectedIndex].m_nItemNum;
            seqNumLabel.Text = "Seq. Number: " + itemArgsList[scanItemsComboBox.SelectedIndex].m_nSequenceNum;
            micrLabel.Text = "MICR: " + itemArgsList[scanItemsComboBox.SelectedIndex].m_strMicrLine;

            if (itemArgsList[scanItemsComboBox.SelectedIndex].m_pBWFrontImgBuf != null)
            {
                // The decoded image is copied into a new Bitmap so that the stream and the decoded
                // image can be disposed while the picture box keeps a standalone copy.
                using (MemoryStream ms = new MemoryStream(itemArgsList[scanItemsComboBox.SelectedIndex].m_pBWFrontImgBuf))
                using (Image a_img = Image.FromStream(ms))
                {
                    pictureBox1.Image = new Bitmap(a_img);
                }
            }
            else
            {
                // A null buffer, either not yet scanned or returned null by BmpToByteArray, clears
                // the box.
                pictureBox1.Image = null;
            }

            if (itemArgsList[scanItemsComboBox.SelectedIndex].m_pBWBackImgBuf != null)
            {
                using (MemoryStream ms = new MemoryStream(itemArgsList[scanItemsComboBox.SelectedIndex].m_pBWBackImgBuf))
                using (Image a_img = Image.FromStream(ms))
                {
                    pictureBox2.Image = new Bitmap(a_img);
                }
            }
            else
            {
                pictureBox2.Image = null;
            }
        }

        private void ProcessSimplexImg(Bitmap a_bitmap)
        {
            if (isFrontImg)
            {
                if (isRescanBool)
                {
                    if (!rescanCompleteBool)
                    {
                        // A front rescan overwrites the selected item and leaves
                        // rescanCompleteBool false, so the back rescan can still follow.
                        ScanItemReadyEventArgs a_scanArgs = itemArgsList[scanItemsComboBox.SelectedIndex];

                        a_scanArgs.m_pBWFrontImgBuf = BmpToByteArray(a_bitmap);

                        itemArgsList[scanItemsComboBox.SelectedIndex] = a_scanArgs;

                        SetPicBox();
                    }
                }
                else
                {
                    ScanItemReadyEventArgs a_scanArgs = new ScanItemReadyEventArgs();
                    // The item number is the 1-based list position, while the sequence number
                    // comes from itemNum. Example: m_seqStart 1000, increment 10, itemNum 2 gives
                    // 1020.
                    a_scanArgs.m_nItemNum = itemArgsList.Count + 1;
                    a_scanArgs.m_nSequenceNum = initMsg.m_seqStart + itemNum * initMsg.m_nSequenceIncrement;
                    a_scanArgs.m_strMicrLine = "";
                    a_scanArgs.m_pBWFrontImgBuf = BmpToByteArray(a_bitmap);
                    itemArgsList.Add(a_scanArgs);

                    scanItemsComboBox.Items.Add(a_scanArgs.m_nSequenceNum.ToString());
                    // Moves the simplex state from Scan Front to Rescan Front and enables
                    // Continue.
                    scanSimplexButton.Text = "Rescan Front";
                    contNextSimplexButton.Enabled = true;

                    // Selecting the new last entry fires SelectedIndexChanged, which calls
                    // SetPicBox; if it is already selected, SetPicBox is called directly.
                    if (scanItemsComboBox.SelectedIndex == scanItemsComboBox.Items.Count - 1)
                    {
                        SetPicBox();
                    }
                    else
                    {
                        scanItemsComboBox.SelectedIndex = scanItemsComboBox.Items.Count - 1;
                    }
                }
            }
            else
            {
                if (isRescanBool)
                {
                    if (!rescanCompleteBool)
                    {
                        ScanItemReadyEventArgs a_scanArgs = itemArgsList[scanItemsComboBox.SelectedIndex];

                        a_scanArgs.m_pBWBackImgBuf = BmpToByteArray(a_bitmap);

                        itemArgsList[scanItemsComboBox.SelectedIndex] = a_scanArgs;

                        SetPicBox();

                        // From here on, images are dropped until a rescan button clears the flag
                        // again.
                        rescanCompleteBool = true;
                    }
                }
                else
                {
                    // A normal back always goes to the last item added, whatever entry is
                    // selected.
                    ScanItemReadyEventArgs a_scanArgs = itemArgsList[itemArgsList.Count - 1];

                    a_scanArgs.m_pBWBackImgBuf = BmpToByteArray(a_bitmap);

                    itemArgsList[itemArgsList.Count - 1] = a_scanArgs;

                    if (scanItemsComboBox.SelectedIndex == scanItemsComboBox.Items.Count - 1)
                    {
                        SetPicBox();
                    }
                    else
                    {
                        scanItemsComboBox.SelectedIndex = scanItemsComboBox.Items.Count - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Each stored image flips isFrontImg, so the images of a session pair up as front then
        /// back. The combo box gains entries but its selection, and so the preview, does not
        /// change.
        /// </summary>
        private void ProcessDuplexImg(Bitmap a_bitmap)
        {
            if (isFrontImg)
            {
                if (isRescanBool)
                {
                    if (!rescanCompleteBool)
                    {
                        ScanItemReadyEventArgs a_scanArgs = itemArgsList[scanItemsComboBox.SelectedIndex];

                        a_scanArgs.m_pBWFrontImgBuf = BmpToByteArray(a_bitmap);

                        itemArgsList[scanItemsComboBox.SelectedIndex] = a_scanArgs;

                        SetPicBox();
                    }
                }
                else
                {
                    // The item number is incremented before it is used here, so the first duplex
                    // item is 1. As in simplex, the first item gets m_seqStart: with m_seqStart
                    // 1000 and increment 10, items get sequence numbers 1000, 1010 and so on.
                    itemNum++;
                    ScanItemReadyEventArgs a_scanArgs = new ScanItemReadyEventArgs();
                    a_scanArgs.m_nItemNum = itemNum;
                    a_scanArgs.m_nSequenceNum = initMsg.m_seqStart + (itemNum - 1) * initMsg.m_nSequenceIncrement;
                    a_scanArgs.m_strMicrLine = "";
                    a_scanArgs.m_pBWFrontImgBuf = BmpToByteArray(a_bitmap);
                    itemArgsList.Add(a_scanArgs);

                    // Adds the entry without selecting it, so the preview keeps showing the
                    // earlier selection.
                    scanItemsComboBox.Items.Add(a_scanArgs.m_nSequenceNum.ToString());
                }

                // The next image is taken as this item's back.
                isFrontImg = false;
            }
            else
            {
                if (isRescanBool)
                {
                    if (!rescanCompleteBool)
                    {
                        ScanItemReadyEventArgs a_scanArgs = itemArgsList[scanItemsComboBox.SelectedIndex];

                        a_scanArgs.m_pBWBackImgBuf = BmpToByteArray(a_bitmap);

                        itemArgsList[scanItemsComboBox.SelectedIndex] = a_scanArgs;

                        SetPicBox();

                        // This stops later images of the session from overwriting the rescanned
                        // item.
                        rescanCompleteBool = true;
                    }
                }
                else
                {
                    // The back goes onto the item its front has just added.
                    ScanItemReadyEventArgs a_scanArgs = itemArgsList[itemArgsList.Count - 1];

                    a_scanArgs.m_pBWBackImgBuf = BmpToByteArray(a_bitmap);

                    itemArgsList[itemArgsList.Count - 1] = a_scanArgs;
                }

                isFrontImg = true;
            }
        }

        /// <summary>
        /// Encodes as PNG when m_reformatBool is set and as TIFF otherwise. Any exception gives
        /// null, which SetPicBox shows as an empty picture.
        /// </summary>
        private byte[] BmpToByteArray(Image image)
        {
            try
            {
                ImageFormat a_imgFormat;
                if (initMsg.m_reformatBool)
                {
                    a_imgFormat = ImageFormat.Png;
                }
                else
                {
                    a_imgFormat = ImageFormat.Tiff;
                }

                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, a_imgFormat);
                    // ToArray copies the encoded bytes out before the stream is disposed.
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
//END WebScanTwainUI.cs
