// The stand-in game server (a plain stand-in, not the real server): command line start.
using System;
using System.Threading;

namespace StandInServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int http = 5080, socket = 11000, seed = Environment.TickCount;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--http") http = int.Parse(args[++i]);
                else if (args[i] == "--socket") socket = int.Parse(args[++i]);
                else if (args[i] == "--seed") seed = int.Parse(args[++i]);
            }
            GameServer server = new GameServer(http, socket, seed);
            server.Start();
            Console.WriteLine("stand-in game server: http 127.0.0.1:" + server.HttpPort + ", socket 127.0.0.1:" + server.SocketPort + ", seed " + seed);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
