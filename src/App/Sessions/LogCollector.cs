/*
 * Models pending log entries: CVdcLogItem holds the fields its message gives, and LogCollector
 * keeps a private list of such items behind Count, Add, Flush and GetItems.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace App.Sessions
{
    /// <summary>
    /// The standard log format is EntryId, Severity, ErrorCode, Timestamp (round-trip form),
    /// Message and Origin, tab-separated; any other text is taken whole as the Message, made now.
    /// </summary>
    public class CVdcLogItem
    {
        /// <summary>
        /// 文件
        /// </summary>
        public int EntryId
        {
            get { return entryId; }
            set { entryId = value; }
        }
        /// <summary>
        /// 行
        /// </summary>
        public int Severity
        {
            get { return severity; }
            set { severity = value; }
        }
        /// <summary>
        /// 列
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
        int entryId;
        int severity;
        int errorCode;
        /// <summary>
        /// 日志时间
        /// </summary>
        public DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }
        DateTime timestamp;
        /// <summary>
        /// 源码
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        /// <summary>
        /// stack message
        /// </summary>
        public string Origin
        {
            get { return origin; }
            set { origin = value; }
        }
        string message;
        string origin;
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="strMsg">符合标准日志格式的信息</param>
        public CVdcLogItem(string strMsg)
        {
            string[] parts = (strMsg ?? "").Split(new[] { '\t' }, 6);
            if (parts.Length < 6 || !int.TryParse(parts[0], out entryId) || !int.TryParse(parts[1], out severity) || !int.TryParse(parts[2], out errorCode)
                || !DateTime.TryParse(parts[3], null, System.Globalization.DateTimeStyles.RoundtripKind, out timestamp))
            {
                entryId = severity = errorCode = 0;
                timestamp = DateTime.Now;
                message = strMsg;
                return;
            }
            message = parts[4];
            origin = parts[5];

        }
    }
    /// <summary>
    /// 增删改临时记录器
    /// </summary>
    public class LogCollector
    {
        /// <summary>
        /// The items added since the last Flush.
        /// </summary>
        private List<CVdcLogItem> items = new List<CVdcLogItem>();
        /// <summary>
        /// 当前消息
        /// </summary>
        public int Count
        {
            // The items added since the last Flush.
            get { return items.Count; }
        }
        /// <summary>
        /// Drops the items: they have been handed on.
        /// </summary>
        public void Flush()
        {
            items.Clear();

        }
        /// <summary>
        /// Accepts any string, null included, and builds an item from it.
        /// </summary>
        public void Add(string strMsg)
        {
            items.Add(new CVdcLogItem(strMsg));

        }
        public void Add(CVdcLogItem item)
        {
            items.Add(item);

        }
        /// <summary>
        /// 获取当前准备好的 log 项
        /// </summary>
        public List<CVdcLogItem> GetItems()
        {
            // A copy, so the caller's changes leave the collector as it is.
            return new List<CVdcLogItem>(items);
        }
    }
}
