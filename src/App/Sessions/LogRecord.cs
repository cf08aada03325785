/*
 * Holds one operation record: Id, CreatedAt and Text are plain fields, Level and Timestamp are
 * auto-properties. ToLogString writes it as one line that Parse reads back.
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
        /// Kept as set.
        /// </summary>
        public string Detail
        {
            get { return detail; }
            set { detail = value; }
        }
        private string detail;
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
            Id = nID;
            CreatedAt = dt;
            Text = strLog;

        }
        private void Prepare()
        {

        }
        /// <summary>
        /// Id, Level, CreatedAt, Timestamp, Detail and Text, tab-separated, the times in round-trip
        /// form and the texts escaped so that the line holds no tab or line break of theirs.
        /// </summary>
        public string ToLogString()
        {
            return Id + "\t" + Level + "\t" + CreatedAt.ToString("o") + "\t" + Timestamp.ToString("o") + "\t" + DbRecord.Escape(Detail) + "\t" + DbRecord.Escape(Text);
        }
        public void Parse(string strLine)
        {
            string[] parts = strLine.Split('\t');
            if (parts.Length != 6)
                throw new FormatException("A log line has 6 tab-separated parts: " + strLine);
            Id = int.Parse(parts[0]);
            Level = int.Parse(parts[1]);
            CreatedAt = DateTime.Parse(parts[2], null, System.Globalization.DateTimeStyles.RoundtripKind);
            Timestamp = DateTime.Parse(parts[3], null, System.Globalization.DateTimeStyles.RoundtripKind);
            Detail = DbRecord.Unescape(parts[4]);
            Text = DbRecord.Unescape(parts[5]);

        }
    }
}
