// Stand-in for the cellar server: starts it as a console program.
using System;
using System.IO;
using System.Threading;
using PistolGrip.ixlalio;

namespace MobileServer
{
    /// <summary>
    /// MobileServer.exe [port [path [seed file]]]; port and path default to the proxy's default
    /// URL, the seed to seed.xml beside the program. Runs until Ctrl-C.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Uri proxyDefault = new Uri(new MobileWebService().Url);
            int port = args.Length > 0 ? int.Parse(args[0]) : proxyDefault.Port;
            string path = args.Length > 1 ? args[1] : proxyDefault.AbsolutePath;
            string seed = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");
            new Server("http://127.0.0.1:" + port + path, seed).Start();
            Console.WriteLine("Cellar server stand-in at http://localhost:{0}{1} (seed {2}); Ctrl-C ends it", port, path, seed);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
