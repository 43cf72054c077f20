namespace WebScanCapture
{
    partial class WebScanWiaFXD
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.clearButton = new System.Windows.Forms.Button();
            this.useNativeCheckBox = new System.Windows.Forms.CheckBox();
            this.scanButton = new System.Windows.Forms.Button();
            this.backImgPictureBox = new System.Windows.Forms.PictureBox();
            this.frontImgPictureBox = new System.Windows.Forms.PictureBox();
            this.wiaDevicesLabel = new System.Windows.Forms.Label();
            this.scanSetGroupBox = new System.Windows.Forms.GroupBox();
            this.orientLandRadioButton = new System.Windows.Forms.RadioButton();
            this.orientPortRadioButton = new System.Windows.Forms.RadioButton();
            this.widthLabel2 = new System.Windows.Forms.Label();
            this.scanSizeWidthTextBox = new System.Windows.Forms.TextBox();
            this.heightLabel2 = new System.Windows.Forms.Label();
            this.scanSizeHeightTextBox = new System.Windows.Forms.TextBox();
            this.heightLabel1 = new System.Windows.Forms.Label();
            this.widthLabel1 = new System.Windows.Forms.Label();
            this.wiaDevicesComboBox = new System.Windows.Forms.ComboBox();
            this.openCloseButton = new System.Windows.Forms.Button();
            this.scanSizeLabel = new System.Windows.Forms.Label();
            this.scanSizeComboBox = new System.Windows.Forms.ComboBox();
            this.snLabel = new System.Windows.Forms.Label();
            this.makeLabel = new System.Windows.Forms.Label();
            this.osLabel = new System.Windows.Forms.Label();
            this.releaseLabel = new System.Windows.Forms.Label();
            this.apiLabel = new System.Windows.Forms.Label();
            this.scanInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.modelLabel = new System.Windows.Forms.Label();
            this.cropImageControl1 = new CropImageControl.CropImageControl();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.backImgPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frontImgPictureBox)).BeginInit();
            this.scanSetGroupBox.SuspendLayout();
            this.scanInfoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // clearButton
            // 
            this.clearButton.Enabled = false;
            this.clearButton.Location = new System.Drawing.Point(487, 239);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(152, 38);
            this.clearButton.TabIndex = 62;
            this.clearButton.Text = "Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // useNativeCheckBox
            // 
            this.useNativeCheckBox.AutoSize = true;
            this.useNativeCheckBox.Location = new System.Drawing.Point(334, 212);
            this.useNativeCheckBox.Name = "useNativeCheckBox";
            this.useNativeCheckBox.Size = new System.Drawing.Size(150, 21);
            this.useNativeCheckBox.TabIndex = 61;
            this.useNativeCheckBox.Text = "Use Native Import?";
            this.useNativeCheckBox.UseVisualStyleBackColor = true;
            this.useNativeCheckBox.CheckedChanged += new System.EventHandler(this.useNativeCheckBox_CheckedChanged);
            // 
            // scanButton
            // 
            this.scanButton.Enabled = false;
            this.scanButton.Location = new System.Drawing.Point(329, 239);
            this.scanButton.Name = "scanButton";
            this.scanButton.Size = new System.Drawing.Size(152, 38);
            this.scanButton.TabIndex = 60;
            this.scanButton.Text = "Scan Front";
            this.scanButton.UseVisualStyleBackColor = true;
            this.scanButton.Click += new System.EventHandler(this.scanButton_Click);
            // 
            // backImgPictureBox
            // 
            this.backImgPictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.backImgPictureBox.Location = new System.Drawing.Point(320, 414);
            this.backImgPictureBox.Name = "backImgPictureBox";
            this.backImgPictureBox.Size = new System.Drawing.Size(332, 125);
            this.backImgPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.backImgPictureBox.TabIndex = 59;
            this.backImgPictureBox.TabStop = false;
            // 
            // frontImgPictureBox
            // 
            this.frontImgPictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.frontImgPictureBox.Location = new System.Drawing.Point(320, 283);
            this.frontImgPictureBox.Name = "frontImgPictureBox";
            this.frontImgPictureBox.Size = new System.Drawing.Size(332, 125);
            this.frontImgPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.frontImgPictureBox.TabIndex = 58;
            this.frontImgPictureBox.TabStop = false;
            // 
            // wiaDevicesLabel
            // 
            this.wiaDevicesLabel.AutoSize = true;
            this.wiaDevicesLabel.Location = new System.Drawing.Point(17, 30);
            this.wiaDevicesLabel.Name = "wiaDevicesLabel";
            this.wiaDevicesLabel.Size = new System.Drawing.Size(91, 17);
            this.wiaDevicesLabel.TabIndex = 11;
            this.wiaDevicesLabel.Text = "WIA Devices:";
            // 
            // scanSetGroupBox
            // 
            this.scanSetGroupBox.Controls.Add(this.orientLandRadioButton);
            this.scanSetGroupBox.Controls.Add(this.orientPortRadioButton);
            this.scanSetGroupBox.Controls.Add(this.widthLabel2);
            this.scanSetGroupBox.Controls.Add(this.scanSizeWidthTextBox);
            this.scanSetGroupBox.Controls.Add(this.heightLabel2);
            this.scanSetGroupBox.Controls.Add(this.scanSizeHeightTextBox);
            this.scanSetGroupBox.Controls.Add(this.heightLabel1);
            this.scanSetGroupBox.Controls.Add(this.widthLabel1);
            this.scanSetGroupBox.Controls.Add(this.wiaDevicesLabel);
            this.scanSetGroupBox.Controls.Add(this.wiaDevicesComboBox);
            this.scanSetGroupBox.Controls.Add(this.openCloseButton);
            this.scanSetGroupBox.Controls.Add(this.scanSizeLabel);
            this.scanSetGroupBox.Controls.Add(this.scanSizeComboBox);
            this.scanSetGroupBox.Location = new System.Drawing.Point(14, 14);
            this.scanSetGroupBox.Name = "scanSetGroupBox";
            this.scanSetGroupBox.Size = new System.Drawing.Size(300, 219);
            this.scanSetGroupBox.TabIndex = 56;
            this.scanSetGroupBox.TabStop = false;
            this.scanSetGroupBox.Text = "Scanner Settings";
            // 
            // orientLandRadioButton
            // 
            this.orientLandRadioButton.AutoSize = true;
            this.orientLandRadioButton.Checked = true;
            this.orientLandRadioButton.Enabled = false;
            this.orientLandRadioButton.Location = new System.Drawing.Point(133, 192);
            this.orientLandRadioButton.Name = "orientLandRadioButton";
            this.orientLandRadioButton.Size = new System.Drawing.Size(99, 21);
            this.orientLandRadioButton.TabIndex = 21;
            this.orientLandRadioButton.TabStop = true;
            this.orientLandRadioButton.Text = "Landscape";
            this.orientLandRadioButton.UseVisualStyleBackColor = true;
            // 
            // orientPortRadioButton
            // 
            this.orientPortRadioButton.AutoSize = true;
            this.orientPortRadioButton.Enabled = false;
            this.orientPortRadioButton.Location = new System.Drawing.Point(52, 192);
            this.orientPortRadioButton.Name = "orientPortRadioButton";
            this.orientPortRadioButton.Size = new System.Drawing.Size(75, 21);
            this.orientPortRadioButton.TabIndex = 20;
            this.orientPortRadioButton.Text = "Portrait";
            this.orientPortRadioButton.UseVisualStyleBackColor = true;
            // 
            // widthLabel2
            // 
            this.widthLabel2.AutoSize = true;
            this.widthLabel2.Location = new System.Drawing.Point(176, 140);
            this.widthLabel2.Name = "widthLabel2";
            this.widthLabel2.Size = new System.Drawing.Size(23, 17);
            this.widthLabel2.TabIndex = 19;
            this.widthLabel2.Text = "in.";
            // 
            // scanSizeWidthTextBox
            // 
            this.scanSizeWidthTextBox.Enabled = false;
            this.scanSizeWidthTextBox.Location = new System.Drawing.Point(120, 137);
            this.scanSizeWidthTextBox.Name = "scanSizeWidthTextBox";
            this.scanSizeWidthTextBox.Size = new System.Drawing.Size(50, 22);
            this.scanSizeWidthTextBox.TabIndex = 18;
            // 
            // heightLabel2
            // 
            this.heightLabel2.AutoSize = true;
            this.heightLabel2.Location = new System.Drawing.Point(176, 167);
            this.heightLabel2.Name = "heightLabel2";
            this.heightLabel2.Size = new System.Drawing.Size(23, 17);
            this.heightLabel2.TabIndex = 17;
            this.heightLabel2.Text = "in.";
            // 
            // scanSizeHeightTextBox
            // 
            this.scanSizeHeightTextBox.Enabled = false;
            this.scanSizeHeightTextBox.Location = new System.Drawing.Point(120, 164);
            this.scanSizeHeightTextBox.Name = "scanSizeHeightTextBox";
            this.scanSizeHeightTextBox.Size = new System.Drawing.Size(50, 22);
            this.scanSizeHeightTextBox.TabIndex = 16;
            // 
            // heightLabel1
            // 
            this.heightLabel1.AutoSize = true;
            this.heightLabel1.Location = new System.Drawing.Point(61, 167);
            this.heightLabel1.Name = "heightLabel1";
            this.heightLabel1.Size = new System.Drawing.Size(53, 17);
            this.heightLabel1.TabIndex = 15;
            this.heightLabel1.Text = "Height:";
            // 
            // widthLabel1
            // 
            this.widthLabel1.AutoSize = true;
            this.widthLabel1.Location = new System.Drawing.Point(66, 140);
            this.widthLabel1.Name = "widthLabel1";
            this.widthLabel1.Size = new System.Drawing.Size(48, 17);
            this.widthLabel1.TabIndex = 14;
            this.widthLabel1.Text = "Width:";
            // 
            // wiaDevicesComboBox
            // 
            this.wiaDevicesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wiaDevicesComboBox.FormattingEnabled = true;
            this.wiaDevicesComboBox.Location = new System.Drawing.Point(20, 50);
            this.wiaDevicesComboBox.Name = "wiaDevicesComboBox";
            this.wiaDevicesComboBox.Size = new System.Drawing.Size(176, 24);
            this.wiaDevicesComboBox.TabIndex = 0;
            // 
            // openCloseButton
            // 
            this.openCloseButton.Location = new System.Drawing.Point(202, 50);
            this.openCloseButton.Name = "openCloseButton";
            this.openCloseButton.Size = new System.Drawing.Size(77, 25);
            this.openCloseButton.TabIndex = 7;
            this.openCloseButton.Text = "Open";
            this.openCloseButton.UseVisualStyleBackColor = true;
            this.openCloseButton.Click += new System.EventHandler(this.openCloseButton_Click);
            // 
            // scanSizeLabel
            // 
            this.scanSizeLabel.AutoSize = true;
            this.scanSizeLabel.Location = new System.Drawing.Point(30, 87);
            this.scanSizeLabel.Name = "scanSizeLabel";
            this.scanSizeLabel.Size = new System.Drawing.Size(75, 17);
            this.scanSizeLabel.TabIndex = 13;
            this.scanSizeLabel.Text = "Scan Size:";
            // 
            // scanSizeComboBox
            // 
            this.scanSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scanSizeComboBox.Enabled = false;
            this.scanSizeComboBox.FormattingEnabled = true;
            this.scanSizeComboBox.Items.AddRange(new object[] {
            "Personal Check",
            "Business Check",
            "Custom"});
            this.scanSizeComboBox.Location = new System.Drawing.Point(33, 107);
            this.scanSizeComboBox.Name = "scanSizeComboBox";
            this.scanSizeComboBox.Size = new System.Drawing.Size(149, 24);
            this.scanSizeComboBox.TabIndex = 12;
            this.scanSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.scanSizeComboBox_SelectedIndexChanged);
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
            // scanInfoGroupBox
            // 
            this.scanInfoGroupBox.Controls.Add(this.osLabel);
            this.scanInfoGroupBox.Controls.Add(this.releaseLabel);
            this.scanInfoGroupBox.Controls.Add(this.apiLabel);
            this.scanInfoGroupBox.Controls.Add(this.snLabel);
            this.scanInfoGroupBox.Controls.Add(this.makeLabel);
            this.scanInfoGroupBox.Controls.Add(this.modelLabel);
            this.scanInfoGroupBox.Location = new System.Drawing.Point(320, 14);
            this.scanInfoGroupBox.Name = "scanInfoGroupBox";
            this.scanInfoGroupBox.Size = new System.Drawing.Size(332, 192);
            this.scanInfoGroupBox.TabIndex = 57;
            this.scanInfoGroupBox.TabStop = false;
            this.scanInfoGroupBox.Text = "Scanner Information";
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
            // cropImageControl1
            // 
            this.cropImageControl1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.cropImageControl1.Location = new System.Drawing.Point(14, 239);
            this.cropImageControl1.Name = "cropImageControl1";
            this.cropImageControl1.Size = new System.Drawing.Size(300, 300);
            this.cropImageControl1.TabIndex = 55;
            this.cropImageControl1.ImageDone += new System.EventHandler<CropImageControl.ImageDoneEventArgs>(this.cropImageControl1_ImageDone);
            this.cropImageControl1.ControlError += new System.EventHandler<CropImageControl.ControlErrorArgs>(this.cropImageControl1_ControlError);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // WebScanWiaFXD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 553);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.useNativeCheckBox);
            this.Controls.Add(this.scanButton);
            this.Controls.Add(this.backImgPictureBox);
            this.Controls.Add(this.frontImgPictureBox);
            this.Controls.Add(this.scanSetGroupBox);
            this.Controls.Add(this.scanInfoGroupBox);
            this.Controls.Add(this.cropImageControl1);
            this.Name = "WebScanWiaFXD";
            this.Text = "WebScan WIA Interface";
            this.Load += new System.EventHandler(this.WebScanWiaFXD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.backImgPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frontImgPictureBox)).EndInit();
            this.scanSetGroupBox.ResumeLayout(false);
            this.scanSetGroupBox.PerformLayout();
            this.scanInfoGroupBox.ResumeLayout(false);
            this.scanInfoGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.CheckBox useNativeCheckBox;
        private System.Windows.Forms.Button scanButton;
        private System.Windows.Forms.PictureBox backImgPictureBox;
        private System.Windows.Forms.PictureBox frontImgPictureBox;
        private System.Windows.Forms.Label wiaDevicesLabel;
        private System.Windows.Forms.GroupBox scanSetGroupBox;
        private System.Windows.Forms.ComboBox wiaDevicesComboBox;
        private System.Windows.Forms.Button openCloseButton;
        private System.Windows.Forms.Label scanSizeLabel;
        private System.Windows.Forms.ComboBox scanSizeComboBox;
        private System.Windows.Forms.Label snLabel;
        private System.Windows.Forms.Label makeLabel;
        private System.Windows.Forms.Label osLabel;
        private System.Windows.Forms.Label releaseLabel;
        private System.Windows.Forms.Label apiLabel;
        private System.Windows.Forms.GroupBox scanInfoGroupBox;
        private System.Windows.Forms.Label modelLabel;
        private CropImageControl.CropImageControl cropImageControl1;
        private System.Windows.Forms.RadioButton orientLandRadioButton;
        private System.Windows.Forms.RadioButton orientPortRadioButton;
        private System.Windows.Forms.Label widthLabel2;
        private System.Windows.Forms.TextBox scanSizeWidthTextBox;
        private System.Windows.Forms.Label heightLabel2;
        private System.Windows.Forms.TextBox scanSizeHeightTextBox;
        private System.Windows.Forms.Label heightLabel1;
        private System.Windows.Forms.Label widthLabel1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
