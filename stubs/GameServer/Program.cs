// Command-line host for the stand-in game server (replaces the game's remote API server).
using System;
using System.Threading;

internal static class Program
{
    static void Main(string[] args)
    {
        int port = 8080;
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--port") port = int.Parse(args[i + 1]);

        using (GameServer server = GameServer.Start(port))
        {
            Console.WriteLine("GameServer listening on " + server.Url);
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            var stdin = new Thread(() => { while (Console.In.Read() != -1) { } done.Set(); }) { IsBackground = true };
            stdin.Start();
            done.Wait();
        }
    }
}
