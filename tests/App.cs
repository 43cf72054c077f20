// Test helper: the one WebScanCapture tray form of the test run, loaded as Program loads it, with a
// domain.xml naming the test page's origin (WebScanCS keeps no handle on its endpoint, so it stays
// bound until the process ends), and Page, a web page on its hub played by the SignalR .NET client.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Newtonsoft.Json.Linq;
using WebScanCapture;

public static class App
{
    public const string Url = "https://127.0.0.1:58080/";
    public const string Origin = "https://page.example.com";
    private static WebScanCS tray;

    /// <summary>The tray form (call on the UI thread); the first call writes domain.xml and loads it.</summary>
    public static WebScanCS Tray
    {
        get
        {
            if (tray == null)
            {
                WriteConfig("domain.xml", "<root>\r\n\t<domain>" + Origin + "</domain>\r\n</root>");
                tray = new WebScanCS();
                tray.Show();
                // The updater sets the process-wide callback while the form loads; the test page
                // trusts the endpoint's self-signed certificate.
                ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
            }
            return tray;
        }
    }

    /// <summary>Writes a config file DES-encrypted, as the program's readers decrypt it.</summary>
    public static void WriteConfig(string name, string xml)
    {
        Directory.CreateDirectory(Ui.Data + "/config");
        var des = new DESCryptoServiceProvider
        {
            Key = Encoding.ASCII.GetBytes(Keys.GetKeyString()),
            IV = Encoding.ASCII.GetBytes(Keys.GetVectString())
        };
        using (var file = File.Create(Ui.Data + "/config/" + name))
        using (var crypto = new CryptoStream(file, des.CreateEncryptor(), CryptoStreamMode.Write))
        {
            byte[] bytes = Encoding.ASCII.GetBytes(xml);
            crypto.Write(bytes, 0, bytes.Length);
        }
    }
}

/// <summary>A page connected to the hub; every client call it receives is kept in order.</summary>
public class Page : IDisposable
{
    private static readonly string[] ClientMethods = { "connFail", "initialized", "scanInfoRetrieved", "startFeedInitialized", "itemScanned", "trackStopped", "shutDownComplete", "captureError" };
    public readonly HubConnection Connection = new HubConnection(App.Url);
    public readonly IHubProxy Hub;
    private readonly List<KeyValuePair<string, JToken>> calls = new List<KeyValuePair<string, JToken>>();
    private int read;

    /// <summary>Connects on the UI thread, pumping it while the hub answers.</summary>
    public Page()
    {
        Hub = Connection.CreateHubProxy("WebScanServiceHub");
        foreach (string name in ClientMethods)
            Hub.Subscribe(name).Received += args => { lock (calls) calls.Add(new KeyValuePair<string, JToken>(name, args.FirstOrDefault())); };
        Await(Connection.Start(new LongPollingTransport()));
    }

    public void Invoke(string method, params object[] args) => Await(Hub.Invoke(method, args));

    /// <summary>The next client call not read yet, which must be the named one.</summary>
    public JToken Next(string name, int ms = 20000)
    {
        KeyValuePair<string, JToken> call = default(KeyValuePair<string, JToken>);
        bool arrived = Ui.Wait(() => { lock (calls) { if (calls.Count <= read) return false; call = calls[read]; return true; } }, ms);
        if (!arrived) throw new TimeoutException("no '" + name + "' call; calls so far: " + string.Join(", ", Calls));
        read++;
        if (call.Key != name) throw new InvalidOperationException("expected '" + name + "', got '" + call.Key + "': " + call.Value);
        return call.Value;
    }

    public IEnumerable<string> Calls { get { lock (calls) return calls.Select(c => c.Key).ToList(); } }

    public static void Await(Task task)
    {
        if (!Ui.Wait(() => task.IsCompleted, 30000)) throw new TimeoutException("hub call did not finish");
        task.Wait();
    }

    public void Dispose() => Connection.Stop();
}
