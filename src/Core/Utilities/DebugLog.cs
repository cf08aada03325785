using System;

namespace Core.Utilities
{
    public class DebugLog
    {
        private static bool enabled = false;

        public static void Trace(params Object[] values)
        {
        }

        public static void Flush()
        {
        }

        public static void Close()
        {
        }

        private static void Refresh()
        {
        }

        public static void Start()
        {
        }
    }
}
