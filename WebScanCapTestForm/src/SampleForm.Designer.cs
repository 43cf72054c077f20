namespace WebScanCap_TestForm
{
    partial class SampleForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleForm));
            this.settingsGroupBox = new System.Windows.Forms.GroupBox();
            this.networkUrlLabel = new System.Windows.Forms.Label();
            this.networkUrlTextBox = new System.Windows.Forms.TextBox();
            this.frankLabel = new System.Windows.Forms.Label();
            this.frankCheckBox = new System.Windows.Forms.CheckBox();
            this.zeroFillLabel = new System.Windows.Forms.Label();
            this.zeroFillTextBox = new System.Windows.Forms.TextBox();
            this.seqIncLabel = new System.Windows.Forms.Label();
            this.seqIncTextBox = new System.Windows.Forms.TextBox();
            this.seqStartLabel = new System.Windows.Forms.Label();
            this.seqStartTextBox = new System.Windows.Forms.TextBox();
            this.endorseOffsetLabel = new System.Windows.Forms.Label();
            this.endorseOffsetTextBox = new System.Windows.Forms.TextBox();
            this.endorseTxtLabel = new System.Windows.Forms.Label();
            this.endorseTxtTextBox = new System.Windows.Forms.TextBox();
            this.scannerTypeLabel = new System.Windows.Forms.Label();
            this.scannerTypeComboBox = new System.Windows.Forms.ComboBox();
            this.scanStatusGroupBox = new System.Windows.Forms.GroupBox();
            this.statLabel1 = new System.Windows.Forms.Label();
            this.statLabel2 = new System.Windows.Forms.Label();
            this.scanInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.scanItemsGroupBox = new System.Windows.Forms.GroupBox();
            this.scanItemLabel = new System.Windows.Forms.Label();
            this.scanItemComboBox = new System.Windows.Forms.ComboBox();
            this.micrLabel = new System.Windows.Forms.Label();
            this.seqNumLabel = new System.Windows.Forms.Label();
            this.startStopButton = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.scannerMakeLabel = new System.Windows.Forms.Label();
            this.scannerOsLabel = new System.Windows.Forms.Label();
            this.scannerModelLabel = new System.Windows.Forms.Label();
            this.scannerReleaseLabel = new System.Windows.Forms.Label();
            this.scannerApiLabel = new System.Windows.Forms.Label();
            this.scannerSnLabel = new System.Windows.Forms.Label();
            this.settingsGroupBox.SuspendLayout();
            this.scanStatusGroupBox.SuspendLayout();
            this.scanInfoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.scanItemsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsGroupBox
            // 
            this.settingsGroupBox.Controls.Add(this.networkUrlLabel);
            this.settingsGroupBox.Controls.Add(this.networkUrlTextBox);
            this.settingsGroupBox.Controls.Add(this.frankLabel);
            this.settingsGroupBox.Controls.Add(this.frankCheckBox);
            this.settingsGroupBox.Controls.Add(this.zeroFillLabel);
            this.settingsGroupBox.Controls.Add(this.zeroFillTextBox);
            this.settingsGroupBox.Controls.Add(this.seqIncLabel);
            this.settingsGroupBox.Controls.Add(this.seqIncTextBox);
            this.settingsGroupBox.Controls.Add(this.seqStartLabel);
            this.settingsGroupBox.Controls.Add(this.seqStartTextBox);
            this.settingsGroupBox.Controls.Add(this.endorseOffsetLabel);
            this.settingsGroupBox.Controls.Add(this.endorseOffsetTextBox);
            this.settingsGroupBox.Controls.Add(this.endorseTxtLabel);
            this.settingsGroupBox.Controls.Add(this.endorseTxtTextBox);
            this.settingsGroupBox.Controls.Add(this.scannerTypeLabel);
            this.settingsGroupBox.Controls.Add(this.scannerTypeComboBox);
            this.settingsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.settingsGroupBox.Name = "settingsGroupBox";
            this.settingsGroupBox.Size = new System.Drawing.Size(432, 254);
            this.settingsGroupBox.TabIndex = 0;
            this.settingsGroupBox.TabStop = false;
            this.settingsGroupBox.Text = "Settings";
            // 
            // networkUrlLabel
            // 
            this.networkUrlLabel.AutoSize = true;
            this.networkUrlLabel.Location = new System.Drawing.Point(36, 220);
            this.networkUrlLabel.Name = "networkUrlLabel";
            this.networkUrlLabel.Size = new System.Drawing.Size(131, 17);
            this.networkUrlLabel.TabIndex = 15;
            this.networkUrlLabel.Text = "Network Scan URL:";
            // 
            // networkUrlTextBox
            // 
            this.networkUrlTextBox.Location = new System.Drawing.Point(173, 217);
            this.networkUrlTextBox.Name = "networkUrlTextBox";
            this.networkUrlTextBox.Size = new System.Drawing.Size(241, 22);
            this.networkUrlTextBox.TabIndex = 14;
            this.networkUrlTextBox.Text = "http://localhost:8080";
            // 
            // frankLabel
            // 
            this.frankLabel.AutoSize = true;
            this.frankLabel.Location = new System.Drawing.Point(100, 107);
            this.frankLabel.Name = "frankLabel";
            this.frankLabel.Size = new System.Drawing.Size(67, 17);
            this.frankLabel.TabIndex = 13;
            this.frankLabel.Text = "Franking:";
            // 
            // frankCheckBox
            // 
            this.frankCheckBox.AutoSize = true;
            this.frankCheckBox.Location = new System.Drawing.Point(173, 106);
            this.frankCheckBox.Name = "frankCheckBox";
            this.frankCheckBox.Size = new System.Drawing.Size(82, 21);
            this.frankCheckBox.TabIndex = 12;
            this.frankCheckBox.Text = "Enabled";
            this.frankCheckBox.UseVisualStyleBackColor = true;
            // 
            // zeroFillLabel
            // 
            this.zeroFillLabel.AutoSize = true;
            this.zeroFillLabel.Location = new System.Drawing.Point(56, 192);
            this.zeroFillLabel.Name = "zeroFillLabel";
            this.zeroFillLabel.Size = new System.Drawing.Size(111, 17);
            this.zeroFillLabel.TabIndex = 11;
            this.zeroFillLabel.Text = "Zero Fill Length:";
            // 
            // zeroFillTextBox
            // 
            this.zeroFillTextBox.Location = new System.Drawing.Point(173, 189);
            this.zeroFillTextBox.Name = "zeroFillTextBox";
            this.zeroFillTextBox.Size = new System.Drawing.Size(41, 22);
            this.zeroFillTextBox.TabIndex = 10;
            this.zeroFillTextBox.Text = "0";
            // 
            // seqIncLabel
            // 
            this.seqIncLabel.AutoSize = true;
            this.seqIncLabel.Location = new System.Drawing.Point(25, 164);
            this.seqIncLabel.Name = "seqIncLabel";
            this.seqIncLabel.Size = new System.Drawing.Size(142, 17);
            this.seqIncLabel.TabIndex = 9;
            this.seqIncLabel.Text = "Sequence Increment:";
            // 
            // seqIncTextBox
            // 
            this.seqIncTextBox.Location = new System.Drawing.Point(173, 161);
            this.seqIncTextBox.Name = "seqIncTextBox";
            this.seqIncTextBox.Size = new System.Drawing.Size(41, 22);
            this.seqIncTextBox.TabIndex = 8;
            this.seqIncTextBox.Text = "1";
            // 
            // seqStartLabel
            // 
            this.seqStartLabel.AutoSize = true;
            this.seqStartLabel.Location = new System.Drawing.Point(57, 136);
            this.seqStartLabel.Name = "seqStartLabel";
            this.seqStartLabel.Size = new System.Drawing.Size(110, 17);
            this.seqStartLabel.TabIndex = 7;
            this.seqStartLabel.Text = "Sequence Start:";
            // 
            // seqStartTextBox
            // 
            this.seqStartTextBox.Location = new System.Drawing.Point(173, 133);
            this.seqStartTextBox.Name = "seqStartTextBox";
            this.seqStartTextBox.Size = new System.Drawing.Size(111, 22);
            this.seqStartTextBox.TabIndex = 6;
            this.seqStartTextBox.Text = "12345";
            // 
            // endorseOffsetLabel
            // 
            this.endorseOffsetLabel.AutoSize = true;
            this.endorseOffsetLabel.Location = new System.Drawing.Point(29, 81);
            this.endorseOffsetLabel.Name = "endorseOffsetLabel";
            this.endorseOffsetLabel.Size = new System.Drawing.Size(138, 17);
            this.endorseOffsetLabel.TabIndex = 5;
            this.endorseOffsetLabel.Text = "Endorsement Offset:";
            // 
            // endorseOffsetTextBox
            // 
            this.endorseOffsetTextBox.Location = new System.Drawing.Point(173, 78);
            this.endorseOffsetTextBox.Name = "endorseOffsetTextBox";
            this.endorseOffsetTextBox.Size = new System.Drawing.Size(41, 22);
            this.endorseOffsetTextBox.TabIndex = 4;
            this.endorseOffsetTextBox.Text = "0";
            // 
            // endorseTxtLabel
            // 
            this.endorseTxtLabel.AutoSize = true;
            this.endorseTxtLabel.Location = new System.Drawing.Point(40, 53);
            this.endorseTxtLabel.Name = "endorseTxtLabel";
            this.endorseTxtLabel.Size = new System.Drawing.Size(127, 17);
            this.endorseTxtLabel.TabIndex = 3;
            this.endorseTxtLabel.Text = "Endorsement Text:";
            // 
            // endorseTxtTextBox
            // 
            this.endorseTxtTextBox.Location = new System.Drawing.Point(173, 50);
            this.endorseTxtTextBox.Name = "endorseTxtTextBox";
            this.endorseTxtTextBox.Size = new System.Drawing.Size(241, 22);
            this.endorseTxtTextBox.TabIndex = 2;
            this.endorseTxtTextBox.Text = "Sample Text - <C>";
            // 
            // scannerTypeLabel
            // 
            this.scannerTypeLabel.AutoSize = true;
            this.scannerTypeLabel.Location = new System.Drawing.Point(66, 23);
            this.scannerTypeLabel.Name = "scannerTypeLabel";
            this.scannerTypeLabel.Size = new System.Drawing.Size(101, 17);
            this.scannerTypeLabel.TabIndex = 1;
            this.scannerTypeLabel.Text = "Scanner Type:";
            // 
            // scannerTypeComboBox
            // 
            this.scannerTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scannerTypeComboBox.FormattingEnabled = true;
            this.scannerTypeComboBox.Items.AddRange(new object[] {
            "== CHOOSE SCANNER ==",
            "Panini VisionX",
            "Digital Check TellerScan",
            "Canon CR-135 & CR-190",
            "Canon CR-180",
            "Canon CR-50 & CR-80",
            "Burroughs SmartSource",
            "Panini I:Deal",
            "Epson S2000/S9000",
            "Canon CR-25 & CR-55",
            "Epson TM-S1000",
            "Canon CR-120 & CR-150",
            "RDM",
            "TWAIN UI",
            "TWAIN DLM",
            "TWAIN FXD",
            "Native Import",
            "Panini Network"});
            this.scannerTypeComboBox.Location = new System.Drawing.Point(173, 20);
            this.scannerTypeComboBox.Name = "scannerTypeComboBox";
            this.scannerTypeComboBox.Size = new System.Drawing.Size(193, 24);
            this.scannerTypeComboBox.TabIndex = 0;
            // 
            // scanStatusGroupBox
            // 
            this.scanStatusGroupBox.Controls.Add(this.statLabel1);
            this.scanStatusGroupBox.Controls.Add(this.statLabel2);
            this.scanStatusGroupBox.Location = new System.Drawing.Point(450, 12);
            this.scanStatusGroupBox.Name = "scanStatusGroupBox";
            this.scanStatusGroupBox.Size = new System.Drawing.Size(320, 81);
            this.scanStatusGroupBox.TabIndex = 1;
            this.scanStatusGroupBox.TabStop = false;
            this.scanStatusGroupBox.Text = "Scanner Status";
            // 
            // statLabel1
            // 
            this.statLabel1.AutoSize = true;
            this.statLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statLabel1.Location = new System.Drawing.Point(36, 38);
            this.statLabel1.Name = "statLabel1";
            this.statLabel1.Size = new System.Drawing.Size(59, 17);
            this.statLabel1.TabIndex = 0;
            this.statLabel1.Text = "Status:";
            // 
            // statLabel2
            // 
            this.statLabel2.AutoSize = true;
            this.statLabel2.Location = new System.Drawing.Point(101, 38);
            this.statLabel2.Name = "statLabel2";
            this.statLabel2.Size = new System.Drawing.Size(102, 17);
            this.statLabel2.TabIndex = 1;
            this.statLabel2.Text = "Not Connected";
            // 
            // scanInfoGroupBox
            // 
            this.scanInfoGroupBox.Controls.Add(this.scannerMakeLabel);
            this.scanInfoGroupBox.Controls.Add(this.scannerOsLabel);
            this.scanInfoGroupBox.Controls.Add(this.scannerModelLabel);
            this.scanInfoGroupBox.Controls.Add(this.scannerReleaseLabel);
            this.scanInfoGroupBox.Controls.Add(this.scannerApiLabel);
            this.scanInfoGroupBox.Controls.Add(this.scannerSnLabel);
            this.scanInfoGroupBox.Location = new System.Drawing.Point(450, 99);
            this.scanInfoGroupBox.Name = "scanInfoGroupBox";
            this.scanInfoGroupBox.Size = new System.Drawing.Size(320, 167);
            this.scanInfoGroupBox.TabIndex = 57;
            this.scanInfoGroupBox.TabStop = false;
            this.scanInfoGroupBox.Text = "Scanner Info:";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBox2.Location = new System.Drawing.Point(394, 385);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(376, 156);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 59;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBox1.Location = new System.Drawing.Point(12, 385);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(376, 156);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 58;
            this.pictureBox1.TabStop = false;
            // 
            // scanItemsGroupBox
            // 
            this.scanItemsGroupBox.Controls.Add(this.scanItemLabel);
            this.scanItemsGroupBox.Controls.Add(this.scanItemComboBox);
            this.scanItemsGroupBox.Controls.Add(this.micrLabel);
            this.scanItemsGroupBox.Controls.Add(this.seqNumLabel);
            this.scanItemsGroupBox.Location = new System.Drawing.Point(330, 272);
            this.scanItemsGroupBox.Name = "scanItemsGroupBox";
            this.scanItemsGroupBox.Size = new System.Drawing.Size(440, 107);
            this.scanItemsGroupBox.TabIndex = 60;
            this.scanItemsGroupBox.TabStop = false;
            this.scanItemsGroupBox.Text = "Scan Items";
            // 
            // scanItemLabel
            // 
            this.scanItemLabel.AutoSize = true;
            this.scanItemLabel.Location = new System.Drawing.Point(6, 27);
            this.scanItemLabel.Name = "scanItemLabel";
            this.scanItemLabel.Size = new System.Drawing.Size(101, 17);
            this.scanItemLabel.TabIndex = 37;
            this.scanItemLabel.Text = "Select an Item:";
            // 
            // scanItemComboBox
            // 
            this.scanItemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scanItemComboBox.FormattingEnabled = true;
            this.scanItemComboBox.Location = new System.Drawing.Point(113, 24);
            this.scanItemComboBox.Name = "scanItemComboBox";
            this.scanItemComboBox.Size = new System.Drawing.Size(121, 24);
            this.scanItemComboBox.TabIndex = 36;
            this.scanItemComboBox.SelectedIndexChanged += new System.EventHandler(this.scanItemComboBox_SelectedIndexChanged);
            // 
            // micrLabel
            // 
            this.micrLabel.AutoSize = true;
            this.micrLabel.Location = new System.Drawing.Point(118, 55);
            this.micrLabel.Name = "micrLabel";
            this.micrLabel.Size = new System.Drawing.Size(49, 17);
            this.micrLabel.TabIndex = 34;
            this.micrLabel.Text = "MICR: ";
            // 
            // seqNumLabel
            // 
            this.seqNumLabel.AutoSize = true;
            this.seqNumLabel.Location = new System.Drawing.Point(75, 78);
            this.seqNumLabel.Name = "seqNumLabel";
            this.seqNumLabel.Size = new System.Drawing.Size(92, 17);
            this.seqNumLabel.TabIndex = 35;
            this.seqNumLabel.Text = "Sequence #: ";
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.LawnGreen;
            this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startStopButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.startStopButton.Location = new System.Drawing.Point(85, 303);
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Size = new System.Drawing.Size(160, 41);
            this.startStopButton.TabIndex = 61;
            this.startStopButton.Text = "Start Scan";
            this.startStopButton.UseVisualStyleBackColor = false;
            this.startStopButton.Click += new System.EventHandler(this.startStopButton_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // scannerMakeLabel
            // 
            this.scannerMakeLabel.AutoSize = true;
            this.scannerMakeLabel.Location = new System.Drawing.Point(62, 26);
            this.scannerMakeLabel.Name = "scannerMakeLabel";
            this.scannerMakeLabel.Size = new System.Drawing.Size(50, 17);
            this.scannerMakeLabel.TabIndex = 69;
            this.scannerMakeLabel.Text = "Make: ";
            // 
            // scannerOsLabel
            // 
            this.scannerOsLabel.AutoSize = true;
            this.scannerOsLabel.Location = new System.Drawing.Point(76, 111);
            this.scannerOsLabel.Name = "scannerOsLabel";
            this.scannerOsLabel.Size = new System.Drawing.Size(36, 17);
            this.scannerOsLabel.TabIndex = 74;
            this.scannerOsLabel.Text = "OS: ";
            // 
            // scannerModelLabel
            // 
            this.scannerModelLabel.AutoSize = true;
            this.scannerModelLabel.Location = new System.Drawing.Point(58, 43);
            this.scannerModelLabel.Name = "scannerModelLabel";
            this.scannerModelLabel.Size = new System.Drawing.Size(54, 17);
            this.scannerModelLabel.TabIndex = 70;
            this.scannerModelLabel.Text = "Model: ";
            // 
            // scannerReleaseLabel
            // 
            this.scannerReleaseLabel.AutoSize = true;
            this.scannerReleaseLabel.Location = new System.Drawing.Point(44, 94);
            this.scannerReleaseLabel.Name = "scannerReleaseLabel";
            this.scannerReleaseLabel.Size = new System.Drawing.Size(68, 17);
            this.scannerReleaseLabel.TabIndex = 73;
            this.scannerReleaseLabel.Text = "Release: ";
            // 
            // scannerApiLabel
            // 
            this.scannerApiLabel.AutoSize = true;
            this.scannerApiLabel.Location = new System.Drawing.Point(49, 77);
            this.scannerApiLabel.Name = "scannerApiLabel";
            this.scannerApiLabel.Size = new System.Drawing.Size(63, 17);
            this.scannerApiLabel.TabIndex = 72;
            this.scannerApiLabel.Text = "API Ver: ";
            // 
            // scannerSnLabel
            // 
            this.scannerSnLabel.AutoSize = true;
            this.scannerSnLabel.Location = new System.Drawing.Point(6, 60);
            this.scannerSnLabel.Name = "scannerSnLabel";
            this.scannerSnLabel.Size = new System.Drawing.Size(106, 17);
            this.scannerSnLabel.TabIndex = 71;
            this.scannerSnLabel.Text = "Serial Number: ";
            // 
            // SampleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 553);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.scanItemsGroupBox);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.scanInfoGroupBox);
            this.Controls.Add(this.scanStatusGroupBox);
            this.Controls.Add(this.settingsGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SampleForm";
            this.Text = "WebScan Capture Scanner Test";
            this.Load += new System.EventHandler(this.SampleForm_Load);
            this.settingsGroupBox.ResumeLayout(false);
            this.settingsGroupBox.PerformLayout();
            this.scanStatusGroupBox.ResumeLayout(false);
            this.scanStatusGroupBox.PerformLayout();
            this.scanInfoGroupBox.ResumeLayout(false);
            this.scanInfoGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.scanItemsGroupBox.ResumeLayout(false);
            this.scanItemsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox settingsGroupBox;
        private System.Windows.Forms.Label endorseOffsetLabel;
        private System.Windows.Forms.TextBox endorseOffsetTextBox;
        private System.Windows.Forms.Label endorseTxtLabel;
        private System.Windows.Forms.TextBox endorseTxtTextBox;
        private System.Windows.Forms.Label scannerTypeLabel;
        private System.Windows.Forms.ComboBox scannerTypeComboBox;
        private System.Windows.Forms.Label networkUrlLabel;
        private System.Windows.Forms.TextBox networkUrlTextBox;
        private System.Windows.Forms.Label frankLabel;
        private System.Windows.Forms.CheckBox frankCheckBox;
        private System.Windows.Forms.Label zeroFillLabel;
        private System.Windows.Forms.TextBox zeroFillTextBox;
        private System.Windows.Forms.Label seqIncLabel;
        private System.Windows.Forms.TextBox seqIncTextBox;
        private System.Windows.Forms.Label seqStartLabel;
        private System.Windows.Forms.TextBox seqStartTextBox;
        private System.Windows.Forms.GroupBox scanStatusGroupBox;
        private System.Windows.Forms.Label statLabel1;
        private System.Windows.Forms.Label statLabel2;
        private System.Windows.Forms.GroupBox scanInfoGroupBox;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox scanItemsGroupBox;
        private System.Windows.Forms.Label scanItemLabel;
        private System.Windows.Forms.ComboBox scanItemComboBox;
        private System.Windows.Forms.Label micrLabel;
        private System.Windows.Forms.Label seqNumLabel;
        private System.Windows.Forms.Button startStopButton;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label scannerMakeLabel;
        private System.Windows.Forms.Label scannerOsLabel;
        private System.Windows.Forms.Label scannerModelLabel;
        private System.Windows.Forms.Label scannerReleaseLabel;
        private System.Windows.Forms.Label scannerApiLabel;
        private System.Windows.Forms.Label scannerSnLabel;
    }
}
