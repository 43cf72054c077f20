using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WebScanCapture;
using WebScanCaptureLib;
using Xunit;

/// <summary>A page's session with each TWAIN scanner type (13 UI form, 14 DLM, 15 FXD form) through the
/// tray, its hub and the virtual TWAIN source fed from WEBSCAN_FEED.</summary>
public class TwainSessionTests
{
    [Fact]
    public void TwainUiFormScansSimplexAndDuplexRescansAndSendsEveryItemOnCompleteCapture()
    {
        Session(3, (tray, page) =>
        {
            page.Invoke("InitScan", Init(13, true));
            Assert.True((bool)page.Next("initialized")["m_bSuccess"]);
            var form = Ui.Get<WebScanTwainUI>(tray, "wsTwainUI");
            var complete = Ui.Get<Button>(form, "compCapButton");
            Action<string> scan = button => { Ui.Click(form, button); Assert.True(Ui.Wait(() => complete.Enabled)); };

            Ui.Click(form, "openCloseButton");
            Assert.Equal("Virtual TWAIN Feeder", form.modelString);
            var mode = Ui.Get<ComboBox>(form, "capModeComboBox");
            mode.SelectedIndex = 0;                      // Simplex: one page a scan
            scan("scanSimplexButton");                   // front of check 1
            Ui.Click(form, "contNextSimplexButton");     // Continue
            scan("scanSimplexButton");                   // back of check 1
            Ui.Click(form, "contNextSimplexButton");     // Next Item
            mode.SelectedIndex = 1;                      // Duplex: a sheet a scan
            scan("scanDuplexButton");                    // check 2
            Ui.Get<ComboBox>(form, "scanItemsComboBox").SelectedIndex = 1;
            scan("rescanDuplexButton");                  // check 3 in place of check 2
            scan("scanDuplexButton");                    // the feeder is empty: no session starts
            mode.SelectedIndex = 0;
            scan("scanSimplexButton");                   // nor here, and with no front no Continue
            Assert.False(Ui.Get<Button>(form, "contNextSimplexButton").Enabled);
            Ui.Click(form, "compCapButton");

            AssertItem(page.Next("itemScanned"), 1, 1000, 61, 50);
            AssertItem(page.Next("itemScanned"), 2, 1010, 63, 50);
            Assert.True(form.IsDisposed);
            page.Invoke("Shutdown");
            Assert.True((bool)page.Next("shutDownComplete")["m_bSuccess"]);
        });
    }

    [Fact]
    public void TwainDlmOpensTheDefaultSourceAndSendsASheetPerStartFeed()
    {
        Session(2, (tray, page) =>
        {
            page.Invoke("InitScan", Init(14, false));
            Assert.True((bool)page.Next("initialized")["m_bSuccess"]);
            var form = Ui.Get<WebScanTwainDLM>(tray, "wsTwainDLM");
            page.Invoke("GetScannerData");
            JToken info = page.Next("scanInfoRetrieved");
            Assert.Equal("Virtual TWAIN", (string)info["m_strMake"]);
            Assert.Matches("^[0-9A-F]{8}$", (string)info["m_strSerialNum"]);

            for (int check = 1; check <= 2; check++)
            {
                page.Invoke("StartFeed");
                Assert.True((bool)page.Next("startFeedInitialized")["m_bSuccess"]);
                AssertItem(page.Next("itemScanned"), check, 1000 + 10 * check, 60 + check, 50);
            }
            page.Invoke("StartFeed");                   // the feeder is empty
            Assert.Contains("NOMEDIA", (string)page.Next("startFeedInitialized")["m_strStartFeedInitStat"]);

            page.Invoke("Shutdown");
            Assert.True((bool)page.Next("shutDownComplete")["m_bSuccess"]);
            Assert.True(form.IsDisposed);
        });
    }

    [Fact]
    public void TwainFxdFormScansOrImportsFrontAndBackCropsThemAndSendsTheItem()
    {
        Session(1, (tray, page) =>
        {
            page.Invoke("InitScan", Init(15, true));
            Assert.True((bool)page.Next("initialized")["m_bSuccess"]);
            var form = Ui.Get<WebScanTwainFXD>(tray, "wsTwainFXD");
            Ui.Click(form, "openCloseButton");
            Assert.Equal("Virtual TWAIN Feeder", (string)page.Next("scanInfoRetrieved")["m_nModelNum"]);
            var mode = Ui.Get<ComboBox>(form, "capModeComboBox");
            var native = Ui.Get<CheckBox>(form, "useNativeCheckBox");
            mode.SelectedIndex = 1;                      // Duplex, then native import on and off
            native.Checked = true;
            native.Checked = false;
            Assert.Equal("IMPORT", (string)page.Next("scanInfoRetrieved")["m_strMake"]);
            Assert.Equal("Scan Item", Ui.Get<Button>(form, "scanButton").Text);
            Ui.Click(form, "openCloseButton");           // import closed the source: open it again
            Assert.Equal("Virtual TWAIN Feeder", (string)page.Next("scanInfoRetrieved")["m_nModelNum"]);
            mode.SelectedIndex = 0;                      // Simplex
            Crop(form, null);                            // Scan Front, Done
            Crop(form, null);                            // Scan Back, Done
            Ui.Click(form, "scanButton");                // Complete Scan
            AssertItem(page.Next("itemScanned"), 1, 1010, 61, 50);
            Assert.True(form.IsDisposed);
            page.Invoke("Shutdown");
            Assert.True((bool)page.Next("shutDownComplete")["m_bSuccess"]);

            // Native import: the same from image files, chosen in the file dialog. They lie on the
            // Desktop, where the dialog opens; Mono's dialog makes thumbnails of the images it lists
            // on a thread that deadlocks when the dialog closes meanwhile, and these extensions are
            // outside the form's filter, so it lists none.
            string feed = Environment.GetEnvironmentVariable("WEBSCAN_FEED");
            string desktop = Directory.CreateDirectory(Path.Combine(feed, "Desktop")).FullName;
            string front = Path.Combine(desktop, "front.jpeg"), back = Path.Combine(desktop, "back.tiff");
            using (var page1 = Image.FromFile(Path.Combine(feed, "01-10001.png"))) page1.Save(front, ImageFormat.Jpeg);
            using (var page2 = Image.FromFile(Path.Combine(feed, "01~back.png"))) page2.Save(back, ImageFormat.Tiff);
            string before = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            try
            {
                page.Invoke("InitScan", Init(15, true));
                Assert.True((bool)page.Next("initialized")["m_bSuccess"]);
                form = Ui.Get<WebScanTwainFXD>(tray, "wsTwainFXD");
                Ui.Get<CheckBox>(form, "useNativeCheckBox").Checked = true;
                Assert.Equal("IMPORT", (string)page.Next("scanInfoRetrieved")["m_strMake"]);
                Crop(form, front);                       // Import Front, Done
                Crop(form, back);                        // Import Back, Done
                Ui.Click(form, "scanButton");            // Complete Scan
                AssertItem(page.Next("itemScanned"), 1, 1010, 61, 50);
            }
            finally { Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", before); }
            page.Invoke("Shutdown");
            Assert.True((bool)page.Next("shutDownComplete")["m_bSuccess"]);
            Assert.True(form.IsDisposed);
        });
    }

    /// <summary>Clicks the FXD form's scan button (answering its file dialog with the file, if one is
    /// given), waits for the image in the crop control and crops it with Done.</summary>
    private static void Crop(WebScanTwainFXD form, string file)
    {
        var crop = Ui.Get<CropImageControl.CropImageControl>(form, "cropImageControl1");
        var shown = Ui.Get<PictureBox>(crop, "baseImgPictureBox");
        if (file != null) Answer(Ui.Get<OpenFileDialog>(form, "openFileDialog1"), file);
        Ui.Click(form, "scanButton");
        Assert.True(Ui.Wait(() => shown.Image != null));
        Ui.Get<ToolStripButton>(crop, "ciToolStripDoneButton").PerformClick();
    }

    /// <summary>Answers the file dialog's next showing as the operator does: the file's path typed in and Open clicked.</summary>
    private static void Answer(FileDialog dialog, string file)
    {
        const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            if (!((Form)typeof(CommonDialog).GetField("form", any).GetValue(dialog)).Visible) return;
            timer.Dispose();
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", any).GetValue(dialog)).Text = file;
            ((Button)typeof(FileDialog).GetField("openSaveButton", any).GetValue(dialog)).PerformClick();
        };
        timer.Start();
    }

    private static InitReqMessage Init(int type, bool png) =>
        new InitReqMessage { m_scannerType = type, m_seqStart = 1000, m_nSequenceIncrement = 10, m_reformatBool = png };

    /// <summary>Runs the body with a feed of the given checks and a connected page, then leaves the hub idle
    /// and removes the session's log file.</summary>
    private static void Session(int checks, Action<WebScanCS, Page> body)
    {
        string feed = Feed.Make(checks);
        try
        {
            Ui.Run(() =>
            {
                var tray = App.Tray;
                var page = new Page();
                string log = tray.logFilePath;
                try { Assert.Empty(Ui.BoxesDuring(() => body(tray, page))); }
                finally
                {
                    page.Dispose();
                    // The hub's Disconnect blanks the log path after its last entry.
                    bool idle = Ui.Wait(() => !WebScanServiceHub.isConnected && tray.logFilePath == "");
                    File.Delete(log);
                    Assert.True(idle);
                }
            });
        }
        finally { Feed.Remove(feed); }
    }

    private static void AssertItem(JToken item, int number, int sequence, int frontWidth, int backWidth)
    {
        Assert.Equal(number, (int)item["m_nItemNum"]);
        Assert.Equal(sequence, (int)item["m_nSequenceNum"]);
        Assert.Equal(frontWidth, Width(item["m_pBWFrontImgBuf"]));
        Assert.Equal(backWidth, Width(item["m_pBWBackImgBuf"]));
    }

    private static int Width(JToken buffer)
    {
        using (var ms = new MemoryStream(buffer.ToObject<byte[]>()))
        using (var image = Image.FromStream(ms))
            return image.Width;
    }
}
