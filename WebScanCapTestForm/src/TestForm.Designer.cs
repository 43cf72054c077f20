namespace WebScanCap_TestForm
{
    partial class TestForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.errorsListBox = new System.Windows.Forms.ListBox();
            this.errorsLabel = new System.Windows.Forms.Label();
            this.scannedItemsGroupBox = new System.Windows.Forms.GroupBox();
            this.micrLabel = new System.Windows.Forms.Label();
            this.seqNumLabel = new System.Windows.Forms.Label();
            this.scannedItemLabel = new System.Windows.Forms.Label();
            this.scannedItemComboBox = new System.Windows.Forms.ComboBox();
            this.scannerSnLabel = new System.Windows.Forms.Label();
            this.scannerMakeLabel = new System.Windows.Forms.Label();
            this.scannerModelLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.scannerComboBox = new System.Windows.Forms.ComboBox();
            this.feedStatusLabel = new System.Windows.Forms.Label();
            this.scanInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.getScanInfoButton = new System.Windows.Forms.Button();
            this.initStatLabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.shutdownScanButton = new System.Windows.Forms.Button();
            this.stopScanButton = new System.Windows.Forms.Button();
            this.startScanButton = new System.Windows.Forms.Button();
            this.initButton = new System.Windows.Forms.Button();
            this.scannerApiLabel = new System.Windows.Forms.Label();
            this.scannerReleaseLabel = new System.Windows.Forms.Label();
            this.scannerOsLabel = new System.Windows.Forms.Label();
            this.scanInfoPanel = new System.Windows.Forms.Panel();
            this.scannedItemsGroupBox.SuspendLayout();
            this.scanInfoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.scanInfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorsListBox
            // 
            this.errorsListBox.FormattingEnabled = true;
            this.errorsListBox.HorizontalScrollbar = true;
            this.errorsListBox.ItemHeight = 16;
            this.errorsListBox.Location = new System.Drawing.Point(406, 243);
            this.errorsListBox.Name = "errorsListBox";
            this.errorsListBox.Size = new System.Drawing.Size(364, 292);
            this.errorsListBox.TabIndex = 62;
            // 
            // errorsLabel
            // 
            this.errorsLabel.AutoSize = true;
            this.errorsLabel.Location = new System.Drawing.Point(403, 223);
            this.errorsLabel.Name = "errorsLabel";
            this.errorsLabel.Size = new System.Drawing.Size(51, 17);
            this.errorsLabel.TabIndex = 61;
            this.errorsLabel.Text = "Errors:";
            // 
            // scannedItemsGroupBox
            // 
            this.scannedItemsGroupBox.Controls.Add(this.micrLabel);
            this.scannedItemsGroupBox.Controls.Add(this.seqNumLabel);
            this.scannedItemsGroupBox.Controls.Add(this.scannedItemLabel);
            this.scannedItemsGroupBox.Controls.Add(this.scannedItemComboBox);
            this.scannedItemsGroupBox.Location = new System.Drawing.Point(188, 68);
            this.scannedItemsGroupBox.Name = "scannedItemsGroupBox";
            this.scannedItemsGroupBox.Size = new System.Drawing.Size(289, 143);
            this.scannedItemsGroupBox.TabIndex = 60;
            this.scannedItemsGroupBox.TabStop = false;
            this.scannedItemsGroupBox.Text = "Scanned Items:";
            // 
            // micrLabel
            // 
            this.micrLabel.AutoSize = true;
            this.micrLabel.Location = new System.Drawing.Point(10, 93);
            this.micrLabel.Name = "micrLabel";
            this.micrLabel.Size = new System.Drawing.Size(49, 17);
            this.micrLabel.TabIndex = 32;
            this.micrLabel.Text = "MICR: ";
            // 
            // seqNumLabel
            // 
            this.seqNumLabel.AutoSize = true;
            this.seqNumLabel.Location = new System.Drawing.Point(6, 116);
            this.seqNumLabel.Name = "seqNumLabel";
            this.seqNumLabel.Size = new System.Drawing.Size(53, 17);
            this.seqNumLabel.TabIndex = 33;
            this.seqNumLabel.Text = "Seq #: ";
            // 
            // scannedItemLabel
            // 
            this.scannedItemLabel.AutoSize = true;
            this.scannedItemLabel.Location = new System.Drawing.Point(29, 29);
            this.scannedItemLabel.Name = "scannedItemLabel";
            this.scannedItemLabel.Size = new System.Drawing.Size(128, 17);
            this.scannedItemLabel.TabIndex = 31;
            this.scannedItemLabel.Text = "Scan Item Number:";
            // 
            // scannedItemComboBox
            // 
            this.scannedItemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scannedItemComboBox.FormattingEnabled = true;
            this.scannedItemComboBox.Location = new System.Drawing.Point(32, 49);
            this.scannedItemComboBox.Name = "scannedItemComboBox";
            this.scannedItemComboBox.Size = new System.Drawing.Size(208, 24);
            this.scannedItemComboBox.TabIndex = 30;
            this.scannedItemComboBox.SelectedIndexChanged += new System.EventHandler(this.scannedItemComboBox_SelectedIndexChanged);
            // 
            // scannerSnLabel
            // 
            this.scannerSnLabel.AutoSize = true;
            this.scannerSnLabel.Location = new System.Drawing.Point(3, 38);
            this.scannerSnLabel.Name = "scannerSnLabel";
            this.scannerSnLabel.Size = new System.Drawing.Size(106, 17);
            this.scannerSnLabel.TabIndex = 2;
            this.scannerSnLabel.Text = "Serial Number: ";
            // 
            // scannerMakeLabel
            // 
            this.scannerMakeLabel.AutoSize = true;
            this.scannerMakeLabel.Location = new System.Drawing.Point(59, 4);
            this.scannerMakeLabel.Name = "scannerMakeLabel";
            this.scannerMakeLabel.Size = new System.Drawing.Size(50, 17);
            this.scannerMakeLabel.TabIndex = 0;
            this.scannerMakeLabel.Text = "Make: ";
            // 
            // scannerModelLabel
            // 
            this.scannerModelLabel.AutoSize = true;
            this.scannerModelLabel.Location = new System.Drawing.Point(55, 21);
            this.scannerModelLabel.Name = "scannerModelLabel";
            this.scannerModelLabel.Size = new System.Drawing.Size(54, 17);
            this.scannerModelLabel.TabIndex = 1;
            this.scannerModelLabel.Text = "Model: ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 17);
            this.label2.TabIndex = 59;
            this.label2.Text = "&Scanner:";
            // 
            // scannerComboBox
            // 
            this.scannerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scannerComboBox.FormattingEnabled = true;
            this.scannerComboBox.Items.AddRange(new object[] {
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
            "Epson TM-S1000"});
            this.scannerComboBox.Location = new System.Drawing.Point(15, 29);
            this.scannerComboBox.Name = "scannerComboBox";
            this.scannerComboBox.Size = new System.Drawing.Size(208, 24);
            this.scannerComboBox.TabIndex = 58;
            // 
            // feedStatusLabel
            // 
            this.feedStatusLabel.AutoSize = true;
            this.feedStatusLabel.Location = new System.Drawing.Point(455, 32);
            this.feedStatusLabel.Name = "feedStatusLabel";
            this.feedStatusLabel.Size = new System.Drawing.Size(205, 17);
            this.feedStatusLabel.TabIndex = 57;
            this.feedStatusLabel.Text = "Feeding Status: NOT FEEDING";
            // 
            // scanInfoGroupBox
            // 
            this.scanInfoGroupBox.Controls.Add(this.scanInfoPanel);
            this.scanInfoGroupBox.Location = new System.Drawing.Point(495, 68);
            this.scanInfoGroupBox.Name = "scanInfoGroupBox";
            this.scanInfoGroupBox.Size = new System.Drawing.Size(275, 158);
            this.scanInfoGroupBox.TabIndex = 56;
            this.scanInfoGroupBox.TabStop = false;
            this.scanInfoGroupBox.Text = "Scanner Info:";
            // 
            // getScanInfoButton
            // 
            this.getScanInfoButton.Location = new System.Drawing.Point(36, 97);
            this.getScanInfoButton.Name = "getScanInfoButton";
            this.getScanInfoButton.Size = new System.Drawing.Size(146, 23);
            this.getScanInfoButton.TabIndex = 49;
            this.getScanInfoButton.Text = "Get Scanner Info";
            this.getScanInfoButton.UseVisualStyleBackColor = true;
            this.getScanInfoButton.Click += new System.EventHandler(this.getScanInfoButton_Click);
            // 
            // initStatLabel
            // 
            this.initStatLabel.AutoSize = true;
            this.initStatLabel.Location = new System.Drawing.Point(455, 9);
            this.initStatLabel.Name = "initStatLabel";
            this.initStatLabel.Size = new System.Drawing.Size(220, 17);
            this.initStatLabel.TabIndex = 55;
            this.initStatLabel.Text = "Initialize Status: NOT INITIALIZED";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBox2.Location = new System.Drawing.Point(12, 385);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(376, 156);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 54;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBox1.Location = new System.Drawing.Point(12, 223);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(376, 156);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 53;
            this.pictureBox1.TabStop = false;
            // 
            // shutdownScanButton
            // 
            this.shutdownScanButton.Location = new System.Drawing.Point(36, 184);
            this.shutdownScanButton.Name = "shutdownScanButton";
            this.shutdownScanButton.Size = new System.Drawing.Size(146, 23);
            this.shutdownScanButton.TabIndex = 52;
            this.shutdownScanButton.Text = "Shutdown Scanner";
            this.shutdownScanButton.UseVisualStyleBackColor = true;
            this.shutdownScanButton.Click += new System.EventHandler(this.shutdownScanButton_Click);
            // 
            // stopScanButton
            // 
            this.stopScanButton.Location = new System.Drawing.Point(36, 155);
            this.stopScanButton.Name = "stopScanButton";
            this.stopScanButton.Size = new System.Drawing.Size(146, 23);
            this.stopScanButton.TabIndex = 51;
            this.stopScanButton.Text = "Stop Scan";
            this.stopScanButton.UseVisualStyleBackColor = true;
            this.stopScanButton.Click += new System.EventHandler(this.stopScanButton_Click);
            // 
            // startScanButton
            // 
            this.startScanButton.Location = new System.Drawing.Point(36, 126);
            this.startScanButton.Name = "startScanButton";
            this.startScanButton.Size = new System.Drawing.Size(146, 23);
            this.startScanButton.TabIndex = 50;
            this.startScanButton.Text = "Start Scan";
            this.startScanButton.UseVisualStyleBackColor = true;
            this.startScanButton.Click += new System.EventHandler(this.startScanButton_Click);
            // 
            // initButton
            // 
            this.initButton.Location = new System.Drawing.Point(36, 68);
            this.initButton.Name = "initButton";
            this.initButton.Size = new System.Drawing.Size(146, 23);
            this.initButton.TabIndex = 48;
            this.initButton.Text = "Initialize Scanner";
            this.initButton.UseVisualStyleBackColor = true;
            this.initButton.Click += new System.EventHandler(this.initButton_Click);
            // 
            // scannerApiLabel
            // 
            this.scannerApiLabel.AutoSize = true;
            this.scannerApiLabel.Location = new System.Drawing.Point(46, 55);
            this.scannerApiLabel.Name = "scannerApiLabel";
            this.scannerApiLabel.Size = new System.Drawing.Size(63, 17);
            this.scannerApiLabel.TabIndex = 66;
            this.scannerApiLabel.Text = "API Ver: ";
            // 
            // scannerReleaseLabel
            // 
            this.scannerReleaseLabel.AutoSize = true;
            this.scannerReleaseLabel.Location = new System.Drawing.Point(41, 72);
            this.scannerReleaseLabel.Name = "scannerReleaseLabel";
            this.scannerReleaseLabel.Size = new System.Drawing.Size(68, 17);
            this.scannerReleaseLabel.TabIndex = 67;
            this.scannerReleaseLabel.Text = "Release: ";
            // 
            // scannerOsLabel
            // 
            this.scannerOsLabel.AutoSize = true;
            this.scannerOsLabel.Location = new System.Drawing.Point(73, 89);
            this.scannerOsLabel.Name = "scannerOsLabel";
            this.scannerOsLabel.Size = new System.Drawing.Size(36, 17);
            this.scannerOsLabel.TabIndex = 68;
            this.scannerOsLabel.Text = "OS: ";
            // 
            // scanInfoPanel
            // 
            this.scanInfoPanel.AutoScroll = true;
            this.scanInfoPanel.Controls.Add(this.scannerMakeLabel);
            this.scanInfoPanel.Controls.Add(this.scannerOsLabel);
            this.scanInfoPanel.Controls.Add(this.scannerModelLabel);
            this.scanInfoPanel.Controls.Add(this.scannerReleaseLabel);
            this.scanInfoPanel.Controls.Add(this.scannerApiLabel);
            this.scanInfoPanel.Controls.Add(this.scannerSnLabel);
            this.scanInfoPanel.Location = new System.Drawing.Point(6, 21);
            this.scanInfoPanel.Name = "scanInfoPanel";
            this.scanInfoPanel.Size = new System.Drawing.Size(263, 131);
            this.scanInfoPanel.TabIndex = 69;
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 553);
            this.Controls.Add(this.errorsListBox);
            this.Controls.Add(this.errorsLabel);
            this.Controls.Add(this.scannedItemsGroupBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.scannerComboBox);
            this.Controls.Add(this.feedStatusLabel);
            this.Controls.Add(this.scanInfoGroupBox);
            this.Controls.Add(this.getScanInfoButton);
            this.Controls.Add(this.initStatLabel);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.shutdownScanButton);
            this.Controls.Add(this.stopScanButton);
            this.Controls.Add(this.startScanButton);
            this.Controls.Add(this.initButton);
            this.Name = "TestForm";
            this.ShowIcon = false;
            this.Text = "WebScanCapture Test Form";
            this.Load += new System.EventHandler(this.TestForm_Load);
            this.scannedItemsGroupBox.ResumeLayout(false);
            this.scannedItemsGroupBox.PerformLayout();
            this.scanInfoGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.scanInfoPanel.ResumeLayout(false);
            this.scanInfoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ListBox errorsListBox;
        private System.Windows.Forms.Label errorsLabel;
        private System.Windows.Forms.GroupBox scannedItemsGroupBox;
        private System.Windows.Forms.Label micrLabel;
        private System.Windows.Forms.Label seqNumLabel;
        private System.Windows.Forms.Label scannedItemLabel;
        public System.Windows.Forms.ComboBox scannedItemComboBox;
        private System.Windows.Forms.Label scannerSnLabel;
        private System.Windows.Forms.Label scannerMakeLabel;
        private System.Windows.Forms.Label scannerModelLabel;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox scannerComboBox;
        private System.Windows.Forms.Label feedStatusLabel;
        private System.Windows.Forms.GroupBox scanInfoGroupBox;
        private System.Windows.Forms.Button getScanInfoButton;
        private System.Windows.Forms.Label initStatLabel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button shutdownScanButton;
        private System.Windows.Forms.Button stopScanButton;
        private System.Windows.Forms.Button startScanButton;
        private System.Windows.Forms.Button initButton;
        private System.Windows.Forms.Label scannerApiLabel;
        private System.Windows.Forms.Label scannerReleaseLabel;
        private System.Windows.Forms.Label scannerOsLabel;
        private System.Windows.Forms.Panel scanInfoPanel;
    }
}
