/*
 * Drives the post-installer's PiForm and its command-line quiet mode end to end, then reads what
 * each run left behind through WebScanCapture's own code: the origin list, the tray's update URL,
 * panini.xml, the registry key, the machine certificate stores and the netsh state file. The
 * static constructor puts a netsh directory in front of PATH and names the state file in
 * NETSH_STATE, so the steps' netsh calls are recorded where the tests can read them. Each test
 * begins and ends with Clean, which removes the config and log folders, the registry key, both
 * certificates and the state file, and resets GlobalVars so one test's input does not reach the
 * next. WebScanCapture processes the installer starts are found through /proc, counted and killed.
 */
extern alias PostInstall;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using PostInstall::WebScanCap_PostInstall;
using Xunit;

public class PiFormTests : IDisposable
{
    static readonly string Config = Ui.Data + "/config";
    /// <summary>
    /// Temp file the netsh on PATH writes its bindings to; the interactive test compares its lines
    /// and the update test looks for the URL reservation in it.
    /// </summary>
    static readonly string NetshState = Path.Combine(Path.GetTempPath(), "webscan-tests-netsh-state");
    static readonly string[] Origins = { "https://shop.example.com", "http://localhost:8080" };
    // On this machine, where nothing serves the port: the tray's update check stays on loopback.
    static readonly string UpdateRoot = "http://127.0.0.1:" + TrayTests.FreePort() + "/webscan";
    /// <summary>
    /// The two certificates the installer adds, loaded from the build's certs folder so Clean can
    /// remove them from the stores and the interactive test can look them up by thumbprint.
    /// </summary>
    static readonly X509Certificate2[] Certs =
    {
        new X509Certificate2(Path.Combine(Ui.Bin, "certs/FISCA.crt")),
        new X509Certificate2(Path.Combine(Ui.Bin, "certs/WebScan.p12"), "<PFX_PASSWORD>"),
    };

    /// <summary>
    /// Runs once, before any test, and changes this process's environment, so
    /// WebScanCapPostInstall.exe and the tools it starts inherit the same PATH and NETSH_STATE; ":"
    /// is the Unix PATH separator.
    /// </summary>
    static PiFormTests()
    {
        // The netsh and cmd.exe stand-ins, for the steps and for WebScanCapPostInstall.exe started below.
        Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(Ui.Bin, "../stubs/netsh")) + ":" + Environment.GetEnvironmentVariable("PATH"));
        Environment.SetEnvironmentVariable("NETSH_STATE", NetshState);
    }

    public PiFormTests()
    {
        // Cleaning on construction as well as on Dispose covers leftovers from a run that stopped
        // before its Dispose.
        Clean();
        // GlobalVars are static and PiForm reads them, so a DomainString set by one test would
        // otherwise carry over into the next.
        GlobalVars.UpdateURL = GlobalVars.ChkUpdates = GlobalVars.DomainString = null;
        GlobalVars.isQuiet = false;
    }

    public void Dispose() => Clean();

    static void Clean()
    {
        // The log folder is deleted as a directory first and then as a file, because the update
        // test replaces that folder with a file; whichever form exists is removed.
        foreach (var dir in new[] { Config, Ui.Data + "/PostInstall" })
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        File.Delete(Ui.Data + "/PostInstall");
        // The false argument makes a missing key no error, since most tests start without it.
        Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WebScanCapture", false);
        foreach (var name in new[] { StoreName.Root, StoreName.My })
            using (var store = new X509Store(name, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                foreach (var cert in Certs) store.Remove(cert);
            }
        File.Delete(NetshState);
        // The property is static, and the interactive test switches it on; it is reset here so
        // other tests' controls are not checked across threads.
        Control.CheckForIllegalCrossThreadCalls = false;
    }

    // Through WebScanCapture's own readers: Startup's origin list and the tray's update URL.
    static string[] ReadOrigins()
    {
        var startup = new WebScanCapture.Startup();
        // Startup is built without its usual setup, so its private path and list are set by
        // reflection; GetOriginDomains then fills the list from the test's domain.xml.
        typeof(WebScanCapture.Startup).GetField("domainXmlPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(startup, Config + "/domain.xml");
        typeof(WebScanCapture.Startup).GetField("domainList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(startup, new List<string>());
        Ui.Call(startup, "GetOriginDomains");
        return Ui.Get<List<string>>(startup, "domainList").ToArray();
    }

    static string UpdateUrl()
    {
        string url = null;
        // SetUpdateURL runs on the UI thread; when it returns true the tray's updateUrlRoot is
        // returned, and when it returns false the string "off" is returned.
        Ui.Run(() => url = (bool)Ui.Call(App.Tray, "SetUpdateURL") ? Ui.Get<string>(App.Tray, "updateUrlRoot") : "off");
        return url;
    }

    // WebScanCapture.exe processes the post-installer started: they are stopped, and their count returned.
    static int StopStartedWebScan()
    {
        // Under Mono the process name is the runtime, so the executable is found in
        // /proc/<pid>/cmdline; a process that exits or cannot be read counts as no match.
        var started = Process.GetProcesses().Where(p => { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("WebScanCapture.exe"); } catch (Exception) { return false; } }).ToList();
        // Waiting for each exit keeps the next test from finding processes this one started.
        foreach (var p in started) { p.Kill(); p.WaitForExit(); }
        return started.Count;
    }

    /// <summary>
    /// Inner text of each child in document order, e.g. the nine values of panini.xml.
    /// </summary>
    static string[] Values(XmlNode root) => root.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText).ToArray();

    static string Log() => File.ReadAllText(Ui.Data + "/PostInstall/log.txt");

    [Fact]
    public void InteractiveRunTakesTheUpdateUrlAndOriginsAndRunsEveryStep()
    {
        Ui.Run(() =>
        {
            var form = new PiForm();
            form.Show();
            Ui.Get<TextBox>(form, "updateUrlTextBox").Text = UpdateRoot;
            foreach (var origin in Origins)
            {
                Ui.Get<TextBox>(form, "remoteDomainTextBox").Text = origin;
                Ui.Click(form, "addDomainButton");
            }
            // A step control the worker changes without Invoke throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            // Next starts the worker thread piSubsThread; the test waits up to 60000 ms for it to
            // finish all steps.
            Ui.Click(form, "nextButton");
            Assert.True(Ui.Wait(() => !Ui.Get<Thread>(form, "piSubsThread").IsAlive, 60000));

            Func<string, string> text = label => Ui.Get<Label>(form, label).Text;
            Assert.Equal("Configuration files copied successfully!", text("copyConfigLabel"));
            Assert.Equal("Update XML set successfully!", text("updateXmlLabel"));
            Assert.Equal("Origin policy set successfully!", text("setOriginLabel"));
            Assert.Equal("Added WebScanCapture registry keys successfully!", text("regKeyLabel"));
            Assert.Equal("Added Trusted Root SSL Certificate successfully!", text("setTrustCertLabel"));
            Assert.Equal("Added Personal SSL Certificate successfully!", text("setPerCertLabel"));
            Assert.Equal("Certificates bound successfully!", text("bindCertLabel"));
            Assert.Equal("URL reservation added successfully!", text("addUrlAclLabel"));
            // No machine Path under Mono.
            Assert.Equal("Object reference not set to an instance of an object", text("addPathVarLabel"));
            // WebScanCapture is started; under Mono, WaitForInputIdle answers false at once.
            Assert.Equal("Error: WebScan Application failed to start.", text("startWsLabel"));
            Assert.True(Ui.Get<Button>(form, "okButton").Visible);
            // The worker changed the step screen through Invoke: its windows belong to this thread.
            var steps = Ui.Get<Panel>(form, "subsPanelsContainer").Controls.Cast<Control>();
            // Both the step panels and their direct children are checked, so a control created on
            // the worker thread fails with its name.
            Assert.All(steps.Concat(steps.SelectMany(c => c.Controls.Cast<Control>())), c => Assert.False(c.InvokeRequired, c.Name));
            Ui.Click(form, "okButton");
            Assert.True(form.IsDisposed);
        });

        // These checks run after the form has closed and the UI thread has returned.
        Assert.Contains("-- Starting WebScan.", Log());
        Assert.Equal(1, StopStartedWebScan());
        Assert.Equal(Origins, ReadOrigins());
        Assert.Equal(UpdateRoot + "/version.html", UpdateUrl());
        var panini = new XmlDocument();
        panini.Load(Config + "/panini.xml");
        // The installed panini.xml keeps the shipped values; the settings tests show the same
        // list, with 50 as the third value.
        Assert.Equal(new[] { "0", "5", "50", "7", "5", "0", "80", "80", "240" }, Values(panini.FirstChild));
        using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WebScanCapture"))
        {
            Assert.IsType<long>(key.GetValue("InstallDT"));
            // On a fresh install both timestamps are written with the same long value; the update
            // test shows only LastModDT being written.
            Assert.Equal(key.GetValue("InstallDT"), key.GetValue("LastModDT"));
        }
        foreach (var name in new[] { StoreName.Root, StoreName.My })
            using (var store = new X509Store(name, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadOnly);
                Assert.All(Certs, cert => Assert.NotEmpty(store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false)));
            }
        // Exactly two recorded netsh calls, in order: the certificate binding, then the URL
        // reservation.
        Assert.Equal(new[]
        {
            "sslcert 127.0.0.1:58080 4dbc405fdbbfc721f91818221340ab99f884f19e {12345678-db90-4b66-8b01-88f7af2e36bf}",
            "urlacl https://127.0.0.1:58080/ Everyone",
        }, File.ReadAllLines(NetshState));
    }

    [Fact]
    public void NextRefusesAnUpdateUrlThatIsNotHttpOrFile()
    {
        Ui.Run(() =>
        {
            var form = new PiForm();
            form.Show();
            // Only http and file URLs pass, so the ftp scheme is refused before any step runs.
            Ui.Get<TextBox>(form, "updateUrlTextBox").Text = "ftp://updates.example.com/webscan";
            Ui.Get<TextBox>(form, "remoteDomainTextBox").Text = Origins[0];
            Ui.Click(form, "addDomainButton");
            Ui.Click(form, "nextButton");
            Assert.StartsWith("Please enter a valid URL", Ui.Get<ErrorProvider>(form, "errorProvider1").GetError(Ui.Get<Label>(form, "updateUrlLabel")));
            // A null thread means the worker was never started, and panel1 still visible means the
            // form stayed on its first page.
            Assert.Null(Ui.Get<Thread>(form, "piSubsThread"));
            Assert.True(Ui.Get<Panel>(form, "panel1").Visible);
            form.Close();
        });
        // Nothing was copied, because Next stopped at validation.
        Assert.False(Directory.Exists(Config));
    }

    [Fact]
    public void QuietModeFromTheCommandLineConfiguresAndExits()
    {
        var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Ui.Bin, "WebScanCapPostInstall.exe") + "\" UpdateURL=" + UpdateRoot + " ChkUpdates=Y \"DomainString=" + string.Join("|", Origins) + "\" /quiet") { UseShellExecute = false };
        using (var process = Process.Start(info))
        {
            bool exited = process.WaitForExit(60000);
            // A run that outlives 60 seconds is killed before the assertion fails, so it cannot
            // linger into other tests.
            if (!exited) process.Kill();
            Assert.True(exited);
        }
        Assert.Contains("Quiet install detected", Log());
        Assert.Contains("Certificates bound successfully!", Log());
        Assert.Equal(1, StopStartedWebScan());
        Assert.Equal(Origins, ReadOrigins());
        Assert.Equal(UpdateRoot + "/version.html", UpdateUrl());
    }

    [Fact]
    public void WithTheRegistryKeyPresentLoadRunsTheUpdateStepsAndCloses()
    {
        // With the key present, Load takes the update path and closes the form without showing the
        // steps.
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WebScanCapture").Dispose();
        // No command line is parsed here, so the origin is given through GlobalVars directly.
        GlobalVars.DomainString = Origins[1];
        Ui.Run(() =>
        {
            var form = new PiForm();
            form.Show();
            Assert.True(form.IsDisposed);
        });
        Assert.Contains("Update detected", Log());
        Assert.Equal(1, StopStartedWebScan());
        // No UpdateURL given: the shipped update.xml is installed as it is, with the updater off.
        Assert.Equal(new[] { Origins[1] }, ReadOrigins());
        Assert.Equal("off", UpdateUrl());
        using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WebScanCapture"))
        {
            // The update path writes only LastModDT and leaves InstallDT missing.
            Assert.Null(key.GetValue("InstallDT"));
            Assert.IsType<long>(key.GetValue("LastModDT"));
        }
        // Contains rather than Equal, since the update run's netsh calls are not all fixed here.
        Assert.Contains("urlacl https://127.0.0.1:58080/ Everyone", File.ReadAllLines(NetshState));

        // A file in the log folder's place: Load cannot make the folder, and closes the form all the same.
        Directory.Delete(Ui.Data + "/PostInstall", true);
        // With a file at the log folder's path, creating the folder fails; the form must still be
        // disposed after Show.
        File.WriteAllText(Ui.Data + "/PostInstall", "");
        Ui.Run(() =>
        {
            var form = new PiForm();
            form.Show();
            Assert.True(form.IsDisposed);
        });
    }
}
