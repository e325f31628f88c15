// Stand-in for every remote service the code names (translation, document translation, update,
// log and grammar check): one HTTP server on 127.0.0.1, reached through http_proxy.
// Usage: Services.exe PORT RESULTUI_FOLDER
using System;
using System.Threading;

namespace Services
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
            string resultUi = args.Length > 1 ? args[1] : "resultui";
            using (StandIn services = new StandIn(port, resultUi))
            {
                Console.WriteLine("services stand-in on 127.0.0.1:{0}", port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
