// Host stand-in for the phone and Xamarin.Forms' platform, written for this project:
// the program. It starts the platform, creates the Application, then reads commands from standard input
// and prints the screen after each (see HostRunner.Help).
using System;
using Jalnerel.Mobile;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Platform.Init();
            var host = new HostRunner(Console.Out);
            host.Start(() => new App());
            host.Run(Console.In);
            return 0;
        }
    }
}
