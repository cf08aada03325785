/*
 * Holds one operation record: Id, CreatedAt and Text are plain fields, Level and Timestamp are
 * auto-properties, and Detail, the constructors and the string methods keep or produce nothing.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace App.Sessions
{
    /// <summary>
    /// 记录操作
    /// </summary>
    public class LogRecord
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public int Id;
        /// <summary>
        /// Level and Timestamp keep their own values, separate from Id and CreatedAt.
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CreatedAt;
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// 源操作人
        /// </summary>
        public string Text;
        /// <summary>
        /// Reads null and drops any assigned value.
        /// </summary>
        public string Detail
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// Leaves Id and Level at 0, both dates at DateTime.MinValue and Text null.
        /// </summary>
        public LogRecord()
        { }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="nID">密钥</param>
        /// <param name="dt">操作时间</param>
        /// <param name="strLog">原操作人</param>
        public LogRecord(int nID, DateTime dt, string strLog)
        {

        }
        private void Prepare()
        {

        }
        /// <summary>
        /// Returns null for any record.
        /// </summary>
        public string ToLogString()
        {
            return null;
        }
        public void Parse(string strLine)
        {

        }
    }
}
