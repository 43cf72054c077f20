using System;
using System.Text;

namespace WebScanCapture
{
    public class Keys
    {
        public static string GetKeyString()
        {
            byte[] Key = new Byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            return System.Text.ASCIIEncoding.ASCII.GetString(Key);
        }
        public static string GetVectString()
        {
            byte[] iv = new Byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            return System.Text.ASCIIEncoding.ASCII.GetString(iv);
        }
    }
}
