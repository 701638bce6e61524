using System;
using System.Windows.Forms;
using pellenix.publisher.service;

namespace PubServiceMonitor
{
    static class Program
    {
        /// <summary>
        /// Opens the main window on the queue database named by the publisher_queue connection
        /// string.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MonitorForm(new QueueManager()));
        }
    }
}
