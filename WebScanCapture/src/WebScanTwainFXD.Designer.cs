namespace WebScanCapture
{
    partial class WebScanTwainFXD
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

        private void InitializeComponent()
        {
            this.cropImageControl1 = new CropImageControl.CropImageControl();
            this.scanInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.osLabel = new System.Windows.Forms.Label();
            this.releaseLabel = new System.Windows.Forms.Label();
            this.apiLabel = new System.Windows.Forms.Label();
            this.snLabel = new System.Windows.Forms.Label();
            this.makeLabel = new System.Windows.Forms.Label();
            this.modelLabel = new System.Windows.Forms.Label();
            this.twainSetGroupBox = new System.Windows.Forms.GroupBox();
            this.twainDevicesLabel = new System.Windows.Forms.Label();
            this.twainDevicesComboBox = new System.Windows.Forms.ComboBox();
            this.settingsButton = new System.Windows.Forms.Button();
            this.openCloseButton = new System.Windows.Forms.Button();
            this.setDefaultButton = new System.Windows.Forms.Button();
            this.capModeLabel = new System.Windows.Forms.Label();
            this.capModeComboBox = new System.Windows.Forms.ComboBox();
            this.scanButton = new System.Windows.Forms.Button();
            this.backImgPictureBox = new System.Windows.Forms.PictureBox();
            this.frontImgPictureBox = new System.Windows.Forms.PictureBox();
            this.useNativeCheckBox = new System.Windows.Forms.CheckBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.scanInfoGroupBox.SuspendLayout();
            this.twainSetGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backImgPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frontImgPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cropImageControl1
            // 
            this.cropImageControl1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.cropImageControl1.Location = new System.Drawing.Point(12, 237);
            this.cropImageControl1.Name = "cropImageControl1";
            this.cropImageControl1.Size = new System.Drawing.Size(300, 300);
            this.cropImageControl1.TabIndex = 0;
            this.cropImageControl1.ImageDone += new System.EventHandler<CropImageControl.ImageDoneEventArgs>(this.cropImageControl1_ImageDone);
            this.cropImageControl1.ControlError += new System.EventHandler<CropImageControl.ControlErrorArgs>(this.cropImageControl1_ControlError);
            // 
            // scanInfoGroupBox
            // 
            this.scanInfoGroupBox.Controls.Add(this.osLabel);
            this.scanInfoGroupBox.Controls.Add(this.releaseLabel);
            this.scanInfoGroupBox.Controls.Add(this.apiLabel);
            this.scanInfoGroupBox.Controls.Add(this.snLabel);
            this.scanInfoGroupBox.Controls.Add(this.makeLabel);
            this.scanInfoGroupBox.Controls.Add(this.modelLabel);
            this.scanInfoGroupBox.Location = new System.Drawing.Point(318, 12);
            this.scanInfoGroupBox.Name = "scanInfoGroupBox";
            this.scanInfoGroupBox.Size = new System.Drawing.Size(332, 192);
            this.scanInfoGroupBox.TabIndex = 37;
            this.scanInfoGroupBox.TabStop = false;
            this.scanInfoGroupBox.Text = "Scanner Information";
            // 
            // osLabel
            // 
            this.osLabel.AutoSize = true;
            this.osLabel.Location = new System.Drawing.Point(38, 160);
            this.osLabel.Name = "osLabel";
            this.osLabel.Size = new System.Drawing.Size(32, 17);
            this.osLabel.TabIndex = 35;
            this.osLabel.Text = "OS:";
            // 
            // releaseLabel
            // 
            this.releaseLabel.AutoSize = true;
            this.releaseLabel.Location = new System.Drawing.Point(6, 133);
            this.releaseLabel.Name = "releaseLabel";
            this.releaseLabel.Size = new System.Drawing.Size(64, 17);
            this.releaseLabel.TabIndex = 35;
            this.releaseLabel.Text = "Release:";
            // 
            // apiLabel
            // 
            this.apiLabel.AutoSize = true;
            this.apiLabel.Location = new System.Drawing.Point(11, 106);
            this.apiLabel.Name = "apiLabel";
            this.apiLabel.Size = new System.Drawing.Size(59, 17);
            this.apiLabel.TabIndex = 35;
            this.apiLabel.Text = "API Ver:";
            // 
            // snLabel
            // 
            this.snLabel.AutoSize = true;
            this.snLabel.Location = new System.Drawing.Point(31, 79);
            this.snLabel.Name = "snLabel";
            this.snLabel.Size = new System.Drawing.Size(39, 17);
            this.snLabel.TabIndex = 2;
            this.snLabel.Text = "SN#:";
            // 
            // makeLabel
            // 
            this.makeLabel.AutoSize = true;
            this.makeLabel.Location = new System.Drawing.Point(24, 25);
            this.makeLabel.Name = "makeLabel";
            this.makeLabel.Size = new System.Drawing.Size(46, 17);
            this.makeLabel.TabIndex = 0;
            this.makeLabel.Text = "Make:";
            // 
            // modelLabel
            // 
            this.modelLabel.AutoSize = true;
            this.modelLabel.Location = new System.Drawing.Point(20, 52);
            this.modelLabel.Name = "modelLabel";
            this.modelLabel.Size = new System.Drawing.Size(50, 17);
            this.modelLabel.TabIndex = 1;
            this.modelLabel.Text = "Model:";
            // 
            // twainSetGroupBox
            // 
            this.twainSetGroupBox.Controls.Add(this.twainDevicesLabel);
            this.twainSetGroupBox.Controls.Add(this.twainDevicesComboBox);
            this.twainSetGroupBox.Controls.Add(this.settingsButton);
            this.twainSetGroupBox.Controls.Add(this.openCloseButton);
            this.twainSetGroupBox.Controls.Add(this.setDefaultButton);
            this.twainSetGroupBox.Controls.Add(this.capModeLabel);
            this.twainSetGroupBox.Controls.Add(this.capModeComboBox);
            this.twainSetGroupBox.Location = new System.Drawing.Point(12, 12);
            this.twainSetGroupBox.Name = "twainSetGroupBox";
            this.twainSetGroupBox.Size = new System.Drawing.Size(300, 219);
            this.twainSetGroupBox.TabIndex = 36;
            this.twainSetGroupBox.TabStop = false;
            this.twainSetGroupBox.Text = "TWAIN Settings";
            // 
            // twainDevicesLabel
            // 
            this.twainDevicesLabel.AutoSize = true;
            this.twainDevicesLabel.Location = new System.Drawing.Point(17, 40);
            this.twainDevicesLabel.Name = "twainDevicesLabel";
            this.twainDevicesLabel.Size = new System.Drawing.Size(110, 17);
            this.twainDevicesLabel.TabIndex = 11;
            this.twainDevicesLabel.Text = "TWAIN Devices:";
            // 
            // twainDevicesComboBox
            // 
            this.twainDevicesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.twainDevicesComboBox.FormattingEnabled = true;
            this.twainDevicesComboBox.Location = new System.Drawing.Point(20, 60);
            this.twainDevicesComboBox.Name = "twainDevicesComboBox";
            this.twainDevicesComboBox.Size = new System.Drawing.Size(176, 24);
            this.twainDevicesComboBox.TabIndex = 0;
            // 
            // settingsButton
            // 
            this.settingsButton.Enabled = false;
            this.settingsButton.Location = new System.Drawing.Point(154, 108);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(125, 25);
            this.settingsButton.TabIndex = 10;
            this.settingsButton.Text = "Settings";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // openCloseButton
            // 
            this.openCloseButton.Location = new System.Drawing.Point(202, 60);
            this.openCloseButton.Name = "openCloseButton";
            this.openCloseButton.Size = new System.Drawing.Size(77, 25);
            this.openCloseButton.TabIndex = 7;
            this.openCloseButton.Text = "Open";
            this.openCloseButton.UseVisualStyleBackColor = true;
            this.openCloseButton.Click += new System.EventHandler(this.openCloseButton_Click);
            // 
            // setDefaultButton
            // 
            this.setDefaultButton.Enabled = false;
            this.setDefaultButton.Location = new System.Drawing.Point(20, 108);
            this.setDefaultButton.Name = "setDefaultButton";
            this.setDefaultButton.Size = new System.Drawing.Size(125, 25);
            this.setDefaultButton.TabIndex = 8;
            this.setDefaultButton.Text = "Set Default";
            this.setDefaultButton.UseVisualStyleBackColor = true;
            this.setDefaultButton.Click += new System.EventHandler(this.setDefaultButton_Click);
            // 
            // capModeLabel
            // 
            this.capModeLabel.AutoSize = true;
            this.capModeLabel.Location = new System.Drawing.Point(44, 159);
            this.capModeLabel.Name = "capModeLabel";
            this.capModeLabel.Size = new System.Drawing.Size(101, 17);
            this.capModeLabel.TabIndex = 13;
            this.capModeLabel.Text = "Capture Mode:";
            // 
            // capModeComboBox
            // 
            this.capModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.capModeComboBox.Enabled = false;
            this.capModeComboBox.FormattingEnabled = true;
            this.capModeComboBox.Items.AddRange(new object[] {
            "Simplex",
            "Duplex"});
            this.capModeComboBox.Location = new System.Drawing.Point(47, 179);
            this.capModeComboBox.Name = "capModeComboBox";
            this.capModeComboBox.Size = new System.Drawing.Size(149, 24);
            this.capModeComboBox.TabIndex = 12;
            this.capModeComboBox.SelectedIndexChanged += new System.EventHandler(this.capModeComboBox_SelectedIndexChanged);
            // 
            // scanButton
            // 
            this.scanButton.Enabled = false;
            this.scanButton.Location = new System.Drawing.Point(327, 237);
            this.scanButton.Name = "scanButton";
            this.scanButton.Size = new System.Drawing.Size(152, 38);
            this.scanButton.TabIndex = 45;
            this.scanButton.Text = "Scan Front";
            this.scanButton.UseVisualStyleBackColor = true;
            this.scanButton.Click += new System.EventHandler(this.scanButton_Click);
            // 
            // backImgPictureBox
            // 
            this.backImgPictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.backImgPictureBox.Location = new System.Drawing.Point(318, 412);
            this.backImgPictureBox.Name = "backImgPictureBox";
            this.backImgPictureBox.Size = new System.Drawing.Size(332, 125);
            this.backImgPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.backImgPictureBox.TabIndex = 44;
            this.backImgPictureBox.TabStop = false;
            // 
            // frontImgPictureBox
            // 
            this.frontImgPictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.frontImgPictureBox.Location = new System.Drawing.Point(318, 281);
            this.frontImgPictureBox.Name = "frontImgPictureBox";
            this.frontImgPictureBox.Size = new System.Drawing.Size(332, 125);
            this.frontImgPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.frontImgPictureBox.TabIndex = 43;
            this.frontImgPictureBox.TabStop = false;
            // 
            // useNativeCheckBox
            // 
            this.useNativeCheckBox.AutoSize = true;
            this.useNativeCheckBox.Location = new System.Drawing.Point(332, 210);
            this.useNativeCheckBox.Name = "useNativeCheckBox";
            this.useNativeCheckBox.Size = new System.Drawing.Size(150, 21);
            this.useNativeCheckBox.TabIndex = 46;
            this.useNativeCheckBox.Text = "Use Native Import?";
            this.useNativeCheckBox.UseVisualStyleBackColor = true;
            this.useNativeCheckBox.CheckedChanged += new System.EventHandler(this.useNativeCheckBox_CheckedChanged);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(485, 237);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(152, 38);
            this.clearButton.TabIndex = 54;
            this.clearButton.Text = "Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // WebScanTwainFXD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 553);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.useNativeCheckBox);
            this.Controls.Add(this.scanButton);
            this.Controls.Add(this.backImgPictureBox);
            this.Controls.Add(this.frontImgPictureBox);
            this.Controls.Add(this.scanInfoGroupBox);
            this.Controls.Add(this.twainSetGroupBox);
            this.Controls.Add(this.cropImageControl1);
            this.Name = "WebScanTwainFXD";
            this.Text = "WebScanTwainFXD";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebScanTwainFXD_FormClosing);
            this.Load += new System.EventHandler(this.WebScanTwainFXD_Load);
            this.scanInfoGroupBox.ResumeLayout(false);
            this.scanInfoGroupBox.PerformLayout();
            this.twainSetGroupBox.ResumeLayout(false);
            this.twainSetGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backImgPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frontImgPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CropImageControl.CropImageControl cropImageControl1;
        private System.Windows.Forms.GroupBox scanInfoGroupBox;
        private System.Windows.Forms.Label osLabel;
        private System.Windows.Forms.Label releaseLabel;
        private System.Windows.Forms.Label apiLabel;
        private System.Windows.Forms.Label snLabel;
        private System.Windows.Forms.Label makeLabel;
        private System.Windows.Forms.Label modelLabel;
        private System.Windows.Forms.GroupBox twainSetGroupBox;
        private System.Windows.Forms.Label twainDevicesLabel;
        private System.Windows.Forms.ComboBox twainDevicesComboBox;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.Button openCloseButton;
        private System.Windows.Forms.Button setDefaultButton;
        private System.Windows.Forms.Label capModeLabel;
        private System.Windows.Forms.ComboBox capModeComboBox;
        private System.Windows.Forms.Button scanButton;
        private System.Windows.Forms.PictureBox backImgPictureBox;
        private System.Windows.Forms.PictureBox frontImgPictureBox;
        private System.Windows.Forms.CheckBox useNativeCheckBox;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
