namespace WebScanCapture
{
    partial class WebScanSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebScanSettingsForm));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.updatePaniniButton = new System.Windows.Forms.Button();
            this.paniniLabel9 = new System.Windows.Forms.Label();
            this.paniniLabel8 = new System.Windows.Forms.Label();
            this.paniniLabel7 = new System.Windows.Forms.Label();
            this.paniniLabel6 = new System.Windows.Forms.Label();
            this.paniniLabel5 = new System.Windows.Forms.Label();
            this.paniniLabel4 = new System.Windows.Forms.Label();
            this.paniniLabel3 = new System.Windows.Forms.Label();
            this.paniniTextBox9 = new System.Windows.Forms.TextBox();
            this.settingComboBox = new System.Windows.Forms.ComboBox();
            this.paniniTextBox8 = new System.Windows.Forms.TextBox();
            this.paniniTextBox7 = new System.Windows.Forms.TextBox();
            this.paniniTextBox6 = new System.Windows.Forms.TextBox();
            this.paniniTextBox5 = new System.Windows.Forms.TextBox();
            this.paniniTextBox4 = new System.Windows.Forms.TextBox();
            this.paniniTextBox3 = new System.Windows.Forms.TextBox();
            this.paniniTextBox2 = new System.Windows.Forms.TextBox();
            this.paniniTextBox1 = new System.Windows.Forms.TextBox();
            this.paniniLabel2 = new System.Windows.Forms.Label();
            this.paniniLabel1 = new System.Windows.Forms.Label();
            this.paniniSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.cancelPaniniButton = new System.Windows.Forms.Button();
            this.settingTypeLabel = new System.Windows.Forms.Label();
            this.updaterSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.lastUpdateCheckStatusTextBox = new System.Windows.Forms.TextBox();
            this.lastUpdateCheckStatusLabel = new System.Windows.Forms.Label();
            this.upCancelButton = new System.Windows.Forms.Button();
            this.upUpdateButton = new System.Windows.Forms.Button();
            this.lastUpdateCheckLabel1 = new System.Windows.Forms.Label();
            this.lastUpdateCheckLabel2 = new System.Windows.Forms.Label();
            this.chkUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.updateUrlTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.originDomainSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.originDomainCancelButton = new System.Windows.Forms.Button();
            this.infoImageLabel = new System.Windows.Forms.Label();
            this.originDomainUpdateButton = new System.Windows.Forms.Button();
            this.remoteDomainListBox = new System.Windows.Forms.ListBox();
            this.addDomainButton = new System.Windows.Forms.Button();
            this.removeSelectedButton = new System.Windows.Forms.Button();
            this.remoteDomainLabel = new System.Windows.Forms.Label();
            this.remoteDomainTextBox = new System.Windows.Forms.TextBox();
            this.twainSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.twainDevicesLabel = new System.Windows.Forms.Label();
            this.twainDevicesComboBox = new System.Windows.Forms.ComboBox();
            this.settingsButton = new System.Windows.Forms.Button();
            this.openCloseButton = new System.Windows.Forms.Button();
            this.setDefaultButton = new System.Windows.Forms.Button();
            this.dccSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.dccConfigBrowseButton = new System.Windows.Forms.Button();
            this.dccConfigDirTextBox = new System.Windows.Forms.TextBox();
            this.dccConfigDirLabel = new System.Windows.Forms.Label();
            this.dccPrintEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelDccButton = new System.Windows.Forms.Button();
            this.updateDccButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.canonSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.canonDfCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelCanonButton = new System.Windows.Forms.Button();
            this.updateCanonButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.paniniSettingsGroupBox.SuspendLayout();
            this.updaterSettingsGroupBox.SuspendLayout();
            this.originDomainSettingsGroupBox.SuspendLayout();
            this.twainSettingsGroupBox.SuspendLayout();
            this.dccSettingsGroupBox.SuspendLayout();
            this.canonSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // updatePaniniButton
            // 
            this.updatePaniniButton.Location = new System.Drawing.Point(206, 301);
            this.updatePaniniButton.Name = "updatePaniniButton";
            this.updatePaniniButton.Size = new System.Drawing.Size(75, 29);
            this.updatePaniniButton.TabIndex = 18;
            this.updatePaniniButton.Text = "Update";
            this.updatePaniniButton.UseVisualStyleBackColor = true;
            this.updatePaniniButton.Click += new System.EventHandler(this.updatePaniniButton_Click);
            // 
            // paniniLabel9
            // 
            this.paniniLabel9.AutoSize = true;
            this.paniniLabel9.Location = new System.Drawing.Point(128, 274);
            this.paniniLabel9.Name = "paniniLabel9";
            this.paniniLabel9.Size = new System.Drawing.Size(153, 17);
            this.paniniLabel9.TabIndex = 17;
            this.paniniLabel9.Text = "Max Document Length:";
            // 
            // paniniLabel8
            // 
            this.paniniLabel8.AutoSize = true;
            this.paniniLabel8.Location = new System.Drawing.Point(131, 246);
            this.paniniLabel8.Name = "paniniLabel8";
            this.paniniLabel8.Size = new System.Drawing.Size(150, 17);
            this.paniniLabel8.TabIndex = 16;
            this.paniniLabel8.Text = "Min Document Length:";
            // 
            // paniniLabel7
            // 
            this.paniniLabel7.AutoSize = true;
            this.paniniLabel7.Location = new System.Drawing.Point(66, 218);
            this.paniniLabel7.Name = "paniniLabel7";
            this.paniniLabel7.Size = new System.Drawing.Size(215, 17);
            this.paniniLabel7.TabIndex = 15;
            this.paniniLabel7.Text = "Max Symbols in MICR Code-Line:";
            // 
            // paniniLabel6
            // 
            this.paniniLabel6.AutoSize = true;
            this.paniniLabel6.Location = new System.Drawing.Point(90, 190);
            this.paniniLabel6.Name = "paniniLabel6";
            this.paniniLabel6.Size = new System.Drawing.Size(191, 17);
            this.paniniLabel6.TabIndex = 14;
            this.paniniLabel6.Text = "Delay To Start Endorsement:";
            // 
            // paniniLabel5
            // 
            this.paniniLabel5.AutoSize = true;
            this.paniniLabel5.Location = new System.Drawing.Point(157, 162);
            this.paniniLabel5.Name = "paniniLabel5";
            this.paniniLabel5.Size = new System.Drawing.Size(124, 17);
            this.paniniLabel5.TabIndex = 13;
            this.paniniLabel5.Text = "Hole Filter Length:";
            // 
            // paniniLabel4
            // 
            this.paniniLabel4.AutoSize = true;
            this.paniniLabel4.Location = new System.Drawing.Point(27, 134);
            this.paniniLabel4.Name = "paniniLabel4";
            this.paniniLabel4.Size = new System.Drawing.Size(254, 17);
            this.paniniLabel4.TabIndex = 12;
            this.paniniLabel4.Text = "Confidence for Double-Feed Detection:";
            // 
            // paniniLabel3
            // 
            this.paniniLabel3.AutoSize = true;
            this.paniniLabel3.Location = new System.Drawing.Point(58, 106);
            this.paniniLabel3.Name = "paniniLabel3";
            this.paniniLabel3.Size = new System.Drawing.Size(223, 17);
            this.paniniLabel3.TabIndex = 11;
            this.paniniLabel3.Text = "Delay For Double-Feed Detection:";
            // 
            // paniniTextBox9
            // 
            this.paniniTextBox9.Location = new System.Drawing.Point(287, 271);
            this.paniniTextBox9.Name = "paniniTextBox9";
            this.paniniTextBox9.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox9.TabIndex = 10;
            // 
            // settingComboBox
            // 
            this.settingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.settingComboBox.FormattingEnabled = true;
            this.settingComboBox.Items.AddRange(new object[] {
            "==Choose Setting==",
            "Panini Settings",
            "Canon Settings",
            "TWAIN Settings",
            "Origin Domain Settings",
            "Updater Settings"});
            this.settingComboBox.Location = new System.Drawing.Point(15, 29);
            this.settingComboBox.Name = "settingComboBox";
            this.settingComboBox.Size = new System.Drawing.Size(208, 24);
            this.settingComboBox.TabIndex = 62;
            this.settingComboBox.SelectedIndexChanged += new System.EventHandler(this.settingComboBox_SelectedIndexChanged);
            // 
            // paniniTextBox8
            // 
            this.paniniTextBox8.Location = new System.Drawing.Point(287, 243);
            this.paniniTextBox8.Name = "paniniTextBox8";
            this.paniniTextBox8.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox8.TabIndex = 9;
            // 
            // paniniTextBox7
            // 
            this.paniniTextBox7.Location = new System.Drawing.Point(287, 215);
            this.paniniTextBox7.Name = "paniniTextBox7";
            this.paniniTextBox7.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox7.TabIndex = 8;
            // 
            // paniniTextBox6
            // 
            this.paniniTextBox6.Location = new System.Drawing.Point(287, 187);
            this.paniniTextBox6.Name = "paniniTextBox6";
            this.paniniTextBox6.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox6.TabIndex = 7;
            // 
            // paniniTextBox5
            // 
            this.paniniTextBox5.Location = new System.Drawing.Point(287, 159);
            this.paniniTextBox5.Name = "paniniTextBox5";
            this.paniniTextBox5.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox5.TabIndex = 6;
            // 
            // paniniTextBox4
            // 
            this.paniniTextBox4.Location = new System.Drawing.Point(287, 131);
            this.paniniTextBox4.Name = "paniniTextBox4";
            this.paniniTextBox4.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox4.TabIndex = 5;
            // 
            // paniniTextBox3
            // 
            this.paniniTextBox3.Location = new System.Drawing.Point(287, 103);
            this.paniniTextBox3.Name = "paniniTextBox3";
            this.paniniTextBox3.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox3.TabIndex = 4;
            // 
            // paniniTextBox2
            // 
            this.paniniTextBox2.Location = new System.Drawing.Point(287, 75);
            this.paniniTextBox2.Name = "paniniTextBox2";
            this.paniniTextBox2.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox2.TabIndex = 3;
            // 
            // paniniTextBox1
            // 
            this.paniniTextBox1.Location = new System.Drawing.Point(287, 47);
            this.paniniTextBox1.Name = "paniniTextBox1";
            this.paniniTextBox1.Size = new System.Drawing.Size(66, 22);
            this.paniniTextBox1.TabIndex = 2;
            // 
            // paniniLabel2
            // 
            this.paniniLabel2.AutoSize = true;
            this.paniniLabel2.Location = new System.Drawing.Point(59, 78);
            this.paniniLabel2.Name = "paniniLabel2";
            this.paniniLabel2.Size = new System.Drawing.Size(222, 17);
            this.paniniLabel2.TabIndex = 1;
            this.paniniLabel2.Text = "Power for Double-Feed Detection:";
            // 
            // paniniLabel1
            // 
            this.paniniLabel1.AutoSize = true;
            this.paniniLabel1.Location = new System.Drawing.Point(45, 50);
            this.paniniLabel1.Name = "paniniLabel1";
            this.paniniLabel1.Size = new System.Drawing.Size(236, 17);
            this.paniniLabel1.TabIndex = 0;
            this.paniniLabel1.Text = "Double-Feeding Detection Enabling:";
            // 
            // paniniSettingsGroupBox
            // 
            this.paniniSettingsGroupBox.Controls.Add(this.cancelPaniniButton);
            this.paniniSettingsGroupBox.Controls.Add(this.updatePaniniButton);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel9);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel8);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel7);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel6);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel5);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel4);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel3);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox9);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox8);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox7);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox6);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox5);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox4);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox3);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox2);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniTextBox1);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel2);
            this.paniniSettingsGroupBox.Controls.Add(this.paniniLabel1);
            this.paniniSettingsGroupBox.Location = new System.Drawing.Point(15, 75);
            this.paniniSettingsGroupBox.Name = "paniniSettingsGroupBox";
            this.paniniSettingsGroupBox.Size = new System.Drawing.Size(425, 336);
            this.paniniSettingsGroupBox.TabIndex = 63;
            this.paniniSettingsGroupBox.TabStop = false;
            this.paniniSettingsGroupBox.Text = "Panini Settings";
            this.paniniSettingsGroupBox.Visible = false;
            // 
            // cancelPaniniButton
            // 
            this.cancelPaniniButton.Location = new System.Drawing.Point(125, 301);
            this.cancelPaniniButton.Name = "cancelPaniniButton";
            this.cancelPaniniButton.Size = new System.Drawing.Size(75, 29);
            this.cancelPaniniButton.TabIndex = 19;
            this.cancelPaniniButton.Text = "Cancel";
            this.cancelPaniniButton.UseVisualStyleBackColor = true;
            this.cancelPaniniButton.Click += new System.EventHandler(this.cancelPaniniButton_Click);
            // 
            // settingTypeLabel
            // 
            this.settingTypeLabel.AutoSize = true;
            this.settingTypeLabel.Location = new System.Drawing.Point(12, 9);
            this.settingTypeLabel.Name = "settingTypeLabel";
            this.settingTypeLabel.Size = new System.Drawing.Size(92, 17);
            this.settingTypeLabel.TabIndex = 61;
            this.settingTypeLabel.Text = "Setting Type:";
            // 
            // updaterSettingsGroupBox
            // 
            this.updaterSettingsGroupBox.Controls.Add(this.lastUpdateCheckStatusTextBox);
            this.updaterSettingsGroupBox.Controls.Add(this.lastUpdateCheckStatusLabel);
            this.updaterSettingsGroupBox.Controls.Add(this.upCancelButton);
            this.updaterSettingsGroupBox.Controls.Add(this.upUpdateButton);
            this.updaterSettingsGroupBox.Controls.Add(this.lastUpdateCheckLabel1);
            this.updaterSettingsGroupBox.Controls.Add(this.lastUpdateCheckLabel2);
            this.updaterSettingsGroupBox.Controls.Add(this.chkUpdateCheckBox);
            this.updaterSettingsGroupBox.Controls.Add(this.updateUrlTextBox);
            this.updaterSettingsGroupBox.Controls.Add(this.label1);
            this.updaterSettingsGroupBox.Location = new System.Drawing.Point(885, 75);
            this.updaterSettingsGroupBox.Name = "updaterSettingsGroupBox";
            this.updaterSettingsGroupBox.Size = new System.Drawing.Size(425, 336);
            this.updaterSettingsGroupBox.TabIndex = 64;
            this.updaterSettingsGroupBox.TabStop = false;
            this.updaterSettingsGroupBox.Text = "Updater Settings";
            // 
            // lastUpdateCheckStatusTextBox
            // 
            this.lastUpdateCheckStatusTextBox.Location = new System.Drawing.Point(30, 226);
            this.lastUpdateCheckStatusTextBox.Multiline = true;
            this.lastUpdateCheckStatusTextBox.Name = "lastUpdateCheckStatusTextBox";
            this.lastUpdateCheckStatusTextBox.ReadOnly = true;
            this.lastUpdateCheckStatusTextBox.Size = new System.Drawing.Size(373, 89);
            this.lastUpdateCheckStatusTextBox.TabIndex = 25;
            // 
            // lastUpdateCheckStatusLabel
            // 
            this.lastUpdateCheckStatusLabel.AutoSize = true;
            this.lastUpdateCheckStatusLabel.Location = new System.Drawing.Point(27, 206);
            this.lastUpdateCheckStatusLabel.Name = "lastUpdateCheckStatusLabel";
            this.lastUpdateCheckStatusLabel.Size = new System.Drawing.Size(52, 17);
            this.lastUpdateCheckStatusLabel.TabIndex = 24;
            this.lastUpdateCheckStatusLabel.Text = "Status:";
            // 
            // upCancelButton
            // 
            this.upCancelButton.Location = new System.Drawing.Point(174, 116);
            this.upCancelButton.Name = "upCancelButton";
            this.upCancelButton.Size = new System.Drawing.Size(75, 29);
            this.upCancelButton.TabIndex = 21;
            this.upCancelButton.Text = "Cancel";
            this.upCancelButton.UseVisualStyleBackColor = true;
            this.upCancelButton.Click += new System.EventHandler(this.upCancelButton_Click);
            // 
            // upUpdateButton
            // 
            this.upUpdateButton.Location = new System.Drawing.Point(255, 116);
            this.upUpdateButton.Name = "upUpdateButton";
            this.upUpdateButton.Size = new System.Drawing.Size(75, 29);
            this.upUpdateButton.TabIndex = 20;
            this.upUpdateButton.Text = "Update";
            this.upUpdateButton.UseVisualStyleBackColor = true;
            this.upUpdateButton.Click += new System.EventHandler(this.upUpdateButton_Click);
            // 
            // lastUpdateCheckLabel1
            // 
            this.lastUpdateCheckLabel1.AutoSize = true;
            this.lastUpdateCheckLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lastUpdateCheckLabel1.Location = new System.Drawing.Point(27, 178);
            this.lastUpdateCheckLabel1.Name = "lastUpdateCheckLabel1";
            this.lastUpdateCheckLabel1.Size = new System.Drawing.Size(150, 17);
            this.lastUpdateCheckLabel1.TabIndex = 22;
            this.lastUpdateCheckLabel1.Text = "Last Update Check:";
            // 
            // lastUpdateCheckLabel2
            // 
            this.lastUpdateCheckLabel2.AutoSize = true;
            this.lastUpdateCheckLabel2.Location = new System.Drawing.Point(183, 178);
            this.lastUpdateCheckLabel2.Name = "lastUpdateCheckLabel2";
            this.lastUpdateCheckLabel2.Size = new System.Drawing.Size(158, 17);
            this.lastUpdateCheckLabel2.TabIndex = 23;
            this.lastUpdateCheckLabel2.Text = "lastUpdateCheckLabel2";
            // 
            // chkUpdateCheckBox
            // 
            this.chkUpdateCheckBox.AutoSize = true;
            this.chkUpdateCheckBox.Location = new System.Drawing.Point(30, 31);
            this.chkUpdateCheckBox.Name = "chkUpdateCheckBox";
            this.chkUpdateCheckBox.Size = new System.Drawing.Size(155, 21);
            this.chkUpdateCheckBox.TabIndex = 5;
            this.chkUpdateCheckBox.Text = "Check for Updates?";
            this.chkUpdateCheckBox.UseVisualStyleBackColor = true;
            this.chkUpdateCheckBox.CheckedChanged += new System.EventHandler(this.chkUpdateCheckBox_CheckedChanged);
            // 
            // updateUrlTextBox
            // 
            this.updateUrlTextBox.Location = new System.Drawing.Point(30, 88);
            this.updateUrlTextBox.Name = "updateUrlTextBox";
            this.updateUrlTextBox.Size = new System.Drawing.Size(373, 22);
            this.updateUrlTextBox.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Update URL:";
            // 
            // originDomainSettingsGroupBox
            // 
            this.originDomainSettingsGroupBox.Controls.Add(this.infoTextLabel);
            this.originDomainSettingsGroupBox.Controls.Add(this.originDomainCancelButton);
            this.originDomainSettingsGroupBox.Controls.Add(this.infoImageLabel);
            this.originDomainSettingsGroupBox.Controls.Add(this.originDomainUpdateButton);
            this.originDomainSettingsGroupBox.Controls.Add(this.remoteDomainListBox);
            this.originDomainSettingsGroupBox.Controls.Add(this.addDomainButton);
            this.originDomainSettingsGroupBox.Controls.Add(this.removeSelectedButton);
            this.originDomainSettingsGroupBox.Controls.Add(this.remoteDomainLabel);
            this.originDomainSettingsGroupBox.Controls.Add(this.remoteDomainTextBox);
            this.originDomainSettingsGroupBox.Location = new System.Drawing.Point(446, 244);
            this.originDomainSettingsGroupBox.Name = "originDomainSettingsGroupBox";
            this.originDomainSettingsGroupBox.Size = new System.Drawing.Size(425, 289);
            this.originDomainSettingsGroupBox.TabIndex = 65;
            this.originDomainSettingsGroupBox.TabStop = false;
            this.originDomainSettingsGroupBox.Text = "Origin Domain Settings";
            // 
            // infoTextLabel
            // 
            this.infoTextLabel.AutoSize = true;
            this.infoTextLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoTextLabel.Location = new System.Drawing.Point(313, 36);
            this.infoTextLabel.Name = "infoTextLabel";
            this.infoTextLabel.Size = new System.Drawing.Size(90, 17);
            this.infoTextLabel.TabIndex = 67;
            this.infoTextLabel.Text = "What's This?";
            this.infoTextLabel.Visible = false;
            this.infoTextLabel.Click += new System.EventHandler(this.infoTextLabel_Click);
            this.infoTextLabel.MouseEnter += new System.EventHandler(this.infoTextLabel_MouseEnter);
            this.infoTextLabel.MouseLeave += new System.EventHandler(this.infoTextLabel_MouseLeave);
            // 
            // originDomainCancelButton
            // 
            this.originDomainCancelButton.Location = new System.Drawing.Point(132, 244);
            this.originDomainCancelButton.Name = "originDomainCancelButton";
            this.originDomainCancelButton.Size = new System.Drawing.Size(75, 29);
            this.originDomainCancelButton.TabIndex = 23;
            this.originDomainCancelButton.Text = "Cancel";
            this.originDomainCancelButton.UseVisualStyleBackColor = true;
            this.originDomainCancelButton.Click += new System.EventHandler(this.originDomainCancelButton_Click);
            // 
            // infoImageLabel
            // 
            this.infoImageLabel.Image = ((System.Drawing.Image)(resources.GetObject("infoImageLabel.Image")));
            this.infoImageLabel.Location = new System.Drawing.Point(294, 34);
            this.infoImageLabel.Name = "infoImageLabel";
            this.infoImageLabel.Size = new System.Drawing.Size(20, 20);
            this.infoImageLabel.TabIndex = 66;
            this.infoImageLabel.Visible = false;
            this.infoImageLabel.Click += new System.EventHandler(this.infoImageLabel_Click);
            this.infoImageLabel.MouseEnter += new System.EventHandler(this.infoImageLabel_MouseEnter);
            this.infoImageLabel.MouseLeave += new System.EventHandler(this.infoImageLabel_MouseLeave);
            // 
            // originDomainUpdateButton
            // 
            this.originDomainUpdateButton.Location = new System.Drawing.Point(213, 244);
            this.originDomainUpdateButton.Name = "originDomainUpdateButton";
            this.originDomainUpdateButton.Size = new System.Drawing.Size(75, 29);
            this.originDomainUpdateButton.TabIndex = 22;
            this.originDomainUpdateButton.Text = "Update";
            this.originDomainUpdateButton.UseVisualStyleBackColor = true;
            this.originDomainUpdateButton.Click += new System.EventHandler(this.originDomainUpdateButton_Click);
            // 
            // remoteDomainListBox
            // 
            this.remoteDomainListBox.FormattingEnabled = true;
            this.remoteDomainListBox.ItemHeight = 16;
            this.remoteDomainListBox.Location = new System.Drawing.Point(29, 138);
            this.remoteDomainListBox.Name = "remoteDomainListBox";
            this.remoteDomainListBox.Size = new System.Drawing.Size(374, 100);
            this.remoteDomainListBox.TabIndex = 8;
            // 
            // addDomainButton
            // 
            this.addDomainButton.Location = new System.Drawing.Point(121, 84);
            this.addDomainButton.Name = "addDomainButton";
            this.addDomainButton.Size = new System.Drawing.Size(86, 44);
            this.addDomainButton.TabIndex = 0;
            this.addDomainButton.Text = "Add Domain";
            this.addDomainButton.UseVisualStyleBackColor = true;
            this.addDomainButton.Click += new System.EventHandler(this.addDomainButton_Click);
            // 
            // removeSelectedButton
            // 
            this.removeSelectedButton.Location = new System.Drawing.Point(213, 84);
            this.removeSelectedButton.Name = "removeSelectedButton";
            this.removeSelectedButton.Size = new System.Drawing.Size(86, 44);
            this.removeSelectedButton.TabIndex = 1;
            this.removeSelectedButton.Text = "Remove Selected";
            this.removeSelectedButton.UseVisualStyleBackColor = true;
            this.removeSelectedButton.Click += new System.EventHandler(this.removeSelectedButton_Click);
            // 
            // remoteDomainLabel
            // 
            this.remoteDomainLabel.AutoSize = true;
            this.remoteDomainLabel.Location = new System.Drawing.Point(27, 36);
            this.remoteDomainLabel.Name = "remoteDomainLabel";
            this.remoteDomainLabel.Size = new System.Drawing.Size(145, 17);
            this.remoteDomainLabel.TabIndex = 6;
            this.remoteDomainLabel.Text = "Remote Domain URL:";
            // 
            // remoteDomainTextBox
            // 
            this.remoteDomainTextBox.Location = new System.Drawing.Point(30, 56);
            this.remoteDomainTextBox.Name = "remoteDomainTextBox";
            this.remoteDomainTextBox.Size = new System.Drawing.Size(373, 22);
            this.remoteDomainTextBox.TabIndex = 7;
            // 
            // twainSettingsGroupBox
            // 
            this.twainSettingsGroupBox.Controls.Add(this.twainDevicesLabel);
            this.twainSettingsGroupBox.Controls.Add(this.twainDevicesComboBox);
            this.twainSettingsGroupBox.Controls.Add(this.settingsButton);
            this.twainSettingsGroupBox.Controls.Add(this.openCloseButton);
            this.twainSettingsGroupBox.Controls.Add(this.setDefaultButton);
            this.twainSettingsGroupBox.Location = new System.Drawing.Point(446, 75);
            this.twainSettingsGroupBox.Name = "twainSettingsGroupBox";
            this.twainSettingsGroupBox.Size = new System.Drawing.Size(425, 163);
            this.twainSettingsGroupBox.TabIndex = 66;
            this.twainSettingsGroupBox.TabStop = false;
            this.twainSettingsGroupBox.Text = "TWAIN Settings";
            // 
            // twainDevicesLabel
            // 
            this.twainDevicesLabel.AutoSize = true;
            this.twainDevicesLabel.Location = new System.Drawing.Point(79, 35);
            this.twainDevicesLabel.Name = "twainDevicesLabel";
            this.twainDevicesLabel.Size = new System.Drawing.Size(110, 17);
            this.twainDevicesLabel.TabIndex = 16;
            this.twainDevicesLabel.Text = "TWAIN Devices:";
            // 
            // twainDevicesComboBox
            // 
            this.twainDevicesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.twainDevicesComboBox.FormattingEnabled = true;
            this.twainDevicesComboBox.Location = new System.Drawing.Point(82, 55);
            this.twainDevicesComboBox.Name = "twainDevicesComboBox";
            this.twainDevicesComboBox.Size = new System.Drawing.Size(176, 24);
            this.twainDevicesComboBox.TabIndex = 12;
            // 
            // settingsButton
            // 
            this.settingsButton.Enabled = false;
            this.settingsButton.Location = new System.Drawing.Point(216, 103);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(125, 25);
            this.settingsButton.TabIndex = 15;
            this.settingsButton.Text = "Settings";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // openCloseButton
            // 
            this.openCloseButton.Location = new System.Drawing.Point(264, 55);
            this.openCloseButton.Name = "openCloseButton";
            this.openCloseButton.Size = new System.Drawing.Size(77, 25);
            this.openCloseButton.TabIndex = 13;
            this.openCloseButton.Text = "Open";
            this.openCloseButton.UseVisualStyleBackColor = true;
            this.openCloseButton.Click += new System.EventHandler(this.openCloseButton_Click);
            // 
            // setDefaultButton
            // 
            this.setDefaultButton.Enabled = false;
            this.setDefaultButton.Location = new System.Drawing.Point(82, 103);
            this.setDefaultButton.Name = "setDefaultButton";
            this.setDefaultButton.Size = new System.Drawing.Size(125, 25);
            this.setDefaultButton.TabIndex = 14;
            this.setDefaultButton.Text = "Set Default";
            this.setDefaultButton.UseVisualStyleBackColor = true;
            this.setDefaultButton.Click += new System.EventHandler(this.setDefaultButton_Click);
            // 
            // dccSettingsGroupBox
            // 
            this.dccSettingsGroupBox.Controls.Add(this.dccConfigBrowseButton);
            this.dccSettingsGroupBox.Controls.Add(this.dccConfigDirTextBox);
            this.dccSettingsGroupBox.Controls.Add(this.dccConfigDirLabel);
            this.dccSettingsGroupBox.Controls.Add(this.dccPrintEnableCheckBox);
            this.dccSettingsGroupBox.Controls.Add(this.cancelDccButton);
            this.dccSettingsGroupBox.Controls.Add(this.updateDccButton);
            this.dccSettingsGroupBox.Location = new System.Drawing.Point(1329, 75);
            this.dccSettingsGroupBox.Name = "dccSettingsGroupBox";
            this.dccSettingsGroupBox.Size = new System.Drawing.Size(425, 336);
            this.dccSettingsGroupBox.TabIndex = 67;
            this.dccSettingsGroupBox.TabStop = false;
            this.dccSettingsGroupBox.Text = "DigitalCheck Settings";
            this.dccSettingsGroupBox.Visible = false;
            // 
            // dccConfigBrowseButton
            // 
            this.dccConfigBrowseButton.Location = new System.Drawing.Point(371, 112);
            this.dccConfigBrowseButton.Name = "dccConfigBrowseButton";
            this.dccConfigBrowseButton.Size = new System.Drawing.Size(37, 23);
            this.dccConfigBrowseButton.TabIndex = 23;
            this.dccConfigBrowseButton.Text = "...";
            this.dccConfigBrowseButton.UseVisualStyleBackColor = true;
            this.dccConfigBrowseButton.Click += new System.EventHandler(this.dccConfigBrowseButton_Click);
            // 
            // dccConfigDirTextBox
            // 
            this.dccConfigDirTextBox.Location = new System.Drawing.Point(32, 113);
            this.dccConfigDirTextBox.Name = "dccConfigDirTextBox";
            this.dccConfigDirTextBox.Size = new System.Drawing.Size(333, 22);
            this.dccConfigDirTextBox.TabIndex = 22;
            // 
            // dccConfigDirLabel
            // 
            this.dccConfigDirLabel.AutoSize = true;
            this.dccConfigDirLabel.Location = new System.Drawing.Point(29, 93);
            this.dccConfigDirLabel.Name = "dccConfigDirLabel";
            this.dccConfigDirLabel.Size = new System.Drawing.Size(146, 17);
            this.dccConfigDirLabel.TabIndex = 21;
            this.dccConfigDirLabel.Text = "Config Files Directory:";
            // 
            // dccPrintEnableCheckBox
            // 
            this.dccPrintEnableCheckBox.AutoSize = true;
            this.dccPrintEnableCheckBox.Checked = true;
            this.dccPrintEnableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dccPrintEnableCheckBox.Location = new System.Drawing.Point(32, 49);
            this.dccPrintEnableCheckBox.Name = "dccPrintEnableCheckBox";
            this.dccPrintEnableCheckBox.Size = new System.Drawing.Size(128, 21);
            this.dccPrintEnableCheckBox.TabIndex = 20;
            this.dccPrintEnableCheckBox.Text = "Enable Printer?";
            this.dccPrintEnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelDccButton
            // 
            this.cancelDccButton.Location = new System.Drawing.Point(125, 301);
            this.cancelDccButton.Name = "cancelDccButton";
            this.cancelDccButton.Size = new System.Drawing.Size(75, 29);
            this.cancelDccButton.TabIndex = 19;
            this.cancelDccButton.Text = "Cancel";
            this.cancelDccButton.UseVisualStyleBackColor = true;
            this.cancelDccButton.Click += new System.EventHandler(this.cancelDccButton_Click);
            // 
            // updateDccButton
            // 
            this.updateDccButton.Location = new System.Drawing.Point(206, 301);
            this.updateDccButton.Name = "updateDccButton";
            this.updateDccButton.Size = new System.Drawing.Size(75, 29);
            this.updateDccButton.TabIndex = 18;
            this.updateDccButton.Text = "Update";
            this.updateDccButton.UseVisualStyleBackColor = true;
            this.updateDccButton.Click += new System.EventHandler(this.updateDccButton_Click);
            // 
            // canonSettingsGroupBox
            // 
            this.canonSettingsGroupBox.Controls.Add(this.canonDfCheckBox);
            this.canonSettingsGroupBox.Controls.Add(this.cancelCanonButton);
            this.canonSettingsGroupBox.Controls.Add(this.updateCanonButton);
            this.canonSettingsGroupBox.Location = new System.Drawing.Point(1774, 75);
            this.canonSettingsGroupBox.Name = "canonSettingsGroupBox";
            this.canonSettingsGroupBox.Size = new System.Drawing.Size(425, 336);
            this.canonSettingsGroupBox.TabIndex = 68;
            this.canonSettingsGroupBox.TabStop = false;
            this.canonSettingsGroupBox.Text = "Canon Settings";
            this.canonSettingsGroupBox.Visible = false;
            // 
            // canonDfCheckBox
            // 
            this.canonDfCheckBox.AutoSize = true;
            this.canonDfCheckBox.Checked = true;
            this.canonDfCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.canonDfCheckBox.Location = new System.Drawing.Point(28, 49);
            this.canonDfCheckBox.Name = "canonDfCheckBox";
            this.canonDfCheckBox.Size = new System.Drawing.Size(224, 21);
            this.canonDfCheckBox.TabIndex = 20;
            this.canonDfCheckBox.Text = "Enable Double-Feed Detection";
            this.canonDfCheckBox.UseVisualStyleBackColor = true;
            this.canonDfCheckBox.CheckedChanged += new System.EventHandler(this.canonDfCheckBox_CheckedChanged);
            // 
            // cancelCanonButton
            // 
            this.cancelCanonButton.Location = new System.Drawing.Point(125, 301);
            this.cancelCanonButton.Name = "cancelCanonButton";
            this.cancelCanonButton.Size = new System.Drawing.Size(75, 29);
            this.cancelCanonButton.TabIndex = 19;
            this.cancelCanonButton.Text = "Cancel";
            this.cancelCanonButton.UseVisualStyleBackColor = true;
            this.cancelCanonButton.Click += new System.EventHandler(this.cancelCanonButton_Click);
            // 
            // updateCanonButton
            // 
            this.updateCanonButton.Location = new System.Drawing.Point(206, 301);
            this.updateCanonButton.Name = "updateCanonButton";
            this.updateCanonButton.Size = new System.Drawing.Size(75, 29);
            this.updateCanonButton.TabIndex = 18;
            this.updateCanonButton.Text = "Update";
            this.updateCanonButton.UseVisualStyleBackColor = true;
            this.updateCanonButton.Click += new System.EventHandler(this.updateCanonButton_Click);
            // 
            // WebScanSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(2219, 541);
            this.Controls.Add(this.canonSettingsGroupBox);
            this.Controls.Add(this.dccSettingsGroupBox);
            this.Controls.Add(this.twainSettingsGroupBox);
            this.Controls.Add(this.originDomainSettingsGroupBox);
            this.Controls.Add(this.updaterSettingsGroupBox);
            this.Controls.Add(this.settingComboBox);
            this.Controls.Add(this.paniniSettingsGroupBox);
            this.Controls.Add(this.settingTypeLabel);
            this.MaximizeBox = false;
            this.Name = "WebScanSettingsForm";
            this.Text = "WebScan Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebScanSettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.WebScanSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.paniniSettingsGroupBox.ResumeLayout(false);
            this.paniniSettingsGroupBox.PerformLayout();
            this.updaterSettingsGroupBox.ResumeLayout(false);
            this.updaterSettingsGroupBox.PerformLayout();
            this.originDomainSettingsGroupBox.ResumeLayout(false);
            this.originDomainSettingsGroupBox.PerformLayout();
            this.twainSettingsGroupBox.ResumeLayout(false);
            this.twainSettingsGroupBox.PerformLayout();
            this.dccSettingsGroupBox.ResumeLayout(false);
            this.dccSettingsGroupBox.PerformLayout();
            this.canonSettingsGroupBox.ResumeLayout(false);
            this.canonSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ErrorProvider errorProvider1;
        public System.Windows.Forms.ComboBox settingComboBox;
        private System.Windows.Forms.GroupBox paniniSettingsGroupBox;
        private System.Windows.Forms.Button cancelPaniniButton;
        private System.Windows.Forms.Button updatePaniniButton;
        private System.Windows.Forms.Label paniniLabel9;
        private System.Windows.Forms.Label paniniLabel8;
        private System.Windows.Forms.Label paniniLabel7;
        private System.Windows.Forms.Label paniniLabel6;
        private System.Windows.Forms.Label paniniLabel5;
        private System.Windows.Forms.Label paniniLabel4;
        private System.Windows.Forms.Label paniniLabel3;
        private System.Windows.Forms.TextBox paniniTextBox9;
        private System.Windows.Forms.TextBox paniniTextBox8;
        private System.Windows.Forms.TextBox paniniTextBox7;
        private System.Windows.Forms.TextBox paniniTextBox6;
        private System.Windows.Forms.TextBox paniniTextBox5;
        private System.Windows.Forms.TextBox paniniTextBox4;
        private System.Windows.Forms.TextBox paniniTextBox3;
        private System.Windows.Forms.TextBox paniniTextBox2;
        private System.Windows.Forms.TextBox paniniTextBox1;
        private System.Windows.Forms.Label paniniLabel2;
        private System.Windows.Forms.Label paniniLabel1;
        private System.Windows.Forms.Label settingTypeLabel;
        private System.Windows.Forms.GroupBox updaterSettingsGroupBox;
        private System.Windows.Forms.Button upCancelButton;
        private System.Windows.Forms.Button upUpdateButton;
        private System.Windows.Forms.CheckBox chkUpdateCheckBox;
        private System.Windows.Forms.TextBox updateUrlTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox originDomainSettingsGroupBox;
        private System.Windows.Forms.Button originDomainCancelButton;
        private System.Windows.Forms.Button originDomainUpdateButton;
        private System.Windows.Forms.ListBox remoteDomainListBox;
        private System.Windows.Forms.Label remoteDomainLabel;
        private System.Windows.Forms.TextBox remoteDomainTextBox;
        private System.Windows.Forms.Button removeSelectedButton;
        private System.Windows.Forms.Button addDomainButton;
        private System.Windows.Forms.Label infoTextLabel;
        private System.Windows.Forms.Label infoImageLabel;
        private System.Windows.Forms.GroupBox twainSettingsGroupBox;
        private System.Windows.Forms.Label twainDevicesLabel;
        private System.Windows.Forms.ComboBox twainDevicesComboBox;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.Button openCloseButton;
        private System.Windows.Forms.Button setDefaultButton;
        private System.Windows.Forms.TextBox lastUpdateCheckStatusTextBox;
        private System.Windows.Forms.Label lastUpdateCheckStatusLabel;
        private System.Windows.Forms.Label lastUpdateCheckLabel1;
        private System.Windows.Forms.Label lastUpdateCheckLabel2;
        private System.Windows.Forms.GroupBox dccSettingsGroupBox;
        private System.Windows.Forms.Button cancelDccButton;
        private System.Windows.Forms.Button updateDccButton;
        private System.Windows.Forms.TextBox dccConfigDirTextBox;
        private System.Windows.Forms.Label dccConfigDirLabel;
        private System.Windows.Forms.CheckBox dccPrintEnableCheckBox;
        private System.Windows.Forms.Button dccConfigBrowseButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox canonSettingsGroupBox;
        private System.Windows.Forms.CheckBox canonDfCheckBox;
        private System.Windows.Forms.Button cancelCanonButton;
        private System.Windows.Forms.Button updateCanonButton;
    }
}
