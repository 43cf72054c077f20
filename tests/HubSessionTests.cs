/*
 * Tests the tray's SignalR hub from the page side. They cover CORS grants for the origin in
 * domain.xml, the rule of one connected page at a time, a full check-scanner session over a
 * generated feed, scanner shutdown when a page leaves, and tray icon changes reaching the UI
 * thread. Each test snapshots the log folder when it is built, and Dispose deletes only the files
 * added since then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using WebScanCapture;
using WebScanCaptureLib;
using Xunit;

/// <summary>A web page's session on the tray's hub with a check scanner (WebScanCaptureMain).</summary>
public class HubSessionTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this snapshot belongs to the test that is
    /// about to run.
    /// </summary>
    private readonly string[] logs = Logs();

    /// <summary>
    /// If the log folder does not exist this returns an empty array, so the comparison in Dispose
    /// still works.
    /// </summary>
    private static string[] Logs() => Directory.Exists(Ui.Data + "/log") ? Directory.GetFiles(Ui.Data + "/log") : new string[0];

    /// <summary>Removes the log files the tray began during the test.</summary>
    public void Dispose()
    {
        // Logs that existed before the test are kept.
        foreach (string file in Logs().Except(logs)) File.Delete(file);
    }

    /// <summary>The hub's Disconnect has run to its end (it blanks the log path after its last entry).</summary>
    private static bool Idle() => !WebScanServiceHub.isConnected && GlobalObjects.webScanCS.logFilePath == "";

    /// <summary>
    /// Returns the header's only value, or null when the header is absent; Single throws if the
    /// header is repeated.
    /// </summary>
    private static string Header(HttpResponseMessage answer, string name)
    {
        IEnumerable<string> values;
        return answer.Headers.TryGetValues(name, out values) ? values.Single() : null;
    }

    [Fact]
    public void CheckScannerSessionFeedsEveryCheckToTheOnePageAndRefusesASecondPageAndAForeignOrigin()
    {
        // Three checks make six page files.
        string feed = Feed.Make(3);
        try
        {
            Ui.Run(() =>
            {
                var tray = App.Tray;
                // Only the origin in domain.xml gets a CORS grant, on a preflight as on a request.
                using (var http = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => true }))
                {
                    // Each origin sends an OPTIONS preflight and then a plain GET. The configured
                    // origin gets itself echoed in Access-Control-Allow-Origin on both, plus POST
                    // in Allow-Methods on the preflight only. The other origin gets neither
                    // header.
                    foreach (string origin in new[] { App.Origin, "https://other.example.com" })
                    {
                        var preflight = new HttpRequestMessage(HttpMethod.Options, App.Url + "signalr/send");
                        preflight.Headers.Add("Access-Control-Request-Method", "POST");
                        foreach (var request in new[] { preflight, new HttpRequestMessage(HttpMethod.Get, App.Url + "signalr/ping") })
                        {
                            request.Headers.Add("Origin", origin);
                            Task<HttpResponseMessage> answer = http.SendAsync(request);
                            // Page.Await waits up to 30 seconds and then rethrows any failure
                            // through task.Wait.
                            Page.Await(answer);
                            bool granted = origin == App.Origin;
                            Assert.Equal(granted ? origin : null, Header(answer.Result, "Access-Control-Allow-Origin"));
                            Assert.Equal(granted && request == preflight ? "POST" : null, Header(answer.Result, "Access-Control-Allow-Methods"));
                        }
                    }
                }

                // The first page holds GlobalObjects.connID, so the second is answered with
                // connFail, and its InitScan is refused and only written to the log.
                using (var page = new Page())
                using (var other = new Page())
                {
                    Assert.Equal(page.Connection.ConnectionId, GlobalObjects.connID);
                    Assert.Equal("Error: another client is already connected to WebScan.", (string)other.Next("connFail"));
                    other.Invoke("InitScan", new InitReqMessage { m_scannerType = 1 });
                    Assert.Contains("***" + other.Connection.ConnectionId + ": InitScan() Message failed ***", File.ReadAllText(tray.logFilePath));

                    // With a start of 100 and an increment of 5, checks 0, 1 and 2 get 100, 105
                    // and 110.
                    page.Invoke("InitScan", new InitReqMessage { m_scannerType = 1, m_seqStart = 100, m_nSequenceIncrement = 5 });
                    Assert.True((bool)page.Next("initialized")["m_bSuccess"]);
                    page.Invoke("GetScannerData");
                    var info = page.Next("scanInfoRetrieved");
                    Version version = typeof(WebScanCS).Assembly.GetName().Version;
                    // Only Major.Minor.Build is compared; the revision is left out.
                    Assert.Equal(version.Major + "." + version.Minor + "." + version.Build, (string)info["m_strWsVersion"]);
                    Assert.Equal("Panini", (string)info["m_strMake"]);

                    page.Invoke("StartFeed");
                    Assert.True((bool)page.Next("startFeedInitialized")["m_bSuccess"]);
                    // In ordinal order '-' sorts before '~', so "01-10001.png" comes before
                    // "01~back.png". That puts check i's front at pages[2i] and its back at
                    // pages[2i+1].
                    string[] pages = Directory.GetFiles(feed).OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).ToArray();
                    for (int i = 0; i < 3; i++)
                    {
                        var item = page.Next("itemScanned");
                        Assert.Equal(100 + i * 5, (int)item["m_nSequenceNum"]);
                        // The MICR line is the front file's name without its extension, e.g.
                        // "02-10002" for i = 1.
                        Assert.Equal("0" + (i + 1) + "-1000" + (i + 1), (string)item["m_strMicrLine"]);
                        Assert.Equal(File.ReadAllBytes(pages[i * 2]), item["m_pBWFrontImgBuf"].ToObject<byte[]>());
                        Assert.Equal(File.ReadAllBytes(pages[i * 2 + 1]), item["m_pBWBackImgBuf"].ToObject<byte[]>());
                    }
                    page.Invoke("StopFeed");
                    Assert.True((bool)page.Next("trackStopped")["m_bSuccess"]);
                    page.Invoke("Shutdown");
                    Assert.True((bool)page.Next("shutDownComplete")["m_bSuccess"]);
                    Assert.False(tray.wscMain.instanceInitialized);
                    // After connFail the refused page received nothing more.
                    Assert.Equal(new[] { "connFail" }, other.Calls);
                }
                // The test waits until Disconnect has finished for both pages, so the next test
                // finds the hub free.
                Assert.True(Ui.Wait(Idle));
            });
        }
        finally
        {
            Feed.Remove(feed);
        }
    }

    [Fact]
    public void PageLeavingAnInitializedScannerGetsItShutDownAndTheNextPageIsAccepted()
    {
        string feed = Feed.Make(2);
        try
        {
            Ui.Run(() =>
            {
                var tray = App.Tray;
                var page = new Page();
                // No Shutdown is sent; the page just leaves while the scanner is initialized.
                page.Invoke("InitScan", new InitReqMessage { m_scannerType = 17, m_nSequenceIncrement = 1 });
                Assert.True((bool)page.Next("initialized")["m_bSuccess"]);
                Assert.True(tray.wscMain.instanceInitialized);
                // Stopping the connection alone is enough for the hub's disconnect handling to
                // shut the scanner down.
                page.Dispose();
                Assert.True(Ui.Wait(Idle));
                Assert.False(tray.wscMain.instanceInitialized);

                // The new page is accepted and becomes the holder of connID.
                using (var next = new Page())
                    Assert.Equal(next.Connection.ConnectionId, GlobalObjects.connID);
                Assert.True(Ui.Wait(Idle));
            });
        }
        finally
        {
            Feed.Remove(feed);
        }
    }

    /// <summary>A page that comes and goes on another thread: the hub changes the tray icon through the UI thread.</summary>
    [Fact]
    public void PageConnectingAndLeavingOnAnotherThreadChangesTheTrayIconOnlyOnTheUiThread()
    {
        Ui.Run(() =>
        {
            var notifyIcon = Ui.Get<NotifyIcon>(App.Tray, "notifyIcon1");
            using (var connection = new HubConnection(App.Url))
            {
                // A proxy must exist before Start for the connection to reach WebScanServiceHub's
                // connect and disconnect handling; no hub methods are invoked.
                connection.CreateHubProxy("WebScanServiceHub");
                foreach (bool connect in new[] { true, false })
                {
                    Icon before = notifyIcon.Icon;
                    // The connect or stop runs on a pool thread, so the hub reacts while this
                    // thread is busy.
                    Task call = Task.Run(() => { if (connect) connection.Start(new LongPollingTransport()).Wait(); else connection.Stop(); });
                    // The UI thread pumps no messages here, so the hub's icon change has to wait.
                    Assert.True(SpinWait.SpinUntil(() => WebScanServiceHub.isConnected == connect, 20000));
                    // During this grace period, an icon set directly from the hub's thread would
                    // already show.
                    Thread.Sleep(300);
                    Assert.Same(before, notifyIcon.Icon);
                    Page.Await(call);
                    // Once waiting here pumps messages again, the queued icon change is applied.
                    Assert.True(Ui.Wait(() => notifyIcon.Icon != before));
                }
            }
            Assert.True(Ui.Wait(Idle));
        });
    }
}
