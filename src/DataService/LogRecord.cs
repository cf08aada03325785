/*
 * LogRecord is a HandlerBase that holds level, channel, sequence, retry, flag, message and source
 * columns. WriteEntry fills them in that order and inserts the row.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace DataService
{
    public class LogRecord : HandlerBase
    {

        public void WriteEntry(int nLevel, int nChannel, int nSequence, int nRetries, int nFlags, string strMessage, string strSource)
        {
            Level = nLevel; Channel = nChannel; Sequence = nSequence; Retries = nRetries; Flags = nFlags; Message = strMessage; Source = strSource;
            if (!Validate())
                throw new ArgumentException("A log entry needs a message and no negative number.");
            Insert();
        }
        public bool Validate()
        {
            // A row needs a message, and none of its numbers may be negative.
            return !String.IsNullOrEmpty(Message) && Level >= 0 && Channel >= 0 && Sequence >= 0 && Retries >= 0 && Flags >= 0;
        }
        #region 列名,通常列名也是属性名，但是如果列名不符合成为类属性的名称时，将反映为以下属性名
        public int Level { set; get; }
        public int Channel { set; get; }
        public int Sequence { set; get; }
        public int Retries { set; get; }
        public int Flags { set; get; }
        public string Message { set; get; }
        public string Source { set; get; }

        #endregion
    }
}
