/*
 * Drives a CropImageControl hosted in a shown form through a mouse-drawn selection, crop, rotate,
 * Done and Reset, and checks both the image it shows and the image it hands to its ImageDone
 * handler.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Crop = CropImageControl.CropImageControl;

public class CropImageControlTests
{
    [Fact]
    public void SelectionIsCroppedRotatedResetAndHandedBackByDone()
    {
        Ui.Run(() =>
        {
            var form = new Form { ClientSize = new Size(320, 300) };
            var crop = new Crop { Size = new Size(300, 280) };
            form.Controls.Add(crop);
            form.Show();
            // A 200 by 100 white image with a 50 by 30 blue block at (10, 10), so a selection over
            // exactly that block should crop to solid blue.
            var start = new Bitmap(200, 100);
            using (var g = Graphics.FromImage(start)) { g.Clear(Color.White); g.FillRectangle(Brushes.Blue, 10, 10, 50, 30); }
            crop.SetImage(start);
            Image done = null;
            crop.ImageDone += (s, e) => done = e.endImg;
            string error = null;
            crop.ControlError += (s, e) => error = e.methodName + ": " + e.controlEx.Message;
            var shown = Ui.Get<PictureBox>(crop, "baseImgPictureBox");

            // The mouse handlers are called directly with a null sender; a press at (10, 10) and a
            // release at (60, 40) give a selection 60 - 10 = 50 wide and 40 - 10 = 30 tall.
            Ui.Call(crop, "overlayPictureBox_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Ui.Call(crop, "overlayPictureBox_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 1, 60, 40, 0));
            Ui.Call(crop, "overlayPictureBox_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 60, 40, 0));
            Ui.Get<ToolStripButton>(crop, "ciToolStripCropButton").PerformClick();
            Assert.Equal(new Size(50, 30), shown.Image.Size);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)shown.Image).GetPixel(0, 0).ToArgb());
            // The selection was drawn on the image before the crop: cropping again crops nothing.
            Ui.Get<ToolStripButton>(crop, "ciToolStripCropButton").PerformClick();
            Assert.Equal(new Size(50, 30), shown.Image.Size);
            // Any ControlError would have been recorded here, so null means neither crop raised
            // one.
            Assert.Null(error);

            // Rotating turns the 50 by 30 crop a quarter, which swaps width and height, so Done
            // hands back 30 by 50.
            Ui.Get<ToolStripButton>(crop, "ciToolStripRotButton").PerformClick();
            Ui.Get<ToolStripButton>(crop, "ciToolStripDoneButton").PerformClick();
            Assert.Equal(new Size(30, 50), done.Size);

            // Reset restores the start bitmap itself, so Done then returns that same instance
            // rather than a copy.
            Ui.Get<ToolStripButton>(crop, "ciToolStripResetButton").PerformClick();
            Ui.Get<ToolStripButton>(crop, "ciToolStripDoneButton").PerformClick();
            Assert.Same(start, done);
            form.Close();
        });
    }
}
