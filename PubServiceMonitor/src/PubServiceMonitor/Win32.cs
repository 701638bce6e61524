/*
 * Declares two user32 window functions and the show-style codes that ShowWindow takes.
 */
using System;
using System.Runtime.InteropServices;

namespace PubServiceMonitor
{
    /// <summary>
    /// The user32 calls used to bring a running Importer Properties window to the front.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Member values go unchanged to ShowWindow's nCmdShow, so they must equal the Win32 SW_
        /// constants.
        /// </summary>
        public enum WindowShowStyle : uint
        {
            Hide = 0,
            ShowNormal = 1,
            ShowMinimized = 2,
            ShowMaximized = 3,
            ShowNormalNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActivate = 7,
            ShowNoActivate = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimized = 11
        }

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        /// <summary>
        /// The handle is declared as int here, so an IntPtr handle is converted before this call,
        /// unlike with ShowWindow.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(int hWnd);
    }
}
