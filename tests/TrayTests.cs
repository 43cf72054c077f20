/*
 * Exercises the tray: the logging of page connections with one file per session and the cleanup of
 * old logs, the menu items for the log viewer, settings and about forms, and the update check
 * against a Python HTTP server on loopback. Menu, LastCheck and FreePort are shared with the other
 * test classes, and Kept snapshots files under Ui.Data and restores or removes them on Dispose.
 * Each test runs its UI steps on the UI thread through Ui.Run and waits for the hub to go idle,
 * with no client connected and an empty log path, before it checks the log files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json.Linq;
using WebScanCapture;
using Xunit;

public class TrayTests
{
    static readonly string LogDir = Ui.Data + "/log";
    /// <summary>
    /// The tray assembly's version, from which the About text and the served version numbers are
    /// built.
    /// </summary>
    static readonly Version Version = typeof(WebScanCS).Assembly.GetName().Version;

    public static ToolStripMenuItem Menu(string name) => Ui.Get<ToolStripMenuItem>(App.Tray, name);

    /// <summary>The message of the newest record in UpdateCheck\UcLog.xml.</summary>
    public static string LastCheck()
    {
        var doc = new XmlDocument();
        doc.Load(Ui.Data + "/UpdateCheck/UcLog.xml");
        return doc.DocumentElement.FirstChild["msg"].InnerText;
    }

    /// <summary>
    /// Binding to port 0 lets the system pick a free loopback port, which is read and then
    /// released; nothing keeps it reserved after Stop.
    /// </summary>
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Returns "" for a process that has exited or cannot be read, so Contains on it is false.
    /// </summary>
    static string Cmdline(int pid) { try { return File.ReadAllText("/proc/" + pid + "/cmdline"); } catch (Exception) { return ""; } }

    [Fact]
    public void ExchangesAreLoggedANewFileFollowsADisconnectAndTheCleanupRemovesOldLogsWhileIdle()
    {
        Directory.CreateDirectory(LogDir);
        // The file names carry tick counts 11 and 9 days back; cleanup removes the first and keeps
        // the second, so its age limit lies between those two.
        string old = LogDir + "/log_" + DateTime.Now.AddDays(-11).Ticks + ".txt", recent = LogDir + "/log_" + DateTime.Now.AddDays(-9).Ticks + ".txt";
        File.WriteAllText(old, "");
        File.WriteAllText(recent, "");
        var written = new List<string>();
        // With no feed, InitScan for scanner type 1 fails, which produces the error lines checked
        // below.
        Environment.SetEnvironmentVariable("WEBSCAN_FEED", null);
        try
        {
            Ui.Run(() =>
            {
                var tray = App.Tray;
                using (var page = new Page())
                {
                    // No feed: the library logs the request, then the failure; the page gets the
                    // error, then a failed reply.
                    page.Invoke("InitScan", new JObject { ["m_scannerType"] = 1 });
                    var error = page.Next("captureError");
                    Assert.Equal(200, (long)error["m_nErr"]);
                    Assert.Contains("no Panini scanner attached", (string)error["m_strError"]);
                    Assert.False((bool)page.Next("initialized")["m_bSuccess"]);
                    written.Add(tray.logFilePath);
                    // A tick while a client is connected leaves even the 11-day-old file in place.
                    Ui.Call(tray, "logCleanTimer_Tick", tray, EventArgs.Empty);
                    Assert.True(File.Exists(old));
                }
                // Disposing the page disconnects it; the hub then blanks logFilePath, after which
                // the tick may delete old files.
                Assert.True(Ui.Wait(() => !WebScanServiceHub.isConnected && tray.logFilePath == ""));
                Ui.Call(tray, "logCleanTimer_Tick", tray, EventArgs.Empty);
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(recent));

                string[] lines = File.ReadAllLines(written[0]);
                // The tray builds a backslash path ending in log\log_<digits>.txt.
                Assert.Matches(@"\\WELSAVO\\WebScan\\log\\log_\d+\.txt$", written[0]);
                // Each line is an XML record whose cat value differs by message: 2 for connect, 3
                // for the init request, 1 for its error.
                Assert.Contains(lines, l => l.StartsWith("<line><cat>2</cat>") && l.Contains("<msg>WebScan client connected: "));
                Assert.Contains(lines, l => l.StartsWith("<line><cat>3</cat>") && l.EndsWith("<msg>WebScanCaptureMain: InitializeScanner: scanner type 1.</msg></line>"));
                Assert.Contains(lines, l => l.StartsWith("<line><cat>1</cat>") && l.EndsWith("<msg>WebScanCaptureMain: Initialize Error: no Panini scanner attached.</msg></line>"));
                // The disconnect entry is the last thing written to the session's file.
                Assert.EndsWith("<msg>WebScan client disconnected...</msg></line>", lines.Last());

                // The next session writes to a file of its own.
                using (new Page())
                {
                    Assert.True(Ui.Wait(() => tray.logFilePath != ""));
                    written.Add(tray.logFilePath);
                }
                Assert.True(Ui.Wait(() => !WebScanServiceHub.isConnected && tray.logFilePath == ""));
                // The second session got a new file name rather than reusing the first one.
                Assert.NotEqual(written[0], written[1]);
                Assert.Contains("<msg>WebScan client connected: ", File.ReadAllText(written[1]));
            });
        }
        finally
        {
            // Removes both sessions' logs and the two dated files even when an assertion failed.
            foreach (string file in written.Concat(new[] { old, recent })) File.Delete(file);
        }
    }

    [Fact]
    public void MenuStartsTheLogViewerOpensOrBringsBackTheSettingsAndShowsTheVersionInAbout()
    {
        // Process ids before the click, so the viewer is found as the first new process whose
        // command line names it.
        var before = Process.GetProcesses().Select(p => p.Id).ToList();
        int viewer = 0;
        // The settings form's Load creates update.xml and domain.xml when they are missing.
        using (new Kept("config/update.xml", "config/domain.xml"))
        try
        {
            Ui.Run(() =>
            {
                // Started from its backslash path, the viewer loads and runs.
                Menu("openToolStripMenuItem").PerformClick();
                Assert.True(Ui.Wait(() => (viewer = Process.GetProcesses().Select(p => p.Id).FirstOrDefault(id => !before.Contains(id) && Cmdline(id).Contains("WebScanCaptureLogView.exe"))) != 0));
                // The executable appearing in /proc/<pid>/maps shows the viewer actually loaded
                // it.
                Assert.True(Ui.Wait(() => File.ReadAllText("/proc/" + viewer + "/maps").Contains("WebScanCaptureLogView.exe")));

                Menu("settingsToolStripMenuItem").PerformClick();
                var settings = Ui.Get<WebScanSettingsForm>(App.Tray, "wsSettings");
                Assert.True(settings.Visible);
                // Clicking the menu while the form is minimized returns the same instance,
                // restored to Normal.
                settings.WindowState = FormWindowState.Minimized;
                Menu("settingsToolStripMenuItem").PerformClick();
                Assert.Same(settings, Ui.Get<WebScanSettingsForm>(App.Tray, "wsSettings"));
                Assert.Equal(FormWindowState.Normal, settings.WindowState);
                // Once closed, the next click creates a new form.
                settings.Close();
                Menu("settingsToolStripMenuItem").PerformClick();
                Assert.NotSame(settings, Ui.Get<WebScanSettingsForm>(App.Tray, "wsSettings"));
                Ui.Get<WebScanSettingsForm>(App.Tray, "wsSettings").Close();

                Menu("aboutToolStripMenuItem").PerformClick();
                var about = Ui.Get<AboutForm>(App.Tray, "aboutForm");
                Assert.True(about.Visible);
                // ToString(3) gives major.minor.build with no revision.
                Assert.Equal("Version " + Version.ToString(3), Ui.Get<Label>(about, "versionLabel").Text);
                about.Close();
            });
        }
        finally
        {
            // The viewer is killed only if it was found.
            if (viewer != 0) using (var p = Process.GetProcessById(viewer)) { p.Kill(); p.WaitForExit(); }
        }
    }

    [Fact]
    public void UpdateCheckOnALocalServerFindsANewerMinorVersionOrNoneAndTheDownloadedInstallerIsRejected()
    {
        // A unique temp folder served by python3 on a free loopback port; its files act as the
        // update site.
        string site = Path.Combine(Path.GetTempPath(), "webscan-updates-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(site);
        int port = FreePort();
        // Output is redirected so the server's request log stays out of the test output.
        var server = Process.Start(new ProcessStartInfo("python3", "-m http.server --bind 127.0.0.1 " + port) { WorkingDirectory = site, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
        string installer = Ui.Data + "/Update/WebScanCapture_Setup.msi";
        using (new Kept("config/update.xml", "UpdateCheck/UcLog.xml", "Update/WsUpdate.log"))
        try
        {
            Ui.Run(() =>
            {
                var tray = App.Tray;
                // Waits until the server accepts connections before the tray's check is started.
                Assert.True(Ui.Wait(() => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; } }));
                // One minor version above the tray's, with build and revision 0: for M.m.b.r it is
                // M.(m+1).0.0, which the check reports as available.
                string newer = new Version(Version.Major, Version.Minor + 1, 0, 0).ToString();
                File.WriteAllText(site + "/version.html", newer);
                App.WriteConfig("update.xml", "<root>\r\n\t<CheckUpdate>Y</CheckUpdate>\r\n\t<UpdateURL>http://127.0.0.1:" + port + "</UpdateURL>\r\n</root>");
                // SetUpdater rereads update.xml and runs the check, which shows the install item
                // and hides the check item.
                tray.SetUpdater();
                Assert.True(Menu("installUpdatesToolStripMenuItem").Available);
                Assert.False(Menu("checkForUpdatesToolStripMenuItem").Available);
                Assert.Equal("WebScan version " + newer + " is available for download.", LastCheck());

                // The signature check (WebScanCS's WinVerifyTrust call and signer list) refuses it
                // under Mono: the downloaded installer is never run.
                File.WriteAllBytes(site + "/WebScanCapture_Setup.msi", new byte[] { 0xD0, 0xCF, 0x11, 0xE0 });
                var boxes = Ui.BoxesDuring(() =>
                {
                    Menu("installUpdatesToolStripMenuItem").PerformClick();
                    // The check item coming back marks the end of the install attempt.
                    Assert.True(Ui.Wait(() => Menu("checkForUpdatesToolStripMenuItem").Available));
                });
                Assert.Equal(new[] { "Installer is not a valid WebScan release!" }, boxes);
                // The rejected download is not left in the Update folder.
                Assert.False(File.Exists(installer));
                Assert.Contains("ERROR : [", File.ReadAllText(Ui.Data + "/Update/WsUpdate.log"));
                Assert.Contains("Could not continue upgrade.  Installer is not a valid WebScan release.", File.ReadAllText(Ui.Data + "/Update/WsUpdate.log"));

                // The same version: up to date, said so for a check started from the menu.
                File.WriteAllText(site + "/version.html", new Version(Version.Major, Version.Minor, Version.Build, 0).ToString());
                Assert.Equal(new[] { "WebScan is up-to-date!" }, Ui.BoxesDuring(() => Menu("checkForUpdatesToolStripMenuItem").PerformClick()));
                Assert.Equal("WebScan is up-to-date!", LastCheck());
                // A successful check hides the error item.
                Assert.False(Menu("updateErrorToolStripMenuItem").Available);

                // Updater off again: the check item is hidden.
                App.WriteConfig("update.xml", "<root>\r\n\t<CheckUpdate>N</CheckUpdate>\r\n\t<UpdateURL></UpdateURL>\r\n</root>");
                tray.SetUpdater();
                Assert.False(Menu("checkForUpdatesToolStripMenuItem").Available);
            });
        }
        finally
        {
            // Resets the process-wide certificate callback, stops the server and removes the
            // installer and the site even after a failure.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
            server.Kill();
            server.WaitForExit();
            File.Delete(installer);
            Directory.Delete(site, true);
        }
    }
}

/// <summary>Files under Ui.Data a test overwrites: put back as they were, or removed, on Dispose.</summary>
public sealed class Kept : IDisposable
{
    /// <summary>
    /// Full path to the bytes it held before the test, or null when the file did not exist.
    /// </summary>
    private readonly Dictionary<string, byte[]> files;

    public Kept(params string[] names)
    {
        // ToDictionary throws when the same name is given twice.
        files = names.ToDictionary(n => Ui.Data + "/" + n, n => File.Exists(Ui.Data + "/" + n) ? File.ReadAllBytes(Ui.Data + "/" + n) : null);
    }

    public void Dispose()
    {
        // A file that was missing is deleted; any other file gets its folder recreated and its
        // bytes written back.
        foreach (var file in files)
            if (file.Value == null) File.Delete(file.Key);
            else { Directory.CreateDirectory(Path.GetDirectoryName(file.Key)); File.WriteAllBytes(file.Key, file.Value); }
    }
}
