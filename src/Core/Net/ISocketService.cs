using System;

namespace Core.Net
{
    /// <summary>
    /// The game's connection to its server. A request names its type and carries its data (any object
    /// the JSON serializer can write); the server's answer, or an error, comes back to the request's
    /// callback on the frame loop's thread.
    /// </summary>
    public interface ISocketService
    {
        bool IsConnected { get; }

        /// <summary>
        /// Opens the connection; the callback hears whether it succeeded.
        /// </summary>
        void Connect(string host, int port, Action<bool> onConnected);

        /// <summary>
        /// Sends a request. The callback, which may be null, gets the answer; without a connection it
        /// gets an error message at once.
        /// </summary>
        void Send(string type, object data, Action<SocketMessage> onResponse);

        /// <summary>
        /// Closes the connection; open requests get no answer.
        /// </summary>
        void Disconnect();
    }
}
