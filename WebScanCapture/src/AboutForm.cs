using System;
using System.Drawing;
using System.Windows.Forms;

namespace WebScanCapture
{
    /// <summary>
    /// The tray's About window: the product name and the version string WebScanCS passes in.
    /// </summary>
    public class AboutForm : Form
    {
        private Label productLabel;
        private Label versionLabel;
        private Button okButton;

        /// <summary>
        /// The caller passes the version text already formatted; it is shown after "Version "
        /// unchanged.
        /// </summary>
        public AboutForm(string versionNum)
        {
            InitializeComponent();
            versionLabel.Text = "Version " + versionNum;
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            try
            {
                // If the icon file is missing or unreadable, the form still opens with its default
                // icon.
                Icon = new Icon(WebScanCS.discLogoPath);
            }
            catch (Exception ex)
            {

            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.AutoSize = true;
            this.productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.productLabel.Location = new System.Drawing.Point(20, 20);
            this.productLabel.Name = "productLabel";
            this.productLabel.Text = "WebScan";
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(22, 55);
            this.versionLabel.Name = "versionLabel";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(180, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 28);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(275, 135);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About WebScan";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
