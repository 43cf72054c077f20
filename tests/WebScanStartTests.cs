/*
 * Checks startup: the tray form's title carries the assembly version, the SignalR hub answers a
 * negotiate request, and with two other WebScanCapture processes running a further tray form
 * refuses to load, shows one message box and leaves App.Tray as the global instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using WebScanCapture;
using Xunit;

public class WebScanStartTests
{
    [Fact]
    public void TrayFormServesTheHubShowsItsVersionAndASecondInstanceRefuses()
    {
        Ui.Run(() =>
        {
            var tray = App.Tray;
            Version version = typeof(WebScanCS).Assembly.GetName().Version;
            Assert.Equal("WebScan (version " + version.Major + "." + version.Minor + "." + version.Build + ")", tray.Text);

            var request = WebRequest.Create(App.Url + "signalr/negotiate?clientProtocol=1.5&connectionData=" + Uri.EscapeDataString("[{\"name\":\"webscanservicehub\"}]"));
            Task<WebResponse> answer = request.GetResponseAsync();
            Page.Await(answer);
            using (var reader = new StreamReader(answer.Result.GetResponseStream()))
            {
                JObject negotiate = JObject.Parse(reader.ReadToEnd());
                Assert.Equal("1.5", (string)negotiate["ProtocolVersion"]);
                Assert.False(string.IsNullOrEmpty((string)negotiate["ConnectionId"]));
            }
        });

        // Two more WebScanCapture processes run; the next one to load refuses to start.
        var others = Enumerable.Range(0, 2).Select(i => Process.Start(new ProcessStartInfo(Path.Combine(Ui.Bin, "WebScanCapture"), Path.Combine(Ui.Bin, "WebScanCapture.exe")) { UseShellExecute = false })).ToList();
        try
        {
            Ui.Run(() =>
            {
                // Pumps messages for up to 15 seconds until both other processes exist, so the
                // refusal is checked only once they run.
                Assert.True(Ui.Wait(() => Process.GetProcessesByName("WebScanCapture").Length >= 2));
                var again = new RefusedTray();
                // Load closes the form; under Mono, Show then finds it disposed.
                var boxes = Ui.BoxesDuring(() => Assert.Throws<ObjectDisposedException>(() => again.Show()));
                Feed.Detach(again);
                Assert.True(again.IsDisposed);
                Assert.Equal(new[] { "WebScan Load Exception: Another instance of WebScan is already running.  Ensure that WebScan has been closed by all other users and try again." }, boxes);
                // The refused form does not replace the global tray instance.
                Assert.Same(App.Tray, GlobalObjects.webScanCS);
            });
        }
        finally
        {
            // Runs even when an assertion fails, so no started WebScanCapture process outlives the
            // test.
            foreach (var process in others) { process.Kill(); process.WaitForExit(); }
        }
    }

    /// <summary>The tray form, but closing it leaves the test process running (its FormClosing handler
    /// ends the application, and under Mono Application.Exit there crashes the process).</summary>
    private class RefusedTray : WebScanCS
    {
        /// <summary>
        /// Not calling the base method means the FormClosing event is never raised, so the tray's
        /// handler that ends the application never runs.
        /// </summary>
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e) { }
    }
}
