/*
 * Lists the log files found in a shared application-data folder, lets the user pick one, and shows
 * its entries in a read-only grid coloured by category. On load, each accepted file path goes into
 * logFileList and a matching label goes into the combo box, so the two lists stay index-aligned.
 * The click handler relies on that alignment to turn the selected combo index back into a path. It
 * then parses the file as XML, copies each entry into a DataTable, binds the table and paints each
 * row by its hidden category value. Shown and Resize keep the grid's height tied to the form's
 * height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace WebScanCaptureLogView
{
    public partial class LogViewForm : Form
    {
        /// <summary>
        /// Folder scanned on load; it also appears in the "no viewable log files" messages.
        /// </summary>
        private string logFilePath;
        /// <summary>
        /// Full paths of accepted log files, in the same order as the combo box items, so index i
        /// of one matches index i of the other.
        /// </summary>
        private List<string> logFileList;
        /// <summary>
        /// Row background colours, chosen by category value in loadLogButton_Click.
        /// </summary>
        private Color reddish = Color.FromArgb(242, 87, 95);
        private Color lightBluish = Color.FromArgb(200, 200, 255);
        private Color midBluish = Color.FromArgb(185, 185, 255);
        private Color darkBluish = Color.FromArgb(170, 170, 255);
        private Color greenish = Color.FromArgb(126, 231, 157);

        public LogViewForm()
        {
            InitializeComponent();
        }

        private void LogViewForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A failure here is swallowed, so the form still opens with its default icon.
                this.Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath + @"\images\DarkLogo.ico");
            }
            catch (Exception ex)
            {

            }

            try
            {
                logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\WELSAVO\WebScan\log";
                logFileList = new List<string>();
                if (System.IO.Directory.Exists(logFilePath))
                {
                    string[] logFiles = System.IO.Directory.GetFiles(logFilePath);
                    if (logFiles.Length > 0)
                    {
                        for (int i = 0; i < logFiles.Length; i++)
                        {
                            logFileList.Add(logFiles[i]);
                            string fileName = System.IO.Path.GetFileNameWithoutExtension(logFiles[i]);
                            // TrimStart strips any leading run of the characters l, o, g and _ in
                            // any order, not just the exact prefix; for example "log_123" becomes
                            // "123".
                            fileName = fileName.TrimStart(new char[] { 'l', 'o', 'g', '_' });
                            // The digits are taken as DateTime ticks. A file whose name does not
                            // parse is not a log: it is taken off the list again and skipped.
                            long ticks;
                            if (!long.TryParse(fileName, out ticks))
                            {
                                // The path was added before validation, so the last item is
                                // removed to keep the list aligned with the combo box.
                                logFileList.RemoveAt(logFileList.Count - 1);
                                continue;
                            }
                            // An out-of-range tick count throws here; the outer catch shows the
                            // message, and the files after it are not listed.
                            DateTime convertedUSTime = new DateTime(ticks);
                    
                            // The label shows the formatted time followed by the raw digits in
                            // brackets.
                            fileName = convertedUSTime.ToString("MM/dd/yyyy HH:mm:ss") + " - [" + fileName + "]";
                            selectLogComboBox.Items.Add(fileName);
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void LogViewForm_Shown(object sender, EventArgs e)
        {
            // The grid is docked to the bottom, so setting its height grows it upward; it takes
            // the form height minus a fixed 118 pixels, the same value Resize uses.
            consoleDataGridView.Height = this.Height - 118;
        }

        private void LogViewForm_Resize(object sender, EventArgs e)
        {
            consoleDataGridView.Height = this.Height - 118;
        }

        private void loadLogButton_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when no item is chosen.
                if (selectLogComboBox.SelectedIndex > -1)
                {
                    DataTable dt = new DataTable();

                    DataColumn dateTimeColumn = new DataColumn("DateTime", System.Type.GetType("System.DateTime"));
                    dt.Columns.Add(dateTimeColumn);

                    DataColumn messageColumn = new DataColumn("Message", System.Type.GetType("System.String"));
                    dt.Columns.Add(messageColumn);

                    DataColumn typeColumn = new DataColumn("Category", System.Type.GetType("System.String"));
                    dt.Columns.Add(typeColumn);

                    // Log files hold a run of entry elements with no single root, so the text is
                    // wrapped to make it one XML document; a file with no entries gives an empty
                    // root.
                    string logData = "<root>\r\n" + File.ReadAllText(logFileList[selectLogComboBox.SelectedIndex]) + "</root>";

                    XmlDocument xDoc = new XmlDocument();
                    // With no resolver, the parser fetches no external resources that the file
                    // refers to.
                    xDoc.XmlResolver = null;
                    xDoc.LoadXml(logData);
                    // FirstChild is the added root element, because the string starts with it.
                    XmlNode xNode = xDoc.FirstChild;
                    if (xNode.ChildNodes.Count < 1)
                    {
                        MessageBox.Show("No log information is stored in this log.");
                    }
                    else
                    {
                        for (int i = 0; i < xNode.ChildNodes.Count; i++)
                        {
                            XmlNode xChildNode = xNode.ChildNodes[i];

                            // Each entry must have at least three child nodes, in the order
                            // category, time, message; fewer throws, and the catch below reports
                            // it.
                            string entryMessageColor = xChildNode.ChildNodes[0].InnerText;
                            string systemLogDateTime = xChildNode.ChildNodes[1].InnerText;
                            string systemLogMessage = xChildNode.ChildNodes[2].InnerText;
                            DataRow dRow = dt.NewRow();
                            // The DataTable converts the text to the DateTime column type; text it
                            // cannot convert throws.
                            dRow[0] = systemLogDateTime;
                            dRow[1] = systemLogMessage;
                            dRow[2] = entryMessageColor;
                            dt.Rows.Add(dRow);
                        }
                    }
                   
                    
                // The table is bound even when it has no rows, which clears the previously shown
                // log.
                consoleDataGridView.DataSource = dt;
                consoleDataGridView.Columns[0].DefaultCellStyle.Format = "MM-dd-yyyy HH:mm:ss.fff";

                if (consoleDataGridView.Columns[0].Width < 200)
                {
                    consoleDataGridView.Columns[0].Width = 190;
                }

                if (consoleDataGridView.Columns[1].Width < 620)
                {
                    consoleDataGridView.Columns[1].Width = 620;
                }

                //Color back ground
                consoleDataGridView.Columns[2].Visible = false;
                // The hidden category cell still drives the colour: "1" to "9" pick set colours,
                // for example "8" gives greenish, and any other value gives white.
                foreach (DataGridViewRow dgvRow in consoleDataGridView.Rows)
                {
                    switch (dgvRow.Cells[2].Value.ToString())
                    {
                        case "1":
                            dgvRow.DefaultCellStyle.BackColor = reddish;
                            break;
                        case "2":
                            dgvRow.DefaultCellStyle.BackColor = System.Drawing.Color.BlanchedAlmond;
                            break;
                        case "3":
                            dgvRow.DefaultCellStyle.BackColor = darkBluish;
                            break;
                        case "4":
                            dgvRow.DefaultCellStyle.BackColor = midBluish;
                            break;
                        case "5":
                            dgvRow.DefaultCellStyle.BackColor = lightBluish;
                            break;
                        case "6":
                            dgvRow.DefaultCellStyle.BackColor = darkBluish;
                            break;
                        case "7":
                            dgvRow.DefaultCellStyle.BackColor = midBluish;
                            break;
                        case "8":
                            dgvRow.DefaultCellStyle.BackColor = greenish;
                            break;
                        case "9":
                            dgvRow.DefaultCellStyle.BackColor = System.Drawing.Color.BurlyWood;
                            break;
                        default:
                            dgvRow.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                            break;
                    }

                }
                // Clearing the selection keeps the highlight of the first row from hiding its
                // category colour.
                consoleDataGridView.ClearSelection();


            }
            else
                {
                    MessageBox.Show("Please choose a log file");
                }
            }
            catch (Exception ex)
            {
                // Read, parse, entry-shape and date failures all end here; if the failure comes
                // before binding, the grid keeps the log it showed before.
                MessageBox.Show("Error loading log: " + ex.Message);
            }
        }
    }
}
