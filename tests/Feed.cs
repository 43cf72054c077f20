// Test helper: a scanner feed (the folder WEBSCAN_FEED names) of small generated check images, and
// the removal of a subscriber's handlers from the scanner library's static events.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using WebScanCaptureLib;

public static class Feed
{
    /// <summary>
    /// Makes a temp folder with the given number of checks and points WEBSCAN_FEED at it. Check i
    /// (from 1) is a front page "0i-1000i.png" (so its MICR line is "0i-1000i"), 60+i by 30 pixels,
    /// then a back page "0i~back.png", 50 by 30 pixels.
    /// </summary>
    public static string Make(int checks)
    {
        string dir = Path.Combine(Path.GetTempPath(), "webscan-feed-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        for (int i = 1; i <= checks; i++)
        {
            Page(Path.Combine(dir, i.ToString("D2") + "-1000" + i + ".png"), 60 + i, Color.Red);
            Page(Path.Combine(dir, i.ToString("D2") + "~back.png"), 50, Color.Blue);
        }
        Environment.SetEnvironmentVariable("WEBSCAN_FEED", dir);
        return dir;
    }

    private static void Page(string path, int width, Color color)
    {
        using (var bmp = new Bitmap(width, 30))
        {
            using (var g = Graphics.FromImage(bmp)) g.Clear(color);
            bmp.Save(path, ImageFormat.Png);
        }
    }

    /// <summary>Deletes the feed folder and unsets WEBSCAN_FEED (no scanner attached).</summary>
    public static void Remove(string dir)
    {
        Environment.SetEnvironmentVariable("WEBSCAN_FEED", null);
        if (dir != null && Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    /// <summary>Removes every handler of the subscriber from WebScanCaptureMain's static events.</summary>
    public static void Detach(object subscriber)
    {
        foreach (EventInfo ev in typeof(WebScanCaptureMain).GetEvents(BindingFlags.Public | BindingFlags.Static))
        {
            var handlers = (Delegate)typeof(WebScanCaptureMain).GetField(ev.Name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (handlers == null) continue;
            foreach (Delegate d in handlers.GetInvocationList())
                if (d.Target == subscriber) ev.RemoveEventHandler(null, d);
        }
    }
}
