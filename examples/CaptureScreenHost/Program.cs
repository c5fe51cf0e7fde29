using System;
using System.Windows;
using BrataTix.Module.CaptureScreen;

namespace CaptureScreenHost
{
    /// <summary>
    /// Does the host's part: creates the WPF Application and opens the capture overlay in Common
    /// mode. Runs on Windows only.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();
            new CaptureScreenPlugin().Start(CaptureScreenPlugin.CaptureScreenAppType.Common);
        }
    }
}
