// Stand-in for the host program (the frame): its start.
using System;
using System.Windows.Forms;

namespace Frame
{
    /// <summary>
    /// Frame.exe architectureFolder [savedDataFile] [--online] [--run serviceId arguments]... [--print serviceId arguments pdfFile] [--show serviceId] [--close]
    /// The saved data file, when given, is the data the architecture starts from (if it exists) and
    /// receives the data saved on close. --online brings the device online once started; --run runs a service once started (the runs follow each other, an
    /// asynchronous service is waited for); --print prints the table a ...TableToPrint service gives into a PDF
    /// file once started; --show shows a
    /// graphical service's screen once started; --close closes
    /// the frame once started (and saves and stops).
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Frame.exe architectureFolder [savedDataFile] [--online] [--run serviceId arguments] [--print serviceId arguments pdfFile] [--show serviceId] [--close]");
                return 2;
            }
            string savedDataFile = args.Length > 1 && !args[1].StartsWith("--") ? args[1] : null;
            int run = Array.IndexOf(args, "--run");
            int print = Array.IndexOf(args, "--print");
            int show = Array.IndexOf(args, "--show");
            bool close = Array.IndexOf(args, "--close") >= 0;
            bool online = Array.IndexOf(args, "--online") >= 0;

            Application.EnableVisualStyles();
            FrameForm frame = new FrameForm(args[0], savedDataFile);
            bool started = false;
            frame.Shown += delegate
            {
                started = frame.StartArchitecture();
                if (started && online)
                {
                    frame.GoOnline();
                }
                for (; started && run >= 0 && run + 1 < args.Length; run = Array.IndexOf(args, "--run", run + 1))
                {
                    frame.RunServiceToEnd(args[run + 1], run + 2 < args.Length && !args[run + 2].StartsWith("--") ? args[run + 2] : string.Empty);
                }
                if (started && print >= 0 && print + 3 < args.Length)
                {
                    frame.PrintTable(args[print + 1], args[print + 2], args[print + 3]);
                }
                if (started && show >= 0 && show + 1 < args.Length)
                {
                    frame.ShowScreen(args[show + 1]);
                }
                if (close)
                {
                    frame.Close();
                }
            };
            Application.Run(frame);
            return started ? 0 : 1;
        }
    }
}
