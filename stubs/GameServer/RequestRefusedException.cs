// Stand-in for the game server: a request the server refuses; its message is the error sent back.
using System;

namespace RiftWorldsServer
{
    public class RequestRefusedException : Exception
    {
        public RequestRefusedException(string message) : base(message)
        {
        }
    }
}
