// Stand-in for Microsoft SQL Server: starts TdsServer from the command line and serves until the
// process is stopped.
namespace SqlServer
{
    using System;
    using System.Linq;
    using System.Threading;

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: mono SqlServer.exe <port> <data folder> <user> <password> <catalog>[=<script.sql>] ...");
                return 2;
            }
            new TdsServer(int.Parse(args[0]), args[1], args[2], args[3], args.Skip(4)).Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
