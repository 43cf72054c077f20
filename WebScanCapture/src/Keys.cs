/*
 * Supplies the DES key and IV as strings; Startup turns them back into bytes with ASCII encoding
 * to decrypt the domain file.
 */
using System;
using System.Text;

namespace WebScanCapture
{
    public class Keys
    {
        public static string GetKeyString()
        {
            byte[] Key = System.Text.ASCIIEncoding.ASCII.GetBytes("Wb5cAn7k");
            return System.Text.ASCIIEncoding.ASCII.GetString(Key);
        }
        public static string GetVectString()
        {
            // Eight bytes, the IV length that DES uses.
            byte[] iv = new Byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            return System.Text.ASCIIEncoding.ASCII.GetString(iv);
        }
    }
}
