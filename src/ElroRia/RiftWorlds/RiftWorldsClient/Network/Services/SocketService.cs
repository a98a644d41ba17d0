/*
 * Runs a line-based JSON request, reply and push protocol over one TCP socket. Connect starts a
 * reader thread that connects and then loops over incoming lines, while Send writes requests from
 * the frame loop under a lock. Everything the reader thread produces is posted through the
 * dispatcher, and each posted action first checks that its TcpClient is still the current
 * connection, so that a Disconnect or a reconnect silences the old one. Replies find their
 * callback by request id, and messages without an id go to the one listener registered for their
 * type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using Core.Net;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Network.Services
{
    /// <summary>
    /// The game's TCP connection to its server. Every message is one JSON object on a line of UTF-8:
    /// a request {"id", "type", "data"} is answered by {"id", "type", "data"} or {"id", "error"}, and a
    /// message without an id is a push from the server. A background thread reads the socket and hands
    /// each message to the frame loop through ThreadDispatcherService, so callbacks run on the game's
    /// thread. Connect, Send and Disconnect are called from the frame loop's thread.
    /// </summary>
    public class SocketService : ISocketService
    {
        /// <summary>
        /// The false argument keeps the writer from emitting a byte order mark, so the first line
        /// sent starts directly with the JSON object.
        /// </summary>
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        /// <summary>
        /// Guards writer, which the reader thread assigns, Close clears and Send writes through.
        /// </summary>
        private readonly object writeLock = new object();
        /// <summary>
        /// Callbacks waiting for a reply, keyed by request id; the same lock also guards
        /// nextRequestId.
        /// </summary>
        private readonly Dictionary<long, Action<SocketMessage>> pendingRequests = new Dictionary<long, Action<SocketMessage>>();
        /// <summary>
        /// One listener per message type; a later Listen for the same type replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<string, Action<SocketMessage>> pushListeners = new Dictionary<string, Action<SocketMessage>>();

        /// <summary>
        /// Non-null from Connect until Close, so it is set while connecting as well as while
        /// connected. Each posted action compares it with the TcpClient it captured.
        /// </summary>
        private TcpClient connection;
        private StreamWriter writer;
        private long nextRequestId = 1;
        /// <summary>
        /// Becomes true only once the connect succeeds, on the frame loop's thread, while
        /// connection is already set during the attempt. A Send made while connecting is therefore
        /// refused.
        /// </summary>
        private volatile bool connected;

        public bool IsConnected
        {
            get { return connected; }
        }

        public void Connect(string host, int port, Action<bool> onConnected)
        {
            // Because connection is set during the attempt as well, a second Connect is refused
            // both while connecting and while connected.
            if (connection != null)
            {
                Log.Warning(LogCategory.Client, "Already connected to the game server; disconnect first.");
                return;
            }

            // Fetched here, on the frame loop's thread, which a first Get needs.
            ThreadDispatcherService dispatcher = ServiceRegistry.Get<ThreadDispatcherService>();
            TcpClient tcp = new TcpClient();
            // Stored before the thread starts, so a Disconnect during the attempt makes the posted
            // outcome fail its connection == tcp check.
            connection = tcp;

            Thread reader = new Thread(() => Run(tcp, host, port, onConnected, dispatcher));
            // A background thread doesn't keep the process alive while it is blocked in Connect or
            // ReadLine.
            reader.IsBackground = true;
            reader.Name = "SocketService " + host + ":" + port;
            reader.Start();
        }

        public void Send(string type, object data, Action<SocketMessage> onResponse)
        {
            // The callback runs at once, inside this call, with a null id.
            if (!connected)
            {
                Answer(onResponse, new SocketMessage(null, type, default(JsonElement), "not connected to the game server"));
                return;
            }

            long id;
            // The id is taken and its callback registered before the line is written, so the reply
            // always finds it. Ids run 1, 2, 3 and so on. A request without onResponse still uses
            // up an id, and its reply is then dropped in Receive.
            lock (pendingRequests)
            {
                id = nextRequestId++;
                if (onResponse != null)
                {
                    pendingRequests[id] = onResponse;
                }
            }

            Dictionary<string, object> request = new Dictionary<string, object>
            {
                { "id", id },
                { "type", type },
                { "data", data ?? new Dictionary<string, object>() }
            };
            string line = JsonSerializer.Serialize(request);

            try
            {
                lock (writeLock)
                {
                    // writer is assigned before connected becomes true and is cleared only
                    // together with it, so it is set whenever this point is reached. AutoFlush
                    // sends the line straight away.
                    writer.WriteLine(line);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                lock (pendingRequests)
                {
                    // The failure is answered right here with the request's id, so the
                    // registration is removed to keep a later reply from calling the callback a
                    // second time.
                    pendingRequests.Remove(id);
                }
                Answer(onResponse, new SocketMessage(id, type, default(JsonElement), "sending failed: " + e.Message));
            }
        }

        /// <summary>
        /// Hands the server's pushes of that type to the listener, on the frame loop's thread.
        /// </summary>
        public void Listen(string type, Action<SocketMessage> onPush)
        {
            pushListeners[type] = onPush;
        }

        public void Disconnect()
        {
            // Close clears the state first, so the read loop's final post and any messages still
            // queued find connection != tcp and do nothing. Closing the socket then ends the
            // blocked ReadLine with an exception. Open requests are dropped without their
            // callbacks being called.
            TcpClient tcp = connection;
            if (tcp == null)
            {
                return;
            }

            Close(tcp);
            tcp.Close();
        }

        /// <summary>
        /// The reading thread: connects, then reads messages until the connection ends.
        /// </summary>
        private void Run(TcpClient tcp, string host, int port, Action<bool> onConnected, ThreadDispatcherService dispatcher)
        {
            StreamReader reader;
            try
            {
                // Blocks this thread until the TCP connect succeeds or throws.
                tcp.Connect(host, port);
                NetworkStream stream = tcp.GetStream();
                reader = new StreamReader(stream, Utf8);
                lock (writeLock)
                {
                    writer = new StreamWriter(stream, Utf8);
                    // A fixed "\n" ends every message with the same single character on every
                    // platform, rather than with Environment.NewLine.
                    writer.NewLine = "\n";
                    writer.AutoFlush = true;
                }
            }
            catch (Exception e) when (e is SocketException || e is IOException || e is ObjectDisposedException)
            {
                dispatcher.DispatchOnMainThread(() =>
                {
                    // When Disconnect or Close has run in the meantime, the failure is neither
                    // logged nor reported. Resetting connection lets Connect be called again.
                    if (connection == tcp)
                    {
                        connection = null;
                        Log.Error(LogCategory.Client, "Could not connect to the game server at " + host + ":" + port + ": " + e.Message);
                        onConnected(false);
                    }
                });
                return;
            }

            dispatcher.DispatchOnMainThread(() =>
            {
                if (connection == tcp)
                {
                    // connected is set only here, after the writer exists.
                    connected = true;
                    onConnected(true);
                }
            });

            try
            {
                while (true)
                {
                    // ReadLine returns null when the server closes its end of the stream.
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    // Parsing happens on this thread; an unreadable line gives null, which Receive
                    // logs together with the raw text.
                    SocketMessage message = Parse(line);
                    // line and message are declared inside the loop, so each posted closure keeps
                    // its own pair.
                    dispatcher.DispatchOnMainThread(() => Receive(tcp, message, line));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }

            // Reached at the end of the stream, or when an IOException or ObjectDisposedException
            // from a closed or reset socket ends the loop. After a Disconnect, connection no
            // longer equals tcp, so nothing is logged.
            dispatcher.DispatchOnMainThread(() =>
            {
                if (connection == tcp)
                {
                    Log.Warning(LogCategory.Client, "The connection to the game server has closed.");
                    Close(tcp);
                }
            });
        }

        private void Receive(TcpClient tcp, SocketMessage message, string line)
        {
            // Messages still queued from an earlier connection are dropped.
            if (connection != tcp)
            {
                return;
            }

            if (message == null)
            {
                Log.Error(LogCategory.Client, "Unreadable message from the game server: " + line);
                return;
            }

            // A message whose id is missing or not a number counts as a push.
            if (!message.Id.HasValue)
            {
                Action<SocketMessage> listener;
                if (pushListeners.TryGetValue(message.Type, out listener))
                {
                    listener(message);
                }
                else
                {
                    Log.Warning(LogCategory.Client, "No listener for the server's " + message.Type + " message.");
                }
                return;
            }

            Action<SocketMessage> callback;
            lock (pendingRequests)
            {
                // A reply whose id has no registration is ignored. This covers requests sent
                // without a callback, requests already answered, and requests cleared by Close.
                if (!pendingRequests.TryGetValue(message.Id.Value, out callback))
                {
                    return;
                }
                pendingRequests.Remove(message.Id.Value);
            }
            // Called outside the lock, and only once, because the entry has already been removed.
            callback(message);
        }

        /// <summary>
        /// Forgets the connection and its open requests.
        /// </summary>
        private void Close(TcpClient tcp)
        {
            // Only the current connection is forgotten. The socket itself stays open here;
            // Disconnect closes it.
            if (connection != tcp)
            {
                return;
            }

            connection = null;
            connected = false;
            lock (writeLock)
            {
                writer = null;
            }
            lock (pendingRequests)
            {
                pendingRequests.Clear();
            }
        }

        private static void Answer(Action<SocketMessage> onResponse, SocketMessage message)
        {
            if (onResponse != null)
            {
                onResponse(message);
            }
        }

        /// <summary>
        /// Reads one line into a message; null when the line is not a JSON object.
        /// </summary>
        private static SocketMessage Parse(string line)
        {
            try
            {
                using (JsonDocument document = JsonDocument.Parse(line))
                {
                    JsonElement root = document.RootElement;
                    if (root.ValueKind != JsonValueKind.Object)
                    {
                        return null;
                    }

                    JsonElement field;
                    long? id = null;
                    if (root.TryGetProperty("id", out field) && field.ValueKind == JsonValueKind.Number)
                    {
                        id = field.GetInt64();
                    }
                    string type = root.TryGetProperty("type", out field) && field.ValueKind == JsonValueKind.String ? field.GetString() : null;
                    // Clone copies the element out of the document, which is disposed when the
                    // using block ends. A missing data field leaves a default element whose
                    // ValueKind is Undefined.
                    JsonElement data = root.TryGetProperty("data", out field) ? field.Clone() : default(JsonElement);
                    string error = null;
                    if (root.TryGetProperty("error", out field) && field.ValueKind != JsonValueKind.Null)
                    {
                        // An error that is not a string is kept as its raw JSON, so
                        // {"error":{"code":3}} gives the text {"code":3}. An error that is absent
                        // or JSON null leaves error null.
                        error = field.ValueKind == JsonValueKind.String ? field.GetString() : field.GetRawText();
                    }
                    return new SocketMessage(id, type, data, error);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
