/*
 * Drives a check-scanning library from a Windows Forms test window. Buttons call
 * WebScanCaptureMain to initialize, query, start, stop and shut down a scanner, and the library
 * answers through static events that the form subscribes to once, in its constructor. Each event
 * handler copies its arguments into a matching message object and then writes to the form's
 * controls. When a call arrives off the UI thread, the handler goes through Control.Invoke with a
 * per-control delegate. Scanned items are kept in scanItemList and listed in scannedItemComboBox
 * in the same order, so picking an entry by index shows that item's MICR line, sequence number and
 * both images.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WebScanCaptureLib;

namespace WebScanCap_TestForm
{
    public partial class TestForm : Form
    {
        #region Private Variables

        //Scanning Program Variables        
        private WebScanCaptureMain             wscMain;
        /// <summary>
        /// Holds every item delivered by ScanItemReadyEvent since the last successful initialize.
        /// It stays null until the first successful initialize. Its indexes line up with the
        /// scannedItemComboBox entries because both are appended together in the item callback and
        /// both are reset together in the initialize callback.
        /// </summary>
        private System.Collections.Generic.List<ScanItemMessage> scanItemList;

        // Delegates for controls
        private delegate void SetInitStatLabelDelegate(string labelTxt);
        private delegate void SetFeedStatLabelDelegate(string labelTxt);

        /// <summary>
        /// Setters for the six Scanner Info labels, used by the info callback to fill them and by
        /// the shutdown callback to blank them.
        /// </summary>
        private delegate void SetScannerMakeLabelDelegate(string labelTxt);
        private delegate void SetScannerApiLabelDelegate(string labelTxt);
        private delegate void SetScannerReleaseLabelDelegate(string labelTxt);
        private delegate void SetScannerOsLabelDelegate(string labelTxt);
        private delegate void SetScannerModelLabelDelegate(string labelTxt);
        private delegate void SetScannerSnLabelDelegate(string labelTxt);

        /// <summary>
        /// Delegates for the scanned-item display and the error list; the Clear variants take no
        /// arguments, so they are invoked with an empty object array.
        /// </summary>
        private delegate void AddScannedItemCbDelegate(string item);
        private delegate void SetPictureBox1Delegate(Image img);
        private delegate void SetPictureBox2Delegate(Image img);
        private delegate void ClearScannedItemCbDelegate();
        private delegate void ClearPictureBox1Delegate();
        private delegate void ClearPictureBox2Delegate();
        private delegate void SetMicrLabelDelegate(string labelTxt);
        private delegate void SetSeqNumLabelDelegate(string labelTxt);
        private delegate void AddErrorLbItemDelegate(string item);

        #endregion


        #region Delegated  methods

        /// <summary>
        /// Targets of the delegates above: each makes one control write that must happen on the UI
        /// thread, which is why callers reach them through Invoke whenever InvokeRequired is true.
        /// </summary>
        private void Del_SetInitStatLabel(string labelTxt)
        { this.initStatLabel.Text = labelTxt; }
        private void Del_SetFeedStatLabel(string labelTxt)
        { this.feedStatusLabel.Text = labelTxt; }

        private void Del_SetScannerMakeLabel(string labelTxt)
        { this.scannerMakeLabel.Text = labelTxt; }
        private void Del_SetScannerApiLabel(string labelTxt)
        { this.scannerApiLabel.Text = labelTxt; }
        private void Del_SetScannerReleaseLabel(string labelTxt)
        { this.scannerReleaseLabel.Text = labelTxt; }
        private void Del_SetScannerOsLabel(string labelTxt)
        { this.scannerOsLabel.Text = labelTxt; }
        private void Del_SetScannerModelLabel(string labelTxt)
        { this.scannerModelLabel.Text = labelTxt; }
        private void Del_SetScannerSnLabel(string labelTxt)
        { this.scannerSnLabel.Text = labelTxt; }

        /// <summary>
        /// Appends rather than replaces, so combo box order follows the order in which scanned
        /// items arrive.
        /// </summary>
        private void Del_AddScannedItemCb(string item)
        { this.scannedItemComboBox.Items.Add(item); }
        private void Del_SetPictureBox1(Image img)
        { this.pictureBox1.Image = img; }
        private void Del_SetPictureBox2(Image img)
        { this.pictureBox2.Image = img; }
        private void Del_ClearScannedItemCb()
        { this.scannedItemComboBox.Items.Clear(); }
        private void Del_ClearPictureBox1()
        { this.pictureBox1.Image = null; }
        private void Del_ClearPictureBox2()
        { this.pictureBox2.Image = null; }
        private void Del_SetMicrLabel(string labelTxt)
        { this.micrLabel.Text = labelTxt; }
        private void Del_SetSeqNumLabel(string labelTxt)
        { this.seqNumLabel.Text = labelTxt; }
        private void Del_AddErrorLbItem(string item)
        { this.errorsListBox.Items.Add(item); }

        #endregion


        #region Support Methods

        /// <summary>
        /// Library events are hooked here rather than in Load, so the handlers are in place before
        /// the WebScanCaptureMain instance is created.
        /// </summary>
        public TestForm()
        {
            this.Init_TestForm();
        }

        //Provide all the code to initialize a form
        private void Init_TestForm()
        {
            // The controls must exist before any subscribed handler can run, since every handler
            // writes to them.
            this.InitializeComponent();

            //Setup Event Callbacks
            WebScanCaptureMain.InitializeCompleteEvent += new EventHandler<InitializeCompleteEventArgs>(this.wscMain_InitializeCompleteEvent);
            // These events are static on WebScanCaptureMain, so the subscriptions belong to the
            // type rather than to the wscMain instance, and this form never removes them.
            WebScanCaptureMain.ScannerInfoReadyEvent += new EventHandler<ScannerInfoReadyEventArgs>(this.wscMain_ScannerInfoReadyEvent);
            WebScanCaptureMain.StartScanCompleteEvent += new EventHandler<StartScanCompleteEventArgs>(this.wscMain_StartScanCompleteEvent);
            WebScanCaptureMain.StopScanCompleteEvent += new EventHandler<StopScanCompleteEventArgs>(this.wscMain_StopScanCompleteEvent);
            WebScanCaptureMain.ShutdownCompleteEvent += new EventHandler<ShutdownCompleteEventArgs>(this.wscMain_ShutdownCompleteEvent);
            WebScanCaptureMain.ScanItemReadyEvent += new EventHandler<ScanItemReadyEventArgs>(this.wscMain_ScanItemReadyEvent);
            WebScanCaptureMain.ScanErrorEvent += new EventHandler<ScanErrorEventArgs>(this.wscMain_ScanErrorEvent);
        }

        //Provide all the start up code for the app
        private void TestForm_Load(object sender, EventArgs e)
        {
            // create an instance of the WebScanCaptureMain class
            wscMain = new WebScanCaptureMain();
        }

        #endregion Support Methods


        #region Button Click Methods

        /// <summary>
        /// The selected combo index is passed to the library unchanged. Index 0 is the "== CHOOSE
        /// SCANNER ==" placeholder, picking "Canon CR-180" gives 4, and with nothing selected
        /// SelectedIndex is -1. The result is not returned here; it is reported later to
        /// wscMain_InitializeCompleteEvent.
        /// </summary>
        private void initButton_Click(object sender, EventArgs e)
        {
            //Setup Scanner Options (such as what type of scanner)
            InitReqMessage hardwareConfigObj = new InitReqMessage();
            
            //Interepeter the index of the scanner combobox with the types of scanners supported.
            hardwareConfigObj.m_scannerType = this.scannerComboBox.SelectedIndex;

            // Fixed test values that are not taken from the form: numbering starts at 12345 with
            // an increment of 1, and the zero-fill length is 0.
            hardwareConfigObj.m_seqStart = 12345;// Sequence Number Start
            hardwareConfigObj.m_endorsementText = "Some Endorsement: <C>";
            hardwareConfigObj.m_endorseOffset = 30;
            hardwareConfigObj.m_reformatBool = true;
            // Hard-coded directory; the escaped backslashes produce a plain Windows path ending in
            // a separator.
            hardwareConfigObj.m_configFilesDir = "C:\\Projects\\WebScan\\";
            hardwareConfigObj.m_bEnableFranking = true;
            hardwareConfigObj.m_nZeroFillLength = 0;
            hardwareConfigObj.m_nSequenceIncrement = 1;

            // Call the method that initializes the scanning hardware
            wscMain.InitializeScanner(hardwareConfigObj); // this will raise the InitializeCompleteEvent
        }

        /// <summary>
        /// The scanner info labels change only when wscMain_ScannerInfoReadyEvent reports success;
        /// on failure a message box appears instead.
        /// </summary>
        private void getScanInfoButton_Click(object sender, EventArgs e)
        {
            wscMain.GetScannerInfo(); // this will raise the ScannerInfoReadyEvent
        }

        /// <summary>
        /// Clicking does not change the feed status label by itself; only a successful
        /// StartScanComplete callback sets it to FEEDING.
        /// </summary>
        private void startScanButton_Click(object sender, EventArgs e)
        {
            wscMain.StartScanner(); // this will raise the StartScanCompleteEvent
        }

        /// <summary>
        /// Only a successful StopScanComplete callback sets the feed label back to NOT FEEDING.
        /// </summary>
        private void stopScanButton_Click(object sender, EventArgs e)
        {
            wscMain.StopScanner(); // this will raise the StopScanCompleteEvent
        }

        /// <summary>
        /// Only a successful ShutdownComplete callback blanks the initialize status and scanner
        /// info labels.
        /// </summary>
        private void shutdownScanButton_Click(object sender, EventArgs e)
        {
            wscMain.ShutdownScanner(); // this will raise the ShutdownCompleteEvent
        }

        /// <summary>
        /// The guard accepts only a non-empty list and a selected index inside the list's bounds. A
        /// null list, no selection (-1) or an index past the end leaves the current display
        /// unchanged.
        /// </summary>
        private void scannedItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if we have a list of images, we display them
            if(scanItemList != null && scanItemList.Count > 0 && scannedItemComboBox.SelectedIndex >= 0 && scannedItemComboBox.SelectedIndex < scanItemList.Count)
            {
                // Example: selecting the third combo entry gives index 2, which reads
                // scanItemList[2], the third item appended by wscMain_ScanItemReadyEvent.
                int itemIndex = scannedItemComboBox.SelectedIndex;
                micrLabel.Text = "MICR: " + scanItemList[itemIndex].m_strMicrLine;
                seqNumLabel.Text = "Seq #: " + scanItemList[itemIndex].m_nSequenceNum;
                // Each buffer must hold encoded image data that Image.FromStream can read; a null
                // buffer makes the MemoryStream constructor throw.
                Byte[] imagebytesFront = scanItemList[itemIndex].m_pBWFrontImgBuf;
                Byte[] imagebytesBack = scanItemList[itemIndex].m_pBWBackImgBuf;

                // pictureBox1 receives the front image and pictureBox2 the back; the decoded
                // images and their streams are disposed when the using blocks end.
                using (MemoryStream imgMem_buf_Front = new MemoryStream(imagebytesFront))
                using (MemoryStream imgMem_buf_Back = new MemoryStream(imagebytesBack))
                using (Image imgFront = Image.FromStream(imgMem_buf_Front))
                using (Image imgBack = Image.FromStream(imgMem_buf_Back))
                {
                    //Fill in the images in the form: copies, which outlive the streams closed
                    //here. The images they replace are released.
                    Image oldFront = pictureBox1.Image, oldBack = pictureBox2.Image;
                    // The new Bitmap copies are assigned before the old images are disposed, so
                    // neither box ever refers to a disposed image.
                    pictureBox1.Image = new Bitmap(imgFront);
                    pictureBox2.Image = new Bitmap(imgBack);
                    if (oldFront != null) oldFront.Dispose();
                    if (oldBack != null) oldBack.Dispose();
                }
            }
        }

        #endregion Button Click Methods


        #region Callback Methods

        // Initialize Complete callback
        private void wscMain_InitializeCompleteEvent(object sender, InitializeCompleteEventArgs e)
        {
            // Only the success flag is copied from the event arguments; no other part of the init
            // result is used.
            InitRespMessage initRespObj = new InitRespMessage();

            // Format the parameter e of type InitializeCompleteEventArgs, into the InitRespMessage object
            initRespObj.m_bSuccess = e.m_bSuccess;
            
            //Handle the success or failure message
            if (initRespObj.m_bSuccess)
            {
                //Reset/clear the controls on the form
                this.ResetControls();

                // A fresh list replaces any earlier one, matching the combo box that ResetControls
                // just emptied, so both sets of indexes start again at 0.
                scanItemList = new System.Collections.Generic.List<ScanItemMessage>();
                // The status text is chosen by a case-sensitive substring search in
                // sender.ToString(). The first match wins, in the order Panini, DigitalCheck,
                // Canon, Burroughs, Epson, and a sender text containing none of them falls through
                // to the unknown branch. A null sender would throw at the first ToString call.
                if (sender.ToString().IndexOf("Panini") > -1)
                {
                    // Every branch follows the same pattern: marshal through Invoke when called
                    // off the UI thread, otherwise set the label directly. Only the text differs
                    // between branches.
                    if (this.initStatLabel.InvokeRequired)
                    {
                        SetInitStatLabelDelegate d = new SetInitStatLabelDelegate(Del_SetInitStatLabel);
                        this.Invoke(d, new object[] { "Initialize Status: Panini API Initialized" });
                    }
                    else
                        this.initStatLabel.Text = "Initialize Status: Panini API Initialized";

                }
                else if (sender.ToString().IndexOf("DigitalCheck") > -1)
                {
                    if (this.initStatLabel.InvokeRequired)
                    { 
                        SetInitStatLabelDelegate d = new SetInitStatLabelDelegate(Del_SetInitStatLabel);
                        this.Invoke(d, new object[] { "Initialize Status: TellerScan API Initialized" });
                    }
                    else
                        this.initStatLabel.Text = "Initialize Status: TellerScan API Initialized";
                }
                else if (sender.ToString().IndexOf("Canon") > -1)
                { 
                    if (this.initStatLabel.InvokeRequired)
                    { 
                        SetInitStatLabelDelegate d = new SetInitStatLabelDelegate(Del_SetInitStatLabel);
                        this.Invoke(d, new object[] { "Initialize Status: Canon API Initialized" });
                    }
                    else
                        this.initStatLabel.Text = "Initialize Status: Canon API Initialized";
                }
                else if (sender.ToString().IndexOf("Burroughs") > -1)
                { 
                    if (this.initStatLabel.InvokeRequired)
                    { 
                        SetInitStatLabelDelegate d = new SetInitStatLabelDelegate(Del_SetInitStatLabel);
                        this.Invoke(d, new object[] { "Initialize Status: Burroughs API Initialized" });
                    }
                    else
                        this.initStatLabel.Text = "Initialize Status: Burroughs API Initialized";
                }
                else if (sender.ToString().IndexOf("Epson") > -1)
                { 
                    if (this.initStatLabel.InvokeRequired)
                    { 
                        SetInitStatLabelDelegate d = new SetInitStatLabelDelegate(Del_SetInitStatLabel);
                        this.Invoke(d, new object[] { "Initialize Status: Epson API Initialized" });
                    }
                    else
                        this.initStatLabel.Text = "Initialize Status: Epson API Initialized";
                }
                else
                { 
                    if (this.initStatLabel.InvokeRequired)
                    { 
                        SetInitStatLabelDelegate d = new SetInitStatLabelDelegate(Del_SetInitStatLabel);
                        this.Invoke(d, new object[] { "Initialize Status: Unknown Scanner API Initialized" });
                    }
                    else
                        this.initStatLabel.Text = "Initialize Status: Unknown Scanner API Initialized";
                }
            }
            else
                MessageBox.Show("Initialize Error: m_bSuccess=" + initRespObj.m_bSuccess);
        }

        // ScannerInfoReady callback
        private void wscMain_ScannerInfoReadyEvent(object sender, ScannerInfoReadyEventArgs e)
        {
            // All info fields are copied, but m_strScanInfoReqStat is used only in the failure
            // message box.
            ScanInfoRespMessage     scanInfoRespObj     = new ScanInfoRespMessage();

            // Format the parameter e of type ScannerInfoReadyEventArgs, into the ScanInfoRespMessage object
            scanInfoRespObj.m_bSuccess = e.m_bSuccess;
            scanInfoRespObj.m_strScanInfoReqStat = e.m_strScanInfoReqStat;
            scanInfoRespObj.m_strMake = e.m_strMake;
            scanInfoRespObj.m_nModelNum = e.m_nModelNum;
            scanInfoRespObj.m_strSerialNum = e.m_strSerialNum;
            scanInfoRespObj.m_strApiVersion = e.m_strApiVersion;
            scanInfoRespObj.m_strRelease = e.m_strRelease;
            scanInfoRespObj.m_strOsVersion = e.m_strOsVersion;

            //Handle the success or failure message
            if (scanInfoRespObj.m_bSuccess)
            {
                // Each of the six labels gets its own InvokeRequired check. Its text is a fixed
                // prefix plus the reported value, and a null string value leaves just the prefix.
                if(this.scannerMakeLabel.InvokeRequired)
                { 
                    SetScannerMakeLabelDelegate d = new SetScannerMakeLabelDelegate(Del_SetScannerMakeLabel);
                    this.Invoke(d, new object[] { "Make: " + scanInfoRespObj.m_strMake });
                }
                else
                    this.scannerMakeLabel.Text = "Make: " + scanInfoRespObj.m_strMake;

                if(this.scannerModelLabel.InvokeRequired)
                { 
                    SetScannerModelLabelDelegate d = new SetScannerModelLabelDelegate(Del_SetScannerModelLabel);
                    // The numeric model is concatenated through its ToString, so a model number of
                    // 7 shows as "Model: 7".
                    this.Invoke(d, new object[] { "Model: " + scanInfoRespObj.m_nModelNum });
                }
                else
                    this.scannerModelLabel.Text = "Model: " + scanInfoRespObj.m_nModelNum;

                if(this.scannerSnLabel.InvokeRequired)
                { 
                    SetScannerSnLabelDelegate d = new SetScannerSnLabelDelegate(Del_SetScannerSnLabel);
                    this.Invoke(d, new object[] { "Serial Number: " + scanInfoRespObj.m_strSerialNum });
                }
                else
                    this.scannerSnLabel.Text = "Serial Number: " + scanInfoRespObj.m_strSerialNum;

                if(this.scannerApiLabel.InvokeRequired)
                { 
                    SetScannerApiLabelDelegate d = new SetScannerApiLabelDelegate(Del_SetScannerApiLabel);
                    this.Invoke(d, new object[] { "Api Ver: " + scanInfoRespObj.m_strApiVersion });
                }
                else
                    this.scannerApiLabel.Text = "Api Ver: " + scanInfoRespObj.m_strApiVersion;

                if(this.scannerReleaseLabel.InvokeRequired)
                { 
                    SetScannerReleaseLabelDelegate d = new SetScannerReleaseLabelDelegate(Del_SetScannerReleaseLabel);
                    this.Invoke(d, new object[] { "Release: " + scanInfoRespObj.m_strRelease });
                }
                else
                    this.scannerReleaseLabel.Text = "Release: " + scanInfoRespObj.m_strRelease;

                if(this.scannerOsLabel.InvokeRequired)
                { 
                    SetScannerOsLabelDelegate d = new SetScannerOsLabelDelegate(Del_SetScannerOsLabel);
                    this.Invoke(d, new object[] { "Os: " + scanInfoRespObj.m_strOsVersion });
                }
                else
                    this.scannerOsLabel.Text = "Os: " + scanInfoRespObj.m_strOsVersion;
            }
            else
                MessageBox.Show("Get Scanner Info Error:\n " + "m_bSuccess=" + scanInfoRespObj.m_bSuccess.ToString() + 
                                            "\n " + "m_strScanInfoReqStat=" + scanInfoRespObj.m_strScanInfoReqStat);
        }

        // Start Scan Complete callback
        private void wscMain_StartScanCompleteEvent(object sender, StartScanCompleteEventArgs e)
        {
            // Only success changes the label to FEEDING. On failure the label keeps its previous
            // text and the reported status string goes into a message box.
            StartScanRespMessage    startScanRespObj   = new StartScanRespMessage();

            // Format the parameter e of type StartScanCompleteEventArgs, into the StartScanRespMessage object
            startScanRespObj.m_bSuccess = e.m_bSuccess;
            startScanRespObj.m_strStartFeedInitStat = e.m_strStartFeedInitStat;

            //Handle the success or failure message
            if (startScanRespObj.m_bSuccess)
            {
                if (this.feedStatusLabel.InvokeRequired)
                { 
                    SetFeedStatLabelDelegate d = new SetFeedStatLabelDelegate(Del_SetFeedStatLabel);
                    this.Invoke(d, new object[] { "Feeding Status: FEEDING" });
                }
                else
                    this.feedStatusLabel.Text = "Feeding Status: FEEDING";
            }
            else
                MessageBox.Show("StartScan Error: " + "m_bSuccess=" + startScanRespObj.m_bSuccess.ToString() +
                                            "\n " + "m_strStartFeedInitStat=" + startScanRespObj.m_strStartFeedInitStat);
        }
        
        // Stop Scan Complete callback
        private void wscMain_StopScanCompleteEvent(object sender, StopScanCompleteEventArgs e)
        {
            // Mirrors the start callback: success restores NOT FEEDING, and failure shows the stop
            // status string without touching the label.
            StopScanRespMessage       stopScanRespObj     = new StopScanRespMessage();

            // Format the parameter e of type StopScanCompleteEventArgs, into the StopScanRespMessage object
            stopScanRespObj.m_bSuccess = e.m_bSuccess;
            stopScanRespObj.m_strTrkStopStat = e.m_strTrkStopStat;

            //Handle the success or failure message
            if (stopScanRespObj.m_bSuccess)
            {
                if (this.feedStatusLabel.InvokeRequired)
                { 
                    SetFeedStatLabelDelegate d = new SetFeedStatLabelDelegate(Del_SetFeedStatLabel);
                    this.Invoke(d, new object[] { "Feeding Status: NOT FEEDING" });
                }
                else
                    this.feedStatusLabel.Text = "Feeding Status: NOT FEEDING";
            }
            else
                MessageBox.Show("StopScan Error: " + "m_bSuccess=" + e.m_bSuccess.ToString() +
                                            "\n " + "m_strTrkStopStat=" + stopScanRespObj.m_strTrkStopStat);
        }

        // Shutdown Complete callback
        private void wscMain_ShutdownCompleteEvent(object sender, ShutdownCompleteEventArgs e)
        {
            // A successful shutdown blanks the initialize status and the six scanner info labels.
            // The feed status label, the scanned item list and the displayed images are left as
            // they were.
            ShutdownScanRespMessage   shutdownScanRespObj = new ShutdownScanRespMessage();

            // Format the parameter e of type ShutdownCompleteEventArgs, into the ShutdownScanRespMessage object
            shutdownScanRespObj.m_bSuccess = e.m_bSuccess;
            
            //Handle the success or failure message
            if (shutdownScanRespObj.m_bSuccess)
            {
                // The text matches the designer's initial text, so the form looks as it did before
                // initialization.
                if (this.initStatLabel.InvokeRequired)
                { 
                    SetInitStatLabelDelegate initStat = new SetInitStatLabelDelegate(Del_SetInitStatLabel);
                    this.Invoke(initStat, new object[] { "Initialize Status: NOT INITIALIZED" });
                }
                else
                    this.initStatLabel.Text = "Initialize Status: NOT INITIALIZED";
                
                if(this.scannerMakeLabel.InvokeRequired)
                { 
                    SetScannerMakeLabelDelegate d = new SetScannerMakeLabelDelegate(Del_SetScannerMakeLabel);
                    this.Invoke(d, new object[] { "Make: " });
                }
                else
                    this.scannerMakeLabel.Text = "Make: ";
                
                if (this.scannerModelLabel.InvokeRequired)
                 { SetScannerModelLabelDelegate d = new SetScannerModelLabelDelegate(Del_SetScannerModelLabel);
                    this.Invoke(d, new object[] { "Model: " });
                }
                else
                    this.scannerModelLabel.Text = "Model: ";
                
                if (this.scannerSnLabel.InvokeRequired)
                { 
                    SetScannerSnLabelDelegate d = new SetScannerSnLabelDelegate(Del_SetScannerSnLabel);
                    this.Invoke(d, new object[] { "Serial Number: " });
                }
                else
                    this.scannerSnLabel.Text = "Serial Number: ";
                
                if(this.scannerApiLabel.InvokeRequired)
                { 
                    SetScannerApiLabelDelegate d = new SetScannerApiLabelDelegate(Del_SetScannerApiLabel);
                    this.Invoke(d, new object[] { "Api Ver: " });
                }
                else
                    this.scannerApiLabel.Text = "Api Ver: ";
                
                if(this.scannerReleaseLabel.InvokeRequired)
                { 
                    SetScannerReleaseLabelDelegate d = new SetScannerReleaseLabelDelegate(Del_SetScannerReleaseLabel);
                    this.Invoke(d, new object[] { "Release: " });
                }
                else
                    this.scannerReleaseLabel.Text = "Release: ";
                
                if(this.scannerOsLabel.InvokeRequired)
                { 
                    SetScannerOsLabelDelegate d = new SetScannerOsLabelDelegate(Del_SetScannerOsLabel);
                    this.Invoke(d, new object[] { "Os: " });
                }
                else
                    this.scannerOsLabel.Text = "Os: ";
            }
            else
                MessageBox.Show("Shutdown Error: " + "m_bSuccess=" + e.m_bSuccess.ToString() +
                                            "\n " + "m_strShutDownStat=" + e.m_strShutDownStat);
        }

        // Scan Item Ready callback
        private void wscMain_ScanItemReadyEvent(object sender, ScanItemReadyEventArgs e)
        {
            // Builds a message from the event arguments and records it in both the combo box and
            // scanItemList. The combo entry shows the item number, not the list index.
            ScanItemMessage  scanItemRespObj    = new ScanItemMessage();

            // Format the parameter e of type ScanItemReadyEventArgs, into the ScanItemMessage object
            scanItemRespObj.m_nItemNum = e.m_nItemNum;
            scanItemRespObj.m_nSequenceNum = e.m_nSequenceNum;
            scanItemRespObj.m_strMicrLine = e.m_strMicrLine;
            scanItemRespObj.m_pBWFrontImgBuf = e.m_pBWFrontImgBuf;
            scanItemRespObj.m_pBWBackImgBuf = e.m_pBWBackImgBuf;

            // The combo entry is added before the list entry; the bounds check in
            // scannedItemComboBox_SelectedIndexChanged covers a selection made between the two
            // steps.
            if(this.scannedItemComboBox.InvokeRequired)
            { 
                AddScannedItemCbDelegate d = new AddScannedItemCbDelegate(Del_AddScannedItemCb);
                this.Invoke(d, new object[] { scanItemRespObj.m_nItemNum.ToString() });
            }
            else
                this.scannedItemComboBox.Items.Add(scanItemRespObj.m_nItemNum.ToString());

            // Requires a prior successful initialize, since only that creates scanItemList.
            scanItemList.Add(scanItemRespObj);
        }

        // Scan Error callback
        private void wscMain_ScanErrorEvent(object sender, ScanErrorEventArgs e)
        {
            // Errors build up in the list box as "<code> -- <text>", so code 5 with text "Jam"
            // shows "5 -- Jam". Nothing in this form clears that list.
            ScanErrorMessage  scanErrorRespObj    = new ScanErrorMessage();

            // Format the parameter e of type ScanErrorEventArgs, into the ScanErrorMessage object
            scanErrorRespObj.m_nErr = e.m_nErr;
            scanErrorRespObj.m_strError = e.m_strError;
            if (this.errorsListBox.InvokeRequired)
            { 
                AddErrorLbItemDelegate d = new AddErrorLbItemDelegate(Del_AddErrorLbItem);
                this.Invoke(d, new object[] { scanErrorRespObj.m_nErr.ToString() + " -- " + scanErrorRespObj.m_strError });
            }
            else
                this.errorsListBox.Items.Add(scanErrorRespObj.m_nErr.ToString() + " -- " + scanErrorRespObj.m_strError);
        }

        /// <summary>
        /// Empties the scanned-item display before a new session. It is called from the initialize
        /// callback, so it uses the same Invoke pattern as the handlers. The error list and scanner
        /// info labels are not touched.
        /// </summary>
        private void ResetControls()
        {
            // Clear scanned item controls
            if(this.scannedItemComboBox.InvokeRequired)
            { 
                ClearScannedItemCbDelegate d = new ClearScannedItemCbDelegate(Del_ClearScannedItemCb);
                // A parameterless delegate still needs an argument array for Invoke, here an empty
                // one.
                this.Invoke(d, new object[] { });
            }
            else
                this.scannedItemComboBox.Items.Clear();

            // Setting Image to null only detaches the previous image from the box; this method
            // does not dispose it.
            if(this.pictureBox1.InvokeRequired)
            { 
                ClearPictureBox1Delegate d = new ClearPictureBox1Delegate(Del_ClearPictureBox1);
                this.Invoke(d, new object[] { });
            }
            else
                this.pictureBox1.Image = null;

            if(this.pictureBox2.InvokeRequired)
            { 
                ClearPictureBox2Delegate d = new ClearPictureBox2Delegate(Del_ClearPictureBox2);
                this.Invoke(d, new object[] { });
            }
            else
                this.pictureBox2.Image = null;

            // Restores the designer's "MICR: " prefix so the next selected item is shown with the
            // same layout.
            if(this.micrLabel.InvokeRequired)
            { 
                SetMicrLabelDelegate d = new SetMicrLabelDelegate(Del_SetMicrLabel);
                this.Invoke(d, new object[] { "MICR: "});
            }
            else
                this.micrLabel.Text = "MICR: ";

            if(this.seqNumLabel.InvokeRequired)
            { 
                SetSeqNumLabelDelegate d = new SetSeqNumLabelDelegate(Del_SetSeqNumLabel);
                this.Invoke(d, new object[] { "Seq #:" });
            }
            else
                this.seqNumLabel.Text = "Seq #: ";
        }
        #endregion Callback Methods
    }
}
