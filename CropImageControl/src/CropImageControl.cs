/*
 * Lets a user rotate an image and crop a region of it inside a Windows Forms user control.
 * SetImage stores the original and passes it to SetPicBoxes, which fits and centers the base
 * picture box in the panel and lays the overlay picture box over it. Mouse down, move and up on
 * the overlay track a drag and redraw a red selection rectangle in box pixels, which Crop scales
 * to image pixels. Rotate and Crop make new bitmaps that go back through SetPicBoxes, Reset
 * redisplays the original, and Done raises ImageDone. The image, mouse, button and layout methods
 * catch their exceptions and report them through ControlError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CropImageControl
{
    public partial class CropImageControl : UserControl
    {
        /// <summary>
        /// The image passed to SetImage; Rotate and Crop work on copies, so it stays unchanged for
        /// Reset and for the Done event.
        /// </summary>
        private Image startImg;
        /// <summary>
        /// Where the drag began, in overlay coordinates, set on mouse down.
        /// </summary>
        private Point startPoint;
        /// <summary>
        /// Last clamped pointer position, updated on every move over the overlay whether or not a
        /// drag is under way.
        /// </summary>
        private Point currentPoint;
        /// <summary>
        /// Pointer position taken from currentPoint when the button is released.
        /// </summary>
        private Point endPoint;
        /// <summary>
        /// True from mouse down until mouse up or a new SetImage; only while it is set does a move
        /// redraw the selection.
        /// </summary>
        private Boolean drawRectBool;
        /// <summary>
        /// Current selection in base picture box pixels, not image pixels; SetPicBoxes sets it to
        /// Empty, so Crop does nothing until a new drag.
        /// </summary>
        private Rectangle cropRectangle;

        public event EventHandler<ImageDoneEventArgs> ImageDone;
        /// <summary>
        /// Raised in place of exceptions caught in the control's methods, carrying the exception
        /// and the name of the catching method.
        /// </summary>
        public event EventHandler<ControlErrorArgs> ControlError;

        public CropImageControl()
        {
            InitializeComponent();
        }

        // Mono scales only the location of a nested container when its form scales, so the size
        // the form's designer sets would stay unscaled; the size is scaled with it here.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }

        public void SetImage(Image img)
        {
            try
            {
                if (img != null)
                {
                    startImg = img;
                    drawRectBool = false;

                    // Nesting the overlay inside the base picture box makes its (0,0) the box's
                    // top-left corner, so once SetPicBoxes gives it the box's size, overlay mouse
                    // coordinates are box pixels.
                    baseImgPictureBox.Controls.Add(overlayPictureBox);
                    SetPicBoxes(startImg);
                }
                else
                {
                    // With no image, both boxes are emptied and stretched over the whole panel
                    // from its origin.
                    baseImgPictureBox.Width = imagePanel.Width;
                    baseImgPictureBox.Height = imagePanel.Height;
                    baseImgPictureBox.Image = null;
                    overlayPictureBox.Image = null;
                    overlayPictureBox.Location = new Point(0, 0);
                    overlayPictureBox.Size = baseImgPictureBox.Size;
                    baseImgPictureBox.Location = new Point(0, 0);
                }
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "SetImage";
                OnControlError(myEx);
            }
        }
        private void CropImageControl_Load(object sender, EventArgs e)
        {
            try
            {
                // The panel fills the control above the docked tool strip; for example, a 300x300
                // control with a 47-pixel strip gives a 300x253 panel.
                imagePanel.Width = this.Width;
                imagePanel.Height = this.Height - cropImgToolStrip.Height;
                this.BackColor = SystemColors.ControlDark;
                imagePanel.Controls.Add(baseImgPictureBox);
                // Transparent backgrounds let the base image show through the overlay, so only the
                // red outline drawn on it appears on top.
                baseImgPictureBox.BackColor = System.Drawing.Color.Transparent;
                overlayPictureBox.BackColor = System.Drawing.Color.Transparent;
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "CropImageControl_Load";
                OnControlError(myEx);
            }
        }
        private void CropImageControl_Resize(object sender, EventArgs e)
        {
            try
            {
                // Only the panel follows the new size; the picture boxes keep their layout until
                // the next SetPicBoxes call.
                imagePanel.Width = this.Width;
                imagePanel.Height = this.Height - cropImgToolStrip.Height;
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "CropImageControl_Resize";
                OnControlError(myEx);
            }
        }
        private void overlayPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // e is relative to the overlay, so the anchor is in the same space as
                // cropRectangle.
                startPoint = new Point(e.X, e.Y);
                drawRectBool = true;
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "overlayPictureBox_MouseDown";
                OnControlError(myEx);
            }
        }
        private void overlayPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Clamp the pointer to the overlay: with a 200-pixel-wide overlay, an e.X of 250
                // becomes 199 and -5 becomes 0, so a drag that leaves the box still yields an
                // in-range rectangle.
                int Xpos;
                if (e.X > overlayPictureBox.Width)
                {
                    Xpos = overlayPictureBox.Width - 1;
                }
                else if (e.X < 0)
                {
                    Xpos = 0;
                }
                else
                {
                    Xpos = e.X;
                }

                int Ypos;
                if (e.Y > overlayPictureBox.Height)
                {
                    Ypos = overlayPictureBox.Height - 1;
                }
                else if(e.Y < 0)
                {
                    Ypos = 0;
                }
                else
                {
                    Ypos = e.Y;
                }

                // Recorded even without a drag, so mouse up can read the last position.
                currentPoint.X = Xpos;
                currentPoint.Y = Ypos;

                if (drawRectBool == true)
                {
                    // SetCropRectangle returns false only after it has reported an exception, and
                    // the previous overlay then stays.
                    if (SetCropRectangle(Xpos, Ypos) == true)
                    {
                        // A new, fully transparent bitmap the size of the overlay is drawn on each
                        // move, so only the latest rectangle shows.
                        Bitmap imgOverlay = new Bitmap(overlayPictureBox.Width, overlayPictureBox.Height);
                        using (Graphics grFromImage = Graphics.FromImage(imgOverlay))
                        using (Pen outLinePen = new Pen(Color.Red, 1))
                        {
                            grFromImage.DrawRectangle(outLinePen, cropRectangle);
                        }

                        // The replaced overlay is the control's own, so it is released here.
                        Image oldOverlay = overlayPictureBox.Image;
                        // The replaced bitmap is disposed only after the new one is assigned, so
                        // the box never holds a disposed image.
                        overlayPictureBox.Image = imgOverlay;
                        if (oldOverlay != null)
                        {
                            oldOverlay.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "overlayPictureBox_MouseMove";
                OnControlError(myEx);
            }
        }
        private void overlayPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The release point is the last clamped move position rather than e, so it stays
                // within the overlay.
                endPoint = new Point(currentPoint.X, currentPoint.Y);
                drawRectBool = false;
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "overlayPictureBox_MouseUp";
                OnControlError(myEx);
            }
        }
        private void ciToolStripResetButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Redisplays the untouched original; if SetImage never got an image, startImg is
                // null and SetPicBoxes reports the failure under its own name.
                SetPicBoxes(startImg);
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "ciToolStripResetButton_Click";
                OnControlError(myEx);
            }
        }
        private void ciToolStripRotButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Rotates a copy, not the displayed image; Rotate90FlipNone turns it a quarter
                // turn clockwise, and SetPicBoxes refits it because width and height swap, for
                // example 400x300 becomes 300x400.
                Bitmap imgB = new Bitmap(baseImgPictureBox.Image);
                imgB.RotateFlip(RotateFlipType.Rotate90FlipNone);
                SetPicBoxes(imgB);
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "ciToolStripRotButton_Click";
                OnControlError(myEx);
            }
        }
        private void ciToolStripCropButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Maps the selection from box pixels to image pixels; SetPicBoxes keeps the box's
                // aspect ratio, so both factors are close, and an 800x600 image in a 400x300 box
                // gives 2.0, turning a selection (10,20,50,40) into (20,40,100,80), each part
                // truncated to int.
                double scaleX = (double)baseImgPictureBox.Image.Width / baseImgPictureBox.Width;
                double scaleY = (double)baseImgPictureBox.Image.Height / baseImgPictureBox.Height;

                Rectangle cropRect = new Rectangle(new Point((int)(cropRectangle.X * scaleX), (int)(cropRectangle.Y * scaleY)), new Size((int)(cropRectangle.Width * scaleX), (int)(cropRectangle.Height * scaleY)));

                Bitmap src = new Bitmap(baseImgPictureBox.Image);

                // An empty selection, such as one cleared by SetPicBoxes or left by a click
                // without a drag, scales to zero size and leaves the image as it is.
                if (cropRect.Width > 0 && cropRect.Height > 0)
                {
                    // The clone is a separate bitmap, so src can be disposed after it.
                    SetPicBoxes(src.Clone(cropRect, src.PixelFormat));
                }
                src.Dispose();

            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "ciToolStripCropButton_Click";
                OnControlError(myEx);
            }
        }
        private void ciToolStripDoneButton_Click(object sender, EventArgs e)
        {
            try
            {
                ImageDoneEventArgs myArgs = new ImageDoneEventArgs();
                myArgs.startImg = startImg;
                // The same instance the picture box is still displaying, not a copy.
                myArgs.endImg = baseImgPictureBox.Image;
                OnImageDone(myArgs);
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "ciToolStripDoneButton_Click";
                OnControlError(myEx);
            }
        }
        private void SetPicBoxes(Image baseImg)
        {
            try
            {
                // Fits the image inside the panel, keeping its aspect ratio and never enlarging
                // it: the side that is wider relative to the panel limits the size. A 900x300
                // image in a 289x250 panel has aspect 3 against 1.156, so the box becomes 289x96,
                // while a 100x80 image stays 100x80.
                double imgW = baseImg.Width;
                double imgH = baseImg.Height;

                double imgAspect = imgW / imgH;
                double panelAspect = (double)imagePanel.Width / imagePanel.Height;

                if(imgAspect > panelAspect)
                {
                    if (imgW > imagePanel.Width)
                    {
                        baseImgPictureBox.Width = imagePanel.Width;
                        baseImgPictureBox.Height = (int)Math.Round((imgH / imgW) * baseImgPictureBox.Width);
                    }
                    else
                    {
                        baseImgPictureBox.Width = (int)imgW;
                        baseImgPictureBox.Height = (int)imgH;
                    }
                }
                else
                {
                    if(imgH > imagePanel.Height)
                    {
                        baseImgPictureBox.Height = imagePanel.Height;
                        baseImgPictureBox.Width = (int)Math.Round((imgW / imgH) * baseImgPictureBox.Height);
                    }
                    else
                    {
                        baseImgPictureBox.Width = (int)imgW;
                        baseImgPictureBox.Height = (int)imgH;
                    }
                }

               

                baseImgPictureBox.Image = baseImg;
                // A selection drawn on the previous image does not apply to this one.
                cropRectangle = Rectangle.Empty;
                // The overlay bitmap is the control's own, so it is released before being cleared.
                if (overlayPictureBox.Image != null)
                {
                    overlayPictureBox.Image.Dispose();
                }
                overlayPictureBox.Image = null;
                // At the box origin and with the box's size, the overlay covers exactly the
                // displayed image.
                overlayPictureBox.Location = new Point(0, 0);
                overlayPictureBox.Size = baseImgPictureBox.Size;

                int newX = 0;
                int newY = 0;

                // Centers the box where it is smaller than the panel: the 289x96 box above gets x
                // 0 and y floor(125 - 48) = 77, and a 100x80 box gets (94, 85).
                if(baseImgPictureBox.Width < imagePanel.Width)
                {
                    newX = (int)Math.Floor(((double)imagePanel.Width/2) - ((double)baseImgPictureBox.Width/2));
                }
                else
                {
                    newX = 0;
                }
                if(baseImgPictureBox.Height < imagePanel.Height)
                {
                    newY = (int)Math.Floor(((double)imagePanel.Height/2) - ((double)baseImgPictureBox.Height/2));
                }
                else
                {
                    newY = 0;
                }

                baseImgPictureBox.Location = new Point(newX, newY);

                
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "SetPicBoxes";
                OnControlError(myEx);
            }
        }
        /// <summary>
        /// Builds cropRectangle from the drag anchor and the given point so width and height are
        /// never negative whatever the drag direction; anchor (50,40) and point (20,70) give X 20,
        /// Y 40, width 30, height 30. Returns false only when an exception was caught and reported.
        /// </summary>
        private Boolean SetCropRectangle(int xPos, int yPos)
        {
            try
            {
                int newX;
                int newY;
                int newW;
                int newH;

                if(xPos > startPoint.X)
                {
                    newX = startPoint.X;
                    newW = xPos - startPoint.X;
                }
                else
                {
                    newX = xPos;
                    newW = startPoint.X - xPos;
                }

                if (yPos > startPoint.Y)
                {
                    newY = startPoint.Y;
                    newH = yPos - startPoint.Y;
                }
                else
                {
                    newY = yPos;
                    newH = startPoint.Y - yPos;
                }

                cropRectangle = new Rectangle(newX, newY, newW, newH);
                return true;
            }
            catch (Exception ex)
            {
                ControlErrorArgs myEx = new ControlErrorArgs();
                myEx.controlEx = ex;
                myEx.methodName = "SetCropRectangle";
                OnControlError(myEx);
                return false;
            }

        }
        protected virtual void OnImageDone(ImageDoneEventArgs e)
        {
            // Copying the delegate first keeps a handler removed between the check and the call
            // from causing a null invocation; with no subscriber nothing happens.
            EventHandler<ImageDoneEventArgs> handler = ImageDone;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        protected virtual void OnControlError(ControlErrorArgs e)
        {
            // Same pattern; with no subscriber, caught errors go unreported.
            EventHandler<ControlErrorArgs> handler = ControlError;
            if(handler != null)
            {
                handler(this, e);
            }
        }
    }
}
