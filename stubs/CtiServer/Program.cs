// Stand-in for the test-control server (CTI) that SoltaDor.Core talks to: its command line.
using System;
using System.Collections.Generic;
using System.Threading;

namespace CtiStub
{
    static class Program
    {
        static int Main(string[] args)
        {
            var users = new Dictionary<string, string>();
            for (int i = 4; i < args.Length; i++)
            {
                int colon = args[i].IndexOf(':');
                if (colon > 0)
                    users[args[i].Substring(0, colon)] = args[i].Substring(colon + 1);
            }
            if (args.Length < 5 || users.Count != args.Length - 4 || !int.TryParse(args[0], out int port)
                || !int.TryParse(args[2], out int channels) || !int.TryParse(args[3], out int serial))
            {
                Console.Error.WriteLine("usage: CtiServer <port> <root folder> <channels> <serial number> <user:password>...");
                Console.Error.WriteLine("  a stand-in for the test-control server: listens on 127.0.0.1:<port>, serves files under <root folder>");
                return 2;
            }
            var server = new CtiServer(users, args[1], channels, serial) { Log = Console.Out };
            server.Start(port);
            Console.WriteLine("CTI stand-in on 127.0.0.1:{0}: {1} channels, serial number {2}, root {3}, users {4}",
                server.Port, channels, serial, server.Root, string.Join(", ", users.Keys));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
