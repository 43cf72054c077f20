/*
 * Carries the original image and the edited image when editing is finished.
 */
using System;
using System.Drawing;

namespace CropImageControl
{
    public class ImageDoneEventArgs : EventArgs
    {
        public Image startImg { get; set; }
        public Image endImg { get; set; }
    }
}
