// Stands in for the game's server (command line): dotnet run --project stubs/GameServer -- REPLYFILE [PORT]
using System;
using System.IO;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: GameServer REPLYFILE [PORT]");
            return;
        }
        int port = args.Length > 1 ? int.Parse(args[1]) : 10010;
        new ReplyServer(File.ReadAllLines(args[0]), port).Start();
        Thread.Sleep(Timeout.Infinite);
    }
}
