/*
 * Models pending log entries: CVdcLogItem exposes entry fields whose getters return fixed values
 * and drop assignments, and LogCollector wraps a private list of such items behind Count, Add,
 * Flush and GetItems, none of which reads or changes that list.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace App.Sessions
{
    /// <summary>
    /// Reads give 0, DateTime.MinValue or null, and the constructor ignores strMsg, so the private
    /// fields below keep their defaults.
    /// </summary>
    public class CVdcLogItem
    {
        /// <summary>
        /// 文件
        /// </summary>
        public int EntryId
        {
            get { return 0; }
            set { }
        }
        /// <summary>
        /// 行
        /// </summary>
        public int Severity
        {
            get { return 0; }
            set { }
        }
        /// <summary>
        /// 列
        /// </summary>
        public int ErrorCode
        {
            get { return 0; }
            set { }
        }
        int entryId;
        int severity;
        int errorCode;
        /// <summary>
        /// 日志时间
        /// </summary>
        public DateTime Timestamp
        {
            get { return default(DateTime); }
            set { }
        }
        DateTime timestamp;
        /// <summary>
        /// 源码
        /// </summary>
        public string Message
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// stack message
        /// </summary>
        public string Origin
        {
            get { return null; }
            set { }
        }
        string message;
        string origin;
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="strMsg">符合标准日志格式的信息</param>
        public CVdcLogItem(string strMsg)
        {

        }
    }
    /// <summary>
    /// 增删改临时记录器
    /// </summary>
    public class LogCollector
    {
        /// <summary>
        /// Nothing in this class creates this list, so it stays null.
        /// </summary>
        private List<CVdcLogItem> items;
        /// <summary>
        /// 当前消息
        /// </summary>
        public int Count
        {
            // Reports 0 however many Add calls were made.
            get { return 0; }
        }
        public void Flush()
        {

        }
        /// <summary>
        /// Accepts any string, null included, without building an item.
        /// </summary>
        public void Add(string strMsg)
        {

        }
        public void Add(CVdcLogItem item)
        {

        }
        /// <summary>
        /// 获取当前准备好的 log 项
        /// </summary>
        public List<CVdcLogItem> GetItems()
        {
            // Returns null, not an empty list, so callers that iterate it need a null check.
            return null;
        }
    }
}
