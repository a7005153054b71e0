using System;
using System.IO;

namespace Ralvirix.ShowYou.Logger
{
    public static class Logger
    {
        private static readonly object fileLock = new object();

        /// <summary>
        /// The log file, which the main window's menu lets the user save a copy of.
        /// </summary>
        public static string LogFilePath { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ralvirix", "ShowYou", "ShowYou.log");

        public static void Error(string message)
        {
            lock (fileLock) {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                File.AppendAllText(LogFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} ERROR {message}{Environment.NewLine}");
            }
        }
    }
}
