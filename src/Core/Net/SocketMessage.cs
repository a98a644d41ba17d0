using System.Text.Json;

namespace Core.Net
{
    /// <summary>
    /// One message from the server: the answer to a request (with the request's id) or a push (no id).
    /// An answer carries either data or an error text.
    /// </summary>
    public class SocketMessage
    {
        public SocketMessage(long? id, string type, JsonElement data, string error)
        {
            Id = id;
            Type = type;
            Data = data;
            Error = error;
        }

        public long? Id { get; private set; }

        public string Type { get; private set; }

        /// <summary>
        /// The message's "data" object; its ValueKind is Undefined when the message has none.
        /// </summary>
        public JsonElement Data { get; private set; }

        public string Error { get; private set; }

        public bool IsError
        {
            get { return Error != null; }
        }
    }
}
