/*
 * Shows one settings page at a time in a single window and saves each page's values to its own
 * configuration file under the common application data folder. Picking an entry in settingComboBox
 * runs its change handler, which hides every group box, loads that page's file into the controls,
 * resizes the window to fit the box and shows it; index 0 hides everything and shrinks the window
 * to defaultSize. Each Update button validates its page, rewrites the whole file and returns the
 * combo box to index 0, while the Cancel buttons clear error icons and return to index 0. The
 * domain and update files are DES-encrypted with the key and IV from Keys; the other three are
 * plain XML read by child position. The TWAIN page owns a TWAINCSToolkit instance that is created
 * on entering the page and closed and released on leaving it or closing the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using TwainCsToolKit;
using System.Collections.Generic;

namespace WebScanCapture
{
    /// <summary>
    /// Writes new configuration settings to WebScan's XML configuration files.
    /// Handles all user events in regards to a change in configuration.
    /// </summary>
    public partial class WebScanSettingsForm : Form
    {
        //Member variables unique to WebScanSettingsForm
        private WebScanCS wscsForm;
        /// <summary>
        /// Difference between the outer window width and its client width, i.e. the frame the
        /// window adds; measured in Load so the page sizes below are outer sizes that still leave
        /// each group box fully inside the client area.
        /// </summary>
        private int widthMod;
        /// <summary>
        /// Same as widthMod for height, so it also covers the title bar.
        /// </summary>
        private int heightMod;
        /// <summary>
        /// Every group box is moved to this point in Load so the visible page always sits under the
        /// combo box; the size formulas reuse its X as a side and bottom margin and its Y as the
        /// top offset.
        /// </summary>
        private Point gbLocation;
        /// <summary>
        /// Outer window size used when no page is selected; unlike the page sizes it is fixed
        /// rather than derived from a group box.
        /// </summary>
        private Size defaultSize;
        /// <summary>
        /// Outer window sizes, one per page, computed in Load from each group box so SetSize can
        /// fit the window to whichever page is being shown.
        /// </summary>
        private Size paniniSize;
        private Size dccSize;
        private Size canonSize;
        private Size twainSize;
        private Size domainSize;
        private Size updaterSize;
        /// <summary>
        /// Paths of the five configuration files, all assigned in Load; panini.xml, dcc.xml and
        /// canon.xml hold plain XML, while domain.xml and update.xml hold DES-encrypted XML.
        /// </summary>
        private string paniniXmlPath;
        private string dccXmlPath;
        private string canonXmlPath;
        private string domainXmlPath;
        private string updateXmlPath;
        /// <summary>
        /// Set in Load when update.xml cannot be opened for writing; while true, updateUrlTextBox
        /// stays read-only even when the update check box is ticked.
        /// </summary>
        private bool notAdminBool;
        /// <summary>
        /// Created by SetTWAIN and set back to null when another page is chosen or the form closes,
        /// so it is non-null only while the TWAIN page is selected.
        /// </summary>
        private TWAINCSToolkit twainToolkit;
        /// <summary>
        /// Holds the full identity string of each TWAIN device in the same order as the
        /// twainDevicesComboBox items, so the combo's SelectedIndex is used directly as an index
        /// into this list.
        /// </summary>
        private List<string> identityList;
        /// <summary>
        /// True while a data source has been opened through openCloseButton; the cleanup code
        /// checks it so CloseDriver is called before Cleanup.
        /// </summary>
        private bool tkOpenBool;

        //Setting combo box indexes
        public int paniniIndex = 1;
        public int canonIndex = 2;
        public int twainIndex = 3;
        public int originIndex = 4;
        public int updateIndex = 5;
        public int dccIndex = 99;

        //Constructor
        public WebScanSettingsForm()
        {
            // Builds the controls only; wscsForm stays null, and upUpdateButton_Click calls
            // SetUpdater on it after a successful save, so that path needs the other constructor.
            InitializeComponent();
        }
        public WebScanSettingsForm( WebScanCS wscs )
        {
            InitializeComponent();
            // Kept so that a successful updater save can call back into the main form's
            // SetUpdater.
            wscsForm = wscs;
        }

        //Methods used to complete the 'magic' of this WebScanCapture module.
        public void SetSettingSelectedIndex( int index )
        {
            // Assigning the index raises settingComboBox_SelectedIndexChanged, so a caller opens a
            // page exactly as if the user had picked it in the combo box.
            settingComboBox.SelectedIndex = index;
        }
        /// <summary>
        /// Fills the last-check label and the status box from the update-check log; both are
        /// blanked when the log is missing or its root has no children, and any read or parse error
        /// is shown in a message box instead of being thrown, so Load can call this without its own
        /// guard.
        /// </summary>
        public void SetUpdateCheckStatus()
        {
            try
            {
                //Update check log file path...
                string ucLogPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\UpdateCheck\\UcLog.xml";
                // A missing log is the normal state before any check has run, and it just blanks
                // the two fields.
                if ( File.Exists( ucLogPath ) )
                {
                    //Load the log file and show the date and status of the last update check...
                    string ucLogStr = File.ReadAllText( ucLogPath );
                    XmlDocument doc = new XmlDocument();
                    // Clearing XmlResolver stops the parser from fetching external resources, such
                    // as a DTD the file refers to.
                    doc.XmlResolver = null;
                    doc.LoadXml( ucLogStr );
                    // FirstChild is taken as the root element; if the file begins with an XML
                    // declaration, FirstChild is that declaration, which has no children, so the
                    // else branch blanks both fields.
                    XmlNode root = doc.FirstChild;
                    if ( root.ChildNodes.Count > 0 )
                    {
                        // Only the first entry under the root is read, whatever follows it.
                        XmlNode n = root.FirstChild;
                        // Positions, not tag names, select the fields: the entry's first child
                        // supplies the date text and its second the status text. An entry with
                        // fewer than two children throws here, and the catch reports it.
                        lastUpdateCheckLabel2.Text = n.ChildNodes[ 0 ].InnerText;
                        lastUpdateCheckStatusTextBox.Text = n.ChildNodes[ 1 ].InnerText;
                    }
                    else
                    {
                        lastUpdateCheckLabel2.Text = "";
                        lastUpdateCheckStatusTextBox.Text = "";
                    }
                }
                else
                {
                    lastUpdateCheckLabel2.Text = "";
                    lastUpdateCheckStatusTextBox.Text = "";
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( "SetUpdateCheckStatus() Exception: " + ex.Message );
            }
        }

        //Methods triggered by user (WebScanSettingsForm) events occurring on the controls found within this form.
        private void WebScanSettingsForm_Load( object sender, EventArgs e )
        {
            try
            {
                // Measured on the window as InitializeComponent built it, before any SetSize call,
                // so the difference is only the frame around the client area.
                widthMod = this.Width - this.ClientRectangle.Width;
                heightMod = this.Height - this.ClientRectangle.Height;
                // The icon path comes from a static on the main form; if the file cannot be loaded
                // the constructor throws, and the outer catch shows the error and skips every
                // later step of Load, including the path assignments.
                this.Icon = new System.Drawing.Icon(WebScanCS.connLogoPath);
                gbLocation = new Point( 15, 75 );
                defaultSize = new Size( 350, 120 );
                // Width adds a 15-pixel margin on each side; height adds the 75-pixel top offset
                // plus a 15-pixel bottom margin. For a box 425 wide and 336 tall this gives 455 +
                // widthMod by 426 + heightMod.
                paniniSize = new Size( paniniSettingsGroupBox.Width + ( gbLocation.X * 2 ) + widthMod, paniniSettingsGroupBox.Height + gbLocation.X + gbLocation.Y + heightMod );
                dccSize = new Size( dccSettingsGroupBox.Width + ( gbLocation.X * 2 ) + widthMod, dccSettingsGroupBox.Height + gbLocation.X + gbLocation.Y + heightMod );
                canonSize = new Size( canonSettingsGroupBox.Width + ( gbLocation.X * 2 ) + widthMod, canonSettingsGroupBox.Height + gbLocation.X + gbLocation.Y + heightMod );
                // The TWAIN box is shorter, so for 425 by 163 the window becomes 455 + widthMod by
                // 253 + heightMod.
                twainSize = new Size( twainSettingsGroupBox.Width + ( gbLocation.X * 2 ) + widthMod, twainSettingsGroupBox.Height + gbLocation.X + gbLocation.Y + heightMod );
                domainSize = new Size( originDomainSettingsGroupBox.Width + ( gbLocation.X * 2 ) + widthMod, originDomainSettingsGroupBox.Height + gbLocation.X + gbLocation.Y + heightMod );
                updaterSize = new Size( updaterSettingsGroupBox.Width + ( gbLocation.X * 2 ) + widthMod, updaterSettingsGroupBox.Height + (gbLocation.X + gbLocation.Y) + heightMod );
                // The designer lays the group boxes out side by side on a very wide form and
                // leaves some of them visible; hiding all of them and stacking them at gbLocation
                // lets the change handler show a single page in the same spot.
                paniniSettingsGroupBox.Visible = false;
                dccSettingsGroupBox.Visible = false;
                canonSettingsGroupBox.Visible = false;
                twainSettingsGroupBox.Visible = false;
                originDomainSettingsGroupBox.Visible = false;
                updaterSettingsGroupBox.Visible = false;
                paniniSettingsGroupBox.Location = gbLocation;
                dccSettingsGroupBox.Location = gbLocation;
                canonSettingsGroupBox.Location = gbLocation;
                twainSettingsGroupBox.Location = gbLocation;
                originDomainSettingsGroupBox.Location = gbLocation;
                updaterSettingsGroupBox.Location = gbLocation;
                // Runs the change handler with index 0, which hides every box and applies
                // defaultSize, so defaultSize has to be set before this line; the index-0 branch
                // uses none of the paths assigned below.
                settingComboBox.SelectedIndex = 0;
                // All five files sit in one config folder under the common application data
                // folder; the page readers expect the files to exist, and a missing file surfaces
                // through the change handler's catch.
                paniniXmlPath = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + "\\WELSAVO\\WebScan\\config\\panini.xml";
                dccXmlPath = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + "\\WELSAVO\\WebScan\\config\\dcc.xml";
                canonXmlPath = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + "\\WELSAVO\\WebScan\\config\\canon.xml";
                domainXmlPath = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + "\\WELSAVO\\WebScan\\config\\domain.xml";
                updateXmlPath = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + "\\WELSAVO\\WebScan\\config\\update.xml";
                // Both flags start false, and the update.xml probe below may set notAdminBool.
                notAdminBool = false;
                tkOpenBool = false;

                try
                {
                    //Update Checker configuration controls setup ...
                    StreamWriter sw = new StreamWriter( updateXmlPath, true );
                    sw.Close();
                } catch ( Exception )
                {
                    //Assume some form of unauthorized access...
                    chkUpdateCheckBox.Enabled = false;
                    updateUrlTextBox.ReadOnly = true;
                    upUpdateButton.Enabled = false;
                    notAdminBool = true;      //***Use this boolean to handle the user/admin issues anywhere else...***
                }
                // Blanked first so the label never keeps its designer text, even if
                // SetUpdateCheckStatus fails before assigning it.
                lastUpdateCheckLabel2.Text = "";
                SetUpdateCheckStatus();
                try
                {
                    //Origin Domain configuration controls setup ...
                    StreamWriter sw = new StreamWriter( domainXmlPath, true );
                    sw.Close();
                } catch ( Exception )
                {
                    //Assume some form of unauthorized access...
                    remoteDomainTextBox.ReadOnly = true;
                    remoteDomainListBox.Enabled = false;
                    addDomainButton.Enabled = false;
                    removeSelectedButton.Enabled = false;
                    originDomainUpdateButton.Enabled = false;
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( "Load Event Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        /// <summary>
        /// Acts as the central page switch: leaving the TWAIN page releases the toolkit, then the
        /// branch for the new index loads and shows that page. Every Set method hides all boxes
        /// before it reads, so when a read throws, for example on a missing or malformed file, this
        /// catch reports it and the window shows no page instead of a half-filled one.
        /// </summary>
        private void settingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs for every index except the TWAIN one, including 0, so the toolkit never
                // outlives its page.
                if ( settingComboBox.SelectedIndex != twainIndex )
                {
                    //TWAIN Toolkit cleanup...
                    if ( tkOpenBool )
                    {
                        // The driver is closed before Cleanup, and the buttons are reset, so the
                        // next visit to the TWAIN page starts in the closed state with Open
                        // showing.
                        twainToolkit.CloseDriver( );
                        tkOpenBool = false;
                        openCloseButton.Text = "Open";
                        setDefaultButton.Enabled = false;
                        settingsButton.Enabled = false;
                    }
                    if ( twainToolkit != null )
                    {
                        twainToolkit.Cleanup( );
                        // Setting the field to null turns this check into a no-op on the next
                        // switch and lets SetTWAIN create a fresh instance.
                        twainToolkit = null;
                    }
                }
                if ( settingComboBox.SelectedIndex == paniniIndex )
                {
                    SetPanini();
                }
                else if ( settingComboBox.SelectedIndex == dccIndex )
                {
                    SetDcc();
                }
                else if ( settingComboBox.SelectedIndex == canonIndex )
                {
                    SetCanon();
                }
                else if ( settingComboBox.SelectedIndex == twainIndex )
                {
                    SetTWAIN();
                }
                else if ( settingComboBox.SelectedIndex == originIndex )
                {
                    SetOriginDomain();
                }
                else if ( settingComboBox.SelectedIndex == updateIndex )
                {
                    SetUpdater();
                }
                else
                {
                    // Reached for index 0 and for any index that matches no page field.
                    paniniSettingsGroupBox.Visible = false;
                    dccSettingsGroupBox.Visible = false;
                    canonSettingsGroupBox.Visible = false;
                    twainSettingsGroupBox.Visible = false;
                    originDomainSettingsGroupBox.Visible = false;
                    updaterSettingsGroupBox.Visible = false;
                    SetSize( defaultSize );
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( "Scanner Combo Box Selected Index Changed Event Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        /// <summary>
        /// Same release order as the change handler: CloseDriver only while a data source is open,
        /// then Cleanup, so the toolkit is closed and released before the form goes away.
        /// </summary>
        private void WebScanSettingsForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            //TWAIN Toolkit cleanup...
            if ( tkOpenBool )
            {
                twainToolkit.CloseDriver( );
                tkOpenBool = false;
            }
            if ( twainToolkit != null )
            {
                twainToolkit.Cleanup( );
                twainToolkit = null;
            }
        }

        //Panini Settings #####################################################################################################################################
        private void SetPanini()
        {
            // Hides all pages before reading, so if the file read throws, no page is left showing
            // stale or partial values.
            paniniSettingsGroupBox.Visible = false;
            dccSettingsGroupBox.Visible = false;
            canonSettingsGroupBox.Visible = false;
            twainSettingsGroupBox.Visible = false;
            originDomainSettingsGroupBox.Visible = false;
            updaterSettingsGroupBox.Visible = false;
            XmlDocument doc = new XmlDocument( );
            doc.XmlResolver = null;
            doc.Load( paniniXmlPath );
            // Values are taken by position under the first node, so the file must start with the
            // root element and list its nine elements in the order UpdatePaniniXML writes them.
            // Whitespace between elements is not kept, because PreserveWhitespace is false by
            // default, so ChildNodes holds only the elements.
            XmlNode root = doc.FirstChild;
            // InnerXml returns the node's markup, which for a plain number is just its digits; a
            // file with fewer than nine children throws at one of these lines, and the change
            // handler reports it.
            paniniTextBox1.Text= root.ChildNodes[ 0 ].InnerXml;
            paniniTextBox2.Text = root.ChildNodes[ 1 ].InnerXml;
            paniniTextBox3.Text = root.ChildNodes[ 2 ].InnerXml;
            paniniTextBox4.Text = root.ChildNodes[ 3 ].InnerXml;
            paniniTextBox5.Text = root.ChildNodes[ 4 ].InnerXml;
            paniniTextBox6.Text = root.ChildNodes[ 5 ].InnerXml;
            paniniTextBox7.Text = root.ChildNodes[ 6 ].InnerXml;
            paniniTextBox8.Text = root.ChildNodes[ 7 ].InnerXml;
            paniniTextBox9.Text = root.ChildNodes[ 8 ].InnerXml;
            SetSize( paniniSize );
            paniniSettingsGroupBox.Visible = true;
        }
        /// <summary>
        /// Writes only when every box passes ValidatePanini; UpdatePaniniXML reports its own file
        /// errors, so this catch sees only other failures.
        /// </summary>
        private void updatePaniniButton_Click(object sender, EventArgs e)
        {
            try
            {
                if ( ValidatePanini( ) )
                {
                    UpdatePaniniXML( );
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( "Panini Update Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        /// <summary>
        /// Returning to index 0 hides the page and leaves the box texts as they are; SetPanini
        /// reloads them from the file on the next visit, so edits that were not saved are lost.
        /// </summary>
        private void cancelPaniniButton_Click(object sender, EventArgs e)
        {
            try
            {
                errorProvider1.Clear( );
                settingComboBox.SelectedIndex = 0;
            }
            catch( Exception ex )
            {
                MessageBox.Show( "Panini Cancel Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        //DigitalCheck RDM Settings #####################################################################################################################################
        private void SetDcc()
        {
            paniniSettingsGroupBox.Visible = false;
            dccSettingsGroupBox.Visible = false;
            canonSettingsGroupBox.Visible = false;
            twainSettingsGroupBox.Visible = false;
            originDomainSettingsGroupBox.Visible = false;
            updaterSettingsGroupBox.Visible = false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load( dccXmlPath );
            XmlNode root = doc.FirstChild;
            // Only "Y" in either case ticks the box; "N", an empty element or any other text
            // leaves it unticked.
            if ( (root.ChildNodes[ 0 ].InnerXml).ToUpper( ) == "Y" )
            {
                dccPrintEnableCheckBox.Checked = true;
            }
            else
            {
                dccPrintEnableCheckBox.Checked = false;
            }
            // The second child supplies the directory text exactly as stored.
            dccConfigDirTextBox.Text = root.ChildNodes[ 1 ].InnerXml;
            SetSize( dccSize );
            dccSettingsGroupBox.Visible = true;
        }
        private void dccConfigBrowseButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Only OK copies the chosen folder into the text box; cancelling the dialog leaves
                // whatever was typed.
                DialogResult result = folderBrowserDialog1.ShowDialog( );
                if ( result == DialogResult.OK )
                {
                    dccConfigDirTextBox.Text = folderBrowserDialog1.SelectedPath;
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( "DigitalCheck Config Browse Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        private void updateDccButton_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateDcc accepts any input, so every click goes on to write the file.
                if ( ValidateDcc( ) )
                {
                    UpdateDccXML( );
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( "DigitalCheck Update Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        private void cancelDccButton_Click(object sender, EventArgs e)
        {
            try
            {
                errorProvider1.Clear();
                settingComboBox.SelectedIndex = 0;
            }
            catch ( Exception ex )
            {
                MessageBox.Show( "DigitalCheck Cancel Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        //Canon #####################################################################################################################################
        private void SetCanon()
        {
            paniniSettingsGroupBox.Visible = false;
            dccSettingsGroupBox.Visible = false;
            canonSettingsGroupBox.Visible = false;
            twainSettingsGroupBox.Visible = false;
            originDomainSettingsGroupBox.Visible = false;
            updaterSettingsGroupBox.Visible = false;
            XmlDocument doc = new XmlDocument( );
            doc.XmlResolver = null;
            doc.Load( canonXmlPath );
            XmlNode root = doc.FirstChild;
            // Same test as SetDcc: "y" or "Y" ticks the box, and anything else clears it.
            if ( (root.ChildNodes[ 0 ].InnerXml).ToUpper( ) == "Y" )
            {
                canonDfCheckBox.Checked = true;
            }
            else
            {
                canonDfCheckBox.Checked = false;
            }
            SetSize( canonSize );
            canonSettingsGroupBox.Visible = true;
        }
        /// <summary>
        /// Empty handler wired by the designer; ticking the box changes nothing on disk until
        /// Update writes it.
        /// </summary>
        private void canonDfCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void canonDfDetTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void updateCanonButton_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateCanon always returns true, so every click goes straight to
                // UpdateCanonXML.
                if ( ValidateCanon( ) )
                {
                    UpdateCanonXML( );
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( "Canon Update Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        private void cancelCanonButton_Click(object sender, EventArgs e)
        {
            try
            {
                errorProvider1.Clear( );
                settingComboBox.SelectedIndex = 0;
            }
            catch( Exception ex )
            {
                MessageBox.Show( "Canon Cancel Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        //TWAIN Settings #####################################################################################################################################
        private void SetTWAIN()
        {
            // Hides all pages, then creates a new toolkit that receives this form's window handle,
            // ReportImage as its image callback and RunInUiThread with this form as the object it
            // is handed, and lists the installed devices.
            paniniSettingsGroupBox.Visible = false;
            dccSettingsGroupBox.Visible = false;
            canonSettingsGroupBox.Visible = false;
            twainSettingsGroupBox.Visible = false;
            originDomainSettingsGroupBox.Visible = false;
            updaterSettingsGroupBox.Visible = false;

            //Initialize the TWAINCS Toolkit...
            twainToolkit = new TWAINCSToolkit( this.Handle, null, ReportImage, null, "WELSAVO", "DirectLink Merchant", "WebScan", 2, 3, new string[ ] { "DF_APP2", "DG_CONTROL", "DG_IMAGE" }, "USA", "testing...", "ENGLISH_USA", (ushort)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major, (ushort)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build, false, true, RunInUiThread, this );

            //Get the currently defined TWAIN devices...
            identityList = new List<string>();
            // The combo box and identityList are rebuilt together so that combo item i always
            // belongs to identity i; identityList was replaced by an empty list just above.
            twainDevicesComboBox.Items.Clear();
            int current = -1;
            string szMessage = "";
            // GetDrivers returns one identity string per device and fills szMessage with an
            // identity that is matched below to choose the initial selection; a null result means
            // no devices, which leaves both lists empty.
            string[] szaIdentities = twainToolkit.GetDrivers( ref szMessage );
            if ( szaIdentities == null )
            {
                MessageBox.Show( "No TWAIN devices were detected." );
            }
            else
            {
                for ( int i = 0; i < szaIdentities.Length; i++ )
                {
                    string szIdentity = szaIdentities[ i ];
                    identityList.Add( szIdentity );
                    // Each identity is split with the toolkit's CSV parser and only field 11 is
                    // shown in the combo box; the full string stays in identityList for the Send
                    // calls.
                    string[] szaKeyvalues = TWAINCSToolkit.CsvParse( szIdentity );
                    twainDevicesComboBox.Items.Add( szaKeyvalues[ 11 ] );
                    //Set combo box to current identity...
                    if ( ( szIdentity == szMessage ) )
                    {
                        // Picked on an exact string match with szMessage; if several entries
                        // matched, the last one would win.
                        current = i;
                    }
                }
            }
            // With no match or no devices, current stays -1, which leaves the combo box without a
            // selection; pressing Open then indexes identityList with -1, which throws, and Open's
            // catch shows the error.
            twainDevicesComboBox.SelectedIndex = current;
            SetSize( twainSize );
            twainSettingsGroupBox.Visible = true;
        }
        private void openCloseButton_Click(object sender, EventArgs e)
        {
            // The button caption holds the state: "Open" means no data source is open and "Close"
            // means one is, and tkOpenBool mirrors it for the cleanup code.
            this.Cursor = Cursors.WaitCursor;
            if ( openCloseButton.Text == "Open" )
            {
                try
                {
                    //Open Data Source...
                    string szIdentity = identityList[ twainDevicesComboBox.SelectedIndex ];
                    TWAINCSToolkit.STS Sts;
                    string szMessage = "";
                    // MSG_OPENDS is sent with the full identity string of the selected device; any
                    // status other than SUCCESS leaves the buttons and tkOpenBool in the closed
                    // state.
                    Sts = twainToolkit.Send( "DG_CONTROL", "DAT_IDENTITY", "MSG_OPENDS", ref szIdentity, ref szMessage );
                    if ( Sts != TWAINCSToolkit.STS.SUCCESS )
                    {
                        MessageBox.Show( "Unable to open scanner (it is turned on and plugged in?)" );
                        // Restored here because the early return skips the cursor reset at the end
                        // of the method.
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    openCloseButton.Text = "Close";
                    setDefaultButton.Enabled = true;
                    settingsButton.Enabled = true;
                    tkOpenBool = true;
                }
                catch ( Exception ex )
                {
                    // On an exception, such as having no device selected, the controls are put
                    // back into the closed state.
                    MessageBox.Show( ex.ToString() );
                    openCloseButton.Text = "Open";
                    setDefaultButton.Enabled = false;
                    settingsButton.Enabled = false;
                }
            }
            else
            {
                try
                {
                    // Closing clears tkOpenBool so that the change handler and FormClosing skip
                    // CloseDriver afterwards; if CloseDriver throws, the caption stays "Close" and
                    // the flag stays true.
                    twainToolkit.CloseDriver( );
                    openCloseButton.Text = "Open";
                    setDefaultButton.Enabled = false;
                    settingsButton.Enabled = false;
                    tkOpenBool = false;
                }
                catch ( Exception ex )
                {
                    MessageBox.Show( ex.ToString() );
                }
            }
            this.Cursor = Cursors.Default;
        }
        private void setDefaultButton_Click(object sender, EventArgs e)
        {
            try
            {
                //Set this scanner as the Default...
                string szIdentity = identityList[ twainDevicesComboBox.SelectedIndex ];
                string szMessage = "";
                // Sends MSG_SET with the selected device's identity and then names the device from
                // the combo box text; this button is enabled only while a source is open.
                twainToolkit.Send( "DG_CONTROL", "DAT_IDENTITY", "MSG_SET", ref szIdentity, ref szMessage );
                MessageBox.Show( "\"" + twainDevicesComboBox.Text + "\" is now the default TWAIN device." );
            }
            catch(Exception ex)
            {
                MessageBox.Show( ex.Message );
            }
        }
        private void settingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                //Drop down the scanner settings user interface...
                string szMessage = "1,0," + this.Handle;
                string szMessage2 = "";
                twainToolkit.Send( "DG_CONTROL", "DAT_USERINTERFACE", "MSG_ENABLEDSUIONLY", ref szMessage, ref szMessage2 );
            }
            catch(Exception ex)
            {
                MessageBox.Show( ex.Message );
            }
        }

        //Origin Domain Settings #####################################################################################################################################
        #region Methods to handle Remote Domains...
        private void SetOriginDomain()
        {
            paniniSettingsGroupBox.Visible = false;
            dccSettingsGroupBox.Visible = false;
            canonSettingsGroupBox.Visible = false;
            twainSettingsGroupBox.Visible = false;
            originDomainSettingsGroupBox.Visible = false;
            updaterSettingsGroupBox.Visible = false;
            // Cleared before reading so entries do not pile up across visits; additions from an
            // earlier visit that were never saved are dropped.
            remoteDomainListBox.Items.Clear( );
            
            //Read in the encrypted domain.xml ...
            string plaintext = "";
            DESCryptoServiceProvider des = new DESCryptoServiceProvider( );
            // DES requires an 8-byte key and an 8-byte IV, so each string from Keys must encode to
            // exactly 8 ASCII bytes or these setters throw; originDomainUpdateButton_Click must
            // use the same pair so the file can be read back.
            des.Key = Encoding.ASCII.GetBytes( Keys.GetKeyString() );
            des.IV = Encoding.ASCII.GetBytes( Keys.GetVectString() );
            using ( FileStream fs = new FileStream( domainXmlPath, FileMode.Open, FileAccess.Read ) )
            {
                ICryptoTransform transform = des.CreateDecryptor( );
                // The whole file is decrypted as a single stream and read to the end as text; a
                // file written with another key or not encrypted at all fails either in decryption
                // or in LoadXml, and the change handler reports it in both cases.
                CryptoStream cs = new CryptoStream( fs, transform, CryptoStreamMode.Read );
                StreamReader reader = new StreamReader( cs );
                plaintext = reader.ReadToEnd( );
                // Closing cs also closes fs, so the fs.Close after it and the using block's
                // Dispose act on a stream that is already closed.
                cs.Close( );
                fs.Close( );
            }
            XmlDocument doc = new XmlDocument( );
            doc.XmlResolver = null;
            doc.LoadXml( plaintext );
            // GetElementsByTagName finds domain elements at any depth, so this read depends
            // neither on the root's name nor on element positions, unlike the plain-text files.
            XmlNodeList nodes = doc.GetElementsByTagName( "domain" );
            // An empty list is still shown so the user can add the first domain; both branches end
            // in the same resize and show.
            if ( nodes.Count == 0 )
            {
                SetSize( domainSize );
                originDomainSettingsGroupBox.Visible = true;
                return;
            }
            else
            {
                for ( int i = 0; i < nodes.Count; i++ )
                {
                    // InnerText reverses the escaping applied on save, e.g. a stored "&amp;" comes
                    // back as "&".
                    remoteDomainListBox.Items.Add( nodes[ i ].InnerText );
                }
            }
            SetSize( domainSize );
            originDomainSettingsGroupBox.Visible = true;
        }
        /// <summary>
        /// Both info labels start hidden; a click calls LaunchInfoPage, and the hover handlers only
        /// swap the cursor between hand and default.
        /// </summary>
        private void infoImageLabel_Click( object sender, EventArgs e )
        {
            LaunchInfoPage( );
        }
        private void infoImageLabel_MouseEnter( object sender, EventArgs e )
        {
            this.Cursor = Cursors.Hand;
        }
        private void infoImageLabel_MouseLeave( object sender, EventArgs e )
        {
            this.Cursor = Cursors.Default;
        }
        private void infoTextLabel_Click( object sender, EventArgs e )
        {
            LaunchInfoPage( );
        }
        private void infoTextLabel_MouseEnter( object sender, EventArgs e )
        {
            this.Cursor = Cursors.Hand;
        }
        private void infoTextLabel_MouseLeave( object sender, EventArgs e )
        {
            this.Cursor = Cursors.Default;
        }
        private void addDomainButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Error icons are attached to remoteDomainLabel, not the text box; clearing first
                // removes any icon left from an earlier attempt.
                errorProvider1.Clear( );
                // Text that is empty or contains only spaces is rejected before any parsing.
                if ( remoteDomainTextBox.Text.Trim().Length == 0 )
                {
                    errorProvider1.SetError( remoteDomainLabel, "Please enter a vaild URL." );
                    return;
                }
                else
                {
                    Uri uriResult;
                    // Only absolute http, https or file URIs pass: a bare host name with no scheme
                    // is not absolute and fails, and an ftp URI fails the scheme test.
                    bool result = Uri.TryCreate( remoteDomainTextBox.Text, UriKind.Absolute, out uriResult ) && ( uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps || uriResult.Scheme == Uri.UriSchemeFile );
                    if ( !result )
                    {
                        errorProvider1.SetError( remoteDomainLabel, "Please enter a valid URL." );
                        return;
                    }
                    else
                    {
                        // The text is added as typed rather than as the parsed Uri, and duplicates
                        // are not checked, so the same URL can be listed and saved twice.
                        remoteDomainListBox.Items.Add( remoteDomainTextBox.Text );
                        remoteDomainTextBox.Text = "";
                        // Focus goes back to the emptied box, ready for the next entry.
                        remoteDomainTextBox.Focus( );
                    }
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( "Origin Domain Settings Add Domain Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        private void removeSelectedButton_Click(object sender, EventArgs e)
        {
            try
            {
                errorProvider1.Clear( );
                // SelectedIndex is -1 when nothing is selected, which shows the error instead of
                // removing anything.
                if ( remoteDomainListBox.SelectedIndex > -1 )
                {
                    remoteDomainListBox.Items.RemoveAt( remoteDomainListBox.SelectedIndex );
                }
                else
                {
                    errorProvider1.SetError( remoteDomainLabel, "Please select a URL to remove." );
                    return;
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( "Origin Domain Settings Remove Selected Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        private void originDomainUpdateButton_Click(object sender, EventArgs e)
        {
            try
            {
                errorProvider1.Clear();
                // An empty list is refused, so a file saved here always holds at least one domain
                // element.
                if ( remoteDomainListBox.Items.Count == 0 )
                {
                    errorProvider1.SetError( remoteDomainLabel, "Please enter at least one remote domain." );
                    return;
                }
                else
                {
                    string xmlStr = "<root>\r\n";
                    for ( int i = 0; i < remoteDomainListBox.Items.Count; i++ )
                    {
                        // SecurityElement.Escape turns &, <, >, quotes and apostrophes into
                        // entities, so a query such as ?a=1&b=2 is stored as ?a=1&amp;b=2 and the
                        // document still parses on the next load.
                        xmlStr += "\t<domain>" + System.Security.SecurityElement.Escape( remoteDomainListBox.Items[ i ].ToString( ) ) + "</domain>\r\n";
                    }
                    xmlStr += "</root>";
                    // ASCII encoding writes every non-ASCII character as '?', so the list read
                    // back later is the ASCII form of what was entered.
                    byte[] bytes = Encoding.ASCII.GetBytes( xmlStr );
                    // FileMode.Create replaces the existing file; the path is built the same way
                    // as domainXmlPath.
                    using ( FileStream f = new FileStream( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + "\\WELSAVO\\WebScan\\config\\domain.xml", FileMode.Create, FileAccess.Write ) )
                    {
                        DESCryptoServiceProvider des = new DESCryptoServiceProvider( );
                        des.Key = Encoding.ASCII.GetBytes( Keys.GetKeyString( ) );
                        des.IV = Encoding.ASCII.GetBytes( Keys.GetVectString( ) );
                        ICryptoTransform ct = des.CreateEncryptor( );
                        CryptoStream cs = new CryptoStream( f, ct, CryptoStreamMode.Write );
                        cs.Write( bytes, 0, bytes.Length );
                        // Closing the crypto stream writes the final padded block; if f were
                        // closed first, that block would be lost and the next decryption would
                        // fail.
                        cs.Close( );
                        f.Close( );
                    }
                    MessageBox.Show( "Origin domain settings were updated successfully!\r\n[Note: changes won't take effect until WebScan is restarted.]" );
                    settingComboBox.SelectedIndex = 0;
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( "Origin Domain Settings Update Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        private void originDomainCancelButton_Click( object sender, EventArgs e )
        {
            try
            {
                errorProvider1.Clear();
                remoteDomainTextBox.Text = "";
                // The list and the text box are both cleared, so nothing unsaved remains; the next
                // visit reloads the list from the file.
                remoteDomainListBox.Items.Clear( );
                settingComboBox.SelectedIndex = 0;
            }
            catch ( Exception ex )
            {
                MessageBox.Show( "Origin Domain Settings Cancel Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        #endregion

        //Updater Settings #####################################################################################################################################
        private void SetUpdater()
        {
            paniniSettingsGroupBox.Visible = false;
            dccSettingsGroupBox.Visible = false;
            canonSettingsGroupBox.Visible = false;
            twainSettingsGroupBox.Visible = false;
            originDomainSettingsGroupBox.Visible = false;
            updaterSettingsGroupBox.Visible = false;
            //Read in the encrypted update.xml ...
            string plaintext = "";
            // Same DES key and IV as the domain file, so update.xml must have been written by
            // upUpdateButton_Click or with the same key pair.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider( );
            des.Key = Encoding.ASCII.GetBytes( Keys.GetKeyString() );
            des.IV = Encoding.ASCII.GetBytes( Keys.GetVectString() );
            using ( FileStream fs = new FileStream( updateXmlPath, FileMode.Open, FileAccess.Read ) )
            {
                ICryptoTransform transform = des.CreateDecryptor( );
                CryptoStream cs = new CryptoStream( fs, transform, CryptoStreamMode.Read );
                StreamReader reader = new StreamReader( cs );
                plaintext = reader.ReadToEnd( );
                cs.Close( );
                fs.Close( );
            }
            XmlDocument doc = new XmlDocument( );
            doc.XmlResolver = null;
            doc.LoadXml( plaintext );
            // FirstChild is taken as the root; its first child is the CheckUpdate flag and its
            // second the URL, matching the order upUpdateButton_Click writes.
            XmlNode root = doc.FirstChild;
            XmlNode checkNode = root.ChildNodes[ 0 ];
            XmlNode urlNode = root.ChildNodes[ 1 ];
            // Only "Y" in either case counts as enabled, and only then is the stored URL shown;
            // otherwise the URL box is always empty and read-only.
            if ( ( checkNode.InnerText.ToUpper( ) == "Y" ) )
            {
                // Setting Checked raises chkUpdateCheckBox_CheckedChanged only when the value
                // actually changes, so the read-only assignments below repeat the handler's work
                // for the case where the box already held this state.
                chkUpdateCheckBox.Checked = true;
                //Text box will need populating from the URL node...
                updateUrlTextBox.Text = urlNode.InnerText;
                // Users without write access keep a read-only URL box even when updates are
                // enabled.
                if ( !notAdminBool )
                {
                    updateUrlTextBox.ReadOnly = false;
                }
            }
            else
            {
                chkUpdateCheckBox.Checked = false;
                updateUrlTextBox.Text = "";
                updateUrlTextBox.ReadOnly = true;
            } 
            SetSize( updaterSize );
            updaterSettingsGroupBox.Visible = true;
        }
        /// <summary>
        /// Unticking discards the URL text at once, so ticking again shows an empty box until the
        /// page is reloaded from the file.
        /// </summary>
        private void chkUpdateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if ( chkUpdateCheckBox.Checked )
            {
                if ( !notAdminBool )
                {
                    updateUrlTextBox.ReadOnly = false;
                }
            }
            else
            {
                updateUrlTextBox.Text = "";
                updateUrlTextBox.ReadOnly = true;
            }
        }
        private void upUpdateButton_Click(object sender, EventArgs e)
        {
            // Nothing is written unless ValidateInput passes.
            if ( ValidateInput() )
            {
                //Update: write the new settings to the XML file...
                string xmlStr = "<root>\r\n";
                // With updates off, the URL element is written empty no matter what the text box
                // held.
                if ( chkUpdateCheckBox.Checked == false )
                {
                    xmlStr += "\t<CheckUpdate>N</CheckUpdate>\r\n";
                    xmlStr += "\t<UpdateURL></UpdateURL>\r\n";
                }
                else
                {
                    xmlStr += "\t<CheckUpdate>Y</CheckUpdate>\r\n";
                    // The URL is trimmed and escaped before it goes into the element; SetUpdater
                    // reads it back with InnerText, which reverses the escaping.
                    xmlStr += "\t<UpdateURL>" + System.Security.SecurityElement.Escape( updateUrlTextBox.Text.Trim() ) + "</UpdateURL>\r\n";
                }
                xmlStr += "</root>";

                // As with the domain file, any non-ASCII character in the URL becomes '?' here.
                byte[] bytes = Encoding.ASCII.GetBytes( xmlStr );

                // FileMode.Create truncates the existing file, so a shorter new ciphertext leaves
                // no tail of the old one.
                using ( FileStream f = new FileStream( updateXmlPath, FileMode.Create, FileAccess.Write ) )
                {
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider( );
                    des.Key = Encoding.ASCII.GetBytes( Keys.GetKeyString( ) );
                    des.IV = Encoding.ASCII.GetBytes( Keys.GetVectString( ) );
                    ICryptoTransform ct = des.CreateEncryptor( );
                    CryptoStream cs = new CryptoStream(f, ct, CryptoStreamMode.Write );
                    cs.Write( bytes, 0, bytes.Length );
                    // The crypto stream must be closed before f so the final padded block reaches
                    // the file.
                    cs.Close( );
                    f.Close( );
                }
                MessageBox.Show( "WebScan Updater settings were updated successfully!" );
                settingComboBox.SelectedIndex = 0;
                // Runs after the file is written and the page has been closed, and calls the main
                // form's SetUpdater; this needs the constructor that set wscsForm.
                wscsForm.SetUpdater( );
            }
        }
        private void upCancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                errorProvider1.Clear( );
                settingComboBox.SelectedIndex = 0;
            }
            catch( Exception ex )
            {
                MessageBox.Show( "Updater Settings Cancel Button Click Exception: " + ex.Message, "WebScan Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        //Sizing, validation and XML update methods #####################################################################################################################################
        private void SetSize( System.Drawing.Size formSize )
        {
            // Sets the outer window size; the page sizes passed in already include the frame
            // measured in Load.
            this.Size = formSize;
        }
        /// <summary>
        /// Has no body, so clicking either info label has no effect.
        /// </summary>
        private void LaunchInfoPage( )
        {
        }
        /// <summary>
        /// Checks the nine boxes in order and stops at the first failure: each block runs only
        /// while b is still true, so at most one error icon appears. Example: box 1 holding "2"
        /// fails the 0-or-1 test, b becomes false, and boxes 2 to 9 are never checked.
        /// </summary>
        private bool ValidatePanini()
        {
            errorProvider1.Clear();
            bool b = true;
            if ( b )
            {
                //Handle Panini Double Feed Detection...
                int iDfEnable;
                // TryParse accepts surrounding spaces and a leading sign, so " 1" or "+1" passes;
                // UpdatePaniniXML writes the box text, not the parsed number.
                if ( int.TryParse( paniniTextBox1.Text, out iDfEnable ) )
                {
                    if ( iDfEnable < 0 || iDfEnable > 1 )
                    {
                        errorProvider1.SetError( paniniTextBox1, "Invalid value. Must be 0 or 1. [Default is 0]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox1, "Invalid value. Must be 0 or 1. [Default is 0]" );
                    b = false;
                }
            }
            if ( b )
            {
                //Handle Panini Double Feed Detection Power...
                int iDfPower;
                if ( int.TryParse( paniniTextBox2.Text, out iDfPower ) )
                {
                    // Lower bound only: any value of 2 or more passes, up to int.MaxValue.
                    if ( iDfPower < 2 )
                    {
                        errorProvider1.SetError( paniniTextBox2, "Invalid value. Must be an integer greater than 1. [Default is 5]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox2, "Invalid value. Must be an integer greater than 1. [Default is 5]" );
                    b = false;
                }
            }
            if ( b )
            {
                //Handle Panini Double Feed Detection Delay...
                int iDfDelay;
                if ( int.TryParse( paniniTextBox3.Text, out iDfDelay ) )
                {
                    // Bounds are inclusive here and in the blocks below: 10 and 150 pass, 9 and
                    // 151 fail.
                    if ( iDfDelay < 10 || iDfDelay > 150 )
                    {
                        errorProvider1.SetError( paniniTextBox3, "Invalid value. Must be an integer between 10 and 150. [Default is 50]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox3, "Invalid value. Must be an integer between 10 and 150. [Default is 50]" );
                    b = false;
                }
            }
            if ( b )
            {
                //Handle Panini Double Feed Detection Confidence...
                int iDfConf;
                if ( int.TryParse( paniniTextBox4.Text, out iDfConf ) )
                {
                    if ( iDfConf < 2 || iDfConf > 10 )
                    {
                        errorProvider1.SetError( paniniTextBox4, "Invalid value. Must be an integer between 2 and 10. [Default is 7]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox4, "Invalid value. Must be an integer between 2 and 10. [Default is 7]" );
                    b = false;
                }
            }
            if ( b )
            {
                //Handle Panini Hole Filter Length...
                int iHolFilt;
                if ( int.TryParse( paniniTextBox5.Text, out iHolFilt ) )
                {
                    if ( iHolFilt < 5 || iHolFilt > 10 )
                    {
                        errorProvider1.SetError( paniniTextBox5, "Invalid value. Must be an integer between 5 and 10. [Default is 5]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox5, "Invalid value. Must be an integer between 5 and 10. [Default is 5]" );
                    b = false;
                }
            }
            if ( b )
            {
                //Handle Panini Delay End...
                int iDelay;
                if ( int.TryParse( paniniTextBox6.Text, out iDelay ) )
                {
                    if ( iDelay < 0 || iDelay > 220 )
                    {
                        errorProvider1.SetError( paniniTextBox6, "Invalid value. Must be an integer between 0 and 220. [Default is 0]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox6, "Invalid value. Must be an integer between 0 and 220. [Default is 0]" );
                    b = false;
                }
            }
            if ( b )
            {
                //Handle Panini MICR Max Symbols...
                int iMicr;
                if ( int.TryParse( paniniTextBox7.Text, out iMicr ) )
                {
                    if ( iMicr < 10 || iMicr > 80 )
                    {
                        errorProvider1.SetError( paniniTextBox7, "Invalid value. Must be an integer between 10 and 80. [Default is 80]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox7, "Invalid value. Must be an integer between 10 and 80. [Default is 80]" );
                    b = false;
                }
            }
            if ( b )
            {
                //Handle Panini Document Detection Min Length...
                int iMin;
                if ( int.TryParse( paniniTextBox8.Text, out iMin ) )
                {
                    if ( iMin < 80 || iMin > 240 )
                    {
                        errorProvider1.SetError( paniniTextBox8, "Invalid value. Must be an integer between 80 and 240. [Default is 80]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox8, "Invalid value. Must be an integer between 80 and 240. [Default is 80]" );
                    b = false;
                }
            }
            if ( b )
            {
                //Handle Panini Document Detection Max Length...
                int iMax;
                if ( int.TryParse( paniniTextBox9.Text, out iMax ) )
                {
                    if ( iMax < 80 || iMax > 240 )
                    {
                        errorProvider1.SetError( paniniTextBox9, "Invalid value. Must be an integer between 80 and 240. [Default is 240]" );
                        b = false;
                    }
                }
                else
                {
                    errorProvider1.SetError( paniniTextBox9, "Invalid value. Must be an integer between 80 and 240. [Default is 240]" );
                    b = false;
                }
            }
            // True only when every box passed.
            return b;
        }
        private void UpdatePaniniXML()
        {
            // Builds the file as text, in the element order SetPanini reads by position, then
            // overwrites it; both success and failure are reported here, so callers never see file
            // errors.
            try
            {
                //Writes new Panini settings to the panini.xml file...
                string xml = "<root>\r\n";
                xml += "\t<DfEnable>" + paniniTextBox1.Text + "</DfEnable>\r\n";
                xml += "\t<DfPower>" + paniniTextBox2.Text + "</DfPower>\r\n";
                xml += "\t<DfDelay>" + paniniTextBox3.Text + "</DfDelay>\r\n";
                xml += "\t<DfConfidence>" + paniniTextBox4.Text + "</DfConfidence>\r\n";
                xml += "\t<HoleFilter>" + paniniTextBox5.Text + "</HoleFilter>\r\n";
                xml += "\t<EndorseDelay>" + paniniTextBox6.Text + "</EndorseDelay>\r\n";
                xml += "\t<MaxSymbolsMICR>" + paniniTextBox7.Text + "</MaxSymbolsMICR>\r\n";
                xml += "\t<MinLength>" + paniniTextBox8.Text + "</MinLength>\r\n";
                xml += "\t<MaxLength>" + paniniTextBox9.Text + "</MaxLength>\r\n";
                xml += "</root>";
                // With append set to false the whole file is overwritten, and StreamWriter writes
                // UTF-8 without a byte order mark.
                using ( StreamWriter doc = new StreamWriter( paniniXmlPath, false ) )
                {
                    doc.Write( xml );
                }
                MessageBox.Show( "Panini configuration XML was updated successfully!" );
                // Reached only after a successful write, so a failed save keeps the page open with
                // the user's values.
                settingComboBox.SelectedIndex = 0;
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message );
            }
        }
        /// <summary>
        /// Clears error icons and always returns true, so any directory text is accepted.
        /// </summary>
        private bool ValidateDcc()
        {
            errorProvider1.Clear();
            bool b = true;
            return b;
        }
        /// <summary>
        /// Like ValidateDcc, this always returns true.
        /// </summary>
        private bool ValidateCanon()
        {
            errorProvider1.Clear();
            bool b = true;
            return b;
        }
        private void UpdateDccXML()
        {
            try
            {
                // The check box maps to "Y" or "N", the values SetDcc tests for.
                string chStr;
                if ( dccPrintEnableCheckBox.Checked )
                {
                    chStr = "Y";
                }
                else
                {
                    chStr = "N";
                }
                //Writes new DigitalCheck RDM settings to the dcc.xml file...
                string xml = "<root>\r\n";
                xml += "\t<PrintEnable>" + chStr + "</PrintEnable>\r\n";
                // The directory text is written as typed, in the second position, where SetDcc
                // reads it.
                xml += "\t<ConfigDir>" + dccConfigDirTextBox.Text + "</ConfigDir>\r\n";
                xml += "</root>";
                using ( StreamWriter doc = new StreamWriter( dccXmlPath, false ) )
                {
                    doc.Write( xml );
                }
                MessageBox.Show( "DigitalCheck configuration XML was updated successfully!" );
                settingComboBox.SelectedIndex = 0;
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message );
            }
        }
        private void UpdateCanonXML()
        {
            try
            {
                string chStr;
                if ( canonDfCheckBox.Checked )
                {
                    chStr = "Y";
                }
                else
                {
                    chStr = "N";
                }
                //Writes new Canon settings to the canon.xml file...
                string xml = "<root>\r\n";
                // A single element at position 0, matching SetCanon's read.
                xml += "\t<DfEnable>" + chStr + "</DfEnable>\r\n";
                xml += "</root>";
                using ( StreamWriter doc = new StreamWriter( canonXmlPath, false ) )
                {
                    doc.Write( xml );
                }
                MessageBox.Show( "Canon configuration XML was updated successfully!" );
                settingComboBox.SelectedIndex = 0;
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message );
            }
        }

        /// <summary>
        /// Only a ticked box is checked; with it unticked any text passes, and upUpdateButton_Click
        /// writes an empty URL in that case anyway.
        /// </summary>
        private bool ValidateInput()
        {
            errorProvider1.Clear();
            if ( chkUpdateCheckBox.Checked == true )
            {
                // Empty or whitespace-only text fails before parsing, and the error is attached to
                // label1.
                if ( updateUrlTextBox.Text.Trim().Length == 0 )
                {
                    errorProvider1.SetError( label1, "Please enter a valid URL, or uncheck the 'Check For Updates' checkbox (this will disable automatic updates)." );
                    return false;
                }
                Uri uriResult;
                // Same rule as for origin domains: only absolute http, https or file URIs are
                // accepted.
                bool result = Uri.TryCreate( updateUrlTextBox.Text, UriKind.Absolute, out uriResult )
                    && ( uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps || uriResult.Scheme == Uri.UriSchemeFile );
                if ( !result )
                {
                    errorProvider1.SetError( label1, "Please enter a valid URL, or uncheck the 'Check For Updates' checkbox (this will disable automatic updates)." );
                    return false;
                }
            }
            return true;
        }
        //TWAIN methods required by TWAINCSTOOLKIT
        public static void RunInUiThread( object a_object, Action a_action )
        {
            // The toolkit hands back the object it was given at construction, which is this form,
            // so the cast holds for calls from this form's toolkit.
            Control control = (Control)a_object;
            // Off the UI thread the method calls itself through Invoke, which blocks until the
            // action has run on the UI thread; on the UI thread the action runs directly.
            if ( control.InvokeRequired )
            {
                control.Invoke( new TWAINCSToolkit.RunInUiThreadDelegate( RunInUiThread ), a_object, a_action );
                return;
            }
            a_action( );
        }
        /// <summary>
        /// Image callback handed to the toolkit; it never keeps or shows the image and only tells
        /// the toolkit how to proceed, returning RESET for a CLOSEDS message and ENDXFER for
        /// everything else.
        /// </summary>
        private TWAINCSToolkit.MSG ReportImage( string a_szTag, string a_szDg, string a_szDat, string a_szMsg, TWAINCSToolkit.STS a_sts, Bitmap a_bitmap, string a_szFile, string a_szTwimageinfo, byte[] a_abImage, int a_iImageOffset )
        {            
            // Get out if we're in the middle of cancelling.
            if ( a_szMsg == "CLOSEDS" )
            {
                return ( TWAINCSToolkit.MSG.RESET );
            }
            if ( this.InvokeRequired )
            {
                // Off the UI thread a copy of the call is queued with BeginInvoke and this call
                // returns at once without waiting; the queued call's ENDXFER result is discarded.
                MethodInvoker _ReportImage = delegate
                {
                    ReportImage( a_szTag, a_szDg, a_szDat, a_szMsg, a_sts, a_bitmap, a_szFile, a_szTwimageinfo, a_abImage, a_iImageOffset );
                };
                BeginInvoke( _ReportImage );
                return ( TWAINCSToolkit.MSG.ENDXFER );
            }
            return ( TWAINCSToolkit.MSG.ENDXFER );
        }
    }
}
