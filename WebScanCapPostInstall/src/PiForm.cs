/*
 * Runs the post-install configuration as a Windows Forms window. On load it reads preset values
 * from GlobalVars into the controls and then takes one of three paths: when the program's registry
 * key already exists it applies the update steps at once; in quiet mode it runs every step
 * directly; otherwise it waits for the user to enter an update URL and origin domains. Next starts
 * RunPostInstallSubs on a worker thread, which calls ten step methods in a fixed order. Each step
 * reveals its status row, does its work and shows a success or error image, passing control
 * updates through Invoke. All steps share rootDir, the config folder under CommonApplicationData
 * and logWriter.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Keys = WebScanCapture.Keys;

namespace WebScanCap_PostInstall {
    public partial class PiForm : Form
    {
        /// <summary>
        /// Folder that holds the running assembly. Every image, certificate, default-config and
        /// temp path is built from it by appending names separated by '\'.
        /// </summary>
        private string rootDir;
        /// <summary>
        /// Address and port given to netsh as the binding target. AddUrlAcl, IsBound and
        /// DeleteBinding write port 58080 into their own strings instead of reading this field, so
        /// changing the port means changing all four places.
        /// </summary>
        private string ipPort;
        /// <summary>
        /// Main executable next to this assembly. StartWebScan launches it at the end of a full
        /// configuration, and PiForm_Load launches it directly at the end of the update path.
        /// </summary>
        private string wsExePath;
        /// <summary>
        /// Pixels the window frame adds around the client area, measured once in Load so the form
        /// can be resized to fit whichever panel is showing. Example: if Width is 596 and the
        /// client width is 578, widthMod is 18, and Load sets the form width to panel1's 469 + 18 =
        /// 487.
        /// </summary>
        private int widthMod;
        private int heightMod;

        /// <summary>
        /// Turns true only after RunPostInstallSubs has returned from every step, whether or not
        /// those steps succeeded.
        /// </summary>
        private bool configCompleteBool;

        /// <summary>
        /// One binding parsed by IsBound from the netsh sslcert listing. It holds the address and
        /// port split out of the "IP:port" line and the hash taken from the line that follows.
        /// </summary>
        private struct CertBindStruct
        {
            public string ipString;
            public string portString;
            public string thmbString;
        }

        /// <summary>
        /// One uninstall entry found by CleanWebScanReg. It holds the registry subkey name and
        /// DisplayVersion split into three integers, so versions compare numerically rather than as
        /// text.
        /// </summary>
        private struct WebScanKeyStruct
        {
            public string keyName;
            public int majorNum;
            public int minorNum;
            public int buildNum;
        }

        /// <summary>
        /// Lives in the PostInstall folder, which Load deletes and recreates. Each run therefore
        /// starts a new log instead of adding to an old one.
        /// </summary>
        private string logPath;
        /// <summary>
        /// Created in Load and written by every step, from whichever thread is running the steps.
        /// PiForm_FormClosing disposes it, so anything that still runs after the form starts
        /// closing must not write to it.
        /// </summary>
        private StreamWriter logWriter;

        /// <summary>
        /// Passed as the certhash argument when BindSslCerts asks netsh to create the binding.
        /// </summary>
        private string thumbString = "4dbc405fdbbfc721f91818221340ab99f884f19e";

        /// <summary>
        /// Worker started by nextButton_Click. It keeps the UI thread free to process the Invoke
        /// calls the steps make while they wait on files, stores and child processes.
        /// </summary>
        private Thread piSubsThread;

        /// <summary>
        /// Returns the handle of the window's system menu. With bRevert false Windows returns the
        /// window's own copy of the menu, which can then be changed.
        /// </summary>
        [DllImport("user32")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Greys or enables a system-menu item addressed by command ID. With 0xF060, the SC_CLOSE
        /// command, the flag 1 (MF_GRAYED) disables the Close entry and the title-bar close button,
        /// and 0 (MF_ENABLED) restores them.
        /// </summary>
        [DllImport("user32")]
        public static extern bool EnableMenuItem(IntPtr hMenu, uint itemId, uint uEnable);

        //The steps build their image paths with '\', which Image.FromFile takes on Windows only
        private static class Image
        {
            /// <summary>
            /// This nested class hides System.Drawing.Image inside PiForm, so every unqualified
            /// Image.FromFile call in the form runs through here. On Windows the separator is
            /// already '\', so the path passes through unchanged.
            /// </summary>
            public static System.Drawing.Image FromFile(string filename)
            {
                return System.Drawing.Image.FromFile(filename.Replace('\\', Path.DirectorySeparatorChar));
            }
        }



        /// <summary>
        /// Only builds the controls. rootDir, logWriter and the other fields stay unset until
        /// PiForm_Load runs, so no step method may be called before Load.
        /// </summary>
        public PiForm()
        {
            InitializeComponent();
        }

        #region UI Thread Delegates
        /// <summary>
        /// One delegate type per control setter, so a step running on piSubsThread can hand each
        /// update to the UI thread through Control.Invoke. Invoke blocks the worker until the
        /// setter has run and rethrows any exception the setter raises, such as a missing image
        /// file. That exception then lands in the calling step's own catch block.
        /// </summary>
        private delegate void AddPathLabelDelegate(string txt);
        private delegate void AddPathPbImageDelegate(string img);
        private delegate void AddPathVisibleDelegate(bool val);
        private delegate void AddPersonalCertLabelDelegate(string txt);
        private delegate void AddPersonalCertPbImageDelegate(string img);
        private delegate void AddPersonalCertVisibleDelegate(bool val);
        private delegate void AddRegKeyLabelDelegate(string txt);
        private delegate void AddRegKeyPbImageDelegate(string img);
        private delegate void AddRegKeyVisibleDelegate(bool val);
        private delegate void AddTrustCertLabelDelegate(string txt);
        private delegate void AddTrustCertPbImageDelegate(string img);
        private delegate void AddTrustCertVisibleDelegate(bool val);
        private delegate void AddUrlAclLabelDelegate(string txt);
        private delegate void AddUrlAclPbImageDelegate(string img);
        private delegate void AddUrlAclVisibleDelegate(bool val);
        private delegate void BindCertsLabelDelegate(string txt);
        private delegate void BindCertsPbImageDelegate(string img);
        private delegate void BindCertsVisibleDelegate(bool val);
        private delegate void CloseIconDelegate(uint val);
        private delegate void FormCloseDelegate();
        private delegate void SetCopyConfigLabelDelegate(string txt);
        private delegate void SetCopyConfigPbImageDelegate(string img);
        private delegate void SetCopyConfigVisibleDelegate(bool val);
        private delegate void SetOkButtonEnableDelegate(bool val);
        private delegate void SetOkButtonVisibleDelegate(bool val);
        private delegate void SetOriginPolicyLabelDelegate(string txt);
        private delegate void SetOriginPolicyPbImageDelegate(string img);
        private delegate void SetOriginPolicyVisibleDelegate(bool val);
        private delegate void SetUpdateXmlLabelDelegate(string txt);
        private delegate void SetUpdateXmlPbImageDelegate(string img);
        private delegate void SetUpdateXmlVisibleDelegate(bool val);
        private delegate void StartWsLabelDelegate(string txt);
        private delegate void StartWsPbImageDelegate(string img);
        private delegate void StartWsVisibleDelegate(bool val);

        /// <summary>
        /// Each step calls this with false on entry and with true in its finally block. The OK
        /// button is therefore disabled only while a step is running.
        /// </summary>
        private void Del_SetOkButtonEnable(bool val)
        {
            okButton.Enabled = val;
        }
        /// <summary>
        /// Panels start hidden in the designer. Each step shows its own panel as it begins, so rows
        /// appear one by one in step order.
        /// </summary>
        private void Del_SetCopyConfigVisible(bool val)
        {
            copyConfigPanel.Visible = val;
        }
        /// <summary>
        /// Reads the image file from disk on the UI thread on every call. A missing wait, success
        /// or error file throws here and is rethrown to the step that asked for it.
        /// </summary>
        private void Del_SetCopyConfigPbImage(string img)
        {
            copyConfigPictureBox.Image = Image.FromFile(img);
        }
        /// <summary>
        /// Error messages are also shown through label setters like this one. The designer caps
        /// each label at 450 pixels wide with AutoSize, so long text wraps to more lines and the
        /// panel's AutoScroll provides scroll bars.
        /// </summary>
        private void Del_SetCopyConfigLabel(string txt)
        {
            copyConfigLabel.Text = txt;
        }
        private void Del_SetUpdateXmlVisible(bool val)
        {
            updateXmlPanel.Visible = val;
        }
        private void Del_SetUpdateXmlPbImage(string img)
        {
            updateXmlPictureBox.Image = Image.FromFile(img);
        }
        private void Del_SetUpdateXmlLabel(string txt)
        {
            updateXmlLabel.Text = txt;
        }
        private void Del_SetOriginPolicyVisible(bool val)
        {
            setOriginPanel.Visible = val;
        }
        private void Del_SetOriginPolicyPbImage(string img)
        {
            setOriginPictureBox.Image = Image.FromFile(img);
        }
        private void Del_SetOriginPolicyLabel(string txt)
        {
            setOriginLabel.Text = txt;
        }
        private void Del_AddRegKeyVisible(bool val)
        {
            regKeyPanel.Visible = val;
        }
        private void Del_AddRegKeyPbImage(string img)
        {
            regKeyPictureBox.Image = Image.FromFile(img);
        }
        private void Del_AddRegKeyLabel(string txt)
        {
            regKeyLabel.Text = txt;
        }
        private void Del_AddTrustCertVisible(bool val)
        {
            setTrustCertPanel.Visible = val;
        }
        private void Del_AddTrustCertPbImage(string img)
        {
            setTrustCertPictureBox.Image = Image.FromFile(img);
        }
        private void Del_AddTrustCertLabel(string txt)
        {
            setTrustCertLabel.Text = txt;
        }
        private void Del_AddPersonalCertVisible(bool val)
        {
            setPerCertPanel.Visible = val;
        }
        private void Del_AddPersonalCertPbImage(string img)
        {
            setPerCertPictureBox.Image = Image.FromFile(img);
        }
        private void Del_AddPersonalCertLabel(string txt)
        {
            setPerCertLabel.Text = txt;
        }
        private void Del_BindCertsVisible(bool val)
        {
            bindCertPanel.Visible = val;
        }
        private void Del_BindCertsPbImage(string img)
        {
            bindCertPictureBox.Image = Image.FromFile(img);
        }
        private void Del_BindCertsLabel(string txt)
        {
            bindCertLabel.Text = txt;
        }
        private void Del_AddUrlAclVisible(bool val)
        {
            addUrlAclPanel.Visible = val;
        }
        private void Del_AddUrlAclPbImage(string img)
        {
            addUrlAclPictureBox.Image = Image.FromFile(img);
        }
        private void Del_AddUrlAclLabel(string txt)
        {
            addUrlAclLabel.Text = txt;
        }
        private void Del_AddPathVisible(bool val)
        {
            addPathVarPanel.Visible = val;
        }
        private void Del_AddPathPbImage(string img)
        {
            addPathVarPictureBox.Image = Image.FromFile(img);
        }
        private void Del_AddPathLabel(string txt)
        {
            addPathVarLabel.Text = txt;
        }
        private void Del_StartWsVisible(bool val)
        {
            startWsPanel.Visible = val;
        }
        private void Del_StartWsPbImage(string img)
        {
            startWsPictureBox.Image = Image.FromFile(img);
        }
        private void Del_StartWsLabel(string txt)
        {
            startWsLabel.Text = txt;
        }
        private void Del_SetOkButtonVisible(bool val)
        {
            okButton.Visible = val;
        }
        /// <summary>
        /// The value is the MF_ flag for EnableMenuItem. Load and RunPostInstallSubs pass 1 to grey
        /// the Close command and 0 to enable it again.
        /// </summary>
        private void Del_CloseIcon(uint val)
        {
            EnableMenuItem(GetSystemMenu(this.Handle, false), 0xF060, val);
        }
        /// <summary>
        /// Used at the end of a quiet run when RunPostInstallSubs is not on the UI thread, so the
        /// form is closed on the thread that owns it.
        /// </summary>
        private void Del_FormClose()
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Prepares paths, the log and the preset values, then chooses a path. On the update path,
        /// when the program's key exists, a subset of steps runs on this thread, the executable
        /// starts and the form closes. On the quiet path every step runs on this thread. On an
        /// interactive run nothing more happens until Next is clicked. Any exception is logged when
        /// the writer already exists, and then the form closes.
        /// </summary>
        private void PiForm_Load(object sender, EventArgs e)
        {
            try
            {
                CloseIconDelegate closeIcon;

                // The executing assembly's location decides rootDir. Running the form from another
                // folder changes where images, certificates and default config files are looked
                // for.
                rootDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                ipPort = "127.0.0.1:58080";
                wsExePath = Path.Combine(rootDir, "WebScanCapture.exe");

                // Measured before any resize, while Width and Height still hold the designer's
                // size for a 578 by 467 client area.
                widthMod = this.Width - this.ClientRectangle.Width;
                heightMod = this.Height - this.ClientRectangle.Height;

                configCompleteBool = false;

                // Deleting the whole PostInstall folder discards the previous run's log and
                // anything else stored there. The folder is then recreated empty, so append mode
                // on the next line only adds within this run.
                logPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\PostInstall\\log.txt";
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\PostInstall"))
                {
                    Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\PostInstall", true);
                    Thread.Sleep(2000);
                }
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\PostInstall");
                logWriter = new StreamWriter(logPath, true);

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Post-Install loaded...");
                logWriter.WriteLine("");
                logWriter.WriteLine("");

                // Load is raised on the thread that owns the form, so the direct call normally
                // applies. The flag 1 greys the Close command, which stays disabled until
                // RunPostInstallSubs re-enables it on an interactive run.
                if (this.InvokeRequired)
                {
                    closeIcon = new CloseIconDelegate(Del_CloseIcon);
                    this.Invoke(closeIcon, new object[] { 1u });
                }
                else
                {
                    EnableMenuItem(GetSystemMenu(this.Handle, false), 0xF060, 1);
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Close Disabled");

                // Fits the window to panel1's designer size of 469 by 459 plus the frame.
                // nextButton_Click later resizes it to subsPanelsContainer's 578 by 418 in the
                // same way.
                this.Size = new Size(panel1.Width + widthMod, panel1.Height + heightMod);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Form Size Set");

                // A null or whitespace-only UpdateURL leaves the box empty. The user must then
                // fill it in or uncheck updates before Next accepts the page.
                if (GlobalVars.UpdateURL != null && GlobalVars.UpdateURL.Trim().Length > 0)
                {
                    updateUrlTextBox.Text = GlobalVars.UpdateURL;
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Update URL Set");

                // Only "N", in any case, unchecks the box; null or any other value keeps the
                // designer default of checked. Unchecking raises
                // checkUpdatesCheckBox_CheckedChanged, which clears updateUrlTextBox and makes it
                // read-only. A URL filled in just above is therefore dropped whenever ChkUpdates
                // is "N".
                if (GlobalVars.ChkUpdates != null && GlobalVars.ChkUpdates.ToUpper() == "N")
                {
                    checkUpdatesCheckBox.Checked = false;
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Update Checkbox Set");

                // DomainString is a '|'-separated list. Each entry is trimmed and kept only when
                // it parses as an absolute http, https or file URI. An ftp entry, a relative path,
                // or the empty piece between "||" is dropped silently, with no message to the
                // user.
                if (GlobalVars.DomainString != null && GlobalVars.DomainString.Trim().Length > 0)
                {
                    string[] domainList = GlobalVars.DomainString.Split('|');
                    foreach (string cDomain in domainList)
                    {
                        string curDomain = cDomain.Trim();
                        Uri uriResult;
                        bool isValid = Uri.TryCreate(curDomain, UriKind.Absolute, out uriResult)
                            && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps || uriResult.Scheme == Uri.UriSchemeFile);

                        if (isValid)
                        {
                            remoteDomainListBox.Items.Add(curDomain);
                        }
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Domains Loaded");

                // This key is created by AddRegKeys at the end of a full configuration. Its
                // existence is what marks the current run as an update; the returned handle is
                // only tested for null.
                RegistryKey wssKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WebScanCapture");
                if (wssKey != null)
                {
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Update detected.  Running post-install update configuration.");
                    logWriter.WriteLine("");
                    logWriter.WriteLine("");

                    // The order matters. CopyConfig creates the config folder and merges existing
                    // XML before SetUpdateXml and SetOriginPolicy overwrite update.xml and
                    // domain.xml. Those two read the checkbox, text box and list box filled above
                    // from GlobalVars.
                    CopyConfig();

                    // update.xml is rewritten only when the installer passed a URL. If ChkUpdates
                    // was also "N", the checkbox is unchecked by then, so the file gets
                    // CheckUpdate N and an empty UpdateURL.
                    if (GlobalVars.UpdateURL != null && GlobalVars.UpdateURL.Trim().Length > 0)
                    {
                        SetUpdateXml();
                    }

                    // domain.xml is replaced only when at least one preset domain passed
                    // validation. Otherwise the copy merged by CopyConfig stays as it is.
                    if (remoteDomainListBox.Items.Count > 0)
                    {
                        SetOriginPolicy();
                    }

                    // Compared with RunPostInstallSubs, the update path skips AddRegKeys,
                    // AddPathVariable and StartWebScan. The key already exists, the Path entry was
                    // added on the first run, and the executable is started below without waiting
                    // for it.
                    AddTrustedRootCert();

                    AddPersonalCert();

                    BindSslCerts();
                    
                    AddUrlAcl();

                    // temp is deleted only after the steps because CopyConfig prefers each file in
                    // rootDir\temp over the one in rootDir.
                    if (Directory.Exists(rootDir+"\\temp"))
                    {
                        Directory.Delete(rootDir+"\\temp", true);
                    }

                    // Registry.SetValue with a full key name creates the key if needed. Only
                    // LastModDT is refreshed here, so InstallDT keeps the value AddRegKeys wrote
                    // on the first run.
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WebScanCapture", "LastModDT", DateTime.Now.Ticks, RegistryValueKind.QWord);
                    logWriter.WriteLine("***** Begin Starting WebScan *****");
                    logWriter.WriteLine("");
                    // Process.Start only launches the executable. The using block disposes the
                    // process handle without waiting for the program to exit, and then the form is
                    // closed while still inside Load.
                    using (Process p = Process.Start(wsExePath))
                    {
                        logWriter.WriteLine("****** End Starting WebScan ******");
                        logWriter.WriteLine("");
                        this.Close();
                    }
                }
                else if (GlobalVars.isQuiet)
                {
                    // In quiet mode RunPostInstallSubs runs synchronously on the UI thread inside
                    // Load. Every InvokeRequired test in it is false, so controls are set
                    // directly, and the form is closed at the end of the run.
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Quiet install detected.  Running post-install configuration subroutines.");
                    logWriter.WriteLine("");
                    logWriter.WriteLine("");

                    RunPostInstallSubs();
                }
                else
                {
                    // On an interactive first install the form stays on panel1, and the steps run
                    // only after nextButton_Click validates the input.
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- New install detected.  Loading post-install configuration interface.");
                    logWriter.WriteLine("");
                    logWriter.WriteLine("");
                }

            }
            catch (Exception ex)
            {
                // logWriter is still null when the failure happened before it was created, for
                // example when the PostInstall folder could not be deleted or created.
                if (logWriter != null)
                {
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- FormLoad Exception: " + ex.Message);
                }
                this.Close();
            }

        }

        private void PiForm_Shown(object sender, EventArgs e)
        {
            // Docking is set at Shown rather than in the designer. Load can then size the form
            // from panel1's fixed designer size before the panel starts following the form's
            // client area.
            panel1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Any toggle clears the URL. Re-checking the box gives an empty, editable field that
        /// nextButton_Click then requires to be filled.
        /// </summary>
        private void checkUpdatesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            updateUrlTextBox.Text = "";
            if (checkUpdatesCheckBox.Checked)
            {
                updateUrlTextBox.ReadOnly = false;
            }
            else
            {
                updateUrlTextBox.ReadOnly = true;
            }
        }

        /// <summary>
        /// A blank entry and a URL that is not absolute http, https or file are both refused, with
        /// the error icon placed next to the label. An accepted URL is added exactly as typed, with
        /// no duplicate check, so adding the same URL twice produces two domain elements in
        /// domain.xml.
        /// </summary>
        private void addDomainButton_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (remoteDomainTextBox.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(remoteDomainLabel, "Please enter a vaild URL.");
                return;
            }
            Uri uriResult;
            bool isValid = Uri.TryCreate(remoteDomainTextBox.Text, UriKind.Absolute, out uriResult)
                && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps || uriResult.Scheme == Uri.UriSchemeFile);
            if (!isValid)
            {
                errorProvider1.SetError(remoteDomainLabel, "Please enter a valid URL.");
                return;
            }

            remoteDomainListBox.Items.Add(remoteDomainTextBox.Text);
            remoteDomainTextBox.Text = "";
            remoteDomainTextBox.Focus();
        }

        private void removeSelectedButton_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();

            // SelectedIndex is -1 when nothing is selected, and that case shows an error instead
            // of removing an item.
            if (remoteDomainListBox.SelectedIndex > -1)
            {
                remoteDomainListBox.Items.RemoveAt(remoteDomainListBox.SelectedIndex);
            }
            else
            {
                errorProvider1.SetError(remoteDomainLabel, "Please select a URL to remove.");
            }
        }

        /// <summary>
        /// The update URL is validated only while the checkbox is checked, and at least one domain
        /// is always required. Each failure attaches an icon to the matching label and returns,
        /// leaving panel1 showing. Only input that passes both checks starts the worker.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();

            if (checkUpdatesCheckBox.Checked)
            {
                if (updateUrlTextBox.Text.Trim().Length == 0)
                {
                    errorProvider1.SetError(updateUrlLabel, "Please enter a valid URL, or uncheck the 'Check For Updates' checkbox " +
                                                            "(this will disable automatic updates).");
                    return;
                }

                Uri uriResult;
                bool isValid = Uri.TryCreate(updateUrlTextBox.Text, UriKind.Absolute, out uriResult)
                    && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps || uriResult.Scheme == Uri.UriSchemeFile);

                if (!isValid)
                {
                    errorProvider1.SetError(updateUrlLabel, "Please enter a valid URL, or uncheck the 'Check For Updates' checkbox "+
                                                            "(this will disable automatic updates).");
                    return;
                }
            }

            if (remoteDomainListBox.Items.Count == 0)
            {
                errorProvider1.SetError(remoteDomainLabel, "Please enter at least one remote domain.");
                return;
            }

            // Switches from the input page to the progress page by hiding panel1 and resizing the
            // form to subsPanelsContainer plus the frame sizes measured in Load.
            panel1.Visible = false;
            this.Size = new Size(subsPanelsContainer.Width + widthMod, subsPanelsContainer.Height + heightMod);
            // Under Mono a control without a window answers InvokeRequired false, so the worker would create it: create them here.
            foreach (Control step in subsPanelsContainer.Controls)
            {
                IntPtr handle = step.Handle;
                foreach (Control child in step.Controls)
                {
                    handle = child.Handle;
                }
            }
            
            // The thread is neither joined nor awaited. RunPostInstallSubs itself ends the run by
            // showing OK or closing the form through Invoke.
            ThreadStart piThread = new ThreadStart(RunPostInstallSubs);
            piSubsThread = new Thread(piThread);
            piSubsThread.Name = "PostInstallSubThread";
            piSubsThread.Start();
        }

        /// <summary>
        /// The OK button becomes visible only when an interactive RunPostInstallSubs has finished,
        /// so this handler closes the form after all steps are done.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void PiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Dispose flushes and closes the log file, and the Close that follows has no further
            // effect. Because this handler runs on every close, a form closed by Load on the
            // update or error paths also releases the file.
            if (logWriter != null)
            {
                logWriter.Dispose();
                logWriter.Close();
            }
        }

        /// <summary>
        /// First loads wait.gif and in-progress text into all ten status rows while their panels
        /// are still hidden, so each row appears in its pending state as soon as its step reveals
        /// it. The steps are then called in the same order as the panels are stacked in
        /// subsPanelsContainer, from y 15 down to y 348. Each step catches its own exceptions, so a
        /// failure shows an error row and the next step still runs.
        /// </summary>
        private void RunPostInstallSubs()
        {
            SetCopyConfigPbImageDelegate pbDel;
            SetCopyConfigLabelDelegate lblDel;
            SetUpdateXmlPbImageDelegate xmlPbDel;
            SetUpdateXmlLabelDelegate xmlLblDel;
            SetOriginPolicyPbImageDelegate oriPbDel;
            SetOriginPolicyLabelDelegate oriLblDel;
            AddRegKeyPbImageDelegate rkPbDel;
            AddRegKeyLabelDelegate rkLblDel;
            AddPersonalCertPbImageDelegate sslPbDel;
            AddPersonalCertLabelDelegate sslLblDel;
            AddTrustCertPbImageDelegate tcPbDel;
            AddTrustCertLabelDelegate tcLblDel;
            BindCertsPbImageDelegate bcPbDel;
            BindCertsLabelDelegate bcLblDel;
            AddUrlAclPbImageDelegate aclPbDel;
            AddUrlAclLabelDelegate aclLblDel;
            AddPathPbImageDelegate pathPbDel;
            AddPathLabelDelegate pathLblDel;
            StartWsPbImageDelegate swPbDel;
            StartWsLabelDelegate swLblDel;
            FormCloseDelegate formDel;
            SetOkButtonVisibleDelegate okDel;
            CloseIconDelegate closeIcon;

            // Each InvokeRequired test picks the marshalled path when this runs on piSubsThread,
            // and the direct assignment when PiForm_Load calls it in quiet mode.
            if (this.copyConfigPictureBox.InvokeRequired)
            {
                pbDel = new SetCopyConfigPbImageDelegate(Del_SetCopyConfigPbImage);
                this.Invoke(pbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                copyConfigPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.copyConfigLabel.InvokeRequired)
            {
                lblDel = new SetCopyConfigLabelDelegate(Del_SetCopyConfigLabel);
                this.Invoke(lblDel, new object[] { "Copying Configuration Files..." });
            }
            else
            {
                copyConfigLabel.Text = "Copying Configuration Files...";
            }

            if (this.updateXmlPictureBox.InvokeRequired)
            {
                xmlPbDel = new SetUpdateXmlPbImageDelegate(Del_SetUpdateXmlPbImage);
                this.Invoke(xmlPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                updateXmlPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.updateXmlLabel.InvokeRequired)
            {
                xmlLblDel = new SetUpdateXmlLabelDelegate(Del_SetUpdateXmlLabel);
                this.Invoke(xmlLblDel, new object[] { "Updating XML..." });
            }
            else
            {
                updateXmlLabel.Text = "Updating XML...";
            }

            if (this.setOriginPictureBox.InvokeRequired)
            {
                oriPbDel = new SetOriginPolicyPbImageDelegate(Del_SetOriginPolicyPbImage);
                this.Invoke(oriPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                setOriginPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.setOriginLabel.InvokeRequired)
            {
                oriLblDel = new SetOriginPolicyLabelDelegate(Del_SetOriginPolicyLabel);
                this.Invoke(oriLblDel, new object[] { "Setting Origin Policy..." });
            }
            else
            {
                setOriginLabel.Text = "Setting Origin Policy...";
            }

            if (this.regKeyPictureBox.InvokeRequired)
            {
                rkPbDel = new AddRegKeyPbImageDelegate(Del_AddRegKeyPbImage);
                this.Invoke(rkPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                regKeyPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.regKeyLabel.InvokeRequired)
            {
                rkLblDel = new AddRegKeyLabelDelegate(Del_AddRegKeyLabel);
                this.Invoke(rkLblDel, new object[] { "Setting Registry Keys..." });
            }
            else
            {
                regKeyLabel.Text = "Setting Registry Keys...";
            }

            if (this.setTrustCertPictureBox.InvokeRequired)
            {
                tcPbDel = new AddTrustCertPbImageDelegate(Del_AddTrustCertPbImage);
                this.Invoke(tcPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                setTrustCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.setTrustCertLabel.InvokeRequired)
            {
                tcLblDel = new AddTrustCertLabelDelegate(Del_AddTrustCertLabel);
                this.Invoke(tcLblDel, new object[] { "Adding Trusted Root SSL Certificate..." });
            }
            else
            {
                setTrustCertLabel.Text = "Adding Trusted Root SSL Certificate...";
            }

            if (this.setPerCertPictureBox.InvokeRequired)
            {
                sslPbDel = new AddPersonalCertPbImageDelegate(Del_AddPersonalCertPbImage);
                this.Invoke(sslPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                setPerCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.setPerCertLabel.InvokeRequired)
            {
                sslLblDel = new AddPersonalCertLabelDelegate(Del_AddPersonalCertLabel);
                this.Invoke(sslLblDel, new object[] { "Adding Personal SSL Certificate..." });
            }
            else
            {
                setPerCertLabel.Text = "Adding Personal SSL Certificate...";
            }

            if (this.bindCertPictureBox.InvokeRequired)
            {
                bcPbDel = new BindCertsPbImageDelegate(Del_BindCertsPbImage);
                this.Invoke(bcPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                bindCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.bindCertLabel.InvokeRequired)
            {
                bcLblDel = new BindCertsLabelDelegate(Del_BindCertsLabel);
                this.Invoke(bcLblDel, new object[] { "Setting SSL Binding..." });
            }
            else
            {
                bindCertLabel.Text = "Setting SSL Binding...";
            }

            if (this.addUrlAclPictureBox.InvokeRequired)
            {
                aclPbDel = new AddUrlAclPbImageDelegate(Del_AddUrlAclPbImage);
                this.Invoke(aclPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                addUrlAclPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.addUrlAclLabel.InvokeRequired)
            {
                aclLblDel = new AddUrlAclLabelDelegate(Del_AddUrlAclLabel);
                this.Invoke(aclLblDel, new object[] { "Adding URL Reservation..." });
            }
            else
            {
                addUrlAclLabel.Text = "Adding URL Reservation...";
            }

            if (this.addPathVarPictureBox.InvokeRequired)
            {
                pathPbDel = new AddPathPbImageDelegate(Del_AddPathPbImage);
                this.Invoke(pathPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                addPathVarPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.addPathVarLabel.InvokeRequired)
            {
                pathLblDel = new AddPathLabelDelegate(Del_AddPathLabel);
                this.Invoke(pathLblDel, new object[] { "Adding 'Path' System Environment Variable..." });
            }
            else
            {
                addPathVarLabel.Text = "Adding 'Path' System Environment Variable...";
            }

            if (this.startWsPictureBox.InvokeRequired)
            {
                swPbDel = new StartWsPbImageDelegate(Del_StartWsPbImage);
                this.Invoke(swPbDel, new object[] { rootDir + "\\img\\wait.gif" });
            }
            else
            {
                startWsPictureBox.Image = Image.FromFile(rootDir + "\\img\\wait.gif");
            }
            if (this.startWsLabel.InvokeRequired)
            {
                swLblDel = new StartWsLabelDelegate(Del_StartWsLabel);
                this.Invoke(swLblDel, new object[] { "Starting WebScan Service..." });
            }
            else
            {
                startWsLabel.Text = "Starting WebScan Service...";
            }

            // CopyConfig must come first. It creates the config folder that SetUpdateXml and
            // SetOriginPolicy open with FileMode.Create, which throws when the folder is missing.
            CopyConfig();

            SetUpdateXml();

            // Runs even with an empty domain list, which can happen on a quiet run whose
            // DomainString held no valid URI. domain.xml then gets an empty root element.
            SetOriginPolicy();

            // AddRegKeys writes the key whose presence sends the next run of this program down
            // PiForm_Load's update path.
            AddRegKeys();

            // The two certificate steps run before BindSslCerts because netsh finds the
            // certificate by its hash in the machine's personal store, which AddPersonalCert
            // fills.
            AddTrustedRootCert();

            AddPersonalCert();

            BindSslCerts();

            // The URL reservation uses the same address and port as the SSL binding made just
            // before it.
            AddUrlAcl();

            AddPathVariable();

            // Starts the executable last, so it launches with its config files, certificates,
            // binding, reservation and Path entry already in place.
            StartWebScan();

            configCompleteBool = true;

            // A quiet run closes without waiting for the user. An interactive run shows OK and
            // passes 0 to re-enable Close, so the user can read each row's result before
            // dismissing the window.
            if (GlobalVars.isQuiet)
            {
                if (this.InvokeRequired)
                {
                    formDel = new FormCloseDelegate(Del_FormClose);
                    this.Invoke(formDel, new object[] { });
                }
                else
                {
                    this.Close();
                }                
            }
            else
            {
                if (this.okButton.InvokeRequired)
                {
                    okDel = new SetOkButtonVisibleDelegate(Del_SetOkButtonVisible);
                    this.Invoke(okDel, new object[] { true });
                }
                else
                {
                    okButton.Visible = true;
                }

                if (this.InvokeRequired)
                {
                    closeIcon = new CloseIconDelegate(Del_CloseIcon);
                    this.Invoke(closeIcon, new object[] { 0u });
                }
                else
                {
                    EnableMenuItem(GetSystemMenu(this.Handle, false), 0xF060, 0);
                }
            }
        }

        /// <summary>
        /// Handles six INI files and five XML files. A file missing from the config folder is
        /// copied, taking the copy in rootDir\temp when it exists and the one in rootDir otherwise.
        /// An INI file already present is left untouched. An XML file already present is merged
        /// with the shipped copy, so new elements are added and the user's values are kept.
        /// update.xml and domain.xml are stored encrypted and go through UpdateEncryptXmlFile; the
        /// others go through UpdateXmlFile.
        /// </summary>
        private void CopyConfig()
        {
            SetOkButtonEnableDelegate btnDel;
            SetCopyConfigVisibleDelegate pnlDel;
            SetCopyConfigPbImageDelegate pbDel;
            SetCopyConfigLabelDelegate lblDel;

            // Every step opens the same way: OK is disabled, the panel is shown, the work runs
            // inside try, the row gets success.png or error.png with a message, and finally
            // re-enables OK and writes the end marker to the log.
            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Copying Configuration Files *****");
                // Starts true and is ANDed with each merge result. The & operator on bools
                // evaluates both sides, so every later merge still runs after one fails. A single
                // false then raises the exception at the end of the method.
                bool xmlUpdated = true;

                if (copyConfigPanel.InvokeRequired)
                {
                    pnlDel = new SetCopyConfigVisibleDelegate(Del_SetCopyConfigVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    copyConfigPanel.Visible = true;
                }

                // CreateDirectory also creates any missing parent folders, so a machine with no
                // config folder at all gets the full path here.
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config");
                }
                // The destination is known to be absent, so the overwrite flag has no effect. If
                // the source is missing both in temp and in rootDir, File.Copy throws
                // FileNotFoundException. That skips every file after this one, and the message is
                // shown in the row.
                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\BUICSCAN.INI"))
                {
                    if (File.Exists(rootDir + "\\temp\\BUICSCAN.INI"))
                    {
                        File.Copy(rootDir + "\\temp\\BUICSCAN.INI", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\BUICSCAN.INI", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\BUICSCAN.INI", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\BUICSCAN.INI", true);
                    }
                }
                // This line is logged whether the file was just copied or was already present and
                // left alone.
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"BUICSCAN.INI\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\endorse.ini"))
                {
                    if (File.Exists(rootDir + "\\temp\\endorse.ini"))
                    {
                        File.Copy(rootDir + "\\temp\\endorse.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\endorse.ini", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\endorse.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\endorse.ini", true);
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"endorse.ini\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\ERRORS.ini"))
                {
                    if (File.Exists(rootDir + "\\temp\\ERRORS.ini"))
                    {
                        File.Copy(rootDir + "\\temp\\ERRORS.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\ERRORS.ini", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\ERRORS.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\ERRORS.ini", true);
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"ERRORS.ini\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\image.ini"))
                {
                    if (File.Exists(rootDir + "\\temp\\image.ini"))
                    {
                        File.Copy(rootDir + "\\temp\\image.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\image.ini", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\image.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\image.ini", true);
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"image.ini\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\reader.ini"))
                {
                    if (File.Exists(rootDir + "\\temp\\reader.ini"))
                    {
                        File.Copy(rootDir + "\\temp\\reader.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\reader.ini", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\reader.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\reader.ini", true);
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"reader.ini\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\readerMicrOcr.ini"))
                {
                    if (File.Exists(rootDir + "\\temp\\readerMicrOcr.ini"))
                    {
                        File.Copy(rootDir + "\\temp\\readerMicrOcr.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\readerMicrOcr.ini", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\readerMicrOcr.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\readerMicrOcr.ini", true);
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"readerMicrOcr.ini\" copied successfully");

                // From here on the pattern changes. An existing XML file is merged with the
                // shipped copy instead of being skipped, so elements added in a newer default file
                // reach an existing install.
                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\panini.xml"))
                {
                    if (File.Exists(rootDir + "\\temp\\panini.xml"))
                    {
                        File.Copy(rootDir + "\\temp\\panini.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\panini.xml", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\panini.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\panini.xml", true);
                    }
                }
                else
                {
                    if (File.Exists(rootDir + "\\temp\\panini.xml"))
                    {
                        // Plain-text merge: elements of the source missing from the config copy
                        // are inserted, and names already present keep the config copy's content.
                        xmlUpdated &= UpdateXmlFile(rootDir + "\\temp\\panini.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\panini.xml");
                    }
                    else
                    {
                        xmlUpdated &= UpdateXmlFile(rootDir + "\\panini.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\panini.xml");
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"panini.xml\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\dcc.xml"))
                {
                    if (File.Exists(rootDir + "\\temp\\dcc.xml"))
                    {
                        File.Copy(rootDir + "\\temp\\dcc.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\dcc.xml", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\dcc.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\dcc.xml", true);
                    }
                }
                else
                {
                    if (File.Exists(rootDir + "\\temp\\dcc.xml"))
                    {
                        xmlUpdated &= UpdateXmlFile(rootDir + "\\temp\\dcc.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\dcc.xml");
                    }
                    else
                    {
                        xmlUpdated &= UpdateXmlFile(rootDir + "\\dcc.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\dcc.xml");
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"dcc.xml\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\canon.xml"))
                {
                    if (File.Exists(rootDir + "\\temp\\canon.xml"))
                    {
                        File.Copy(rootDir + "\\temp\\canon.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\canon.xml", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\canon.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\canon.xml", true);
                    }
                }
                else
                {
                    if (File.Exists(rootDir + "\\temp\\canon.xml"))
                    {
                        xmlUpdated &= UpdateXmlFile(rootDir + "\\temp\\canon.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\canon.xml");
                    }
                    else
                    {
                        xmlUpdated &= UpdateXmlFile(rootDir + "\\canon.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\canon.xml");
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"canon.xml\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\update.xml"))
                {
                    if (File.Exists(rootDir + "\\temp\\update.xml"))
                    {
                        File.Copy(rootDir + "\\temp\\update.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\update.xml", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\update.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\update.xml", true);
                    }
                }
                else
                {
                    // update.xml is kept encrypted, so its merge decrypts both files, merges them
                    // and encrypts the result again. SetUpdateXml may later overwrite this file
                    // completely.
                    if (File.Exists(rootDir + "\\temp\\update.xml"))
                    {
                        xmlUpdated &= UpdateEncryptXmlFile(rootDir + "\\temp\\update.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\update.xml");
                    }
                    else
                    {
                        xmlUpdated &= UpdateEncryptXmlFile(rootDir + "\\update.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\update.xml");
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"update.xml\" copied successfully");

                if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\domain.xml"))
                {
                    if (File.Exists(rootDir + "\\temp\\domain.xml"))
                    {
                        File.Copy(rootDir + "\\temp\\domain.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\domain.xml", true);
                    }
                    else
                    {
                        File.Copy(rootDir + "\\domain.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\domain.xml", true);
                    }
                }
                else
                {
                    if (File.Exists(rootDir + "\\temp\\domain.xml"))
                    {
                        // domain.xml is merged the same way here. SetOriginPolicy later replaces
                        // it with the list box contents whenever it runs.
                        xmlUpdated &= UpdateEncryptXmlFile(rootDir + "\\temp\\domain.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\domain.xml");
                    }
                    else
                    {
                        xmlUpdated &= UpdateEncryptXmlFile(rootDir + "\\domain.xml", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\domain.xml");
                    }
                }
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"domain.xml\" copied successfully");

                // Raised only after every file has been handled, so one failed merge does not stop
                // the remaining files. The catch block then shows this message with the error
                // image.
                if (!xmlUpdated)
                {
                    throw new Exception("Failed to update the existing XML configuration files.");
                }

                if (copyConfigPictureBox.InvokeRequired)
                {
                    pbDel = new SetCopyConfigPbImageDelegate(Del_SetCopyConfigPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                }
                else
                {
                    copyConfigPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                }
                if (copyConfigLabel.InvokeRequired)
                {
                    lblDel = new SetCopyConfigLabelDelegate(Del_SetCopyConfigLabel);
                    this.Invoke(lblDel, new object[] { "Configuration files copied successfully!" });
                }
                else
                {
                    copyConfigLabel.Text = "Configuration files copied successfully!";
                }
            }
            catch (Exception ex)
            {
                // Error row: a failure here, including a missing success.png from the lines above,
                // ends with error.png and the exception text in the label. If error.png itself is
                // missing, that second exception escapes the method.
                if (copyConfigPictureBox.InvokeRequired)
                {
                    pbDel = new SetCopyConfigPbImageDelegate(Del_SetCopyConfigPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    copyConfigPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (copyConfigLabel.InvokeRequired)
                {
                    lblDel = new SetCopyConfigLabelDelegate(Del_SetCopyConfigLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    copyConfigLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- CopyConfig Exception: " + ex.Message);
            }
            finally
            {
                // Runs on both success and failure, so OK is never left disabled by this step.
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }
                logWriter.WriteLine("****** End Copying Configuration Files ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Writes update.xml from the checkbox and the URL box, encrypted with DES using the key
        /// and IV from Keys. It replaces whatever CopyConfig copied or merged into that file.
        /// </summary>
        private void SetUpdateXml()
        {
            SetOkButtonEnableDelegate btnDel;
            SetUpdateXmlVisibleDelegate pnlDel;
            SetUpdateXmlPbImageDelegate pbDel;
            SetUpdateXmlLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Updating XML *****");

                if (updateXmlPanel.InvokeRequired)
                {
                    pnlDel = new SetUpdateXmlVisibleDelegate(Del_SetUpdateXmlVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    updateXmlPanel.Visible = true;
                }

                // The URL is trimmed and escaped before it is placed in the element. Example: text
                // "a&b<c" becomes "a&amp;b&lt;c". An unchecked box writes N and an empty UpdateURL
                // whatever the text box held.
                string xmlString = "<root>\r\n";
                if (checkUpdatesCheckBox.Checked)
                {
                    xmlString += "\t<CheckUpdate>Y</CheckUpdate>\r\n";
                    xmlString += "\t<UpdateURL>" + System.Security.SecurityElement.Escape(updateUrlTextBox.Text.Trim()) + "</UpdateURL>\r\n";

                }
                else
                {
                    xmlString += "\t<CheckUpdate>N</CheckUpdate>\r\n";
                    xmlString += "\t<UpdateURL></UpdateURL>\r\n";
                }
                xmlString += "</root>";

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Update XML String built");

                // Encoding.ASCII replaces any character outside ASCII with '?', so a URL with
                // non-ASCII characters is stored altered.
                byte[] clearBytes = Encoding.ASCII.GetBytes(xmlString);

                // FileMode.Create truncates an existing file or creates a new one. It throws when
                // the config folder does not exist, which is why CopyConfig runs first.
                FileStream cryptFile = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\update.xml", FileMode.Create, FileAccess.Write);
                
                DESCryptoServiceProvider desCrypt = new DESCryptoServiceProvider();
                // DES takes an 8-byte key and an 8-byte IV, so each string from Keys must be eight
                // ASCII characters, or the setter throws and the row shows the error.
                // UpdateEncryptXmlFile uses the same pair, so the pair must match in every method.
                desCrypt.Key = Encoding.ASCII.GetBytes(Keys.GetKeyString());
                desCrypt.IV = Encoding.ASCII.GetBytes(Keys.GetVectString());

                ICryptoTransform desEncrypt = desCrypt.CreateEncryptor();
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Update XML String encrypted");

                // Closing the CryptoStream writes the final padded block and also closes
                // cryptFile. Without that Close the last block would be missing, and decrypting
                // the file in UpdateEncryptXmlFile would fail.
                CryptoStream crStream = new CryptoStream(cryptFile, desEncrypt, CryptoStreamMode.Write);
                crStream.Write(clearBytes, 0, clearBytes.Length);
                crStream.Close();
                cryptFile.Close();
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Encrypted stream written to disk");

                if (updateXmlPictureBox.InvokeRequired)
                {
                    pbDel = new SetUpdateXmlPbImageDelegate(Del_SetUpdateXmlPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                }
                else
                {
                    updateXmlPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                }
                if (updateXmlLabel.InvokeRequired)
                {
                    lblDel = new SetUpdateXmlLabelDelegate(Del_SetUpdateXmlLabel);
                    this.Invoke(lblDel, new object[] { "Update XML set successfully!" });
                }
                else
                {
                    updateXmlLabel.Text = "Update XML set successfully!";
                }
            }
            catch (Exception ex)
            {
                if (updateXmlPictureBox.InvokeRequired)
                {
                    pbDel = new SetUpdateXmlPbImageDelegate(Del_SetUpdateXmlPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    updateXmlPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (updateXmlLabel.InvokeRequired)
                {
                    lblDel = new SetUpdateXmlLabelDelegate(Del_SetUpdateXmlLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    updateXmlLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- SetUpdateXml Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Updating XML ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Writes domain.xml with one domain element per list box entry, in list order, escaped and
        /// DES-encrypted in the same way as SetUpdateXml. An empty list produces a root element
        /// with no children.
        /// </summary>
        private void SetOriginPolicy()
        {
            SetOkButtonEnableDelegate btnDel;
            SetOriginPolicyVisibleDelegate pnlDel;
            SetOriginPolicyPbImageDelegate pbDel;
            SetOriginPolicyLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Setting Origin Policy *****");

                if (setOriginPanel.InvokeRequired)
                {
                    pnlDel = new SetOriginPolicyVisibleDelegate(Del_SetOriginPolicyVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    setOriginPanel.Visible = true;
                }

                string xmlString = "<root>\r\n";
                for (int i = 0; i < remoteDomainListBox.Items.Count; i++)
                {
                    // Items are added in PiForm_Load and addDomainButton_Click, which both allow
                    // only absolute http, https or file URIs. Escape still turns characters such
                    // as '&' into entities, so the element stays well-formed.
                    xmlString += "\t<domain>" + System.Security.SecurityElement.Escape(remoteDomainListBox.Items[i].ToString()) + "</domain>\r\n";
                }
                xmlString += "</root>";

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Origin XML String built");

                byte[] clearBytes = Encoding.ASCII.GetBytes(xmlString);

                // This replaces the file CopyConfig merged, so domains already stored in the old
                // domain.xml but missing from the list box are dropped.
                FileStream cryptFile = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\config\\domain.xml", FileMode.Create, FileAccess.Write);

                DESCryptoServiceProvider desCrypt = new DESCryptoServiceProvider();
                desCrypt.Key = Encoding.ASCII.GetBytes(Keys.GetKeyString());
                desCrypt.IV = Encoding.ASCII.GetBytes(Keys.GetVectString());

                ICryptoTransform desEncrypt = desCrypt.CreateEncryptor();
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Origin XML String encrypted");

                CryptoStream crStream = new CryptoStream(cryptFile, desEncrypt, CryptoStreamMode.Write);
                crStream.Write(clearBytes, 0, clearBytes.Length);
                crStream.Close();
                cryptFile.Close();
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Encrypted stream written to disk");

                if (setOriginPictureBox.InvokeRequired)
                {
                    pbDel = new SetOriginPolicyPbImageDelegate(Del_SetOriginPolicyPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                }
                else
                {
                    setOriginPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                }
                if (setOriginLabel.InvokeRequired)
                {
                    lblDel = new SetOriginPolicyLabelDelegate(Del_SetOriginPolicyLabel);
                    this.Invoke(lblDel, new object[] { "Origin policy set successfully!" });
                }
                else
                {
                    setOriginLabel.Text = "Origin policy set successfully!";
                }
            }
            catch (Exception ex)
            {
                if (setOriginPictureBox.InvokeRequired)
                {
                    pbDel = new SetOriginPolicyPbImageDelegate(Del_SetOriginPolicyPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    setOriginPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (setOriginLabel.InvokeRequired)
                {
                    lblDel = new SetOriginPolicyLabelDelegate(Del_SetOriginPolicyLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    setOriginLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- SetOriginPolicy Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Setting Origin Policy ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Opens or creates the program's key under HKEY_LOCAL_MACHINE, which needs administrator
        /// rights, and stores the install time. Once this key exists, PiForm_Load treats the next
        /// run as an update.
        /// </summary>
        private void AddRegKeys()
        {
            SetOkButtonEnableDelegate btnDel;
            AddRegKeyVisibleDelegate pnlDel;
            AddRegKeyPbImageDelegate pbDel;
            AddRegKeyLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Setting Registry Keys *****");

                if (regKeyPanel.InvokeRequired)
                {
                    pnlDel = new AddRegKeyVisibleDelegate(Del_AddRegKeyVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    regKeyPanel.Visible = true;
                }

                RegistryKey regKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WebScanCapture");
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Created \"WebScanCapture\" Key");

                // Read once so that InstallDT and LastModDT start equal. Ticks count
                // 100-nanosecond intervals since 1 January of year 1 and are stored as a 64-bit
                // QWORD, matching the value the update path later writes to LastModDT.
                long regDT = DateTime.Now.Ticks;
                regKey.SetValue("InstallDT", regDT, RegistryValueKind.QWord);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"InstallDT\" Value Set");

                regKey.SetValue("LastModDT", regDT, RegistryValueKind.QWord);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- \"LastModDT\" Value Set");

                if (regKeyPictureBox.InvokeRequired)
                {
                    pbDel = new AddRegKeyPbImageDelegate(Del_AddRegKeyPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                }
                else
                {
                    regKeyPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                }
                if (regKeyLabel.InvokeRequired)
                {
                    lblDel = new AddRegKeyLabelDelegate(Del_AddRegKeyLabel);
                    this.Invoke(lblDel, new object[] { "Added WebScanCapture registry keys successfully!" });
                }
                else
                {
                    regKeyLabel.Text = "Added WebScanCapture registry keys successfully!";
                }
            }
            catch (Exception ex)
            {
                if (regKeyPictureBox.InvokeRequired)
                {
                    pbDel = new AddRegKeyPbImageDelegate(Del_AddRegKeyPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    regKeyPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (regKeyLabel.InvokeRequired)
                {
                    lblDel = new AddRegKeyLabelDelegate(Del_AddRegKeyLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    regKeyLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- AddRegKeys Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Setting Registry Keys ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Adds the CA certificate file and the PKCS#12 file to the LocalMachine Root store.
        /// PersistKeySet keeps the private key imported from the .p12 file in the machine key store
        /// after the certificate objects are gone.
        /// </summary>
        private void AddTrustedRootCert()
        {
            SetOkButtonEnableDelegate btnDel;
            AddTrustCertVisibleDelegate pnlDel;
            AddTrustCertPbImageDelegate pbDel;
            AddTrustCertLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Adding Trusted Root SSL Certificate *****");

                if (setTrustCertPanel.InvokeRequired)
                {
                    pnlDel = new AddTrustCertVisibleDelegate(Del_AddTrustCertVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    setTrustCertPanel.Visible = true;
                }

                // LocalMachine stores can be opened for writing only with administrator rights.
                // Without them Open throws, and the row shows that message.
                X509Store certStore = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                certStore.Open(OpenFlags.ReadWrite);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Root Store Opened");

                X509Certificate2 caCertificate = new X509Certificate2(rootDir+"\\certs\\FISCA.crt", "<CA_CERT_PASSWORD>", X509KeyStorageFlags.PersistKeySet);
                // A failure on either file jumps to the catch before certStore.Close is reached.
                certStore.Add(caCertificate);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- CA Certificate Added");

                X509Certificate2 wsCertificate = new X509Certificate2(rootDir+"\\certs\\WebScan.p12", "<PFX_PASSWORD>", X509KeyStorageFlags.PersistKeySet);
                certStore.Add(wsCertificate);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- WebScan Certificate Added");

                certStore.Close();
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Root Store Closed");

                if (setTrustCertPictureBox.InvokeRequired)
                {
                    pbDel = new AddTrustCertPbImageDelegate(Del_AddTrustCertPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                }
                else
                {
                    setTrustCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                }
                if (setTrustCertLabel.InvokeRequired)
                {
                    lblDel = new AddTrustCertLabelDelegate(Del_AddTrustCertLabel);
                    this.Invoke(lblDel, new object[] { "Added Trusted Root SSL Certificate successfully!" });
                }
                else
                {
                    setTrustCertLabel.Text = "Added Trusted Root SSL Certificate successfully!";
                }
            }
            catch (Exception ex)
            {
                if (setTrustCertPictureBox.InvokeRequired)
                {
                    pbDel = new AddTrustCertPbImageDelegate(Del_AddTrustCertPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    setTrustCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (setTrustCertLabel.InvokeRequired)
                {
                    lblDel = new AddTrustCertLabelDelegate(Del_AddTrustCertLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    setTrustCertLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- AddTrustedRootCert Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Adding Trusted Root SSL Certificate ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Imports the same two files into the LocalMachine personal store. BindSslCerts relies on
        /// this step, since netsh looks up the certhash there by default.
        /// </summary>
        private void AddPersonalCert()
        {
            SetOkButtonEnableDelegate btnDel;
            AddPersonalCertVisibleDelegate pnlDel;
            AddPersonalCertPbImageDelegate pbDel;
            AddPersonalCertLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Adding Personal SSL Certificate *****");

                if (setPerCertPanel.InvokeRequired)
                {
                    pnlDel = new AddPersonalCertVisibleDelegate(Del_AddPersonalCertVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    setPerCertPanel.Visible = true;
                }

                X509Store certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                certStore.Open(OpenFlags.ReadWrite);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Local Store Opened");

                X509Certificate2 caCertificate = new X509Certificate2(rootDir+"\\certs\\FISCA.crt", "<CA_CERT_PASSWORD>", X509KeyStorageFlags.PersistKeySet);
                certStore.Add(caCertificate);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- CA Certificate Added");

                // PersistKeySet is what keeps the private key with this certificate in the
                // personal store. HTTP.sys needs that key to use the binding.
                X509Certificate2 wsCertificate = new X509Certificate2(rootDir+"\\certs\\WebScan.p12", "<PFX_PASSWORD>", X509KeyStorageFlags.PersistKeySet);
                certStore.Add(wsCertificate);
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- WebScan Certificate Added");

                certStore.Close();
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Root Store Closed");

                if (setPerCertPictureBox.InvokeRequired)
                {
                    pbDel = new AddPersonalCertPbImageDelegate(Del_AddPersonalCertPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                }
                else
                {
                    setPerCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                }
                if (setPerCertLabel.InvokeRequired)
                {
                    lblDel = new AddPersonalCertLabelDelegate(Del_AddPersonalCertLabel);
                    this.Invoke(lblDel, new object[] { "Added Personal SSL Certificate successfully!" });
                }
                else
                {
                    setPerCertLabel.Text = "Added Personal SSL Certificate successfully!";
                }
            }
            catch (Exception ex)
            {
                if (setPerCertPictureBox.InvokeRequired)
                {
                    pbDel = new AddPersonalCertPbImageDelegate(Del_AddPersonalCertPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    setPerCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }

                if (setPerCertLabel.InvokeRequired)
                {
                    lblDel = new AddPersonalCertLabelDelegate(Del_AddPersonalCertLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    setPerCertLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- AddPersonalCert Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Adding Personal SSL Certificate ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Calls IsBound first, which also deletes an existing binding on the port when that
        /// binding's thumbprint is on the known list. When the port is free it runs netsh through
        /// cmd /c to bind thumbString to ipPort under a fixed appid. Success is judged only by text
        /// in the command's output.
        /// </summary>
        private void BindSslCerts()
        {
            SetOkButtonEnableDelegate btnDel;
            BindCertsVisibleDelegate pnlDel;
            BindCertsPbImageDelegate pbDel;
            BindCertsLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }
            try
            {
                logWriter.WriteLine("***** Begin Setting SSL Binding *****");

                if (bindCertPanel.InvokeRequired)
                {
                    pnlDel = new BindCertsVisibleDelegate(Del_BindCertsVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    bindCertPanel.Visible = true;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Checking Certificate Binding");

                bool isBound = IsBound();
                if (!isBound)
                {
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Certificate not bound.  Binding certificate to " + ipPort);
                    string sslArgs = @"/c netsh http add sslcert ipport=" + ipPort + @" certhash=" + thumbString + @" appid={12345678-db90-4b66-8b01-88f7af2e36bf}";

                    Process cmdProcess = new Process();
                    ProcessStartInfo cmdStartInfo = new ProcessStartInfo();
                    cmdStartInfo.FileName = @"cmd.exe";
                    cmdStartInfo.CreateNoWindow = true;
                    cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    cmdStartInfo.Arguments = sslArgs;
                    cmdStartInfo.RedirectStandardInput = true;
                    cmdStartInfo.RedirectStandardOutput = true;
                    cmdStartInfo.RedirectStandardError = true;
                    // UseShellExecute must be false for the redirections to work. That also lets
                    // CreateNoWindow keep the console hidden.
                    cmdStartInfo.UseShellExecute = false;

                    cmdProcess.StartInfo = cmdStartInfo;
                    cmdProcess.Start();

                    StringBuilder StdOutToFile = new StringBuilder();
                    // ReadToEnd blocks until cmd closes standard output, so the loop body runs
                    // once and netsh has finished before its text is checked. Standard error is
                    // redirected but never read, so only standard output is examined.
                    while (!cmdProcess.StandardOutput.EndOfStream)
                    {
                        StdOutToFile.Append(cmdProcess.StandardOutput.ReadToEnd());
                    }
                    string returnStr = StdOutToFile.ToString();
                    cmdProcess.Dispose();

                    // The test is a plain, case-sensitive substring match on the success message.
                    // Any other output, including an error, is shown in full in the label and
                    // written to the log.
                    if (returnStr.IndexOf("SSL Certificate successfully added") > -1)
                    {
                        if (bindCertPictureBox.InvokeRequired)
                        {
                            pbDel = new BindCertsPbImageDelegate(Del_BindCertsPbImage);
                            this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                        }
                        else
                        {
                            bindCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                        }
                        if (bindCertLabel.InvokeRequired)
                        {
                            lblDel = new BindCertsLabelDelegate(Del_BindCertsLabel);
                            this.Invoke(lblDel, new object[] { "Certificates bound successfully!" });
                        }
                        else
                        {
                            bindCertLabel.Text = "Certificates bound successfully!";
                        }
                        logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Certificates bound successfully!");
                    }
                    else
                    {
                        if (bindCertPictureBox.InvokeRequired)
                        {
                            pbDel = new BindCertsPbImageDelegate(Del_BindCertsPbImage);
                            this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                        }
                        else
                        {
                            bindCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                        }
                        if (bindCertLabel.InvokeRequired)
                        {
                            lblDel = new BindCertsLabelDelegate(Del_BindCertsLabel);
                            this.Invoke(lblDel, new object[] { "Failed to bind certificate: " + returnStr });
                        }
                        else
                        {
                            bindCertLabel.Text = "Failed to bind certificate: " + returnStr;
                        }

                        logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Failed to bind certificate: " + returnStr);
                    }
                }
                else
                {
                    // IsBound returned true, meaning the port already carries a binding whose
                    // thumbprint is not on the known list. That binding is left in place, and the
                    // row reports the port as unavailable.
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Certificate bound. " + ipPort + " is not available for binding.");

                    if (bindCertPictureBox.InvokeRequired)
                    {
                        pbDel = new BindCertsPbImageDelegate(Del_BindCertsPbImage);
                        this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                    }
                    else
                    {
                        bindCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                    }
                    if (bindCertLabel.InvokeRequired)
                    {
                        lblDel = new BindCertsLabelDelegate(Del_BindCertsLabel);
                        this.Invoke(lblDel, new object[] { ipPort + " is not available for binding." });
                    }
                    else
                    {
                        bindCertLabel.Text = ipPort + " is not available for binding.";
                    }
                }
            }
            catch (Exception ex)
            {
                if (bindCertPictureBox.InvokeRequired)
                {
                    pbDel = new BindCertsPbImageDelegate(Del_BindCertsPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    bindCertPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (bindCertLabel.InvokeRequired)
                {
                    lblDel = new BindCertsLabelDelegate(Del_BindCertsLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    bindCertLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- BindSslCerts Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Setting SSL Binding ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Reserves the HTTPS URL on port 58080 for Everyone through cmd /c netsh. Output saying
        /// the reservation already exists is also counted as success, so running the step again
        /// over an existing reservation still shows a success row.
        /// </summary>
        private void AddUrlAcl()
        {
            SetOkButtonEnableDelegate btnDel;
            AddUrlAclVisibleDelegate pnlDel;
            AddUrlAclPbImageDelegate pbDel;
            AddUrlAclLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }
            try
            {
                logWriter.WriteLine("***** Begin Adding URL Reservation *****");

                if (addUrlAclPanel.InvokeRequired)
                {
                    pnlDel = new AddUrlAclVisibleDelegate(Del_AddUrlAclVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    addUrlAclPanel.Visible = true;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Adding URL Reservation");

                // The address and port are written out here rather than taken from ipPort, and
                // must stay in step with the binding that BindSslCerts creates.
                string urlArgs = @"/c netsh http add urlacl url=https://127.0.0.1:58080/ user=Everyone";

                Process cmdProcess = new Process();
                ProcessStartInfo cmdStartInfo = new ProcessStartInfo();
                cmdStartInfo.FileName = @"cmd.exe";
                cmdStartInfo.CreateNoWindow = true;
                cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                cmdStartInfo.Arguments = urlArgs;
                cmdStartInfo.RedirectStandardInput = true;
                cmdStartInfo.RedirectStandardOutput = true;
                cmdStartInfo.RedirectStandardError = true;
                cmdStartInfo.UseShellExecute = false;

                cmdProcess.StartInfo = cmdStartInfo;
                cmdProcess.Start();

                StringBuilder StdOutToFile = new StringBuilder();
                // As in BindSslCerts, the single ReadToEnd returns only after cmd closes its
                // output, so the command has finished before the text is tested below.
                while (!cmdProcess.StandardOutput.EndOfStream)
                {
                    StdOutToFile.Append(cmdProcess.StandardOutput.ReadToEnd());
                }
                string returnStr = StdOutToFile.ToString();
                cmdProcess.Dispose();

                if (returnStr.IndexOf("URL reservation successfully added") > -1 ||
                    returnStr.IndexOf("Cannot create a file when that file already exists") > -1)
                {
                    if (addUrlAclPictureBox.InvokeRequired)
                    {
                        pbDel = new AddUrlAclPbImageDelegate(Del_AddUrlAclPbImage);
                        this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                    }
                    else
                    {
                        addUrlAclPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                    }
                    if (addUrlAclLabel.InvokeRequired)
                    {
                        lblDel = new AddUrlAclLabelDelegate(Del_AddUrlAclLabel);
                        this.Invoke(lblDel, new object[] { "URL reservation added successfully!" });
                    }
                    else
                    {
                        addUrlAclLabel.Text = "URL reservation added successfully!";
                    }

                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- URL reservation added successfully");
                }
                else
                {
                    if (addUrlAclPictureBox.InvokeRequired)
                    {
                        pbDel = new AddUrlAclPbImageDelegate(Del_AddUrlAclPbImage);
                        this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                    }
                    else
                    {
                        addUrlAclPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                    }
                    if (addUrlAclLabel.InvokeRequired)
                    {
                        lblDel = new AddUrlAclLabelDelegate(Del_AddUrlAclLabel);
                        this.Invoke(lblDel, new object[] { "Failed to add URL reservation: " + returnStr });
                    }
                    else
                    {
                        addUrlAclLabel.Text = "Failed to add URL reservation: " + returnStr;
                    }

                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Failed to add URL reservation: " + returnStr);
                }
            }
            catch (Exception ex)
            {
                if (addUrlAclPictureBox.InvokeRequired)
                {
                    pbDel = new AddUrlAclPbImageDelegate(Del_AddUrlAclPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    addUrlAclPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (addUrlAclLabel.InvokeRequired)
                {
                    lblDel = new AddUrlAclLabelDelegate(Del_AddUrlAclLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    addUrlAclLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- AddUrlAcl Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Adding URL Reservation ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Reads the machine-level Path, not this process's copy, and appends rootDir with a
        /// trailing backslash when no entry equals it exactly. Example: Path "A;B" and rootDir
        /// "X:\App" give "A;B;X:\App\". The comparison is exact and case-sensitive, so an existing
        /// "X:\App" or "x:\app\" entry does not count, and another entry is appended.
        /// </summary>
        private void AddPathVariable()
        {
            SetOkButtonEnableDelegate btnDel;
            AddPathVisibleDelegate pnlDel;
            AddPathPbImageDelegate pbDel;
            AddPathLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Adding 'Path' System Environment Variable *****");

                if (addPathVarPanel.InvokeRequired)
                {
                    pnlDel = new AddPathVisibleDelegate(Del_AddPathVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    addPathVarPanel.Visible = true;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Checking envorinment variables for the WebScan path environment variable.");

                string pathEnvStr = Environment.GetEnvironmentVariable("Path", EnvironmentVariableTarget.Machine);
                string wsPath = rootDir + @"\";
                // A null machine Path makes Split throw here. The catch block then shows the
                // exception text in the row.
                string[] pathEnvArr = pathEnvStr.Split(';');

                bool wsPathExists = false;
                foreach (string pathVal in pathEnvArr)
                {
                    if (pathVal == wsPath)
                    {
                        wsPathExists = true;
                        break;
                    }
                }
                if (!wsPathExists)
                {
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- WebScan path environment variable not found.  Adding new path environment variable.");

                    string fullPath = pathEnvStr + ";" + wsPath;
                    // The Machine target writes the system environment, which needs administrator
                    // rights. It does not change this process's own environment, so the new entry
                    // is seen only by processes started afterwards.
                    Environment.SetEnvironmentVariable("Path", fullPath, EnvironmentVariableTarget.Machine);
                }
                else
                {
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- WebScan path environment variable found.");
                }

                if (addPathVarPictureBox.InvokeRequired)
                {
                    pbDel = new AddPathPbImageDelegate(Del_AddPathPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                }
                else
                {
                    addPathVarPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                }
                if (addPathVarLabel.InvokeRequired)
                {
                    lblDel = new AddPathLabelDelegate(Del_AddPathLabel);
                    this.Invoke(lblDel, new object[] { "Added 'Path' System Environment Variable successfully!" });
                }
                else
                {
                    addPathVarLabel.Text = "Added 'Path' System Environment Variable successfully!";
                }
            }
            catch (Exception ex)
            {
                if (addPathVarPictureBox.InvokeRequired)
                {
                    pbDel = new AddPathPbImageDelegate(Del_AddPathPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    addPathVarPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (addPathVarLabel.InvokeRequired)
                {
                    lblDel = new AddPathLabelDelegate(Del_AddPathLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    addPathVarLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- AddPathVariable Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }
                logWriter.WriteLine("****** End Adding 'Path' System Environment Variable ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Finds uninstall entries whose DisplayName is exactly the fixed name, keeps the one with
        /// the highest version and deletes the subkey trees of all the others. Nothing is deleted
        /// until every entry has been read and compared.
        /// </summary>
        private void CleanWebScanReg()
        {
            SetOkButtonEnableDelegate btnDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Cleaning WebScan Registry Key *****");

                List<WebScanKeyStruct> wssItems = new List<WebScanKeyStruct>();
                RegistryKey unKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall");
                if (unKey != null)
                {
                    if (unKey.SubKeyCount > 0)
                    {
                        foreach (String keyName in unKey.GetSubKeyNames())
                        {
                            RegistryKey subKey = unKey.OpenSubKey(keyName);

                            object displayObj = subKey.GetValue("DisplayName");
                            if (displayObj != null)
                            {
                                // The match is exact and case-sensitive. Entries with no
                                // DisplayName value are skipped by the null test above.
                                if (displayObj.ToString() != null && displayObj.ToString() == "WebScan")
                                {
                                    WebScanKeyStruct wss;

                                    wss.keyName = keyName;

                                    // DisplayVersion must have at least three dot-separated
                                    // integers. A value such as "2.1", or a missing
                                    // DisplayVersion, throws here, which ends the scan in the
                                    // catch before anything is deleted.
                                    string verStr = subKey.GetValue("DisplayVersion").ToString();
                                    wss.majorNum = int.Parse(verStr.Split('.')[0]);

                                    wss.minorNum = int.Parse(verStr.Split('.')[1]);

                                    wss.buildNum = int.Parse(verStr.Split('.')[2]);

                                    wssItems.Add(wss);
                                }
                            }
                        }                        
                    }
                }
                // With zero or one matching entry there is nothing to remove, so the method only
                // logs its markers.
                if (wssItems.Count > 1)
                {
                    // Compares the major, then the minor, then the build number. On a full tie the
                    // earlier entry is kept. Example: for 1.9.9, 2.0.3 and 2.0.1 in that order,
                    // 2.0.3 replaces 1.9.9 on its major number and 2.0.1 loses on its build
                    // number, so the keys for 1.9.9 and 2.0.1 are deleted.
                    WebScanKeyStruct newItem = wssItems[0];

                    for (int i = 1; i<wssItems.Count; i++)
                    {
                        if (wssItems[i].majorNum < newItem.majorNum)
                        {
                            continue;
                        }
                        else if (wssItems[i].majorNum > newItem.majorNum)
                        {
                            newItem = wssItems[i];
                            continue;
                        }
                        else
                        {
                            if (wssItems[i].minorNum < newItem.minorNum)
                            {
                                continue;
                            }
                            else if (wssItems[i].minorNum > newItem.minorNum)
                            {
                                newItem = wssItems[i];
                                continue;
                            }
                            else
                            {
                                if (wssItems[i].buildNum < newItem.buildNum)
                                {
                                    continue;
                                }
                                else if (wssItems[i].buildNum > newItem.buildNum)
                                {
                                    newItem = wssItems[i];
                                    continue;
                                }
                            }
                        }
                    }

                    foreach(WebScanKeyStruct wss in wssItems)
                    {
                        // Entries are compared by subkey name, so only the chosen key survives,
                        // even when another entry carries the same version.
                        if (wss.keyName != newItem.keyName)
                        {
                            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + wss.keyName);
                        }
                    }
                    logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Old WebScan uninstall keys removed successfully.");
                }
            }
            catch (Exception ex)
            {
                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- CleanWebScanReg Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Cleaning WebScan Registry Key ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Launches the main executable and waits up to 3000 ms for it to become idle for input. If
        /// that wait times out, the row shows an error while the program keeps running; the using
        /// block only releases the process handle.
        /// </summary>
        private void StartWebScan()
        {
            SetOkButtonEnableDelegate btnDel;
            StartWsVisibleDelegate pnlDel;
            StartWsPbImageDelegate pbDel;
            StartWsLabelDelegate lblDel;

            if (okButton.InvokeRequired)
            {
                btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                this.Invoke(btnDel, new object[] { false });
            }
            else
            {
                okButton.Enabled = false;
            }

            try
            {
                logWriter.WriteLine("***** Begin Starting WebScan *****");

                if (startWsPanel.InvokeRequired)
                {
                    pnlDel = new StartWsVisibleDelegate(Del_StartWsVisible);
                    this.Invoke(pnlDel, new object[] { true });
                }
                else
                {
                    startWsPanel.Visible = true;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- Starting WebScan.");

                using (Process cmdProcess = Process.Start(wsExePath))
                {
                    // WaitForInputIdle requires a process with a message loop. If the process has
                    // none, the call throws, and the exception is reported through the catch
                    // below.
                    if (cmdProcess.WaitForInputIdle(3000))
                    {
                        if (startWsPictureBox.InvokeRequired)
                        {
                            pbDel = new StartWsPbImageDelegate(Del_StartWsPbImage);
                            this.Invoke(pbDel, new object[] { rootDir + "\\img\\success.png" });
                        }
                        else
                        {
                            startWsPictureBox.Image = Image.FromFile(rootDir + "\\img\\success.png");
                        }
                        if (startWsLabel.InvokeRequired)
                        {
                            lblDel = new StartWsLabelDelegate(Del_StartWsLabel);
                            this.Invoke(lblDel, new object[] { "WebScan Application started successfully!" });
                        }
                        else
                        {
                            startWsLabel.Text = "WebScan Application started successfully!";
                        }

                        logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- WebScan Application started successfully.");
                    }
                    else
                    {
                        if (startWsPictureBox.InvokeRequired)
                        {
                            pbDel = new StartWsPbImageDelegate(Del_StartWsPbImage);
                            this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                        }
                        else
                        {
                            startWsPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                        }
                        if (startWsLabel.InvokeRequired)
                        {
                            lblDel = new StartWsLabelDelegate(Del_StartWsLabel);
                            this.Invoke(lblDel, new object[] { "Error: WebScan Application failed to start." });
                        }
                        else
                        {
                            startWsLabel.Text = "Error: WebScan Application failed to start.";
                        }

                        logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- WebScan Application failed to start within the alloted timeframe.");
                    }
                }
            }
            catch (Exception ex)
            {
                if (startWsPictureBox.InvokeRequired)
                {
                    pbDel = new StartWsPbImageDelegate(Del_StartWsPbImage);
                    this.Invoke(pbDel, new object[] { rootDir + "\\img\\error.png" });
                }
                else
                {
                    startWsPictureBox.Image = Image.FromFile(rootDir + "\\img\\error.png");
                }
                if (startWsLabel.InvokeRequired)
                {
                    lblDel = new StartWsLabelDelegate(Del_StartWsLabel);
                    this.Invoke(lblDel, new object[] { ex.Message });
                }
                else
                {
                    startWsLabel.Text = ex.Message;
                }

                logWriter.WriteLine(DateTime.Now.ToLocalTime().ToString() + " -- StartWebScan Exception: " + ex.Message);
            }
            finally
            {
                if (okButton.InvokeRequired)
                {
                    btnDel = new SetOkButtonEnableDelegate(Del_SetOkButtonEnable);
                    this.Invoke(btnDel, new object[] { true });
                }
                else
                {
                    okButton.Enabled = true;
                }

                logWriter.WriteLine("****** End Starting WebScan ******");
                logWriter.WriteLine("");
            }
        }

        /// <summary>
        /// Merges the shipped XML file into the user's copy. Child elements of the root that exist
        /// only in the source are added, and elements whose names already exist keep their current
        /// content. The destination is then rewritten. Any exception returns false without logging,
        /// and CopyConfig combines the results.
        /// </summary>
        private bool UpdateXmlFile(string sourceXmlFile, string destXmlFile)
        {
            try
            {
                XmlDocument srcXmlDoc = new XmlDocument();
                // Clearing XmlResolver stops Load from fetching external resources, such as a DTD,
                // that a file refers to.
                srcXmlDoc.XmlResolver = null;
                srcXmlDoc.Load(sourceXmlFile);
                // The first top-level node of each document is treated as the root, and only its
                // direct children take part in the merge.
                XmlNode srcNode = srcXmlDoc.FirstChild;

                XmlDocument destXmlDoc = new XmlDocument();
                destXmlDoc.XmlResolver = null;
                destXmlDoc.Load(destXmlFile);
                XmlNode destNode = destXmlDoc.FirstChild;

                for (int i = 0; i < srcNode.ChildNodes.Count; i++)
                {
                    bool hasNode = false;
                    XmlNode tempSrcNode = srcNode.ChildNodes[i];
                    string tempName = tempSrcNode.Name;
                    string tempValue = tempSrcNode.InnerXml;

                    for (int j = 0; j < destNode.ChildNodes.Count; j++)
                    {
                        XmlNode tempDestNode = destNode.ChildNodes[j];
                        string tempDestName = tempDestNode.Name;

                        if (tempName == tempDestName)
                        {
                            hasNode = true;
                            break;
                        }
                    }
                    if (!hasNode)
                    {
                        // The element is created in the destination document with the source's
                        // inner XML. Example: source children a, b, c and destination children a,
                        // c. At i = 1, b is missing and is inserted before the destination's child
                        // at index 1, which is c, giving a, b, c.
                        XmlNode newNode = destXmlDoc.CreateNode("element", tempName, "");
                        newNode.InnerXml = tempValue;

                        // When i is past the end of the destination's children, ChildNodes[i] is
                        // null, and InsertBefore with a null reference appends the element at the
                        // end.
                        destNode.InsertBefore(newNode, destNode.ChildNodes[i]);
                    }
                }

                // Builds the new text from each child's name and inner XML, one tab-indented
                // element per line under root. This is the same layout that SetUpdateXml and
                // SetOriginPolicy produce.
                string xmlString = "<root>\r\n";
                destNode = destXmlDoc.FirstChild;

                for (int i = 0; i < destNode.ChildNodes.Count; i++)
                {
                    xmlString += "\t<" + destNode.ChildNodes[i].Name + ">" + destNode.ChildNodes[i].InnerXml + "</" + destNode.ChildNodes[i].Name + ">" + "\r\n";
                }
                xmlString += "</root>";

                // With append set to false the file is overwritten. The writer uses StreamWriter's
                // default UTF-8 encoding, and the text is written only after the merge has fully
                // succeeded.
                using (StreamWriter xmlWriter = new StreamWriter(destXmlFile, false))
                {
                    xmlWriter.Write(xmlString);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Works like UpdateXmlFile, but both files are DES-decrypted with the key and IV from Keys
        /// before the merge, and the result is encrypted again into destXmlFile. A wrong key or a
        /// damaged file makes decryption throw, and the method returns false.
        /// </summary>
        private bool UpdateEncryptXmlFile(string sourceXmlFile, string destXmlFile)
        {
            try
            {
                string srcXmlString;
                DESCryptoServiceProvider srcDesCrypt = new DESCryptoServiceProvider();
                srcDesCrypt.Key = Encoding.ASCII.GetBytes(Keys.GetKeyString());
                srcDesCrypt.IV = Encoding.ASCII.GetBytes(Keys.GetVectString());
                FileStream srcCryptFile = new FileStream(sourceXmlFile, FileMode.Open, FileAccess.Read);

                ICryptoTransform srcDesDecrypt = srcDesCrypt.CreateDecryptor();
                CryptoStream srcCRStream = new CryptoStream(srcCryptFile, srcDesDecrypt, CryptoStreamMode.Read);
                // StreamReader decodes the decrypted bytes as UTF-8 by default. The ASCII text
                // these methods write decodes to the same characters.
                srcXmlString = (new StreamReader(srcCRStream)).ReadToEnd();
                srcCRStream.Close();
                srcCryptFile.Close();

                XmlDocument srcXmlDoc = new XmlDocument();
                srcXmlDoc.XmlResolver = null;
                srcXmlDoc.LoadXml(srcXmlString);
                XmlNode srcNode = srcXmlDoc.FirstChild;

                string destXmlString;
                DESCryptoServiceProvider destDesCrypt = new DESCryptoServiceProvider();
                destDesCrypt.Key = Encoding.ASCII.GetBytes(Keys.GetKeyString());
                destDesCrypt.IV = Encoding.ASCII.GetBytes(Keys.GetVectString());
                // The destination is read in full and closed before it is reopened with
                // FileMode.Create further down. Create truncates the file, so it must not be
                // opened that way while it still has to be read.
                FileStream destCryptFile = new FileStream(destXmlFile, FileMode.Open, FileAccess.Read);

                ICryptoTransform destDesDecrypt = destDesCrypt.CreateDecryptor();
                CryptoStream destCRStream = new CryptoStream(destCryptFile, destDesDecrypt, CryptoStreamMode.Read);
                destXmlString = (new StreamReader(destCRStream)).ReadToEnd();
                destCRStream.Close();
                destCryptFile.Close();

                XmlDocument destXmlDoc = new XmlDocument();
                destXmlDoc.XmlResolver = null;
                destXmlDoc.LoadXml(destXmlString);
                XmlNode destNode = destXmlDoc.FirstChild;

                for (int i = 0; i < srcNode.ChildNodes.Count; i++)
                {
                    bool hasNode = false;
                    XmlNode tempSrcNode = srcNode.ChildNodes[i];
                    string tempName = tempSrcNode.Name;
                    string tempValue = tempSrcNode.InnerXml;

                    for (int j = 0; j < destNode.ChildNodes.Count; j++)
                    {
                        XmlNode tempDestNode = destNode.ChildNodes[j];
                        string tempDestName = tempDestNode.Name;

                        if (tempName == tempDestName)
                        {
                            hasNode = true;
                            break;
                        }
                    }
                    if (!hasNode)
                    {
                        XmlNode newNode = destXmlDoc.CreateNode("element", tempName, "");
                        newNode.InnerXml = tempValue;

                        // Inserted by the same rule as UpdateXmlFile: before the destination's
                        // child at the source index, or appended when that index is past the end.
                        destNode.InsertBefore(newNode, destNode.ChildNodes[i]);
                    }
                }

                string xmlString = "<root>\r\n";
                destNode = destXmlDoc.FirstChild;

                for (int i = 0; i < destNode.ChildNodes.Count; i++)
                {
                    xmlString += "\t<" + destNode.ChildNodes[i].Name + ">" + destNode.ChildNodes[i].InnerXml + "</" + destNode.ChildNodes[i].Name + ">" + "\r\n";
                }
                xmlString += "</root>";

                // The merged text is written in ASCII, as in SetUpdateXml, so any character
                // outside ASCII becomes '?' when the file is encrypted again.
                byte[] clearBytes = Encoding.ASCII.GetBytes(xmlString);

                FileStream cryptFile = new FileStream(destXmlFile, FileMode.Create, FileAccess.Write);

                DESCryptoServiceProvider desCrypt = new DESCryptoServiceProvider();
                desCrypt.Key = Encoding.ASCII.GetBytes(Keys.GetKeyString());
                desCrypt.IV = Encoding.ASCII.GetBytes(Keys.GetVectString());

                ICryptoTransform desEncrypt = desCrypt.CreateEncryptor();
                CryptoStream crStream = new CryptoStream(cryptFile, desEncrypt, CryptoStreamMode.Write);
                crStream.Write(clearBytes, 0, clearBytes.Length);
                crStream.Close();
                cryptFile.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Runs "netsh http show sslcert" and parses every binding in the output. It returns true
        /// only when a binding on port 58080 has a thumbprint missing from ThumbListClass's list. A
        /// binding on that port whose thumbprint is on the list is deleted through DeleteBinding
        /// instead. With no binding on the port the result is false.
        /// </summary>
        private bool IsBound()
        {
            bool returnVal = false;
            string sslArgs = @"/c netsh http show sslcert";

            Process cmdProcess = new Process();
            ProcessStartInfo cmdStartInfo = new ProcessStartInfo();
            cmdStartInfo.FileName = @"cmd.exe";
            cmdStartInfo.CreateNoWindow = true;
            cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmdStartInfo.Arguments = sslArgs;
            cmdStartInfo.RedirectStandardInput = true;
            cmdStartInfo.RedirectStandardOutput = true;
            cmdStartInfo.RedirectStandardError = true;
            cmdStartInfo.UseShellExecute = false;

            cmdProcess.StartInfo = cmdStartInfo;
            cmdProcess.Start();

            StringBuilder StdOutToFile = new StringBuilder();
            while (!cmdProcess.StandardOutput.EndOfStream)
            {
                StdOutToFile.Append(cmdProcess.StandardOutput.ReadToEnd());
            }
            string returnStr = StdOutToFile.ToString();
            cmdProcess.Dispose();

            List<CertBindStruct> certBindStructLst = new List<CertBindStruct>();

            // The output is split on CRLF, the line ending cmd writes, so each binding's lines can
            // be taken one by one.
            string[] returnArr = returnStr.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 0; i < returnArr.Length; i++)
            {
                if (returnArr[i].IndexOf("IP:port") > -1)
                {
                    CertBindStruct certStruct;

                    string tmpStr = returnArr[i].Substring(returnArr[i].IndexOf(": ") + 2);
                    certStruct.ipString = tmpStr.Split(':')[0].Trim();
                    certStruct.portString = tmpStr.Split(':')[1].Trim();
                    // The thumbprint is taken from the line right after the IP:port line, again
                    // from the text after its first ": ".
                    certStruct.thmbString = returnArr[i + 1].Substring(returnArr[i + 1].IndexOf(": ") + 2).Trim();

                    certBindStructLst.Add(certStruct);
                }
            }

            if (certBindStructLst.Count == 0)
            {
                returnVal = false;
            }
            else
            {
                // returnVal is set by each binding on port 58080 in turn, so it ends with the
                // result of the last such binding. A known thumbprint leaves false after deleting
                // that binding; an unknown one leaves true.
                for (int i = 0; i < certBindStructLst.Count; i++)
                {
                    if (certBindStructLst[i].portString == "58080")
                    {
                        bool isCorrectThumb = false;
                        // The thumbprint list is fetched again for each binding on the port.
                        // Thumbprints are compared in upper case, so the case of the netsh output
                        // does not matter.
                        ThumbListClass thmbListClass = new ThumbListClass();
                        List<string> thmbList = thmbListClass.GetThumbList();
                        for (int j = 0; j < thmbList.Count; j++)
                        {
                            if (certBindStructLst[i].thmbString.ToUpper() == thmbList[j].ToUpper())
                            {
                                // The deletion happens during the check. When IsBound returns,
                                // BindSslCerts can add its own binding on the port that was just
                                // freed.
                                DeleteBinding(certBindStructLst[i].ipString);
                                returnVal = false;
                                isCorrectThumb = true;
                                break;
                            }
                        }
                        if (!isCorrectThumb)
                        {
                            returnVal = true;
                        }
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Runs netsh.exe directly, without cmd, to remove the binding for the given address on
        /// port 58080. The output is read to the end and then discarded. Reading it makes the call
        /// wait until netsh closes its output, so the deletion is done before BindSslCerts adds a
        /// new binding. The result is never checked.
        /// </summary>
        private void DeleteBinding(string ipStr)
        {
            string sslArgs = @"http delete sslcert ipport=" + ipStr + @":58080";

            Process cmdProcess = new Process();
            ProcessStartInfo cmdStartInfo = new ProcessStartInfo();
            cmdStartInfo.FileName = @"netsh.exe";
            cmdStartInfo.CreateNoWindow = true;
            cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmdStartInfo.Arguments = sslArgs;
            cmdStartInfo.RedirectStandardInput = true;
            cmdStartInfo.RedirectStandardOutput = true;
            cmdStartInfo.RedirectStandardError = true;
            cmdStartInfo.UseShellExecute = false;

            cmdProcess.StartInfo = cmdStartInfo;
            cmdProcess.Start();

            StringBuilder StdOutToFile = new StringBuilder();
            while (!cmdProcess.StandardOutput.EndOfStream)
            {
                StdOutToFile.Append(cmdProcess.StandardOutput.ReadToEnd());
            }
            cmdProcess.Dispose();
        }
    }
}
