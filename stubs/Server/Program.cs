// Stand-in for the game's servers, on loopback only. Arguments:
//   --http-port N --publish DIR   the update service (resversion) and the download host for DIR
//   --tcp-port N                  the hall/room server
using System;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--tcp-port") GameServer.Start(int.Parse(args[i + 1]));
            if (args[i] == "--http-port") UpdateService.Start(int.Parse(args[i + 1]), Publish(args));
        }
        Console.WriteLine("Server running; Ctrl-C stops it.");
        Thread.Sleep(Timeout.Infinite);
    }

    static string Publish(string[] args)
    {
        int i = Array.IndexOf(args, "--publish");
        return i < 0 ? "." : args[i + 1];
    }
}
