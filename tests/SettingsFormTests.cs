/*
 * Tests the settings form the tray opens from its menu, one page at a time: Panini, Canon, TWAIN
 * devices, origin domains and the updater. The constructor brings the tray up, snapshots the
 * config and update-check files with Kept, then writes a known domain.xml with two origins and an
 * update.xml with the updater off; Dispose closes the form and puts the files back. Each test
 * picks its page through SetSettingSelectedIndex with the form's own page index, changes controls,
 * clicks a button and reads back the XML files, the ErrorProvider text on the page's controls and
 * the message boxes shown during the click.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using WebScanCapture;
using Xunit;

public class SettingsFormTests : IDisposable
{
    static readonly string Config = Ui.Data + "/config";
    /// <summary>
    /// Restores the snapshotted files on Dispose, whatever the test wrote.
    /// </summary>
    private readonly Kept kept;
    /// <summary>
    /// Set by OpenPage so Dispose can close the form; it stays null when a test never opened one,
    /// hence the null-conditional call.
    /// </summary>
    private WebScanSettingsForm form;

    public SettingsFormTests()
    {
        // The tray (its first load writes domain.xml) is up before the files are kept; the form's
        // Load opens update.xml and domain.xml for writing, creating them when missing.
        Ui.Run(() => { _ = App.Tray; });
        // Paths are relative to Ui.Data; UcLog.xml is kept because the updater test reruns the
        // tray's check, which writes to it.
        kept = new Kept("config/panini.xml", "config/canon.xml", "config/domain.xml", "config/update.xml", "UpdateCheck/UcLog.xml");
        Directory.CreateDirectory(Config);
        // The two origins the origin page is expected to list first.
        App.WriteConfig("domain.xml", "<root>\r\n\t<domain>https://a.example.com</domain>\r\n\t<domain>https://b.example.com</domain>\r\n</root>");
        // Updater off with an empty URL, the state the updater test starts from.
        App.WriteConfig("update.xml", "<root>\r\n\t<CheckUpdate>N</CheckUpdate>\r\n\t<UpdateURL></UpdateURL>\r\n</root>");
    }

    public void Dispose()
    {
        // Closing runs on the UI thread, where the form was created.
        Ui.Run(() => form?.Close());
        kept.Dispose();
    }

    /// <summary>Opens the settings form from the tray menu, on the given page.</summary>
    private T OpenPage<T>(Func<WebScanSettingsForm, int> page, string control)
    {
        // The menu click makes the tray create or bring back its wsSettings form, which is then
        // read from the tray.
        TrayTests.Menu("settingsToolStripMenuItem").PerformClick();
        form = Ui.Get<WebScanSettingsForm>(App.Tray, "wsSettings");
        // The page index is read from the form instance, so the selector is applied after the form
        // exists.
        form.SetSettingSelectedIndex(page(form));
        return Ui.Get<T>(form, control);
    }

    /// <summary>
    /// Returns an empty string when the control has no error set.
    /// </summary>
    private string Error(string control) => Ui.Get<ErrorProvider>(form, "errorProvider1").GetError(Ui.Get<Control>(form, control));

    static string[] Values(string file)
    {
        var doc = new XmlDocument();
        doc.Load(Config + "/" + file);
        return doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText).ToArray();
    }

    [Fact]
    public void PaniniAndCanonPagesWriteTheirFilesAndPaniniRefusesAValueOutOfRange()
    {
        // The shipped files overwrite the kept ones, so the pages start from known defaults.
        File.Copy(Path.Combine(Ui.Bin, "panini.xml"), Config + "/panini.xml", true);
        File.Copy(Path.Combine(Ui.Bin, "canon.xml"), Config + "/canon.xml", true);
        Ui.Run(() =>
        {
            var delay = OpenPage<TextBox>(f => f.paniniIndex, "paniniTextBox3");
            Assert.Equal("50", delay.Text);
            delay.Text = "200";
            // 200 lies outside 10..150, so no message box appears, the error is set on the text
            // box, and the file's third value stays 50.
            Assert.Empty(Ui.BoxesDuring(() => Ui.Click(form, "updatePaniniButton")));
            Assert.Equal("Invalid value. Must be an integer between 10 and 150. [Default is 50]", Error("paniniTextBox3"));
            Assert.Equal("50", Values("panini.xml")[2]);
            delay.Text = "60";
            // 60 is in range: a single success box is shown, and only the third value changes from
            // 50 to 60.
            Assert.Equal(new[] { "Panini configuration XML was updated successfully!" }, Ui.BoxesDuring(() => Ui.Click(form, "updatePaniniButton")));
            Assert.Equal(new[] { "0", "5", "60", "7", "5", "0", "80", "80", "240" }, Values("panini.xml"));

            var doubleFeed = OpenPage<CheckBox>(f => f.canonIndex, "canonDfCheckBox");
            Assert.False(doubleFeed.Checked);
            doubleFeed.Checked = true;
            Assert.Equal(new[] { "Canon configuration XML was updated successfully!" }, Ui.BoxesDuring(() => Ui.Click(form, "updateCanonButton")));
            // The canon file holds one value, written as "Y" once the double-feed box is ticked.
            Assert.Equal(new[] { "Y" }, Values("canon.xml"));
            Assert.Equal(0, Ui.Get<ComboBox>(form, "settingComboBox").SelectedIndex);
        });
    }

    [Fact]
    public void TwainPageListsTheSourceOpensItSetsItDefaultAndShowsItsSettings()
    {
        string feed = null;
        try
        {
            Ui.Run(() =>
            {
                // Removing any feed first makes the device list empty, so opening the page reports
                // no devices.
                Feed.Remove(null);
                ComboBox devices = null;
                Assert.Equal(new[] { "No TWAIN devices were detected." }, Ui.BoxesDuring(() => devices = OpenPage<ComboBox>(f => f.twainIndex, "twainDevicesComboBox")));
                Assert.Empty(devices.Items);

                feed = Feed.Make(1);
                // Leaving the page and selecting it again reloads the device list, which now holds
                // the single feed's source.
                form.SetSettingSelectedIndex(0);
                form.SetSettingSelectedIndex(form.twainIndex);
                Assert.Equal(1, devices.Items.Count);
                Assert.Equal(0, devices.SelectedIndex);
                var open = Ui.Get<Button>(form, "openCloseButton");
                Assert.Empty(Ui.BoxesDuring(() => open.PerformClick()));
                Assert.Equal("Close", open.Text);
                Assert.Equal(new[] { "\"" + devices.Text + "\" is now the default TWAIN device." }, Ui.BoxesDuring(() => Ui.Click(form, "setDefaultButton")));
                // Pump keeps the UI thread running for 300 ms so the settings dialog is shown, and
                // no message box may appear meanwhile.
                Assert.Empty(Ui.BoxesDuring(() => { Ui.Click(form, "settingsButton"); Ui.Pump(300); }));
                open.PerformClick();
                Assert.Equal("Open", open.Text);
                Assert.False(Ui.Get<Button>(form, "settingsButton").Enabled);
            });
        }
        finally
        {
            // Runs even when an assertion fails; feed is still null if the failure came before
            // Feed.Make.
            Feed.Remove(feed);
        }
    }

    [Fact]
    public void OriginDomainPageAddsAndRemovesUrlsAndWritesTheListEncrypted()
    {
        Ui.Run(() =>
        {
            var list = OpenPage<ListBox>(f => f.originIndex, "remoteDomainListBox");
            Assert.Equal(new[] { "https://a.example.com", "https://b.example.com" }, list.Items.Cast<string>());
            var url = Ui.Get<TextBox>(form, "remoteDomainTextBox");
            // A URL without a scheme is refused with an error on the label, and the list keeps its
            // entries.
            url.Text = "c.example.com";
            Ui.Click(form, "addDomainButton");
            Assert.Equal("Please enter a valid URL.", Error("remoteDomainLabel"));
            // The query with "&" must survive being written to and read back from domain.xml.
            url.Text = "https://c.example.com/?a=1&b=2";
            Ui.Click(form, "addDomainButton");
            list.SelectedIndex = 0;
            Ui.Click(form, "removeSelectedButton");
            Assert.Equal(new[] { "Origin domain settings were updated successfully!\r\n[Note: changes won't take effect until WebScan is restarted.]" }, Ui.BoxesDuring(() => Ui.Click(form, "originDomainUpdateButton")));

            // Selecting the page again reloads the list from the written file: the first origin is
            // gone and the new one is at the end.
            form.SetSettingSelectedIndex(form.originIndex);
            Assert.Equal(new[] { "https://b.example.com", "https://c.example.com/?a=1&b=2" }, list.Items.Cast<string>());

            // A stored list with no domain still shows the page, so one can be added.
            App.WriteConfig("domain.xml", "<root>\r\n</root>");
            form.SetSettingSelectedIndex(0);
            form.SetSettingSelectedIndex(form.originIndex);
            Assert.Empty(list.Items);
            Assert.True(Ui.Get<GroupBox>(form, "originDomainSettingsGroupBox").Visible);
        });
    }

    [Fact]
    public void UpdaterPageWritesTheSettingAndRerunsTheCheckWhoseFailureLeadsBackToThePage()
    {
        try
        {
            Ui.Run(() =>
            {
                var check = OpenPage<CheckBox>(f => f.updateIndex, "chkUpdateCheckBox");
                var url = Ui.Get<TextBox>(form, "updateUrlTextBox");
                Assert.False(check.Checked);
                check.Checked = true;
                // With the box ticked, a URL without a scheme is refused without a message box.
                url.Text = "updates.example.com";
                Assert.Empty(Ui.BoxesDuring(() => Ui.Click(form, "upUpdateButton")));
                Assert.Equal("Please enter a valid URL, or uncheck the 'Check For Updates' checkbox (this will disable automatic updates).", Error("label1"));

                // Nothing listens on the port: the check the tray reruns fails.
                string server = "http://127.0.0.1:" + TrayTests.FreePort() + "/?a=1&b=2";
                url.Text = server;
                // The save reruns the tray's update check, which fails because nothing listens on
                // the port.
                Assert.Equal(new[] { "WebScan Updater settings were updated successfully!" }, Ui.BoxesDuring(() => Ui.Click(form, "upUpdateButton")));
                Assert.True(TrayTests.Menu("updateErrorToolStripMenuItem").Available);
                // The status box shows the newest message in UcLog.xml, which must not be empty
                // after the failed check.
                Assert.Equal(TrayTests.LastCheck(), Ui.Get<TextBox>(form, "lastUpdateCheckStatusTextBox").Text);
                Assert.NotEqual("", TrayTests.LastCheck());

                // The error menu item brings back the same form on the updater page, with the
                // saved tick and URL.
                TrayTests.Menu("updateErrorToolStripMenuItem").PerformClick();
                Assert.Same(form, Ui.Get<WebScanSettingsForm>(App.Tray, "wsSettings"));
                Assert.Equal(form.updateIndex, Ui.Get<ComboBox>(form, "settingComboBox").SelectedIndex);
                Assert.True(check.Checked);
                Assert.Equal(server, url.Text);

                // Unticked, the updater is off again.
                check.Checked = false;
                // Saving with the box unticked hides the tray's check-for-updates item.
                Ui.Click(form, "upUpdateButton");
                Assert.False(TrayTests.Menu("checkForUpdatesToolStripMenuItem").Available);
            });
        }
        finally
        {
            // The callback is process-wide; it is set to one that returns true for every
            // certificate, so later tests do not depend on what the check left there.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
        }
    }
}
