/*
 * Drives a WinForms capture of a check's front and back, either through a WIA scanner or from
 * image files, and hands both sides to the host as one item. Load lists the WIA devices and
 * reports the outcome of initialization to WebScanCaptureMain. Open connects the chosen device,
 * and picking a scan size enables scanning. Each scan or import puts an image into
 * cropImageControl1, whose ImageDone event stores the cropped result as the front or the back
 * according to isFrontImg. The scan button's text is the state machine: it moves from Scan or
 * Import Front, through the back side, to Complete Scan, which raises OnScanItemReady with itemArg
 * and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using WebScanCaptureLib;
using WIA;

namespace WebScanCapture
{
    public partial class WebScanWiaFXD : Form
    {
        /// <summary>
        /// Supplies the sequence start and increment that ImageDone combines into the item's
        /// sequence number.
        /// </summary>
        private InitReqMessage initMsg = null;
        private List<DeviceInfo> wiaDeviceInfoList;
        /// <summary>
        /// Set by Open and cleared by Close; ScanImage reads it, so scanning is only reachable
        /// after Open has succeeded.
        /// </summary>
        private Device wiaDevice = null;

        /// <summary>
        /// Set once in Load; ScanImage uses it both as the dots-per-inch setting and as the
        /// multiplier that turns inches into pixel extents.
        /// </summary>
        private int IMG_RESOLUTION;

        /* These are private variables to use in the call back function */
        private decimal scanSizeX;
        private decimal scanSizeY;
        /// <summary>
        /// Set just before a scan or import so that ImageDone, which fires later, knows which side
        /// the cropped image belongs to.
        /// </summary>
        private bool isFrontImg;
        /// <summary>
        /// Built across two ImageDone calls: the front side creates it and the back side fills in
        /// the remaining buffer.
        /// </summary>
        private ScanItemReadyEventArgs itemArg;

        ImageFormat frontFormat;
        ImageFormat backFormat;

        public string makeString = "N/A";
        public string modelString = "N/A";
        public string snString = "N/A";
        public string apiVerString = "N/A";
        public string releaseVerString = "N/A";
        public string osVerString = "N/A";

        public WebScanWiaFXD(InitReqMessage msg)
        {
            InitializeComponent();

            initMsg = msg;
        }

        private void WebScanWiaFXD_Load(object sender, EventArgs e)
        {
            try {
                this.Icon = new Icon(WebScanCS.discLogoPath);
                openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                openFileDialog1.Filter = "Image Files (*.bmp;*.jpg;*.gif;*.tif;*.png*;)|*.bmp;*.jpg;*.gif;*.tif;*.png*;|All files (*.*)|*.*";

                // 200 dpi, the resolution the TWAIN FXD form scans at.
                IMG_RESOLUTION = 200;

                // wiaDeviceInfoList keeps each device at the same index as its combo entry, so
                // SelectedIndex maps back to it. The WIA device list itself is 1-based. Nothing is
                // selected, so Open needs a choice first.
                wiaDeviceInfoList = new List<DeviceInfo>();
                DeviceManager deviceManager = new DeviceManager();
                // Each entry's Name property becomes the combo text, and the DeviceInfo is kept
                // for Connect in Open.
                for (int i = 1; i <= deviceManager.DeviceInfos.Count; i++) {
                    DeviceInfo deviceInfo = deviceManager.DeviceInfos[i];
                    wiaDeviceInfoList.Add(deviceInfo);
                    wiaDevicesComboBox.Items.Add(deviceInfo.Properties["Name"].Value.ToString());
                }

                // An empty list is only reported; initialization still completes as successful and
                // the form stays open, so native import remains usable.
                if (wiaDeviceInfoList.Count == 0) {
                    MessageBox.Show("There are no WIA scanners attached to this system...");
                }

                // The host is told about success only after the device list is ready.
                InitializeCompleteEventArgs omsg = new InitializeCompleteEventArgs();
                omsg.m_bSuccess = true;
                omsg.m_strInitReqStat = "WebScan WIA FXD initialized successfully.";
                WebScanCaptureMain.OnInitializeComplete(this, omsg);

            } catch (Exception ex) {
                ScanErrorEventArgs err = new ScanErrorEventArgs();
                err.m_nErr = (Int64)GlobalObjects.WSErrorTypes.ET_GEN_INITIALIZE;
                err.m_strError = "Initialize Error: " + ex.Message;
                WebScanCaptureMain.OnScanError(this, err);
                InitializeCompleteEventArgs omsg = new InitializeCompleteEventArgs();
                omsg.m_bSuccess = false;
                omsg.m_strInitReqStat = "Initialize Error: " + ex.Message;
                WebScanCaptureMain.OnInitializeComplete(this, omsg);
                this.Close();
            }
        }

        private void openCloseButton_Click(object sender, EventArgs e)
        {
            if (this.openCloseButton.Text == "Open") {
                try {
                    // With no device selected the index is -1, the list indexer throws, and the
                    // catch shows the message while every control keeps its state.
                    wiaDevice = wiaDeviceInfoList[wiaDevicesComboBox.SelectedIndex].Connect();

                    openCloseButton.Text = "Close";
                    // The device combo and the native-import box stay locked while a device is
                    // open, so the mode cannot change in the middle of an item.
                    wiaDevicesComboBox.Enabled = false;
                    scanSizeComboBox.Enabled = true;
                    useNativeCheckBox.Enabled = false;
                    clearButton.Enabled = true;

                } catch (Exception ex) {
                    MessageBox.Show("Error opening WIA device: " + ex.Message);
                }

            } else {
                try {
                    // Dropping the reference and calling ResetControls returns the whole form to
                    // its starting state, not just the device controls.
                    wiaDevice = null;

					ResetControls();

                } catch (Exception ex) {
                    MessageBox.Show("Error closing WIA device: " + ex.Message);
                }
            }
        }

        private void scanSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // Index -1 is reached when ResetControls clears the selection; it disables the
                // size boxes, the orientation buttons and scanning again.
                if (this.scanSizeComboBox.SelectedIndex > -1) {
                    // The two presets fill fixed sizes in inches and lock the boxes: personal 6 x
                    // 2.75, business 8.25 x 3. Custom clears the boxes and lets the user type.
                    if (this.scanSizeComboBox.SelectedIndex == 0) {
                        this.scanSizeWidthTextBox.Text = "6";
                        this.scanSizeWidthTextBox.Enabled = false;
                        this.scanSizeHeightTextBox.Text = "2.75";
                        this.scanSizeHeightTextBox.Enabled = false;
                    } else if (this.scanSizeComboBox.SelectedIndex == 1) {
                        this.scanSizeWidthTextBox.Text = "8.25";
                        this.scanSizeWidthTextBox.Enabled = false;
                        this.scanSizeHeightTextBox.Text = "3";
                        this.scanSizeHeightTextBox.Enabled = false;
                    } else {
                        this.scanSizeWidthTextBox.Text = "";
                        this.scanSizeWidthTextBox.Enabled = true;
                        this.scanSizeHeightTextBox.Text = "";
                        this.scanSizeHeightTextBox.Enabled = true;
                    }

                    orientPortRadioButton.Enabled = true;
                    orientLandRadioButton.Enabled = true;

                    this.scanButton.Enabled = true;

                } else {
                    this.scanSizeWidthTextBox.Text = "";
                    this.scanSizeWidthTextBox.Enabled = false;
                    this.scanSizeHeightTextBox.Text = "";
                    this.scanSizeHeightTextBox.Enabled = false;

                    orientPortRadioButton.Enabled = false;
                    orientLandRadioButton.Enabled = false;

                    this.scanButton.Enabled = false;
                }


            } catch (Exception ex) {
                MessageBox.Show("Error selecting scan size: " + ex.Message);
            }
        }

        private void useNativeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try {
                // Checking bypasses the device: the scan button becomes Import Front and is
                // enabled at once, with no Open or size choice needed.
                if (this.useNativeCheckBox.Checked) {
                    this.scanButton.Text = "Import Front";
                    this.scanButton.Enabled = true;
                    this.wiaDevicesComboBox.SelectedIndex = -1;
                    this.wiaDevicesComboBox.Enabled = false;
                    this.openCloseButton.Enabled = false;
                    this.clearButton.Enabled = true;
                } else {
                    this.scanButton.Text = "Scan Front";
                    this.scanButton.Enabled = false;
                    // Unchecking also clears the device selection and disables scanning until a
                    // device is opened and a size is chosen again.
                    this.wiaDevicesComboBox.SelectedIndex = -1;
                    this.wiaDevicesComboBox.Enabled = true;
                    this.openCloseButton.Enabled = true;
                    this.clearButton.Enabled = false;
                }

            } catch (Exception ex) {
                MessageBox.Show("Error at Use Native Check Change: " + ex.Message);
            }
        }

        private void scanButton_Click(object sender, EventArgs e)
        {
            if (this.useNativeCheckBox.Checked) {
                try {
                    // Import mode walks the same states as scanning: Import Front, then Import
                    // Back after ImageDone, then any other text hands the item to the host.
                    if (this.scanButton.Text == "Import Front") {
                        if (openFileDialog1.ShowDialog() == DialogResult.OK) {

                            // A dialog that is cancelled changes nothing, so the button text and
                            // the state stay where they were.
                            string fileExt = System.IO.Path.GetExtension(openFileDialog1.FileName);

                            if (fileExt.ToUpper() == ".BMP") {
                                this.frontFormat = ImageFormat.Bmp;
                            } else if (fileExt.ToUpper() == ".JPG") {
                                this.frontFormat = ImageFormat.Jpeg;
                            } else if (fileExt.ToUpper() == ".JPEG") {
                                this.frontFormat = ImageFormat.Jpeg;
                            } else if (fileExt.ToUpper() == ".GIF") {
                                this.frontFormat = ImageFormat.Gif;
                            } else if (fileExt.ToUpper() == ".PNG") {
                                this.frontFormat = ImageFormat.Png;
                            } else {
                                // Every extension not listed above, including .tif and .tiff, maps
                                // to Tiff.
                                this.frontFormat = ImageFormat.Tiff;
                            }

                            // Read from a copy of the file's bytes, so the file is not kept open
                            // for as long as the Image lives.
                            Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(openFileDialog1.FileName)));
                            this.cropImageControl1.SetImage(img);
                            this.isFrontImg = true;
                        }

                    } else if (this.scanButton.Text == "Import Back") {
                        if (openFileDialog1.ShowDialog() == DialogResult.OK) {

                            string fileExt = System.IO.Path.GetExtension(openFileDialog1.FileName);

                            if (fileExt.ToUpper() == ".BMP") {
                                this.backFormat = ImageFormat.Bmp;
                            } else if (fileExt.ToUpper() == ".JPG") {
                                this.backFormat = ImageFormat.Jpeg;
                            } else if (fileExt.ToUpper() == ".JPEG") {
                                this.backFormat = ImageFormat.Jpeg;
                            } else if (fileExt.ToUpper() == ".GIF") {
                                this.backFormat = ImageFormat.Gif;
                            } else if (fileExt.ToUpper() == ".PNG") {
                                this.backFormat = ImageFormat.Png;
                            } else {
                                this.backFormat = ImageFormat.Tiff;
                            }

                            Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(openFileDialog1.FileName)));
                            this.cropImageControl1.SetImage(img);
                            this.isFrontImg = false;

                        }

                    } else {
                        // Reached when ImageDone has set the text to Complete Scan; itemArg then
                        // holds both sides.
                        WebScanCaptureMain.OnScanItemReady(this, this.itemArg);
                        this.Close();
                    }

                } catch (Exception ex) {
                    MessageBox.Show("Error importing image: " + ex.Message);
                }

            } else {
                try {
                    if (this.scanButton.Text == "Scan Front") {
                        // Clears icons from an earlier attempt so only the current entry's error
                        // shows.
                        this.errorProvider1.Clear();

                        decimal SizeX;
                        decimal SizeY;

                        bool noError = true;
                        if (noError) {
                            // The width is checked first and the height only if the width parsed,
                            // so at most one error icon appears. An empty Custom box fails
                            // TryParse.
                            if (!decimal.TryParse(this.scanSizeWidthTextBox.Text, out SizeX)) {
                                this.errorProvider1.SetError(widthLabel2, "Invalid Entry.  Value must be numeric.");
                                noError = false;
                            } else {
                                this.scanSizeX = SizeX;
                            }
                        }

                        if (noError) {
                            if (!decimal.TryParse(this.scanSizeHeightTextBox.Text, out SizeY)) {
                                this.errorProvider1.SetError(heightLabel2, "Invalid Entry.  Value must be numeric.");
                                noError = false;
                            } else {
                                this.scanSizeY = SizeY;
                            }
                        }

                        // The swap runs only on fresh input, so a rescan never swaps the size a
                        // second time.
                        if (noError && this.orientPortRadioButton.Checked) {
                            decimal temp = this.scanSizeX;
                            this.scanSizeX = this.scanSizeY;
                            this.scanSizeY = temp;
                        }

                        if (noError) {
                            // Locks the size and orientation for the whole item, so the rescans
                            // and the back side use the same extents.
                            this.scanSizeComboBox.Enabled = false;
                            this.scanSizeWidthTextBox.Enabled = false;
                            this.scanSizeHeightTextBox.Enabled = false;
                            this.orientPortRadioButton.Enabled = false;
                            this.orientLandRadioButton.Enabled = false;
                            this.isFrontImg = true;
                            // The text becomes Rescan Front before the image arrives; ImageDone
                            // replaces it with Scan Back once the crop is done, so Rescan Front is
                            // only offered while the crop is pending.
                            this.scanButton.Text = "Rescan Front";

                            this.ScanImage();
                        }

                    } else if (this.scanButton.Text == "Rescan Front") {
                        this.isFrontImg = true;
                        this.ScanImage();

                    } else if (this.scanButton.Text == "Scan Back") {
                        this.isFrontImg = false;
                        this.scanButton.Text = "Rescan Back";
                        this.ScanImage();

                    } else if (this.scanButton.Text == "Rescan Back") {
                        this.isFrontImg = false;
                        this.ScanImage();

                    } else {
                        // Reached on Complete Scan, the text ImageDone sets after the back side is
                        // stored.
                        WebScanCaptureMain.OnScanItemReady(this, this.itemArg);
                        this.Close();
                    }

                } catch (Exception ex) {
                    MessageBox.Show("Error scanning image: " + ex.Message);
                }
            }
        }

        private void cropImageControl1_ImageDone(object sender, CropImageControl.ImageDoneEventArgs e)
        {
            try {
                // A null result is ignored, leaving the button text and the state unchanged, so
                // the user can crop again.
                if (e.endImg == null) {
                    return;
                }

                if (this.isFrontImg) {
                    // A fresh args object is made for each accepted front, so a later front
                    // replaces any earlier item data.
                    this.itemArg = new ScanItemReadyEventArgs();
                    this.itemArg.m_nItemNum = 1;
                    // For example, a start of 100 and an increment of 1 give 101. Item number 1
                    // marks this as the single item in the batch.
                    this.itemArg.m_nSequenceNum = this.initMsg.m_seqStart + this.initMsg.m_nSequenceIncrement;
                    this.itemArg.m_strMicrLine = "";
                    // Both sides are stored as JPEG bytes whatever format was imported or scanned.
                    this.itemArg.m_pBWFrontImgBuf = BmpToByteArray(e.endImg, ImageFormat.Jpeg);
                    this.frontImgPictureBox.Image = e.endImg;

                    if (this.useNativeCheckBox.Checked) {
                        this.scanButton.Text = "Import Back";
                    } else {
                        this.scanButton.Text = "Scan Back";
                    }

                } else {
                    // This relies on the front already having created itemArg; the button text
                    // only offers the back side after that has happened.
                    this.itemArg.m_pBWBackImgBuf = BmpToByteArray(e.endImg, ImageFormat.Jpeg);
                    this.backImgPictureBox.Image = e.endImg;
                    this.scanButton.Text = "Complete Scan";
                }

                // Clearing the crop control means the next side starts from an empty control.
                this.cropImageControl1.SetImage(null);

            } catch (Exception ex) {
                MessageBox.Show("Error transferring image: " + ex.Message);
            }
        }

        private void cropImageControl1_ControlError(object sender, CropImageControl.ControlErrorArgs e)
        {
            // Errors raised in these two methods are silenced; errors from any other method are
            // shown along with the method name.
            if (e.methodName != "CropImageControl_Resize" && e.methodName != "overlayPictureBox_MouseMove") {
                MessageBox.Show("Crop Image Control error: " + e.controlEx.Message + "\r\n\r\nat " + e.methodName);
            }
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            try {
                this.ResetControls();

            } catch (Exception ex) {
                MessageBox.Show("Clear event error: " + ex.Message);
            }
        }

		/// <summary>
		/// The scan button is not set here; it ends up disabled through the SelectedIndexChanged or
		/// CheckedChanged handler that these assignments raise when a value actually changes.
		/// </summary>
		private void ResetControls()
		{
            this.errorProvider1.Clear();

            this.openCloseButton.Text = "Open";
            this.wiaDevicesComboBox.Enabled = true;
            this.wiaDevicesComboBox.SelectedIndex = -1;
            this.scanSizeComboBox.Enabled = false;
            this.scanSizeComboBox.SelectedIndex = -1;
            this.scanSizeWidthTextBox.Text = "";
            this.scanSizeWidthTextBox.Enabled = false;
            this.scanSizeHeightTextBox.Text = "";
            this.scanSizeHeightTextBox.Enabled = false;
            this.orientPortRadioButton.Enabled = false;
            this.orientPortRadioButton.Checked = false;
            this.orientLandRadioButton.Enabled = false;
            // Landscape is restored as the default to match the designer, where it starts checked.
            this.orientLandRadioButton.Checked = true;
            this.cropImageControl1.SetImage(null);
            this.useNativeCheckBox.Enabled = true;
            this.useNativeCheckBox.Checked = false;
            this.scanButton.Text = "Scan Front";
            this.clearButton.Enabled = false;
            this.frontImgPictureBox.Image = null;
            this.backImgPictureBox.Image = null;
        }

        private void ScanImage()
        {
            // The WIA item collection is 1-based, so this takes the device's first item.
            WIA.Item item = wiaDevice.Items[1];

            // Each property is set in its own try with an empty catch, so a property the device
            // lacks or rejects is skipped and the scan goes ahead with the device's own value.
            try {
                this.SetWIAProperty(item.Properties, "6147", IMG_RESOLUTION);
            } catch { }
            try {
                this.SetWIAProperty(item.Properties, "6148", IMG_RESOLUTION);
            } catch { }
            try {
                this.SetWIAProperty(item.Properties, "6149", 0);
            } catch { }
            try {
                this.SetWIAProperty(item.Properties, "6150", 0);
            } catch { }

            try {
                // The extent is resolution times inches. At 200 dpi a personal check (6 x 2.75)
                // gives 1200 x 550; portrait swaps it to 550 x 1200.
                this.SetWIAProperty(item.Properties, "6151", (int)(IMG_RESOLUTION * this.scanSizeX));
            } catch { }
            try {
                this.SetWIAProperty(item.Properties, "6152", (int)(IMG_RESOLUTION * this.scanSizeY));
            } catch { }

            // Transfer returns an ImageFile; its FileData bytes are decoded by Image.FromStream
            // from whatever format the device delivers.
            ImageFile img = (ImageFile)item.Transfer("{B96B3CB1-0728-11D3-9D7B-0000F81EF32E}");

            var data = (byte[])img.FileData.BinaryData;
            Image image;
            using (var ms = new MemoryStream(data)) {
                image = Image.FromStream(ms);

                using (var g = Graphics.FromImage(image)) {
                    // create a color matrix object  
                    float[][] matrix = new float[][]{
                        new float[]{.299f, .299f, .299f, 0, 0},
                        new float[]{.587f, .587f, .587f, 0, 0},
                        new float[]{.114f, .114f, .114f, 0, 0},
                        new float[]{0,     0,     0,     1, 0},
                        new float[]{0,     0,     0,     0, 1}
                    };

                    // create a image attributes and assign the color matrix   
                    var attributes = new ImageAttributes();
                    attributes.SetColorMatrix(new ColorMatrix(matrix));

                    // set a specific threshold to all the color channels in order to apply blackwhite
                    attributes.SetThreshold(0.8f);

                    // get the size of the processed image object  
                    var rect = new Rectangle(0, 0, image.Width, image.Height);

                    // create a image based on the grayscale image
                    g.DrawImage(
                        image, //original bitmap  
                        rect,
                        0, 0, image.Width, image.Height,
                        GraphicsUnit.Pixel,
                        attributes
                    );

                    // The processed image goes to the crop control; the side is only stored later,
                    // when the control raises ImageDone with the cropped result.
                    cropImageControl1.SetImage(image);
                }
            }
        }

        /// <summary>
        /// Sets the item property with this id (for example "6147", the horizontal resolution) to
        /// the value. An id the item lacks, or a value it rejects, throws to the caller.
        /// </summary>
        private void SetWIAProperty(Properties properties, string id, int value)
        {
            Property property = properties[id];
            property.Value = value;
        }

        /// <summary>
        /// Encodes the image into an in-memory buffer in the given format; both callers pass JPEG.
        /// </summary>
        private byte[] BmpToByteArray(Image image, ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream()) {
                image.Save(stream, format);
                return stream.ToArray();
            }
        }
    }
}
