// Stand-in for the payment platform: dotnet run --project stubs/PayPlatform -- <prefix> <key>
using System;

namespace PayPlatform
{
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: PayPlatform <prefix, e.g. http://127.0.0.1:8090/> <merchant key>");
                Environment.Exit(2);
            }
            Platform platform = new Platform(args[0], args[1]);
            platform.Start();
            Console.WriteLine("payment platform stand-in listening on " + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
