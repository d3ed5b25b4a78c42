/*
 * Posts log text to the main window's UI thread without waiting.
 */
using System;

namespace MRC
{
    static class LogEntry
    {
        public static void Add(string msg)
        {
            // MainWindow.myInstance must be set before the first call.
            MainWindow.myInstance.Dispatcher.BeginInvoke(new Action(() => { MainWindow.myInstance.UpdateLog(msg); }));
        }
    }
}
