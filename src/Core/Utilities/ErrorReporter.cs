using System;

namespace Core.Utilities
{
    public class ErrorReporter
    {
        public enum OperationKind
        {
            Download = 0,       // 下载
            Purchase = 1,       // 购买
            IECheck = 2,
        }

        public enum Severity
        {
            Info = 0,
            Warning = 1,
            Critical = 2,
        }

        private static DateTime lastReportTime = DateTime.MinValue;
        private static string lastMessage = string.Empty;

        public static void Reset()
        {
        }

        private static bool ShowMessageBox(string strSource, string strMsg, Severity severity, bool bForceExit)
        {
            return true;
        }

        public static bool ShowException(string strSource, string strMsg, MessageKind mt, int nExceptionStep = 0)
        {
            return true;
        }

        public static bool ShowWarning(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return true;
        }

        public static bool ShowFatal(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return true;
        }

        public static bool ShowMessage(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return true;
        }

        public static bool ShowRetry(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return true;
        }

        public static bool ShowAbort(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return true;
        }

        public static bool ShowInfo(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return true;
        }

        public static void ReportEvent(string strSource, string strExceptionOrWarning, Severity emt)
        {
        }
    }
}
