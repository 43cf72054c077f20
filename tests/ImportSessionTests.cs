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

/// <summary>A page's session with the native import form (type 16) and the WIA form (type 19).</summary>
public class ImportSessionTests : IDisposable
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    private readonly string desktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
    private readonly string feed = Feed.Make(2), front, back;

    /// <summary>
    /// The files to import, check 1 as JPEG and TIFF, lie on the Desktop, where the forms open
    /// their file dialog. Mono's dialog makes thumbnails of the images it lists on a thread that
    /// crashes or deadlocks when the dialog closes meanwhile; these extensions are outside the
    /// forms' filter, so it lists none.
    /// </summary>
    public ImportSessionTests()
    {
        string dir = Directory.CreateDirectory(Path.Combine(feed, "Desktop")).FullName;
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", dir);
        front = Path.Combine(dir, "front.jpeg");
        back = Path.Combine(dir, "back.tiff");
        using (var page = Image.FromFile(Path.Combine(feed, "01-10001.png"))) page.Save(front, ImageFormat.Jpeg);
        using (var page = Image.FromFile(Path.Combine(feed, "01~back.png"))) page.Save(back, ImageFormat.Tiff);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
        Feed.Remove(feed);
    }

    [Fact]
    public void ImportFormSendsEachSideInItsFileFormat()
    {
        JToken item = Session(16, "wsImportForm", form =>
        {
            Import(form, "importButton", front);
            Done(form);
            Import(form, "importButton", back);
            Done(form);
            // Clear starts the item again from its front.
            Ui.Click(form, "clearButton");
            Assert.Equal("Import Front", Ui.Get<Button>(form, "importButton").Text);
            Import(form, "importButton", front);
            Done(form);
            Import(form, "importButton", back);
            Done(form);
            Ui.Click(form, "importButton");
        });
        Assert.Equal(ImageFormat.Jpeg, Decode(item["m_pBWFrontImgBuf"], new Size(61, 30)));
        Assert.Equal(ImageFormat.Tiff, Decode(item["m_pBWBackImgBuf"], new Size(50, 30)));
    }

    [Fact]
    public void WiaFormScansFrontAndBackOfTheChosenSize()
    {
        JToken item = Session(19, "wsWiaFXD", form =>
        {
            Ui.Get<ComboBox>(form, "wiaDevicesComboBox").SelectedIndex = 0;
            Ui.Click(form, "openCloseButton");
            Ui.Get<ComboBox>(form, "scanSizeComboBox").SelectedIndex = 0;
            Ui.Click(form, "scanButton");
            Done(form);
            Ui.Click(form, "scanButton");
            Done(form);
            Ui.Click(form, "scanButton");
        });
        // A personal check, 6 by 2.75 inches, is scanned whole at 200 dpi.
        Assert.Equal(ImageFormat.Jpeg, Decode(item["m_pBWFrontImgBuf"], new Size(1200, 550)));
        Assert.Equal(ImageFormat.Jpeg, Decode(item["m_pBWBackImgBuf"], new Size(1200, 550)));
    }

    [Fact]
    public void WiaFormImportsFrontAndBackFiles()
    {
        JToken item = Session(19, "wsWiaFXD", form =>
        {
            Ui.Get<CheckBox>(form, "useNativeCheckBox").Checked = true;
            Import(form, "scanButton", front);
            Done(form);
            Import(form, "scanButton", back);
            Done(form);
            Ui.Click(form, "scanButton");
        });
        Assert.Equal(ImageFormat.Jpeg, Decode(item["m_pBWFrontImgBuf"], new Size(61, 30)));
        Assert.Equal(ImageFormat.Jpeg, Decode(item["m_pBWBackImgBuf"], new Size(50, 30)));
    }

    /// <summary>
    /// A page's InitScan opens the form, the operator works it, the page receives the item, and
    /// Shutdown answers with the form closed; the hub is left idle and the session's log removed.
    /// </summary>
    private static JToken Session(int type, string formField, Action<Form> operate)
    {
        JToken item = null;
        Ui.Run(() =>
        {
            WebScanCS tray = App.Tray;
            var page = new Page();
            string log = tray.logFilePath;
            Form form = null;
            try
            {
                page.Invoke("InitScan", new InitReqMessage { m_scannerType = type, m_seqStart = 100, m_nSequenceIncrement = 5 });
                Assert.True((bool)page.Next("initialized")["m_bSuccess"]);
                form = Ui.Get<Form>(tray, formField);
                Assert.True(form.Visible);
                // The crop control scales with its form, its tool strip inside the form.
                Assert.True(form.ClientRectangle.Contains(Ui.Get<Control>(form, "cropImageControl1").Bounds));
                operate(form);
                item = page.Next("itemScanned");
                page.Invoke("Shutdown");
                Assert.True((bool)page.Next("shutDownComplete")["m_bSuccess"]);
                Assert.True(form.IsDisposed);
            }
            finally
            {
                if (form != null && !form.IsDisposed) form.Close();
                page.Dispose();
                bool idle = Ui.Wait(() => !WebScanServiceHub.isConnected);
                File.Delete(log);
                Assert.True(idle);
            }
        });
        Assert.Equal(105, (int)item["m_nSequenceNum"]);
        return item;
    }

    /// <summary>Clicks the button that opens the form's file dialog, answered as the operator does:
    /// the file's path typed in and Open clicked.</summary>
    private static void Import(Form form, string button, string file)
    {
        var dialog = Ui.Get<FileDialog>(form, "openFileDialog1");
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var shown = (Form)typeof(CommonDialog).GetField("form", Private).GetValue(dialog);
            if (shown == null || !shown.Visible) return;
            timer.Dispose();
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = file;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
        };
        timer.Start();
        Ui.Click(form, button);
        Assert.Equal(file, dialog.FileName);
    }

    private static void Done(Form form)
    {
        var crop = Ui.Get<CropImageControl.CropImageControl>(form, "cropImageControl1");
        Ui.Get<ToolStripButton>(crop, "ciToolStripDoneButton").PerformClick();
    }

    private static ImageFormat Decode(JToken buffer, Size size)
    {
        using (Image image = Image.FromStream(new MemoryStream((byte[])buffer)))
        {
            Assert.Equal(size, image.Size);
            return new ImageFormat(image.RawFormat.Guid);
        }
    }
}
