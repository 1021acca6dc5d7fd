// Starts the stand-in processor hosts named on the command line, each as NAME=PORT (PORT 0: a free port), on 127.0.0.1.
using System;
using System.Collections.Generic;

namespace Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: IxraRa.SyneLio.Stubs.exe NAME=PORT ...   (names: " + string.Join(", ", Listener.Names) + ")");
                return 2;
            }
            var listeners = new List<Listener>();
            foreach (var arg in args)
            {
                var parts = arg.Split('=');
                var listener = Listener.Start(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 0);
                listeners.Add(listener);
                Console.WriteLine(listener.Name + " listening on 127.0.0.1:" + listener.Port);
            }
            Console.Out.Flush();
            var stop = new System.Threading.ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            new System.Threading.Thread(() => { while (Console.In.Read() >= 0) { } stop.Set(); }) { IsBackground = true }.Start();
            stop.WaitOne();
            listeners.ForEach(l => l.Dispose());
            return 0;
        }
    }
}
