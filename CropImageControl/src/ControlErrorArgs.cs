/*
 * Carries an exception caught inside the crop control and the name of the method that caught it.
 */
using System;

namespace CropImageControl
{
    public class ControlErrorArgs : EventArgs
    {
        public Exception controlEx { get; set; }
        public string methodName { get; set; }
    }
}
