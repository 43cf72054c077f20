namespace WebScanCaptureLogView
{
    partial class LogViewForm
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
            this.consoleDataGridView = new System.Windows.Forms.DataGridView();
            this.loadLogButton = new System.Windows.Forms.Button();
            this.selectLogComboBox = new System.Windows.Forms.ComboBox();
            this.selectLogLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.consoleDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // consoleDataGridView
            // 
            this.consoleDataGridView.AllowUserToAddRows = false;
            this.consoleDataGridView.AllowUserToDeleteRows = false;
            this.consoleDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.consoleDataGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.consoleDataGridView.Location = new System.Drawing.Point(0, 71);
            this.consoleDataGridView.Name = "consoleDataGridView";
            this.consoleDataGridView.ReadOnly = true;
            this.consoleDataGridView.RowTemplate.Height = 24;
            this.consoleDataGridView.Size = new System.Drawing.Size(582, 282);
            this.consoleDataGridView.TabIndex = 20;
            // 
            // loadLogButton
            // 
            this.loadLogButton.Location = new System.Drawing.Point(359, 27);
            this.loadLogButton.Name = "loadLogButton";
            this.loadLogButton.Size = new System.Drawing.Size(75, 29);
            this.loadLogButton.TabIndex = 19;
            this.loadLogButton.Text = "Get Log";
            this.loadLogButton.UseVisualStyleBackColor = true;
            this.loadLogButton.Click += new System.EventHandler(this.loadLogButton_Click);
            // 
            // selectLogComboBox
            // 
            this.selectLogComboBox.FormattingEnabled = true;
            this.selectLogComboBox.Location = new System.Drawing.Point(15, 30);
            this.selectLogComboBox.Name = "selectLogComboBox";
            this.selectLogComboBox.Size = new System.Drawing.Size(327, 24);
            this.selectLogComboBox.TabIndex = 18;
            // 
            // selectLogLabel
            // 
            this.selectLogLabel.AutoSize = true;
            this.selectLogLabel.Location = new System.Drawing.Point(12, 10);
            this.selectLogLabel.Name = "selectLogLabel";
            this.selectLogLabel.Size = new System.Drawing.Size(79, 17);
            this.selectLogLabel.TabIndex = 17;
            this.selectLogLabel.Text = "Select Log:";
            // 
            // LogViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 353);
            this.Controls.Add(this.consoleDataGridView);
            this.Controls.Add(this.loadLogButton);
            this.Controls.Add(this.selectLogComboBox);
            this.Controls.Add(this.selectLogLabel);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "LogViewForm";
            this.Text = "WebScan Log Viewer";
            this.Load += new System.EventHandler(this.LogViewForm_Load);
            this.Shown += new System.EventHandler(this.LogViewForm_Shown);
            this.Resize += new System.EventHandler(this.LogViewForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.consoleDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.DataGridView consoleDataGridView;
        private System.Windows.Forms.Button loadLogButton;
        private System.Windows.Forms.ComboBox selectLogComboBox;
        private System.Windows.Forms.Label selectLogLabel;




    }
}
