// Stand-in for the game server: starts and stops the in-process server on a TCP address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RiftWorldsServer
{
    /// <summary>
    /// The game server, run inside the host's process: Start listens on an address and answers each
    /// client on its own thread from the players' state, seeded from the data file; Stop closes it.
    /// </summary>
    public class GameServer
    {
        private readonly TcpListener listener;
        private readonly RequestHandler handler;
        private readonly List<ClientSession> sessions = new List<ClientSession>();
        private readonly Thread acceptThread;
        private volatile bool stopped;

        private GameServer(IPAddress address, int port, PlayerStore store)
        {
            handler = new RequestHandler(store, GameBalancing.Load(GameBalancing.DefaultResourcesDirectory));
            listener = new TcpListener(address, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;

            acceptThread = new Thread(AcceptClients);
            acceptThread.IsBackground = true;
            acceptThread.Name = "GameServer";
            acceptThread.Start();
        }

        /// <summary>
        /// The data file beside the server's assembly: Data/Players.json.
        /// </summary>
        public static string DefaultDataFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "Data", "Players.json"); }
        }

        /// <summary>
        /// The port the server listens on (the one chosen when Start was given 0).
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Where the server keeps the players' state between runs: game-server/Players.json in the
        /// temporary folder. Deleting it starts the players over from the data file.
        /// </summary>
        public static string DefaultStateFile
        {
            get { return Path.Combine(Path.GetTempPath(), "game-server", "Players.json"); }
        }

        public static GameServer Start(string host, int port)
        {
            return Start(host, port, DefaultDataFile, DefaultStateFile);
        }

        /// <summary>
        /// Starts a server on host:port (port 0 picks a free one), with the players of the state file,
        /// or seeded from the data file when there is none.
        /// </summary>
        public static GameServer Start(string host, int port, string dataFile, string stateFile)
        {
            PlayerStore store = new PlayerStore(SeedData.Load(dataFile), stateFile);
            GameServer server = new GameServer(ResolveAddress(host), port, store);
            Console.WriteLine("[GameServer] listening on " + host + ":" + server.Port);
            return server;
        }

        /// <summary>
        /// Stops listening and closes every client's connection.
        /// </summary>
        public void Stop()
        {
            if (stopped)
            {
                return;
            }
            stopped = true;
            listener.Stop();
            lock (sessions)
            {
                foreach (ClientSession session in sessions)
                {
                    session.Close();
                }
                sessions.Clear();
            }
            acceptThread.Join();
        }

        private void AcceptClients()
        {
            while (!stopped)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }

                ClientSession session = new ClientSession(client, handler);
                lock (sessions)
                {
                    if (stopped)
                    {
                        session.Close();
                        return;
                    }
                    sessions.Add(session);
                }

                Thread sessionThread = new Thread(() =>
                {
                    session.Run();
                    lock (sessions)
                    {
                        sessions.Remove(session);
                    }
                });
                sessionThread.IsBackground = true;
                sessionThread.Name = "GameServer session";
                sessionThread.Start();
            }
        }

        private static IPAddress ResolveAddress(string host)
        {
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                return address;
            }
            foreach (IPAddress candidate in Dns.GetHostAddresses(host))
            {
                if (candidate.AddressFamily == AddressFamily.InterNetwork)
                {
                    return candidate;
                }
            }
            throw new ArgumentException("No IPv4 address for host " + host);
        }
    }
}
