/*
 * Groups LogRecord items in a public Records list, written and read one line a record, and defines
 * SqlStatement, the parts of the SQL statement App.Records.DataTable builds.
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
    /// Every field starts at its default: Limit 0, and Flags and all strings null, so Flags must be
    /// allocated before it is indexed.
    /// </summary>
    public class SqlStatement
    {
        /// <summary>
        /// The row limit; none when 0.
        /// </summary>
        public int Limit;
        /// <summary>
        /// Which of the table's fields the statement selects.
        /// </summary>
        public bool[] Flags;
        public string Table;
        public string Columns;
        public string Join;
        public string Condition;
        /// <summary>
        /// The sort, as ORDER BY takes it.
        /// </summary>
        public string OrderBy;
        public string GroupBy;
        /// <summary>
        /// 操作用户
        /// </summary>
        public string Source;
        /// <summary>
        /// 业务操作员，未用
        /// </summary>
        public string Target;
        /// <summary>
        /// The SELECT that Refresh writes.
        /// </summary>
        public string Sql;
        /// <summary>
        /// Writes into Sql the SELECT the parts make, Columns being "*" when empty.
        /// </summary>
        public void Refresh()
        {
            Sql = "SELECT " + (string.IsNullOrEmpty(Columns) ? "*" : Columns) + " FROM " + Table + Join
                + (string.IsNullOrEmpty(Condition) ? "" : " WHERE " + Condition)
                + (string.IsNullOrEmpty(GroupBy) ? "" : " GROUP BY " + GroupBy)
                + (string.IsNullOrEmpty(OrderBy) ? "" : " ORDER BY " + OrderBy)
                + (Limit > 0 ? " LIMIT " + Limit : "");

        }
    }
}
