/*
 * Lists the log files in the WebScan log folder under common application data, labels each one by
 * the tick count in its file name, and shows a chosen log in a grid. A log file holds XML entries
 * with no root element, so loading wraps the text in a root element. It then reads the first three
 * children of each entry as category, time and message. Rows are colored by category. Paths and
 * combo box items are added in step, so the combo box's selected index picks the path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace WebScanCapture
{
    public class WebScanLogView : Form
    {
        /// <summary>
        /// Set on load to the folder that holds the logs.
        /// </summary>
        private string logFilePath = "";
        /// <summary>
        /// A path whose name does not parse is removed again, so indices stay aligned with the
        /// combo box items.
        /// </summary>
        private List<string> logFileList; //this list is tracked in the same order as combobox selected index
        /// <summary>
        /// Category colors: reddish for 1; darkBluish for 3 and 6; midBluish for 4 and 7;
        /// lightBluish for 5; greenish for 8.
        /// </summary>
        private Color reddish = Color.FromArgb(242, 87, 95);
        private Color lightBluish = Color.FromArgb(200, 200, 255);
        private Color midBluish = Color.FromArgb(185, 185, 255);
        private Color darkBluish = Color.FromArgb(170, 170, 255);
        private Color greenish = Color.FromArgb(126, 231, 157);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button loadLogButton;
        private System.Windows.Forms.ComboBox selectLogComboBox;
        private System.Windows.Forms.Label selectLogLabel;
        private System.Windows.Forms.DataGridView consoleDataGridView;

        public WebScanLogView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes effect because InitializeComponent sets StartPosition to Manual.
        /// </summary>
        public WebScanLogView(int posX, int posY)
        {
        
            InitializeComponent();
            this.Location = new Point(posX, posY);
        }

        /// <summary>
        /// WebScanLogView Load event handler
        /// </summary>
        private void WebScanLogView_Load(object sender, EventArgs e)
        {
            this.Icon = new Icon(WebScanCS.discLogoPath);
            // The folder is built from the common application data path, so it is the same for
            // every user on the machine.
            logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WELSAVO\\WebScan\\log";
            
            logFileList = new List<string>();

            // A missing folder and an empty folder both only show a message, and the combo box
            // stays empty.
            if (Directory.Exists(logFilePath))
            {
                string[] fileList = Directory.GetFiles(logFilePath);
                if (fileList.Length > 0)
                {
                    for (int i = 0; i < fileList.Length; i++)
                    {
                        // The path is added before its name is parsed, so it can be taken off if
                        // the parse fails.
                        logFileList.Add(fileList[i]);
                        // TrimStart strips any leading run of the characters l, o, g and _, not
                        // the literal prefix. For example, "log_636000000000000000" becomes
                        // "636000000000000000". A file not named this way is skipped, and its
                        // path taken off the list again.
                        string tempFilePath = Path.GetFileNameWithoutExtension(fileList[i]).TrimStart(new char[] { 'l', 'o', 'g', '_' });
                        long logTicks;
                        if (!long.TryParse(tempFilePath, out logTicks))
                        {
                            logFileList.RemoveAt(logFileList.Count - 1);
                            continue;
                        }
                        // The number counts 100-nanosecond ticks from the start of year 1.
                        DateTime theTime = new DateTime(logTicks);
                        // For example, the label reads "MM/dd/yyyy HH:mm:ss - [ticks]", with the
                        // raw number kept in brackets.
                        tempFilePath = theTime.ToString("MM/dd/yyyy HH:mm:ss") + " - [" + tempFilePath + "]";
                        this.selectLogComboBox.Items.Add(tempFilePath);
                    }
                }
                else
                {
                    MessageBox.Show("No viewable log files at '" + logFilePath + "'.");
                }
            }
            else
            {
                MessageBox.Show("No viewable log files at '" + logFilePath + "'.");
            }
        }

        /// <summary>
        /// loadLogButton Click event handler
        /// </summary>
        private void loadLogButton_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is chosen.
                if (selectLogComboBox.SelectedIndex > -1)
                {
                    //init console table
                    DataTable theTable = new DataTable();
                    // Because the column is typed DateTime, the time text is converted when the
                    // row is filled; text that cannot be converted throws and is reported by the
                    // catch below.
                    DataColumn theCol0 = new DataColumn("DateTime", typeof(DateTime));
                    theTable.Columns.Add(theCol0);
                    DataColumn theCol1 = new DataColumn("Message", typeof(string));
                    theTable.Columns.Add(theCol1);
                    DataColumn theCol2 = new DataColumn("Category", typeof(string));
                    theTable.Columns.Add(theCol2);
                    

                    //load log xml file
                    string theFileContentsString = "<root>\r\n" + File.ReadAllText(logFileList[selectLogComboBox.SelectedIndex]) + "</root>";

                    XmlDocument theXmlDoc = new XmlDocument();
                    // With no resolver, external references in the file are not fetched while it
                    // is loaded.
                    theXmlDoc.XmlResolver = null;
                    theXmlDoc.LoadXml(theFileContentsString);
                    // The string starts with the root element, so the first child is that root,
                    // and its children are the log entries.
                    XmlNode theXmlNode = theXmlDoc.FirstChild;
                    if (theXmlNode.ChildNodes.Count < 1)
                    {
                        MessageBox.Show("No log information is stored in this log.");
                    }
                    else
                    {
                        for (int i = 0; i < theXmlNode.ChildNodes.Count; i++)
                        {
                            XmlNode theXmlEntry = theXmlNode.ChildNodes[i];
                            // Each entry must have at least three children, in the order category,
                            // time, message; fewer children throws and ends in the catch.
                            string tempCategory = theXmlEntry.ChildNodes[0].InnerText;
                            string tempTime = theXmlEntry.ChildNodes[1].InnerText;
                            string tempMessage = theXmlEntry.ChildNodes[2].InnerText;
                            DataRow theRow = theTable.NewRow();
                            // The table stores them in a different order: time in column 0,
                            // message in column 1, category in column 2.
                            theRow[0] = tempTime;
                            theRow[1] = tempMessage;
                            theRow[2] = tempCategory;
                            theTable.Rows.Add(theRow);
                        }
                    }
                    //table is built, bind it
                    this.consoleDataGridView.DataSource = theTable;
                    //format datetime as fine
                    this.consoleDataGridView.Columns[0].DefaultCellStyle.Format = "MM-dd-yyyy HH:mm:ss.fff";
                    // Columns are widened only when they are narrower than these widths, so wider
                    // auto-sized columns keep their width.
                    if (this.consoleDataGridView.Columns[0].Width < 200)
                    {
                        this.consoleDataGridView.Columns[0].Width = 190;
                    }
                    if (this.consoleDataGridView.Columns[1].Width < 620)
                    {
                        this.consoleDataGridView.Columns[1].Width = 620;
                    }

                    // The category column is hidden but is still read below to color each row.
                    this.consoleDataGridView.Columns[2].Visible = false;
                    //add color
                    foreach (DataGridViewRow theRow in this.consoleDataGridView.Rows)
                    {
                        // Categories are matched as text, so "01" or " 1" falls to the default
                        // case.
                        switch (theRow.Cells[2].Value.ToString())
                        {
                            case "1":
                            {
                                theRow.DefaultCellStyle.BackColor = reddish;
                                break;
                            }
                            case "2":
                            {
                                theRow.DefaultCellStyle.BackColor = Color.BlanchedAlmond;
                                break;
                            }
                            case "3":
                            {
                                theRow.DefaultCellStyle.BackColor = darkBluish;
                                break;
                            }
                            case "4":
                            {
                                theRow.DefaultCellStyle.BackColor = midBluish;
                                break;
                            }
                            case "5":
                            {
                                theRow.DefaultCellStyle.BackColor = lightBluish;
                                break;
                            }
                            case "6":
                            {
                                theRow.DefaultCellStyle.BackColor = darkBluish;
                                break;
                            }
                            case "7":
                            {
                                theRow.DefaultCellStyle.BackColor = midBluish;
                                break;

                            }
                            case "8":
                            {
                                theRow.DefaultCellStyle.BackColor = greenish;
                                break;
                            }
                            case "9":
                            {
                                theRow.DefaultCellStyle.BackColor = Color.BurlyWood;
                                break;
                            }
                            default: //white, not used because log should only have the above colors
                            {
                                theRow.DefaultCellStyle.BackColor = Color.White;
                                break;
                            }
                        }
                         
                    }
                    //removes focus on scroll init so not accidentally click a row
                    this.consoleDataGridView.ClearSelection();

                }
                else
                {
                    // Shown when Get Log is clicked with no log chosen.
                    MessageBox.Show("Please choose a log file");
                }
            }
            catch (Exception ex)
            {
                // Read, parse, conversion and indexing errors all end here, and the grid keeps its
                // previous contents.
                MessageBox.Show("Error loading log: " + ex.Message);
            }
        }

        private void WebScanLogView_Resize(object sender, EventArgs e)
        {
            // The grid keeps a fixed margin on resize: 45 pixels less than the form's width and
            // 118 less than its height.
            this.consoleDataGridView.Width = this.Width - 45;
            this.consoleDataGridView.Height = this.Height - 118;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls; MinimumSize 600x400 keeps the resize arithmetic at positive
        /// sizes, and Manual start position lets the constructor's location apply.
        /// </summary>
        private void InitializeComponent()
        {
            this.loadLogButton = new System.Windows.Forms.Button();
            this.selectLogComboBox = new System.Windows.Forms.ComboBox();
            this.selectLogLabel = new System.Windows.Forms.Label();
            this.consoleDataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.consoleDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // loadLogButton
            // 
            this.loadLogButton.Location = new System.Drawing.Point(359, 26);
            this.loadLogButton.Name = "loadLogButton";
            this.loadLogButton.Size = new System.Drawing.Size(75, 29);
            this.loadLogButton.TabIndex = 5;
            this.loadLogButton.Text = "Get Log";
            this.loadLogButton.UseVisualStyleBackColor = true;
            this.loadLogButton.Click += new System.EventHandler(this.loadLogButton_Click);
            // 
            // selectLogComboBox
            // 
            this.selectLogComboBox.FormattingEnabled = true;
            this.selectLogComboBox.Location = new System.Drawing.Point(15, 29);
            this.selectLogComboBox.Name = "selectLogComboBox";
            this.selectLogComboBox.Size = new System.Drawing.Size(327, 24);
            this.selectLogComboBox.TabIndex = 4;
            // 
            // selectLogLabel
            // 
            this.selectLogLabel.AutoSize = true;
            this.selectLogLabel.Location = new System.Drawing.Point(12, 9);
            this.selectLogLabel.Name = "selectLogLabel";
            this.selectLogLabel.Size = new System.Drawing.Size(79, 17);
            this.selectLogLabel.TabIndex = 3;
            this.selectLogLabel.Text = "Select Log:";
            // 
            // consoleDataGridView
            // 
            this.consoleDataGridView.AllowUserToAddRows = false;
            this.consoleDataGridView.AllowUserToDeleteRows = false;
            this.consoleDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.consoleDataGridView.Location = new System.Drawing.Point(15, 59);
            this.consoleDataGridView.Name = "consoleDataGridView";
            this.consoleDataGridView.ReadOnly = true;
            this.consoleDataGridView.RowTemplate.Height = 24;
            this.consoleDataGridView.Size = new System.Drawing.Size(555, 282);
            this.consoleDataGridView.TabIndex = 16;
            // 
            // WebScanLogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 353);
            this.Controls.Add(this.consoleDataGridView);
            this.Controls.Add(this.loadLogButton);
            this.Controls.Add(this.selectLogComboBox);
            this.Controls.Add(this.selectLogLabel);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "WebScanLogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WebScanLogView";
            this.Load += new System.EventHandler(this.WebScanLogView_Load);
            this.Resize += new System.EventHandler(this.WebScanLogView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.consoleDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
