// Stand-in for Word: starts the host window with the document named on the command line.
using System;
using System.Windows.Forms;

namespace WordHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(HostWindow.Open(args.Length > 0 ? args[0] : null));
        }
    }
}
