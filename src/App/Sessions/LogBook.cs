/*
 * Groups LogRecord items in a public Records list and defines ReportRow, a plain set of public
 * fields; Append, Load, ToLogString and Refresh keep or produce nothing.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;

namespace App.Sessions
{
    public class LogBook
    {
        /// <summary>
        /// 包含的记录
        /// </summary>
        public List<LogRecord> Records;
        /// <summary>
        /// Leaves Records as it is, so the list stays null unless assigned directly.
        /// </summary>
        public void Append(int nID,DateTime dt,string strLog)
        {

        }
        /// <summary>
        /// Returns null whatever Records holds.
        /// </summary>
        public string ToLogString()
        {
            return null;
        }
        /// <param name="strRecordLogLine">记录项</param>
        public void Load(string strRecordLogLine)
        {

        }
    }
    /// <summary>
    /// Every field starts at its default: Index 0, and Flags and all strings null, so Flags must be
    /// allocated before it is indexed.
    /// </summary>
    public class ReportRow
    {
        /// <summary>
        /// 随机数
        /// </summary>
        public int Index;
        /// <summary>
        /// 是否 写屏
        /// </summary>
        public bool[] Flags;
        public string Name;
        public string Title;
        public string Owner;
        public string Category;
        /// <summary>
        /// 单号段
        /// </summary>
        public string Reference;
        public string Note;
        /// <summary>
        /// 操作用户
        /// </summary>
        public string Source;
        /// <summary>
        /// 业务操作员，未用
        /// </summary>
        public string Target;
        /// <summary>
        /// 业务区块，未用
        /// </summary>
        public string Summary;
        public void Refresh()
        {

        }
    }
}
