/*
 * Lets a single remote web client drive a scanner over SignalR and passes the scanner's results
 * back to it. Instance methods are called by the client; each is accepted only when the caller's
 * connection id equals GlobalObjects.connID, and is logged and forwarded to the
 * GlobalObjects.webScanCS object. The static methods are called from the scanner side and push
 * replies to that same connection through the cached HubContext. The static fields isConnected,
 * discWhileProcessing and discAfterShutdown, together with GlobalObjects.connID, carry the
 * connection state between hub instances and callbacks. Disconnect resets all of that state so a
 * new client can connect.
 */
using System;
using Microsoft.AspNet.SignalR;
using WebScanCapture;
using WebScanCaptureLib;
using System.Windows.Forms;

using System.Linq;
using System.Threading.Tasks;

namespace WebScanCapture
{
    public class WebScanServiceHub : Hub
    {
        /// <summary>
        /// Set by the first accepted OnConnected and cleared only in Disconnect; while it is true,
        /// every further connection is rejected.
        /// </summary>
        public static bool isConnected = false;
        /// <summary>
        /// Set when the owning client drops while the scanner is processing. The next completion
        /// callback (Initialized, ScanInfoRetrieved, StartFeedInitialized or TrackStopped) sees it
        /// and shuts the scanner down instead of replying.
        /// </summary>
        public static bool discWhileProcessing = false;
        /// <summary>
        /// Tells ShutDownComplete that the client is gone, so it should reset the connection state
        /// rather than send shutDownComplete to the client.
        /// </summary>
        public static bool discAfterShutdown = false;

        /// <summary>
        /// Used only in OnConnected, to make the check and set of isConnected a single step.
        /// </summary>
        private static readonly object connLock = new object();

        /// <summary>
        /// Static methods have no hub Context or Clients of their own, so they reach the client
        /// through this context. It is fetched from GlobalHost on first use and reused afterwards.
        /// </summary>
        private static IHubContext _context = null;
        public static IHubContext HubContext
        {
            get
            {
                if (_context == null)
                {
                    _context = GlobalHost.ConnectionManager.GetHubContext<WebScanServiceHub>();
                }

                return _context;
            }
        }

        /// <summary>
        /// The first connection becomes the owner. A later one still completes base.OnConnected,
        /// but it is told connFail, and its id never matches connID, so each call it makes is only
        /// logged as failed.
        /// </summary>
        public override Task OnConnected()
        {
            // Only one client may connect to the server. The lock lets only one of two clients
            // connecting at once pass the check.
            lock (connLock)
            {
                if (isConnected == false)
                {
                    isConnected = true;
                    // Every other method compares the caller or target against this id, so it
                    // decides who may drive the scanner.
                    GlobalObjects.connID = Context.ConnectionId;
                    GlobalObjects.webScanCS.SetNotifyLogo(true);
                    GlobalObjects.webScanCS.ShowNotifyTooltip("WebScan client connected: " + Context.ConnectionId, ToolTipIcon.None);
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, "WebScan client connected: " + Context.ConnectionId, 2);
                }
                // Reject subsequent connections
                else
                {
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, "Error: additional connections are not allowed.  Client connection " + Context.ConnectionId + " has been quarantined.", 2);
                    // Sends connFail to the rejected connection only; the owning client is not
                    // notified.
                    HubContext.Clients.Client(Context.ConnectionId).connFail("Error: another client is already connected to WebScan.");
                }
            }

            return base.OnConnected();
        }

        public override Task OnDisconnected(bool stopCalled)
        {  // Was it the client we have connected to OnConnected?
            // Disconnects from rejected connections are ignored. For the owner there are three
            // cases: while the scanner is processing, teardown is deferred; when it is initialized
            // but idle, a shutdown is sent and Disconnect runs when ShutDownComplete arrives; when
            // it is not initialized, Disconnect runs at once.
            if (Context.ConnectionId == GlobalObjects.connID)
            {
                // If running Scan, delay disconnect until scanning stops
                if (GlobalObjects.webScanCS.wscMain.instanceInitialized)
                {
                    if (GlobalObjects.webScanCS.wscMain.isProcessing)
                    {
                        // The scanner is not shut down mid-operation. For example, if the tab
                        // closes during StartFeed, StartFeedInitialized later sees this flag,
                        // calls ShutDownScanner, and ShutDownComplete then calls Disconnect.
                        discWhileProcessing = true;
                    }
                    else
                    {
                        // Must be set before ShutDownScanner so that the resulting
                        // ShutDownComplete callback takes the Disconnect branch.
                        discAfterShutdown = true;
                        string outStr = "Disconnect detected.  Sending Shutdown() call to WebScanCS.";
                        GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 2);
                        GlobalObjects.webScanCS.ShutDownScanner(); // If we don't need to shutdown, this gets force disconnect (web close scenario)
                    }
                }
                else
                    Disconnect();
            }

            return base.OnDisconnected(stopCalled);
        }

        /// <summary>
        /// Forwards the client's init request to InitScanner. The reply arrives later through the
        /// static Initialized callback, not as a return value.
        /// </summary>
        public void InitScan(InitReqMessage initMsg)
        {
            string outStr;

            if (Context.ConnectionId == GlobalObjects.connID)
            {
                try
                {
                    outStr = "WebScanHub received InitScan() call from remote client.  Sending to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 3);

                    // Unlike the other forwarding methods, this one goes through the webScanCS
                    // Invoke method, which runs InitScanner on the thread that owns that window.
                    InitScannerDelegate scannerDelegate = new InitScannerDelegate(GlobalObjects.webScanCS.InitScanner);
                    GlobalObjects.webScanCS.Invoke(scannerDelegate, initMsg);
                }
                catch (Exception err)
                {
                    outStr = "Exception at 'InitScan()':  " + err.Message;
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
                }
            }
            else
            {
                // Calls from a connection that is not the owner are logged and dropped; the caller
                // gets no reply.
                outStr = "***" + Context.ConnectionId + ": InitScan() Message failed ***";
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1); 
            }
        }

        /// <summary>
        /// Client-facing name for the scanner's GetScannerInfo; the result comes back through
        /// ScanInfoRetrieved.
        /// </summary>
        public void GetScannerData()
        {
            string outStr;

            if (Context.ConnectionId == GlobalObjects.connID)
            {
                try
                {
                    outStr = "WebScanHub received GetScannerInfo() call from remote client.  Sending to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 4);

                    GlobalObjects.webScanCS.GetScannerInfo();
                }
                catch (Exception err)
                {
                    outStr = "Exception at 'GetScannerInfo()':  " + err.Message;
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
                }
            }
            else
            {
                outStr = "***" + Context.ConnectionId + ": GetScannerData() Message failed ***";
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1); 
            }
        }

        /// <summary>
        /// Starts capture. The start result comes back through StartFeedInitialized, and the
        /// scanned items through ItemScanned or CaptureError.
        /// </summary>
        public void StartFeed()
        {
            string outStr;

            if (Context.ConnectionId == GlobalObjects.connID)
            {
                try
                {
                    outStr = "WebScanHub received StartFeed() call from remote client.  Sending to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 5);

                    GlobalObjects.webScanCS.StartCapture();
                }
                catch (Exception err)
                {
                    outStr = "Exception at 'StartFeed()':  " + err.Message;
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
                }
            }
            else
            {
                outStr = "***" + Context.ConnectionId + ": StartFeed() Message failed ***";
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1); 
            }
        }

        /// <summary>
        /// Stops capture; completion is reported through TrackStopped.
        /// </summary>
        public void StopFeed()
        {
            string outStr;

            if (Context.ConnectionId == GlobalObjects.connID)
            {
                try
                {
                    outStr = "WebScanHub received StopFeed() call from remote client.  Sending to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 6);

                    GlobalObjects.webScanCS.StopCapture();
                }
                catch (Exception err)
                {
                    outStr = "Exception at 'StopFeed()':  " + err.Message;
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
                }
            }
            else
            {
                outStr = "***" + Context.ConnectionId + ": StopFeed() Message failed ***";
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1); 
            }
        }

        /// <summary>
        /// A shutdown requested by the client. Unless a disconnect has set discAfterShutdown,
        /// ShutDownComplete reports back to the client and the connection stays open.
        /// </summary>
        public void Shutdown()
        {
            string outStr;

            if (Context.ConnectionId == GlobalObjects.connID)
            {
                try
                {
                    outStr = "WebScanHub received Shutdown() call from remote client.  Sending to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 7);

                    GlobalObjects.webScanCS.ShutDownScanner();
                }
                catch (Exception err)
                {
                    outStr = "Exception at 'Shutdown()':  " + err.Message;
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
                }
            }
            else
            {
                outStr = "***" + Context.ConnectionId + ": Shutdown() Message failed ***";
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1); 
            }
        }

        /// <summary>
        /// Matches the InitScanner signature, so InitScan can pass it to Invoke together with its
        /// single message argument.
        /// </summary>
        private delegate void InitScannerDelegate(InitReqMessage msg);

        /// <summary>
        /// Called when initialization finishes. If the client left mid-processing, the response is
        /// dropped and a shutdown is started instead. Exceptions, including those from the client
        /// send, are only logged.
        /// </summary>
        public static void Initialized(InitRespMessage item)
        {
            string outStr;

            try
            {
                if (discWhileProcessing)
                {
                    discAfterShutdown = true;
                    outStr = "WebScanHub.Initialized() detected a disconnect.  Sending Shutdown() call to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 3);
                    GlobalObjects.webScanCS.ShutDownScanner();
                }
                else
                {
                    outStr = "WebScanHub received InitScanComplete() msg from WebScanCS.  Sending to remote client.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 3);
                    // Addressed by connID, so only the owning client receives it.
                    HubContext.Clients.Client(GlobalObjects.connID).initialized(item);
                }
            }
            catch (Exception err)
            {
                outStr = "Exception at 'WebScanHub.Initialized()':  " + err.Message;
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
            }
        }

        /// <summary>
        /// Same deferred-disconnect pattern as Initialized, applied to the scanner-info response.
        /// </summary>
        public static void ScanInfoRetrieved(ScanInfoRespMessage item)
        {
            string outStr;

            try
            {
                if (discWhileProcessing)
                {
                    discAfterShutdown = true;
                    outStr = "WebScanHub.ScanInfoRetrieved() detected a disconnect.  Sending Shutdown() call to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 4);
                    GlobalObjects.webScanCS.ShutDownScanner();
                }
                else
                {
                    outStr = "WebScanHub received ScanInfoRetrieved() msg from WebScanCS.  Sending to remote client.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 4);
                    HubContext.Clients.Client(GlobalObjects.connID).scanInfoRetrieved(item);
                }
            }
            catch (Exception err)
            {
                outStr = "Exception at 'WebScanHub.ScanInfoRetrieved()':  " + err.Message;
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
            }
        }

        /// <summary>
        /// Same deferred-disconnect pattern as Initialized, applied to the start-capture response.
        /// </summary>
        public static void StartFeedInitialized(StartScanRespMessage item)
        {
            string outStr;

            try
            {
                if (discWhileProcessing)
                {
                    discAfterShutdown = true;
                    outStr = "WebScanHub.StartFeedInitialized() detected a disconnect.  Sending Shutdown() call to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 5);
                    GlobalObjects.webScanCS.ShutDownScanner();
                }
                else
                {
                    outStr = "WebScanHub received StartFeedInitialized() msg from WebScanCS.  Sending to remote client.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 5);
                    HubContext.Clients.Client(GlobalObjects.connID).startFeedInitialized(item);
                }
            }
            catch (Exception err)
            {
                outStr = "Exception at 'WebScanHub.StartFeedInitialized()':  " + err.Message;
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
            }
        }

        /// <summary>
        /// Same deferred-disconnect pattern, applied to the stop-capture response. The log text
        /// names it StopFeedComplete.
        /// </summary>
        public static void TrackStopped(StopScanRespMessage item)
        {
            string outStr;

            try
            {
                if (discWhileProcessing)
                {
                    discAfterShutdown = true;
                    outStr = "WebScanHub.TrackStopped() detected a disconnect.  Sending Shutdown() call to WebScanCS.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 6);
                    GlobalObjects.webScanCS.ShutDownScanner();
                }
                else
                {
                    outStr = "WebScanHub received StopFeedComplete() msg from WebScanCS.  Sending to remote client.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 6);
                    HubContext.Clients.Client(GlobalObjects.connID).trackStopped(item);
                }
            }
            catch (Exception err)
            {
                outStr = "Exception at 'WebScanHub.TrackStopped()':  " + err.Message;
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
            }
        }

        /// <summary>
        /// Ends both shutdown paths. After a disconnect, it clears the connection state so another
        /// client can connect. Otherwise the result goes to the still-connected client.
        /// </summary>
        public static void ShutDownComplete(ShutdownScanRespMessage item)
        {
            string outStr;

            try
            {
                if (discAfterShutdown)
                {
                    outStr = "WebScanHub received ShutdownComplete() msg from WebScanCS.  Disconnecting...";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 7);
                    Disconnect();
                }
                else
                {
                    outStr = "WebScanHub received ShutdownComplete() msg from WebScanCS.  Sending to remote client.";
                    GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 7);
                    HubContext.Clients.Client(GlobalObjects.connID).shutDownComplete(item);
                }
                
            }
            catch (Exception err)
            {
                outStr = "Exception at 'WebScanHub.ShutDownComplete()':  " + err.Message;
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
            }
        }

        /// <summary>
        /// Forwards each scanned item to the connID client as it arrives. The sequence number is
        /// included in the log line to trace the order of items.
        /// </summary>
        public static void ItemScanned(ScanItemMessage item)
        {
            string outStr;

            // Do NOT allow disconnect logic for this event...
            // we need to send all events until the capture pool is empty

            try
            {
                outStr = "WebScanHub received ItemScanned() msg from WebScanCS [Sequence=" + item.m_nSequenceNum + "].  Sending to remote client.";
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 8);
                HubContext.Clients.Client(GlobalObjects.connID).itemScanned(item);
            }
            catch (Exception err)
            {
                outStr = "Exception at 'WebScanHub.ItemScanned()':  " + err.Message;
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
            }
        }

        /// <summary>
        /// Forwards a capture error to the client and, like ItemScanned, skips the disconnect
        /// flags. The log entry records the error code.
        /// </summary>
        public static void CaptureError(ScanErrorMessage item)
        {
            string outStr = "";

            try
            {
                outStr = "WebScanHub received CaptureError() msg from WebScanCS [nErr=" + item.m_nErr + "].  Sending to remote client.";
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
                HubContext.Clients.Client(GlobalObjects.connID).captureError(item);
            }
            catch (Exception err)
            {
                outStr = "Exception at 'WebScanHub.CaptureError()':  " + err.Message;
                GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, outStr, 1);
            }
        }

        /// <summary>
        /// Returns the hub to its unconnected state. It clears isConnected, replaces connID so the
        /// departed connection's id no longer matches, resets the notify icon and clears the log
        /// file path.
        /// </summary>
        private static void Disconnect()
        {
            isConnected = false;
            GlobalObjects.connID = "0";
            GlobalObjects.webScanCS.SetNotifyLogo(false);
            GlobalObjects.webScanCS.ShowNotifyTooltip("WebScan client disconnected...", ToolTipIcon.None);
            GlobalObjects.webScanCS.WriteLogEntry(DateTime.Now, "WebScan client disconnected...", 2);
            GlobalObjects.webScanCS.logFilePath = "";
            // Both flags are cleared so the next client starts without a pending deferred
            // shutdown.
            discWhileProcessing = false;
            discAfterShutdown = false;
        }

    }
}
