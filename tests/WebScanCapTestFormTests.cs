/*
 * Drives the two sample scanner forms end to end on the shared UI thread. Each test opens a form
 * and reaches its private controls by field name through Ui.Get. It then clicks buttons and pumps
 * messages with Ui.Wait until labels and lists show the expected state. A feed made by Feed.Make
 * stands in for an attached scanner for the test's duration. The finally blocks detach the feed,
 * close the form on the UI thread and remove the feed, so a failed assertion leaves nothing behind
 * for the next test.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WebScanCap_TestForm;
using WebScanCaptureLib;
using Xunit;

public class WebScanCapTestFormTests
{
    [Fact]
    public void SampleFormValidatesThenStartScanListsTheChecksAndStopScanShutsDown()
    {
        // Two items, matching the two entries the item list must reach after scanning starts.
        string feed = Feed.Make(2);
        SampleForm form = null;
        try
        {
            Ui.Run(() =>
            {
                form = new SampleForm();
                form.Show();
                var button = Ui.Get<Button>(form, "startStopButton");
                var items = Ui.Get<ComboBox>(form, "scanItemComboBox");
                Ui.Get<ComboBox>(form, "scannerTypeComboBox").SelectedIndex = 1;
                // The letter O makes this text no integer, so the first click must stop at
                // validation and leave the button reading Start Scan.
                Ui.Get<TextBox>(form, "seqStartTextBox").Text = "1O0";
                Ui.Get<TextBox>(form, "seqIncTextBox").Text = "5";

                button.PerformClick();
                Assert.Equal("Please enter a valid integer.", Ui.Get<ErrorProvider>(form, "errorProvider1").GetError(Ui.Get<Label>(form, "seqStartLabel")));
                Assert.Equal("Start Scan", button.Text);

                Ui.Get<TextBox>(form, "seqStartTextBox").Text = "100";
                // A second click that arrives while the first one sets the button up is no second start.
                int starts = 0;
                EventHandler<InitializeCompleteEventArgs> started = (s, e) => starts++;
                EventHandler again = null;
                // The handler unhooks itself before posting, so exactly one extra click is queued;
                // BeginInvoke defers it until Ui.Wait pumps messages, which is after the first
                // click has begun changing the button.
                again = (s, e) => { button.BackColorChanged -= again; form.BeginInvoke((Action)button.PerformClick); };
                button.BackColorChanged += again;
                WebScanCaptureMain.InitializeCompleteEvent += started;
                var boxes = Ui.BoxesDuring(() =>
                {
                    button.PerformClick();
                    Assert.True(Ui.Wait(() => button.Text == "Stop Scan" && items.Items.Count == 2));
                    // Unhooked before the count is checked, so this static event keeps no handler
                    // from this test once it passes that point.
                    WebScanCaptureMain.InitializeCompleteEvent -= started;
                    Assert.Equal(1, starts);
                    Assert.Equal("Make: Panini", Ui.Get<Label>(form, "scannerMakeLabel").Text);
                    Assert.Equal("Feeding", Ui.Get<Label>(form, "statLabel2").Text);

                    items.SelectedIndex = 1;
                    Assert.Equal("MICR: 02-10002", Ui.Get<Label>(form, "micrLabel").Text);
                    // The second item gets the start of 100 plus one increment of 5.
                    Assert.Equal("Seq #: 105", Ui.Get<Label>(form, "seqNumLabel").Text);
                    Assert.Equal(new Size(62, 30), Ui.Get<PictureBox>(form, "pictureBox1").Image.Size);
                    Assert.Equal(new Size(50, 30), Ui.Get<PictureBox>(form, "pictureBox2").Image.Size);

                    button.PerformClick();
                    Assert.True(Ui.Wait(() => button.Text == "Start Scan"));
                    Assert.Equal("Not Connected", Ui.Get<Label>(form, "statLabel2").Text);
                });
                // Starting, selecting an item and stopping must raise no message box at all.
                Assert.Empty(boxes);
            });
        }
        finally
        {
            // Runs even when the body failed early, when form may still be null, hence the
            // null-conditional close.
            Ui.Run(() => { Feed.Detach(form); form?.Close(); });
            Feed.Remove(feed);
        }
    }

    [Fact]
    public void TestFormStepsReportNoScannerThenVendorInfoAndAnItem()
    {
        string feed = null;
        TestForm form = null;
        try
        {
            Ui.Run(() =>
            {
                form = new TestForm();
                form.Show();
                Label label(string name) => Ui.Get<Label>(form, name);
                Ui.Get<ComboBox>(form, "scannerComboBox").SelectedIndex = 2;

                // No feed folder: no scanner attached, so initialize fails and the error is listed.
                var boxes = Ui.BoxesDuring(() =>
                {
                    Ui.Click(form, "initButton");
                    Assert.True(Ui.Wait(() => Ui.Get<ListBox>(form, "errorsListBox").Items.Count == 1));
                    // The failed initialize also shows a message box, which the Ui timer closes
                    // and records in Ui.Boxes, so the test waits for that text to appear.
                    Assert.True(Ui.Wait(() => Ui.Boxes.Contains("Initialize Error: m_bSuccess=False")));
                });
                Assert.Equal("200 -- Initialize Error: no DigitalCheck scanner attached.", Ui.Get<ListBox>(form, "errorsListBox").Items[0]);

                // With a one-item feed now in place, the same button is expected to initialize
                // successfully.
                feed = Feed.Make(1);
                Ui.Click(form, "initButton");
                Assert.True(Ui.Wait(() => label("initStatLabel").Text == "Initialize Status: TellerScan API Initialized"));
                Ui.Click(form, "getScanInfoButton");
                Assert.True(Ui.Wait(() => label("scannerMakeLabel").Text == "Make: DigitalCheck"));
                Ui.Click(form, "startScanButton");
                var items = Ui.Get<ComboBox>(form, "scannedItemComboBox");
                Assert.True(Ui.Wait(() => label("feedStatusLabel").Text == "Feeding Status: FEEDING" && items.Items.Count == 1));
                items.SelectedIndex = 0;
                Assert.Equal("MICR: 01-10001", label("micrLabel").Text);
                Assert.Equal("Seq #: 12345", label("seqNumLabel").Text);
                Assert.Equal(new Size(61, 30), Ui.Get<PictureBox>(form, "pictureBox1").Image.Size);

                Ui.Click(form, "stopScanButton");
                // Stopping and then shutting down must return both status labels to their idle
                // text.
                Assert.True(Ui.Wait(() => label("feedStatusLabel").Text == "Feeding Status: NOT FEEDING"));
                Ui.Click(form, "shutdownScanButton");
                Assert.True(Ui.Wait(() => label("initStatLabel").Text == "Initialize Status: NOT INITIALIZED"));
            });
        }
        finally
        {
            Ui.Run(() => { Feed.Detach(form); form?.Close(); });
            Feed.Remove(feed);
        }
    }
}
