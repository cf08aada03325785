/*
 * Groups LogRecord items in a public Records list, written and read one line a record, and defines
 * ReportRow, the parts of the SQL statement App.Records.DataTable builds.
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
        /// Creates Records on first use.
        /// </summary>
        public void Append(int nID,DateTime dt,string strLog)
        {
            (Records ?? (Records = new List<LogRecord>())).Add(new LogRecord(nID, dt, strLog));

        }
        /// <summary>
        /// One line per record, in LogRecord.ToLogString's format.
        /// </summary>
        public string ToLogString()
        {
            return Records == null ? "" : string.Join("\n", Records.ConvertAll(r => r.ToLogString()));
        }
        /// <param name="strRecordLogLine">记录项</param>
        public void Load(string strRecordLogLine)
        {
            foreach (string strLine in strRecordLogLine.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                LogRecord record = new LogRecord();
                record.Parse(strLine);
                (Records ?? (Records = new List<LogRecord>())).Add(record);
            }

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
        /// <summary>
        /// Writes into Summary the SELECT the parts make: Title the column list, Name the table,
        /// Owner a join, Category the condition, Note the grouping, Reference the sort and Index
        /// the row limit (none when 0).
        /// </summary>
        public void Refresh()
        {
            Summary = "SELECT " + (string.IsNullOrEmpty(Title) ? "*" : Title) + " FROM " + Name + Owner
                + (string.IsNullOrEmpty(Category) ? "" : " WHERE " + Category)
                + (string.IsNullOrEmpty(Note) ? "" : " GROUP BY " + Note)
                + (string.IsNullOrEmpty(Reference) ? "" : " ORDER BY " + Reference)
                + (Index > 0 ? " LIMIT " + Index : "");

        }
    }
}
