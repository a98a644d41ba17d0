// Stand-in for the game server: one client's connection, read on its own thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Reads the client's requests, one JSON object a line ({"id", "type", "data"}), and writes each
    /// answer as {"id", "type", "data"} or {"id", "error"}; a message of the server's own, a push, is
    /// {"type", "data"}. Remembers whether the version check passed and which player signed in.
    /// </summary>
    public class ClientSession
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private readonly TcpClient client;
        private readonly RequestHandler handler;
        private readonly object writeLock = new object();
        private StreamWriter writer;

        public ClientSession(TcpClient client, RequestHandler handler)
        {
            this.client = client;
            this.handler = handler;
        }

        public bool VersionChecked { get; set; }

        public PlayerRecord Player { get; set; }

        /// <summary>
        /// Answers requests until the client or the server closes the connection.
        /// </summary>
        public void Run()
        {
            try
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Utf8);
                writer = new StreamWriter(stream, Utf8);
                writer.NewLine = "\n";
                writer.AutoFlush = true;

                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    string answer = Answer(line);
                    if (answer != null)
                    {
                        lock (writeLock)
                        {
                            writer.WriteLine(answer);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                client.Close();
            }
        }

        public void Close()
        {
            client.Close();
        }

        /// <summary>
        /// Sends the client a push: a message without an id.
        /// </summary>
        public void Push(string type, object data)
        {
            string line = JsonSerializer.Serialize(new Dictionary<string, object> { { "type", type }, { "data", data } }, SeedData.JsonOptions);
            lock (writeLock)
            {
                writer.WriteLine(line);
            }
        }

        /// <summary>
        /// The answer line to a request line; null for a line that is no request (it is logged).
        /// </summary>
        private string Answer(string line)
        {
            long id;
            string type;
            JsonElement data;
            try
            {
                using (JsonDocument document = JsonDocument.Parse(line))
                {
                    JsonElement root = document.RootElement;
                    JsonElement field;
                    if (root.ValueKind != JsonValueKind.Object || !root.TryGetProperty("id", out field)
                        || field.ValueKind != JsonValueKind.Number || !field.TryGetInt64(out id))
                    {
                        Console.WriteLine("[GameServer] request without an id: " + line);
                        return null;
                    }
                    type = root.TryGetProperty("type", out field) && field.ValueKind == JsonValueKind.String ? field.GetString() : "";
                    data = root.TryGetProperty("data", out field) ? field.Clone() : default(JsonElement);
                }
            }
            catch (JsonException)
            {
                Console.WriteLine("[GameServer] unreadable request: " + line);
                return null;
            }

            Dictionary<string, object> answer = new Dictionary<string, object> { { "id", id } };
            try
            {
                object answerData = handler.Handle(this, type, data);
                answer["type"] = type;
                answer["data"] = answerData;
            }
            catch (RequestRefusedException refused)
            {
                answer["error"] = refused.Message;
            }
            return JsonSerializer.Serialize(answer, SeedData.JsonOptions);
        }
    }
}
