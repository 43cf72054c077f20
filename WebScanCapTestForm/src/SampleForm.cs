/*
 * Drives a check scanner through the WebScanCapture library from one Windows Forms window and
 * shows each scanned item's MICR line, sequence number and front and back images. A Start Scan
 * click validates the settings and sends an initialize request. The static library events then
 * chain the rest: a successful initialize asks for scanner info, scanner info starts the feed, and
 * a successful stop asks for shutdown. The start/stop button's text is the state that decides what
 * a click does, and isInitialized records whether a shutdown must be requested when a step fails.
 * Scanned items collect in a list kept parallel to the item combo box, and every control update
 * goes through a helper that marshals onto the UI thread when needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WebScanCaptureLib;

namespace WebScanCap_TestForm
{
    public partial class SampleForm : Form
    {
        #region Private Members

        /// <summary>
        /// Library front end, created in SampleForm_Load rather than the constructor. The event
        /// subscriptions do not need it because the events are static, but every request and every
        /// failure shutdown goes through this instance.
        /// </summary>
        private WebScanCaptureMain wscMain;

        /// <summary>
        /// Items received since the last successful initialize, in arrival order. Position i
        /// matches entry i of scanItemComboBox because each item is appended to both, once. It
        /// stays null until the first successful initialize.
        /// </summary>
        private List<ScanItemMessage> scanItemList;

        /// <summary>
        /// Settings filled by ParseInitVals through out parameters. They hold meaningful values
        /// only after it returns true, and a failed parse leaves the failing one at 0.
        /// </summary>
        private int endorseOffsetInt;
        private int seqStartInt;
        private int seqIncInt;
        private int zeroFillInt;

        /// <summary>
        /// True from a successful initialize until a successful shutdown. Failure paths call
        /// ShutdownScanner only while it is set, so a scanner that never initialized is not asked
        /// to shut down.
        /// </summary>
        private bool isInitialized;

        #endregion Private Members

        #region Public Constructor

        public SampleForm()
        {
            // The controls must exist before any handler below runs, since every handler writes to
            // the labels or the button.
            InitializeComponent();

            // Subscribe to Webscan Capture events
            WebScanCaptureMain.InitializeCompleteEvent += wscMain_InitializeCompleteEvent;
            // Handlers attach to the type rather than to wscMain, so they are in place before
            // SampleForm_Load creates the instance.
            WebScanCaptureMain.ScannerInfoReadyEvent += wscMain_ScannerInfoReadyEvent;
            WebScanCaptureMain.StartScanCompleteEvent += wscMain_StartScanCompleteEvent;
            WebScanCaptureMain.StopScanCompleteEvent += wscMain_StopScanCompleteEvent;
            WebScanCaptureMain.ShutdownCompleteEvent += wscMain_ShutdownCompleteEvent;
            WebScanCaptureMain.ScanItemReadyEvent += wscMain_ScanItemReadyEvent;
            WebScanCaptureMain.ScanErrorEvent += wscMain_ScanErrorEvent;
        }

        #endregion Public Constructor

        private void SampleForm_Load(object sender, EventArgs e)
        {
            try
            {
                isInitialized = false;

                // Instantiate global WebScanCaptureMain object
                wscMain = new WebScanCaptureMain();
            }
            catch (Exception ex)
            {
                // The form stays open after a failure here. wscMain is then null, so a later start
                // request throws and is reported by the click handler's catch.
                MessageBox.Show("Exception at SampleForm_Load():\r\n" + ex.Message);
            }
        }

        private void startStopButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes error icons left by an earlier failed validation before validating
                // again.
                errorProvider1.Clear();

                // Pumps pending messages so the cleared icons repaint before the work below.
                System.Windows.Forms.Application.DoEvents();

                // The button text is the form's state: only "Start Scan" and "Stop Scan" act.
                // Clicks while it reads "Starting..." or "Stopping..." fall through both branches
                // and do nothing, so these strings must match the ones set by the handlers and the
                // designer exactly.
                if (startStopButton.Text == "Start Scan")
                {
                    // On failure ParseInitVals has already flagged the offending label, so the
                    // click ends with the button unchanged.
                    if (!ParseInitVals())
                    {
                        return;
                    }

                    // Moving the text away from "Start Scan" blocks repeat clicks until the start
                    // chain succeeds or is unwound.
                    SetStartStopBtnTxt("Starting...");
                    SetStartStopBtnColor(System.Drawing.Color.WhiteSmoke);

                    InitReqMessage objInitReqMsg = new InitReqMessage();

                    // The scanner type is sent as the raw combo index, so the value sent depends
                    // on the order of the designer's item list. Index 0 is the placeholder that
                    // ParseInitVals rejects, so the first real entry sends 1.
                    objInitReqMsg.m_scannerType = scannerTypeComboBox.SelectedIndex;
                    objInitReqMsg.m_seqStart = seqStartInt;
                    objInitReqMsg.m_endorsementText = endorseTxtTextBox.Text;
                    objInitReqMsg.m_endorseOffset = endorseOffsetInt;
                    objInitReqMsg.m_reformatBool = false;
                    objInitReqMsg.m_configFilesDir = "";

                    objInitReqMsg.m_bEnableFranking = frankCheckBox.Checked;
                    objInitReqMsg.m_nZeroFillLength = zeroFillInt;
                    objInitReqMsg.m_nSequenceIncrement = seqIncInt;
                    objInitReqMsg.m_strURL = networkUrlTextBox.Text;

                    // No result is returned here; the sequence resumes in
                    // wscMain_InitializeCompleteEvent.
                    wscMain.InitializeScanner(objInitReqMsg);
                }
                else if (startStopButton.Text == "Stop Scan")
                {
                    // As on start, the interim text stops further clicks until
                    // wscMain_ShutdownCompleteEvent restores "Start Scan".
                    SetStartStopBtnTxt("Stopping...");
                    SetStartStopBtnColor(System.Drawing.Color.WhiteSmoke);
                    // The stop outcome is handled in wscMain_StopScanCompleteEvent, which then
                    // requests the shutdown.
                    wscMain.StopScanner();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at StartStopButton_Click():\r\n" + ex.Message);

                // Once initialized, recovery goes through a shutdown whose completion handler
                // resets the controls. Before that there is no session to undo, so the button text
                // is restored directly to accept another start.
                if (isInitialized)
                {
                    wscMain.ShutdownScanner();
                }
                else
                {
                    SetStartStopBtnColor(System.Drawing.Color.WhiteSmoke);
                    SetStartStopBtnTxt("Start Scan");
                }
            }
        }

        private void scanItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Guards against an empty list and against SelectedIndex -1, which means no entry
                // is selected.
                if (scanItemList.Count > 0 && scanItemComboBox.SelectedIndex >= 0)
                {
                    int nIndex = scanItemComboBox.SelectedIndex;
                    // The combo index is used directly as the list index. This relies on the
                    // parallel ordering kept by wscMain_ScanItemReadyEvent.
                    SetMicrLabel("MICR: " + scanItemList[nIndex].m_strMicrLine);
                    SetSeqNumLabel("Seq #: " + scanItemList[nIndex].m_nSequenceNum);

                    // Images are kept as raw byte buffers and decoded only when an item is
                    // selected. A buffer that is not a readable image makes Image.FromStream
                    // throw, which the catch below reports.
                    // The boxes get copies, which outlive the streams closed here, and the
                    // images they replace are released.
                    using (MemoryStream msFront = new MemoryStream(scanItemList[nIndex].m_pBWFrontImgBuf))
                        using (MemoryStream msBack = new MemoryStream(scanItemList[nIndex].m_pBWBackImgBuf))
                        using (System.Drawing.Image imgFront = System.Drawing.Image.FromStream(msFront))
                        using (System.Drawing.Image imgBack = System.Drawing.Image.FromStream(msBack))
                        {
                            // The old images are taken before replacement and disposed only after
                            // both boxes hold the new copies, so neither box is left showing a
                            // disposed image.
                            System.Drawing.Image oldFront = pictureBox1.Image, oldBack = pictureBox2.Image;
                            SetPictureBox1(new System.Drawing.Bitmap(imgFront));
                            SetPictureBox2(new System.Drawing.Bitmap(imgBack));
                            if (oldFront != null) oldFront.Dispose();
                            if (oldBack != null) oldBack.Dispose();
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at ScanItemComboBox_SelectedIndexChanged():\r\n" + ex.Message);
            }
        }

        #region WebScanCapture Event Handlers

        /// <summary>
        /// First link of the start chain. On success it clears the previous session's display,
        /// starts a fresh item list and asks for scanner info. On failure it unwinds so the button
        /// accepts another start.
        /// </summary>
        private void wscMain_InitializeCompleteEvent(object sender, InitializeCompleteEventArgs e)
        {
            try
            {
                InitRespMessage objInitRespMsg = new InitRespMessage();

                objInitRespMsg.m_bSuccess = e.m_bSuccess;
                objInitRespMsg.m_strInitReqStat = e.m_strInitReqStat;

                if (objInitRespMsg.m_bSuccess)
                {
                    // Set before any further request, so a failure in a later link asks for a
                    // shutdown.
                    isInitialized = true;
                    ResetControls();
                    // The list is replaced right after ResetControls empties the combo box, so
                    // both start again from index 0 together.
                    scanItemList = new List<ScanItemMessage>();
                    SetStatLabel2("Initialized.  Getting Scanner Info...");
                    wscMain.GetScannerInfo();
                }
                else
                {
                    MessageBox.Show("Initialize Error:" + "\r\nm_bSuccess=" +
                        objInitRespMsg.m_bSuccess.ToString() + "\r\nm_strInitReqStat=" +
                        objInitRespMsg.m_strInitReqStat);

                    // isInitialized can be true here only if an earlier session was never shut
                    // down. Otherwise no shutdown is requested, so this branch restores the idle
                    // controls itself.
                    if (isInitialized)
                    {
                        wscMain.ShutdownScanner();
                    }
                    else
                    {
                        SetStatLabel2("Not Connected");
                        SetStartStopBtnColor(System.Drawing.Color.LawnGreen);
                        SetStartStopBtnTxt("Start Scan");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at InitializeCompleteEvent():\r\n" + ex.Message);

                if (isInitialized)
                {
                    wscMain.ShutdownScanner();
                }
            }
        }

        /// <summary>
        /// Second link of the chain: it shows the scanner's identity and starts the feed only if
        /// the info was read.
        /// </summary>
        private void wscMain_ScannerInfoReadyEvent(object sender, ScannerInfoReadyEventArgs e)
        {
            try
            {
                ScanInfoRespMessage objScanInfoRespMsg = new ScanInfoRespMessage();

                objScanInfoRespMsg.m_bSuccess = e.m_bSuccess;
                objScanInfoRespMsg.m_strScanInfoReqStat = e.m_strScanInfoReqStat;
                objScanInfoRespMsg.m_strMake = e.m_strMake;
                objScanInfoRespMsg.m_nModelNum = e.m_nModelNum;
                objScanInfoRespMsg.m_strSerialNum = e.m_strSerialNum;
                objScanInfoRespMsg.m_strApiVersion = e.m_strApiVersion;
                objScanInfoRespMsg.m_strRelease = e.m_strRelease;
                objScanInfoRespMsg.m_strOsVersion = e.m_strOsVersion;

                if (objScanInfoRespMsg.m_bSuccess)
                {
                    SetScannerMakeLabel("Make: " + objScanInfoRespMsg.m_strMake);
                    SetScannerModelLabel("Model: " + objScanInfoRespMsg.m_nModelNum);
                    SetScannerSnLabel("Serial Number: " + objScanInfoRespMsg.m_strSerialNum);
                    SetScannerApiLabel("Api Ver: " + objScanInfoRespMsg.m_strApiVersion);
                    SetScannerReleaseLabel("Release: " + objScanInfoRespMsg.m_strRelease);
                    SetScannerOsLabel("Os: " + objScanInfoRespMsg.m_strOsVersion);

                    SetStatLabel2("Scan Info Retrieved.  Starting Feed...");
                    // Feeding starts only after the info labels are filled; the outcome is handled
                    // in wscMain_StartScanCompleteEvent.
                    wscMain.StartScanner();
                }
                else
                {
                    MessageBox.Show("Get Scanner Info Error:" + "\r\nm_bSuccess="
                        + objScanInfoRespMsg.m_bSuccess.ToString() + "\r\nm_strScanInfoReqStat="
                        + objScanInfoRespMsg.m_strScanInfoReqStat);

                    // No direct UI reset here. Recovery relies on wscMain_ShutdownCompleteEvent to
                    // restore the idle controls once the shutdown succeeds.
                    if (isInitialized)
                    {
                        wscMain.ShutdownScanner();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at ScannerInfoReadyEvent():\r\n" + ex.Message);

                if (isInitialized)
                {
                    wscMain.ShutdownScanner();
                }
            }
        }

        /// <summary>
        /// Last link of the start chain. Only success turns the button into "Stop Scan", the state
        /// in which a click requests a stop.
        /// </summary>
        private void wscMain_StartScanCompleteEvent(object sender, StartScanCompleteEventArgs e)
        {
            try
            {
                StartScanRespMessage objStartScanRespMsg = new StartScanRespMessage();

                objStartScanRespMsg.m_bSuccess = e.m_bSuccess;
                objStartScanRespMsg.m_strStartFeedInitStat = e.m_strStartFeedInitStat;

                if (objStartScanRespMsg.m_bSuccess)
                {
                    SetStatLabel2("Feeding");
                    // OrangeRed goes with the "Stop Scan" text for the running state, and
                    // LawnGreen with "Start Scan" for idle.
                    SetStartStopBtnColor(System.Drawing.Color.OrangeRed);
                    SetStartStopBtnTxt("Stop Scan");
                }
                else
                {
                    MessageBox.Show("StartScan Error:" + "\r\nm_bSuccess="
                        + objStartScanRespMsg.m_bSuccess.ToString() + "\r\nm_strStartFeedInitStat="
                        + objStartScanRespMsg.m_strStartFeedInitStat);

                    if (isInitialized)
                    {
                        wscMain.ShutdownScanner();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at StartScanCompleteEvent():\r\n" + ex.Message);

                if (isInitialized)
                {
                    wscMain.ShutdownScanner();
                }
            }
        }

        /// <summary>
        /// Both outcomes of a stop lead to a shutdown request: directly on success, and on failure
        /// while isInitialized is set.
        /// </summary>
        private void wscMain_StopScanCompleteEvent(object sender, StopScanCompleteEventArgs e)
        {
            try
            {
                StopScanRespMessage objStopScanRespMsg = new StopScanRespMessage();

                objStopScanRespMsg.m_bSuccess = e.m_bSuccess;
                objStopScanRespMsg.m_strTrkStopStat = e.m_strTrkStopStat;

                if (objStopScanRespMsg.m_bSuccess)
                {
                    SetStatLabel2("Feed Stopped.  Shutting down...");
                    wscMain.ShutdownScanner();
                }
                else
                {
                    // This message reads the event arguments directly rather than the copied
                    // response message; the values are the same.
                    MessageBox.Show("StopScan Error:" + "\r\nm_bSuccess="
                        + e.m_bSuccess.ToString() + "\r\nm_strTrkStopStat="
                        + e.m_strTrkStopStat);

                    if (isInitialized)
                    {
                        wscMain.ShutdownScanner();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at StopScanCompleteEvent():\r\n" + ex.Message);

                if (isInitialized)
                {
                    wscMain.ShutdownScanner();
                }
            }
        }

        /// <summary>
        /// Ends a session. Only a successful shutdown clears isInitialized and restores the idle
        /// button. A failed one just reports, leaving isInitialized set and the button text as it
        /// was.
        /// </summary>
        private void wscMain_ShutdownCompleteEvent(object sender, ShutdownCompleteEventArgs e)
        {
            try
            {
                ShutdownScanRespMessage objShutdownScanRespMsg = new ShutdownScanRespMessage();

                objShutdownScanRespMsg.m_bSuccess = e.m_bSuccess;

                if (objShutdownScanRespMsg.m_bSuccess)
                {
                    isInitialized = false;
                    SetStatLabel2("Not Connected");
                    SetStartStopBtnColor(System.Drawing.Color.LawnGreen);
                    SetStartStopBtnTxt("Start Scan");
                }
                else
                {
                    MessageBox.Show("Shutdown Error:" + "\r\nm_bSuccess="
                        + e.m_bSuccess.ToString() + "\r\nm_strShutDownStat="
                        + e.m_strShutDownStat);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at ShutdownCompleteEvent():\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Runs once per delivered item. The item number becomes the combo entry text, and the
        /// record with its undecoded image buffers is kept for display when the entry is selected.
        /// </summary>
        private void wscMain_ScanItemReadyEvent(object sender, ScanItemReadyEventArgs e)
        {
            try
            {
                ScanItemMessage objScanItemMsg = new ScanItemMessage();

                objScanItemMsg.m_nItemNum = e.m_nItemNum;
                objScanItemMsg.m_nSequenceNum = e.m_nSequenceNum;
                objScanItemMsg.m_strMicrLine = e.m_strMicrLine;
                objScanItemMsg.m_pBWFrontImgBuf = e.m_pBWFrontImgBuf;
                objScanItemMsg.m_pBWBackImgBuf = e.m_pBWBackImgBuf;

                // Each item is appended to the combo and then to the list, so its combo index
                // equals its list index.
                AddScanItemCb(objScanItemMsg.m_nItemNum.ToString());
                scanItemList.Add(objScanItemMsg);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at ScanItemReadyEvent():\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Any reported scanner error ends the session: after the message, a shutdown is requested
        /// if one is needed.
        /// </summary>
        private void wscMain_ScanErrorEvent(object sender, ScanErrorEventArgs e)
        {
            try
            {
                ScanErrorMessage objScanErrorMsg = new ScanErrorMessage();

                objScanErrorMsg.m_nErr = e.m_nErr;
                objScanErrorMsg.m_strError = e.m_strError;

                // MessageBox.Show blocks until it is dismissed, so the shutdown request waits for
                // the user.
                MessageBox.Show("WebScan Error:" + "\r\nm_nErr="
                    + objScanErrorMsg.m_nErr.ToString() + "\r\nm_strError="
                    + objScanErrorMsg.m_strError);

                if (isInitialized)
                {
                    wscMain.ShutdownScanner();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at ScanErrorEvent():\r\n" + ex.Message);

                if (isInitialized)
                {
                    wscMain.ShutdownScanner();
                }
            }
        }

        #endregion WebScanCapture Event Handlers

        #region Utility Functions

        /// <summary>
        /// Validates the settings in screen order and stops at the first bad one, so at most one
        /// error icon shows at a time.
        /// </summary>
        private bool ParseInitVals()
        {
            // Index 0 is the "== CHOOSE SCANNER ==" placeholder and -1 means nothing is chosen;
            // both are rejected.
            if (scannerTypeComboBox.SelectedIndex < 1)
            {
                errorProvider1.SetIconAlignment(scannerTypeLabel, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(scannerTypeLabel, "Please choose a scanner type.");

                return false;
            }

            // int.TryParse accepts an optional sign and surrounding spaces but no fraction or
            // group separators. So " -5 " parses to -5, while "1.5" and "1,000" fail. No range is
            // checked, so negative values pass.
            if (!int.TryParse(endorseOffsetTextBox.Text, out endorseOffsetInt))
            {
                errorProvider1.SetIconAlignment(endorseOffsetLabel, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(endorseOffsetLabel, "Please enter a valid integer.");

                return false;
            }

            // The designer default "12345" parses to 12345. A value beyond the int range, such as
            // "3000000000", fails like a non-number.
            if (!int.TryParse(seqStartTextBox.Text, out seqStartInt))
            {
                errorProvider1.SetIconAlignment(seqStartLabel, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(seqStartLabel, "Please enter a valid integer.");

                return false;
            }

            if (!int.TryParse(seqIncTextBox.Text, out seqIncInt))
            {
                errorProvider1.SetIconAlignment(seqIncLabel, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(seqIncLabel, "Please enter a valid integer.");

                return false;
            }

            // The same rule applies to the zero-fill length; the designer default "0" passes.
            if (!int.TryParse(zeroFillTextBox.Text, out zeroFillInt))
            {
                errorProvider1.SetIconAlignment(zeroFillLabel, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(zeroFillLabel, "Please enter a valid integer.");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Blanks the scanner info labels, the item combo, both images and the item labels left
        /// from an earlier session. It is called when a new initialize succeeds, before the new
        /// item list is created.
        /// </summary>
        private void ResetControls()
        {
            SetScannerMakeLabel("Make:");
            SetScannerModelLabel("Model:");
            SetScannerSnLabel("Serial Number:");
            SetScannerApiLabel("Api Ver:");
            SetScannerReleaseLabel("Release:");
            SetScannerOsLabel("Os:");
            ClearScanItemCb();
            ClearPictureBox1();
            ClearPictureBox2();
            SetMicrLabel("MICR:");
            SetSeqNumLabel("Seq #:");
        }

        #endregion Utility Functions

        #region Thread-Safe UI Functions

        #region SetStartStopBtnColor

        /// <summary>
        /// Each pair below follows one pattern. The setter checks InvokeRequired; off the UI
        /// thread, it runs the Del_ method there through Control.Invoke, which waits until it
        /// finishes, and on the UI thread it assigns directly.
        /// </summary>
        private delegate void SetStartStopBtnColorDelegate(System.Drawing.Color color);

        private void Del_SetStartStopBtnColor(System.Drawing.Color color)
        {
            startStopButton.BackColor = color;
        }

        private void SetStartStopBtnColor(System.Drawing.Color color)
        {
            if (startStopButton.InvokeRequired)
            {
                SetStartStopBtnColorDelegate d = new SetStartStopBtnColorDelegate(Del_SetStartStopBtnColor);
                this.Invoke(d, new object[] { color });
            }
            else
            {
                startStopButton.BackColor = color;
            }
            // DoEvents pumps pending messages so the change paints now, even while the calling
            // handler keeps working. It also lets queued clicks and events run before this method
            // returns.
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetStartStopBtnColor

        #region SetStartStopBtnTxt

        private delegate void SetStartStopBtnTxtDelegate(string val);

        private void Del_SetStartStopBtnTxt(string val)
        {
            startStopButton.Text = val;
        }

        /// <summary>
        /// The text set here is the state read by startStopButton_Click, so the strings passed in
        /// must match its comparisons.
        /// </summary>
        private void SetStartStopBtnTxt(string val)
        {
            if (startStopButton.InvokeRequired)
            {
                SetStartStopBtnTxtDelegate d = new SetStartStopBtnTxtDelegate(Del_SetStartStopBtnTxt);
                // Invoke is synchronous, so the caller sees the new text once this returns.
                this.Invoke(d, new object[] { val });
            }
            else
            {
                startStopButton.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetStartStopBtnTxt

        #region SetStatLabel2

        private delegate void SetStatLabel2Delegate(string val);

        private void Del_SetStatLabel2(string val)
        {
            statLabel2.Text = val;
        }

        /// <summary>
        /// Shows the session's progress. These texts are informational and are never read back.
        /// </summary>
        private void SetStatLabel2(string val)
        {
            if (statLabel2.InvokeRequired)
            {
                SetStatLabel2Delegate d = new SetStatLabel2Delegate(Del_SetStatLabel2);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                statLabel2.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetStatLabel2

        #region SetScannerMakeLabel

        private delegate void SetScannerMakeLabelDelegate(string val);

        private void Del_SetScannerMakeLabel(string val)
        {
            scannerMakeLabel.Text = val;
        }

        /// <summary>
        /// The scanner info setters that follow differ only in the label they write. Each receives
        /// the complete text, including its prefix.
        /// </summary>
        private void SetScannerMakeLabel(string val)
        {
            if (scannerMakeLabel.InvokeRequired)
            {
                SetScannerMakeLabelDelegate d = new SetScannerMakeLabelDelegate(Del_SetScannerMakeLabel);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                scannerMakeLabel.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetScannerMakeLabel

        #region SetScannerModelLabel

        private delegate void SetScannerModelLabelDelegate(string val);

        private void Del_SetScannerModelLabel(string val)
        {
            scannerModelLabel.Text = val;
        }

        /// <summary>
        /// The model number arrives already joined to its prefix by string concatenation in
        /// wscMain_ScannerInfoReadyEvent.
        /// </summary>
        private void SetScannerModelLabel(string val)
        {
            if (scannerModelLabel.InvokeRequired)
            {
                SetScannerModelLabelDelegate d = new SetScannerModelLabelDelegate(Del_SetScannerModelLabel);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                scannerModelLabel.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetScannerModelLabel

        #region SetScannerSnLabel

        private delegate void SetScannerSnLabelDelegate(string val);

        private void Del_SetScannerSnLabel(string val)
        {
            scannerSnLabel.Text = val;
        }

        private void SetScannerSnLabel(string val)
        {
            if (scannerSnLabel.InvokeRequired)
            {
                SetScannerSnLabelDelegate d = new SetScannerSnLabelDelegate(Del_SetScannerSnLabel);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                scannerSnLabel.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetScannerSnLabel

        #region SetScannerApiLabel

        private delegate void SetScannerApiLabelDelegate(string val);

        private void Del_SetScannerApiLabel(string val)
        {
            scannerApiLabel.Text = val;
        }

        private void SetScannerApiLabel(string val)
        {
            if (scannerApiLabel.InvokeRequired)
            {
                SetScannerApiLabelDelegate d = new SetScannerApiLabelDelegate(Del_SetScannerApiLabel);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                scannerApiLabel.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetScannerApiLabel

        #region SetScannerReleaseLabel

        private delegate void SetScannerReleaseLabelDelegate(string val);

        private void Del_SetScannerReleaseLabel(string val)
        {
            scannerReleaseLabel.Text = val;
        }

        private void SetScannerReleaseLabel(string val)
        {
            if (scannerReleaseLabel.InvokeRequired)
            {
                SetScannerReleaseLabelDelegate d = new SetScannerReleaseLabelDelegate(Del_SetScannerReleaseLabel);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                scannerReleaseLabel.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetScannerReleaseLabel

        #region SetScannerOsLabel

        private delegate void SetScannerOsLabelDelegate(string val);

        private void Del_SetScannerOsLabel(string val)
        {
            scannerOsLabel.Text = val;
        }

        private void SetScannerOsLabel(string val)
        {
            if (scannerOsLabel.InvokeRequired)
            {
                SetScannerOsLabelDelegate d = new SetScannerOsLabelDelegate(Del_SetScannerOsLabel);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                scannerOsLabel.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetScannerOsLabel

        #region AddScanItemCb

        private delegate void AddScanItemCbDelegate(string item);

        private void Del_AddScanItemCb(string item)
        {
            scanItemComboBox.Items.Add(item);
        }

        /// <summary>
        /// Adds one entry to the item combo. Adding does not change the current selection, so no
        /// image is decoded at this point.
        /// </summary>
        private void AddScanItemCb(string item)
        {
            if (scanItemComboBox.InvokeRequired)
            {
                AddScanItemCbDelegate d = new AddScanItemCbDelegate(Del_AddScanItemCb);
                this.Invoke(d, new object[] { item });
            }
            else
            {
                scanItemComboBox.Items.Add(item);
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion AddScanItemCb

        #region SetPictureBox1

        private delegate void SetPictureBox1Delegate(System.Drawing.Image img);

        private void Del_SetPictureBox1(System.Drawing.Image img)
        {
            pictureBox1.Image = img;
        }

        /// <summary>
        /// Only assigns the image. Disposing the image that was showing is left to the caller, as
        /// scanItemComboBox_SelectedIndexChanged does.
        /// </summary>
        private void SetPictureBox1(System.Drawing.Image img)
        {
            if (pictureBox1.InvokeRequired)
            {
                SetPictureBox1Delegate d = new SetPictureBox1Delegate(Del_SetPictureBox1);
                // The image reference is handed to the UI thread as-is; no copy is made here.
                this.Invoke(d, new object[] { img });
            }
            else
            {
                pictureBox1.Image = img;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetPictureBox1

        #region SetPictureBox2

        private delegate void SetPictureBox2Delegate(System.Drawing.Image img);

        private void Del_SetPictureBox2(System.Drawing.Image img)
        {
            pictureBox2.Image = img;
        }

        /// <summary>
        /// Same pattern as SetPictureBox1, for the back image.
        /// </summary>
        private void SetPictureBox2(System.Drawing.Image img)
        {
            if (pictureBox2.InvokeRequired)
            {
                SetPictureBox2Delegate d = new SetPictureBox2Delegate(Del_SetPictureBox2);
                this.Invoke(d, new object[] { img });
            }
            else
            {
                pictureBox2.Image = img;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetPictureBox2

        #region ClearScanItemCb

        private delegate void ClearScanItemCbDelegate();

        private void Del_ClearScanItemCb()
        {
            scanItemComboBox.Items.Clear();
        }

        private void ClearScanItemCb()
        {
            if (scanItemComboBox.InvokeRequired)
            {
                ClearScanItemCbDelegate d = new ClearScanItemCbDelegate(Del_ClearScanItemCb);
                // This delegate has no parameters, so Invoke is called without an argument array.
                this.Invoke(d);
            }
            else
            {
                scanItemComboBox.Items.Clear();
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion ClearScanItemCb

        #region ClearPictureBox1

        private delegate void ClearPictureBox1Delegate();

        private void Del_ClearPictureBox1()
        {
            pictureBox1.Image = null;
        }

        /// <summary>
        /// After the image is set to null, the box paints only its ControlDark background.
        /// </summary>
        private void ClearPictureBox1()
        {
            if (pictureBox1.InvokeRequired)
            {
                ClearPictureBox1Delegate d = new ClearPictureBox1Delegate(Del_ClearPictureBox1);
                this.Invoke(d);
            }
            else
            {
                pictureBox1.Image = null;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion ClearPictureBox1

        #region ClearPictureBox2

        private delegate void ClearPictureBox2Delegate();

        private void Del_ClearPictureBox2()
        {
            pictureBox2.Image = null;
        }

        private void ClearPictureBox2()
        {
            if (pictureBox2.InvokeRequired)
            {
                ClearPictureBox2Delegate d = new ClearPictureBox2Delegate(Del_ClearPictureBox2);
                this.Invoke(d);
            }
            else
            {
                pictureBox2.Image = null;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion ClearPictureBox2

        #region SetMicrLabel

        private delegate void SetMicrLabelDelegate(string val);

        private void Del_SetMicrLabel(string val)
        {
            micrLabel.Text = val;
        }

        /// <summary>
        /// Receives the full "MICR: ..." text; ResetControls passes just the prefix.
        /// </summary>
        private void SetMicrLabel(string val)
        {
            if (micrLabel.InvokeRequired)
            {
                SetMicrLabelDelegate d = new SetMicrLabelDelegate(Del_SetMicrLabel);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                micrLabel.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetMicrLabel

        #region SetSeqNumLabel

        private delegate void SetSeqNumLabelDelegate(string val);

        private void Del_SetSeqNumLabel(string val)
        {
            seqNumLabel.Text = val;
        }

        /// <summary>
        /// Receives the full "Seq #: ..." text; ResetControls passes just the prefix.
        /// </summary>
        private void SetSeqNumLabel(string val)
        {
            if (seqNumLabel.InvokeRequired)
            {
                SetSeqNumLabelDelegate d = new SetSeqNumLabelDelegate(Del_SetSeqNumLabel);
                this.Invoke(d, new object[] { val });
            }
            else
            {
                seqNumLabel.Text = val;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        #endregion SetSeqNumLabel

        #endregion Thread-Safe UI Functions
    }
}
