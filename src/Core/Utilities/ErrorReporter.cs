/*
 * Shows message boxes for information, warnings, errors, retry and abort prompts, all routed
 * through Show. Show drops a message identical to the last one shown within three seconds, logs
 * each message it shows through ReportEvent and can end the process. The last message and its time
 * are static state shared by every call, and Reset clears them. Each public method turns the
 * clicked button into a bool, so a dropped repeat returns false.
 */
using System;
using System.Windows.Forms;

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

        /// <summary>
        /// Show maps Critical to the error icon, Warning to the warning icon and Info to the
        /// information icon.
        /// </summary>
        public enum Severity
        {
            Info = 0,
            Warning = 1,
            Critical = 2,
        }

        /// <summary>
        /// MinValue puts the first message outside the repeat window, so it is always shown.
        /// </summary>
        private static DateTime lastReportTime = DateTime.MinValue;
        private static string lastMessage = string.Empty;

        /// <summary>
        /// A message shown again within this time is not shown a second time.
        /// </summary>
        private static readonly TimeSpan repeatWindow = TimeSpan.FromSeconds(3);

        /// <summary>
        /// After Reset the next message is shown even if it equals the last one.
        /// </summary>
        public static void Reset()
        {
            lastReportTime = DateTime.MinValue;
            lastMessage = string.Empty;
        }

        /// <summary>
        /// Shows the box with the icon of its severity and returns the button chosen, or None for a
        /// repeat; then ends the program when bForceExit.
        /// </summary>
        private static DialogResult Show(string strSource, string strMsg, Severity severity, bool bForceExit, MessageBoxButtons buttons)
        {
            DialogResult result = DialogResult.None;
            // The time is updated only when a box is shown, so a message repeated every two
            // seconds appears at 0 s, is dropped at 2 s and appears again at 4 s, because 4 s
            // minus 0 s exceeds the window.
            if (strMsg != lastMessage || DateTime.Now - lastReportTime > repeatWindow)
            {
                lastMessage = strMsg;
                lastReportTime = DateTime.Now;
                ReportEvent(strSource, strMsg, severity);
                result = MessageBox.Show(strMsg, strSource, buttons, severity == Severity.Critical ? MessageBoxIcon.Error : severity == Severity.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            }
            // The exit check sits outside the repeat test, so a dropped repeat still ends the
            // process when bForceExit is set.
            if (bForceExit)
                Environment.Exit(1);
            return result;
        }

        private static bool ShowMessageBox(string strSource, string strMsg, Severity severity, bool bForceExit)
        {
            return Show(strSource, strMsg, severity, bForceExit, MessageBoxButtons.OK) == DialogResult.OK;
        }

        public static bool ShowException(string strSource, string strMsg, Severity severity, int nExceptionStep = 0)
        {
            // This call never ends the process, whatever the severity.
            return ShowMessageBox(strSource, strMsg, severity, false);
        }

        public static bool ShowWarning(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return ShowMessageBox(strSource, strMsg, Severity.Warning, bForceExit);
        }

        public static bool ShowFatal(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return ShowMessageBox(strSource, strMsg, Severity.Critical, bForceExit);
        }

        public static bool ShowMessage(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return ShowMessageBox(strSource, strMsg, Severity.Info, bForceExit);
        }

        public static bool ShowRetry(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            // True only when Retry is clicked; Cancel or a dropped repeat gives false.
            return Show(strSource, strMsg, Severity.Warning, bForceExit, MessageBoxButtons.RetryCancel) == DialogResult.Retry;
        }

        public static bool ShowAbort(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            // True only for Abort; Retry, Ignore and dropped repeats give false.
            return Show(strSource, strMsg, Severity.Critical, bForceExit, MessageBoxButtons.AbortRetryIgnore) == DialogResult.Abort;
        }

        public static bool ShowInfo(string strSource, string strMsg, int nExceptionStep, bool bForceExit = false)
        {
            return ShowMessageBox(strSource, strMsg, Severity.Info, bForceExit);
        }

        /// <summary>
        /// Logs the event in the summary log, its class being the source and its severity.
        /// </summary>
        public static void ReportEvent(string strSource, string strExceptionOrWarning, Severity severity)
        {
            // The entry's title joins the source and the severity's name with a space, for example
            // "Loader Warning".
            App.Sessions.SummaryLog.Write(strSource + " " + severity, strExceptionOrWarning);
        }
    }
}
