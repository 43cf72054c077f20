// Stand-in for the ASP.NET SignalR 2 hub server (Microsoft.AspNet.SignalR), whose packages cannot
// be had here. It answers the SignalR 2 JSON protocol over the long-polling transport at /signalr
// (negotiate, connect, start, send, poll, reconnect, abort, ping), calls hub methods by reflection
// on a new hub instance per call, and queues the calls a hub context makes to a client until that
// client's next poll. Only the members WebScanCapture uses.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.AspNet.SignalR
{
    public abstract class Hub
    {
        public HubCallerContext Context { get; internal set; }

        public virtual Task OnConnected()
        {
            return Task.CompletedTask;
        }

        public virtual Task OnDisconnected(bool stopCalled)
        {
            return Task.CompletedTask;
        }
    }

    public class HubCallerContext
    {
        public HubCallerContext(string connectionId)
        {
            ConnectionId = connectionId;
        }

        public string ConnectionId { get; private set; }
    }

    public static class GlobalHost
    {
        public static ConnectionManager ConnectionManager { get; } = new ConnectionManager();
    }

    public class ConnectionManager
    {
        public IHubContext GetHubContext<T>() where T : Hub
        {
            return new HubContext(typeof(T).Name);
        }
    }

    /// <summary>
    /// Reaches a hub's clients from outside a hub call.
    /// </summary>
    public interface IHubContext
    {
        HubClients Clients { get; }
    }

    internal class HubContext : IHubContext
    {
        public HubContext(string hubName)
        {
            Clients = new HubClients(hubName);
        }

        public HubClients Clients { get; private set; }
    }

    public class HubClients
    {
        private readonly string hubName;

        internal HubClients(string hubName)
        {
            this.hubName = hubName;
        }

        /// <summary>
        /// Any method called on the result is queued for that connection as a client call; an
        /// unknown id reaches nobody.
        /// </summary>
        public dynamic Client(string connectionId)
        {
            return new ClientProxy(hubName, connectionId);
        }
    }

    internal class ClientProxy : DynamicObject
    {
        private readonly string hubName;
        private readonly string connectionId;

        public ClientProxy(string hubName, string connectionId)
        {
            this.hubName = hubName;
            this.connectionId = connectionId;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            Connection connection;

            // Serialized now, so later changes to the arguments do not reach the client.
            JObject message = new JObject();
            message["H"] = hubName;
            message["M"] = binder.Name;
            message["A"] = JArray.FromObject(args);

            if (connectionId != null && HubEndpoint.Connections.TryGetValue(connectionId, out connection))
                connection.Queue(message);

            result = Task.CompletedTask;
            return true;
        }
    }

    /// <summary>
    /// One client of /signalr, from negotiate until abort or the disconnect timeout.
    /// </summary>
    internal class Connection
    {
        private readonly List<JObject> queue = new List<JObject>();
        private TaskCompletionSource<bool> arrived;
        private int polls;
        private DateTime lastPoll = DateTime.UtcNow;
        private int cursor;

        public Connection(List<Type> hubs)
        {
            Id = Guid.NewGuid().ToString();
            Hubs = hubs;
        }

        public string Id { get; private set; }
        public List<Type> Hubs { get; private set; }
        public bool Connected { get; set; }

        public void Queue(JObject message)
        {
            TaskCompletionSource<bool> waiting;

            lock (queue)
            {
                queue.Add(message);
                waiting = arrived;
                arrived = null;
            }

            if (waiting != null)
                waiting.TrySetResult(true);
        }

        /// <summary>
        /// Waits until messages are queued, the connection ends or timeout passes, then answers
        /// everything queued as one batch.
        /// </summary>
        public async Task<string> Poll(TimeSpan timeout)
        {
            Task waiting;

            lock (queue)
            {
                polls++;
                lastPoll = DateTime.UtcNow;

                if (queue.Count > 0)
                    waiting = Task.CompletedTask;
                else
                {
                    if (arrived == null)
                        arrived = new TaskCompletionSource<bool>();
                    waiting = arrived.Task;
                }
            }

            await Task.WhenAny(waiting, Task.Delay(timeout));

            lock (queue)
            {
                polls--;
                lastPoll = DateTime.UtcNow;

                JObject batch = new JObject();
                batch["C"] = (++cursor).ToString();
                batch["M"] = new JArray(queue);
                queue.Clear();
                return batch.ToString(Formatting.None);
            }
        }

        /// <summary>
        /// Releases a poll that is being held.
        /// </summary>
        public void Release()
        {
            TaskCompletionSource<bool> waiting;

            lock (queue)
            {
                waiting = arrived;
                arrived = null;
            }

            if (waiting != null)
                waiting.TrySetResult(true);
        }

        public bool Silent(TimeSpan timeout)
        {
            lock (queue)
            {
                return polls == 0 && DateTime.UtcNow - lastPoll > timeout;
            }
        }

        public string Cursor()
        {
            lock (queue)
            {
                return (++cursor).ToString();
            }
        }
    }

    /// <summary>
    /// The /signalr endpoint: the actions of the long-polling transport.
    /// </summary>
    internal static class HubEndpoint
    {
        // Seconds, as the negotiate answer gives them to the client.
        private const int DisconnectTimeout = 30;
        private const int ConnectionTimeout = 110;
        private const int TransportConnectTimeout = 30;

        public static readonly ConcurrentDictionary<string, Connection> Connections = new ConcurrentDictionary<string, Connection>();
        private static readonly ConcurrentDictionary<string, Type> hubTypes = new ConcurrentDictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        public static async Task<string> Process(string action, NameValueCollection fields)
        {
            Connection connection;

            switch (action.ToLowerInvariant())
            {
                case "negotiate":
                    connection = new Connection(HubsOf(fields["connectionData"]));
                    Connections[connection.Id] = connection;
                    return JsonConvert.SerializeObject(new
                    {
                        Url = "/signalr",
                        ConnectionToken = connection.Id,
                        ConnectionId = connection.Id,
                        KeepAliveTimeout = (double?)null,
                        DisconnectTimeout = (double)DisconnectTimeout,
                        ConnectionTimeout = (double)ConnectionTimeout,
                        TryWebSockets = false,
                        ProtocolVersion = fields["clientProtocol"],
                        TransportConnectTimeout = (double)TransportConnectTimeout,
                        LongPollDelay = 0.0
                    });

                case "ping":
                    return "{\"Response\":\"pong\"}";

                case "connect":
                    // Only long polling is served; another transport's error makes the client fall
                    // back to it.
                    if (fields["transport"] != "longPolling")
                        throw new InvalidOperationException("The " + fields["transport"] + " transport is not served.");

                    connection = Find(fields);
                    if (!connection.Connected)
                    {
                        connection.Connected = true;
                        foreach (Type hubType in connection.Hubs)
                            NewHub(hubType, connection).OnConnected().Wait();
                    }
                    return "{\"C\":\"" + connection.Cursor() + "\",\"S\":1,\"M\":[]}";

                case "start":
                    Find(fields);
                    return "{\"Response\":\"started\"}";

                case "send":
                    return Invoke(Find(fields), JObject.Parse(fields["data"]));

                case "poll":
                case "reconnect":
                    return await Find(fields).Poll(TimeSpan.FromSeconds(ConnectionTimeout));

                case "abort":
                    connection = Find(fields);
                    if (Connections.TryRemove(connection.Id, out connection))
                        End(connection, true);
                    return "";

                default:
                    throw new InvalidOperationException("Unknown action " + action + ".");
            }
        }

        /// <summary>
        /// Ends the connections that made no poll for DisconnectTimeout seconds.
        /// </summary>
        public static void DropSilent()
        {
            Connection connection;

            foreach (string id in Connections.Keys)
            {
                if (Connections.TryGetValue(id, out connection) && connection.Silent(TimeSpan.FromSeconds(DisconnectTimeout)) && Connections.TryRemove(id, out connection))
                {
                    try
                    {
                        End(connection, false);
                    }
                    catch (Exception)
                    {
                        // A hub's OnDisconnected failed; the timer thread must not end the process.
                    }
                }
            }
        }

        private static void End(Connection connection, bool stopCalled)
        {
            connection.Release();

            if (connection.Connected)
            {
                foreach (Type hubType in connection.Hubs)
                    NewHub(hubType, connection).OnDisconnected(stopCalled).Wait();
            }
        }

        private static Connection Find(NameValueCollection fields)
        {
            Connection connection;
            string token = fields["connectionToken"];

            if (token == null || !Connections.TryGetValue(token, out connection))
                throw new InvalidOperationException("Unknown connection token.");

            return connection;
        }

        /// <summary>
        /// Calls {"H":hub,"M":method,"A":[args],"I":id} on a new hub instance and answers
        /// {"I":id} with "R" for a result, or with "E" when the method fails.
        /// </summary>
        private static string Invoke(Connection connection, JObject data)
        {
            JObject answer = new JObject();
            answer["I"] = data["I"];

            try
            {
                Type hubType = HubType((string)data["H"]);
                string name = (string)data["M"];
                JArray args = (JArray)data["A"] ?? new JArray();

                // Public instance methods of the hub class itself, not those of Hub or object.
                MethodInfo method = hubType.GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m =>
                    string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) &&
                    m.GetParameters().Length == args.Count &&
                    m.GetBaseDefinition().DeclaringType != typeof(Hub) &&
                    m.DeclaringType != typeof(object));

                if (method == null)
                    throw new MissingMethodException("'" + name + "' method could not be resolved.");

                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[parameters.Length];

                for (int i = 0; i < parameters.Length; i++)
                    values[i] = args[i].ToObject(parameters[i].ParameterType);

                object result = method.Invoke(NewHub(hubType, connection), values);
                Type returnType = method.ReturnType;

                if (result is Task)
                {
                    ((Task)result).Wait();
                    result = returnType.IsGenericType ? returnType.GetProperty("Result").GetValue(result) : null;
                }

                if (returnType != typeof(void) && returnType != typeof(Task))
                    answer["R"] = result == null ? JValue.CreateNull() : JToken.FromObject(result);
            }
            catch (Exception ex)
            {
                while ((ex is TargetInvocationException || ex is AggregateException) && ex.InnerException != null)
                    ex = ex.InnerException;

                answer["E"] = ex.Message;
            }

            return answer.ToString(Formatting.None);
        }

        private static Hub NewHub(Type hubType, Connection connection)
        {
            Hub hub = (Hub)Activator.CreateInstance(hubType);
            hub.Context = new HubCallerContext(connection.Id);
            return hub;
        }

        /// <summary>
        /// The hubs named in connectionData, [{"name":"hubname"}].
        /// </summary>
        private static List<Type> HubsOf(string connectionData)
        {
            List<Type> hubs = new List<Type>();

            if (connectionData != null)
            {
                foreach (JObject item in JArray.Parse(connectionData))
                    hubs.Add(HubType((string)item.GetValue("name", StringComparison.OrdinalIgnoreCase)));
            }

            return hubs;
        }

        /// <summary>
        /// The class deriving from Hub with that name (case-insensitive) in the loaded assemblies.
        /// </summary>
        private static Type HubType(string name)
        {
            Type found;

            if (hubTypes.TryGetValue(name, out found))
                return found;

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                    continue;

                Type[] types;

                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types;
                }

                foreach (Type type in types)
                {
                    if (type != null && !type.IsAbstract && typeof(Hub).IsAssignableFrom(type) && string.Equals(type.Name, name, StringComparison.OrdinalIgnoreCase))
                        return hubTypes[name] = type;
                }
            }

            throw new InvalidOperationException("'" + name + "' Hub could not be resolved.");
        }
    }
}
