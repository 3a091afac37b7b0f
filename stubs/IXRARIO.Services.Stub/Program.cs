// Stand-in for the IXRARIO remote services (Auth, TTD, TTR): hosts them on a base URL until stopped.
using System;
using System.Threading;

namespace IXRARIO.Services.Stub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || string.IsNullOrWhiteSpace(args[0]))
            {
                Console.Error.WriteLine("Usage: IXRARIO.Services.Stub <base URL>   e.g. http://127.0.0.1:8731/");
                return 1;
            }

            using (var stopped = new ManualResetEvent(false))
            using (var host = new StubHost(args[0]))
            {
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stopped.Set();
                };
                Console.WriteLine("Auth: {0}", host.AuthAddress);
                Console.WriteLine("TTD:  {0}", host.TTDAddress);
                Console.WriteLine("TTR:  {0}", host.TTRAddress);
                Console.WriteLine("Running; Ctrl+C stops.");
                stopped.WaitOne();
            }
            return 0;
        }
    }
}
