/*
 * Lets a user import a front image and a back image from files, crop each one in the crop control,
 * and send both to the host as one scan item. The import button's text holds the current step.
 * "Import Front" and "Import Back" each open a file and load it into the crop control. ImageDone
 * then stores the cropped result and moves the button on to the next label. "Complete" encodes
 * both picture boxes, raises OnScanItemReady and closes the form. Clear goes back to the front
 * step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using Microsoft.Win32;
using WebScanCaptureLib;
using CropImageControl;

namespace WebScanCapture
{
    public class WebScanImportForm : Form
    {
        /// <summary>
        /// Supplies the sequence start and increment used to number the scan item when the user
        /// clicks Complete.
        /// </summary>
        private InitReqMessage initMsg;     // global initialization request message
        /// <summary>
        /// Decides which picture box the next ImageDone fills; it is set back to true on Clear and
        /// after the back image has been cropped.
        /// </summary>
        private bool isFrontImg = true;     // flag for front image import
        /// <summary>
        /// Chosen from the extension of the imported file and used later to encode the cropped
        /// front image for the host.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat frontFormat; // image format for front image
        /// <summary>
        /// Chosen from the extension of the imported back file, in the same way as frontFormat.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat backFormat;  // image format for back image

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.PictureBox backImgPictureBox;
        private System.Windows.Forms.PictureBox frontImgPictureBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button clearButton;
        private CropImageControl.CropImageControl cropImageControl1;

        /// <summary>
        /// default constructor
        /// </summary>
        public WebScanImportForm(InitReqMessage msg)
        {
            InitializeComponent();
            initMsg = msg;
        }

        /// <summary>
        /// WebScanImportForm load event handler
        /// </summary>
        private void WebScanImportForm_Load(object sender, EventArgs e)
        {
            // Errors while setting the icon or the dialog are shown, but they do not stop the
            // initialize-complete notification that follows.
            try
            {
                this.Icon = new Icon(WebScanCS.discLogoPath);
                openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                openFileDialog1.Filter = "Image Files (*.bmp;*.jpg;*.gif;*.tif;*.png*;)|*.bmp;*.jpg;*.gif;*.tif;*.png*;|All files (*.*)|*.*";
                this.isFrontImg = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The host is told the form is ready, which answers the page's InitScan.
            InitializeCompleteEventArgs omsg = new InitializeCompleteEventArgs();
            omsg.m_bSuccess = true;
            omsg.m_strInitReqStat = "WebScan Native Import initialized successfully.";
            WebScanCaptureMain.OnInitializeComplete(this, omsg);
        }

        /// <summary>
        /// importButton Click event handler
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Branching compares exact label strings, so these must match the texts set in
                // clearButton_Click, cropImageControl1_ImageDone and InitializeComponent.
                if (importButton.Text == "Import Front")             // import front image
                {
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string ext = Path.GetExtension(openFileDialog1.FileName);
                        // The extension is compared in upper case, so ".Jpg" matches Jpeg; any
                        // extension not listed, including ".tif" and ".tiff", falls back to Tiff.
                        if (ext.ToUpper() == ".BMP") this.frontFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                        else if (ext.ToUpper() == ".JPG") this.frontFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        else if (ext.ToUpper() == ".JPEG") this.frontFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        else if (ext.ToUpper() == ".GIF") this.frontFormat = System.Drawing.Imaging.ImageFormat.Gif;
                        else if (ext.ToUpper() == ".PNG") this.frontFormat = System.Drawing.Imaging.ImageFormat.Png;
                        else this.frontFormat = System.Drawing.Imaging.ImageFormat.Tiff;
                        // Read from a copy of the file's bytes, so the file is not kept open
                        // for as long as the Image lives.
                        Image theImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(openFileDialog1.FileName)));
                        // The file goes into the crop control, not the picture box; the front box
                        // is filled only when the crop control raises ImageDone.
                        this.cropImageControl1.SetImage(theImage);
                    }
                }
                else if (importButton.Text == "Import Back")         // import back image
                {
                    // Same flow as the front branch, but the chosen format is stored in
                    // backFormat.
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string ext = Path.GetExtension(openFileDialog1.FileName);
                        if (ext.ToUpper() == ".BMP") this.backFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                        else if (ext.ToUpper() == ".JPG") this.backFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        else if (ext.ToUpper() == ".JPEG") this.backFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        else if (ext.ToUpper() == ".GIF") this.backFormat = System.Drawing.Imaging.ImageFormat.Gif;
                        else if (ext.ToUpper() == ".PNG") this.backFormat = System.Drawing.Imaging.ImageFormat.Png;
                        else this.backFormat = System.Drawing.Imaging.ImageFormat.Tiff;
                        // As with the front image, the bytes are read into memory so the file is
                        // not held open.
                        Image theImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(openFileDialog1.FileName)));
                        this.cropImageControl1.SetImage(theImage);
                    }
                }
                else
                {
                    // create the scan item ready event args
                    ScanItemReadyEventArgs theScanItemReadyEventArgs = new ScanItemReadyEventArgs();

                    // set the scan item props
                    theScanItemReadyEventArgs.m_nItemNum = 1;
                    // For example, a start of 100 and an increment of 1 give 101; a single item is
                    // sent, so the same number results on each Complete.
                    theScanItemReadyEventArgs.m_nSequenceNum = initMsg.m_seqStart + initMsg.m_nSequenceIncrement;
                    theScanItemReadyEventArgs.m_strMicrLine = "";
                    // BmpToByteArray turns any save failure, such as an empty picture box, into a
                    // null buffer, and no message is shown for it.
                    theScanItemReadyEventArgs.m_pBWFrontImgBuf = BmpToByteArray(this.frontImgPictureBox.Image, this.frontFormat);
                    theScanItemReadyEventArgs.m_pBWBackImgBuf = BmpToByteArray(this.backImgPictureBox.Image, this.backFormat);

                    // fire the scan item ready event
                    WebScanCaptureMain.OnScanItemReady(this, theScanItemReadyEventArgs);
                    // The form closes only after the event handlers have returned.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures in the dialog, the file read or the image decode leave the step and the
                // images as they were.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// clearButton Click event handler
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The images are cleared and the import starts again from the front.
                this.frontImgPictureBox.Image = null;
                this.backImgPictureBox.Image = null;
                this.cropImageControl1.SetImage(null);
                this.isFrontImg = true;
                this.importButton.Text = "Import Front";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// cropImageControl1 ImageDone event handler
        /// retrieves the image after a drag operation is complete
        /// </summary>
        private void cropImageControl1_ImageDone(object sender, ImageDoneEventArgs e)
        {
            try
            {
                // Each ImageDone fills the front box and the back box in turn, in step with the
                // button text.
                if (isFrontImg == true)
                {
                    this.frontImgPictureBox.Image = e.endImg;
                    // The crop control is emptied so the next import starts from a blank control.
                    this.cropImageControl1.SetImage(null);
                    this.isFrontImg = false;
                    this.importButton.Text = "Import Back";
                }
                else
                {
                    this.backImgPictureBox.Image = e.endImg;
                    this.cropImageControl1.SetImage(null);
                    this.isFrontImg = true;
                    // isFrontImg is true again here, but the "Complete" text makes the next click
                    // send the item instead of importing.
                    this.importButton.Text = "Complete";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// cropImageControl1 ControlError event handler
        /// displays any error which occurs within the CropImageControl
        /// </summary>
        private void cropImageControl1_ControlError(object sender, ControlErrorArgs e)
        {
            try
            {
                // Errors raised inside the crop control are only shown; the import step does not
                // change.
                MessageBox.Show(e.controlEx.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// WebScanImportForm FormClosing event handler
        /// </summary>
        private void WebScanImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// convert the image to byte array
        /// </summary>
        private byte[] BmpToByteArray(Image bmpimage, System.Drawing.Imaging.ImageFormat format)
        {
            // Any failure, including a null image, returns null instead of throwing.
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // The format picks the encoder, so the host gets the same type as the imported
                    // file, or TIFF for other extensions.
                    bmpimage.Save(stream, format);
                    return stream.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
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
        /// Lays out the controls and wires Click, ImageDone, ControlError, Load and FormClosing;
        /// the starting text "Import Front" is the first step.
        /// </summary>
        private void InitializeComponent()
        {
            this.importButton = new System.Windows.Forms.Button();
            this.backImgPictureBox = new System.Windows.Forms.PictureBox();
            this.frontImgPictureBox = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.clearButton = new System.Windows.Forms.Button();
            this.cropImageControl1 = new CropImageControl.CropImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.backImgPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frontImgPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(360, 16);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(131, 38);
            this.importButton.TabIndex = 51;
            this.importButton.Text = "Import Front";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // backImgPictureBox
            // 
            this.backImgPictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.backImgPictureBox.Location = new System.Drawing.Point(319, 191);
            this.backImgPictureBox.Name = "backImgPictureBox";
            this.backImgPictureBox.Size = new System.Drawing.Size(332, 125);
            this.backImgPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.backImgPictureBox.TabIndex = 50;
            this.backImgPictureBox.TabStop = false;
            // 
            // frontImgPictureBox
            // 
            this.frontImgPictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.frontImgPictureBox.Location = new System.Drawing.Point(319, 60);
            this.frontImgPictureBox.Name = "frontImgPictureBox";
            this.frontImgPictureBox.Size = new System.Drawing.Size(332, 125);
            this.frontImgPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.frontImgPictureBox.TabIndex = 49;
            this.frontImgPictureBox.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(497, 16);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(131, 38);
            this.clearButton.TabIndex = 53;
            this.clearButton.Text = "Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // cropImageControl1
            // 
            this.cropImageControl1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.cropImageControl1.Location = new System.Drawing.Point(13, 16);
            this.cropImageControl1.Name = "cropImageControl1";
            this.cropImageControl1.Size = new System.Drawing.Size(300, 300);
            this.cropImageControl1.TabIndex = 52;
            this.cropImageControl1.ImageDone += new System.EventHandler<ImageDoneEventArgs>(this.cropImageControl1_ImageDone);
            this.cropImageControl1.ControlError += new System.EventHandler<ControlErrorArgs>(this.cropImageControl1_ControlError);
            // 
            // WebScanImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 332);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.backImgPictureBox);
            this.Controls.Add(this.frontImgPictureBox);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.cropImageControl1);
            this.Name = "WebScanImportForm";
            this.Text = "WebScan Native Import Interface";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebScanImportForm_FormClosing);
            this.Load += new System.EventHandler(this.WebScanImportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.backImgPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frontImgPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
