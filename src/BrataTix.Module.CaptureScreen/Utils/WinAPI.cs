/*
 * Declares kernel32 console entry points and routes console control signals to a managed event.
 * SetConsoleCtrl registers the private static Handler with SetConsoleCtrlHandler. Windows then
 * calls Handler for Ctrl+C, Ctrl+Break, close, logoff and shutdown, and it passes each signal to
 * whatever is subscribed to ControlEvent. Subscribers can be attached before or after
 * SetConsoleCtrl, since Handler reads the event at the moment of each signal.
 */
using System.Runtime.InteropServices;

namespace BrataTix.Module.CaptureScreen.Utils
{
    public class WinAPI
    {
        [DllImport("kernel32.dll")]
        public static extern bool GenerateConsoleCtrlEvent(int dwCtrlEvent, int dwProcessGroupId);
        [DllImport("kernel32.dll")]
        public static extern bool AttachConsole(int dwProcessId);
        [DllImport("kernel32.dll")]
        public static extern bool FreeConsole();
        [DllImport("kernel32.dll")]
        public static extern bool SetConsoleCtrlHandler(ControlEventHandler e, bool add);

        public static event ControlEventHandler ControlEvent;

        /// <summary>
        /// Keeps a managed reference to the delegate handed to native code. A delegate referenced
        /// only by unmanaged code can be reclaimed by the garbage collector while Windows may still
        /// call it.
        /// </summary>
        private static ControlEventHandler eventHandler;
        public static void SetConsoleCtrl()
        {
            eventHandler = new ControlEventHandler(Handler);
            SetConsoleCtrlHandler(eventHandler, true);
        }

        /// <summary>
        /// Values match the Win32 CTRL_C_EVENT, CTRL_BREAK_EVENT, CTRL_CLOSE_EVENT,
        /// CTRL_LOGOFF_EVENT and CTRL_SHUTDOWN_EVENT codes the native handler receives, which is
        /// why 3 and 4 are absent.
        /// </summary>
        public enum ConsoleEvent
        {
            CtrlC = 0,
            CtrlBreak = 1,
            CtrlClose = 2,
            CtrlLogoff = 5,
            CtrlShutdown = 6
        }

        /// <summary>
        /// Must match the native handler routine SetConsoleCtrlHandler expects: it takes the
        /// control code and returns whether the signal was handled.
        /// </summary>
        public delegate bool ControlEventHandler(ConsoleEvent consoleEvent);
        /// <summary>
        /// Forwards to ControlEvent subscribers and tells Windows whether they handled the event;
        /// with none attached, false passes it on to the next handler.
        /// </summary>
        private static bool Handler(ConsoleEvent consoleEvent)
        {
            // With several subscribers the multicast call runs them all, but only the last one's
            // result is returned.
            if (ControlEvent != null)
                return ControlEvent(consoleEvent);
            return false;
        }

    }
}
