using System;

namespace Core.Utilities
{
    /// <summary>
    /// Writes trace lines (time, then the values, tab-separated) to FileName between Start and
    /// Close; Trace does nothing while not started.
    /// </summary>
    public class DebugLog
    {
        private static bool enabled = false;

        public static string FileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DebugLog.txt");

        private static System.IO.StreamWriter writer;

        public static void Trace(params Object[] values)
        {
            if (!enabled)
                return;
            EnsureOpen();
            writer.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + "\t" + string.Join("\t", values));
        }

        public static void Flush()
        {
            if (writer != null)
                writer.Flush();
        }

        public static void Close()
        {
            enabled = false;
            if (writer != null)
                writer.Close();
            writer = null;
        }

        /// <summary>
        /// Opens the file for appending when it is not open.
        /// </summary>
        private static void EnsureOpen()
        {
            if (writer == null)
                writer = new System.IO.StreamWriter(FileName, true);
        }

        public static void Start()
        {
            enabled = true;
            EnsureOpen();
        }
    }
}
