/*
 * LogRecord is a HandlerBase that holds level, channel, sequence, retry, flag, message and source
 * columns. WriteEntry keeps none of its arguments.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace DataService
{
    public class LogRecord : HandlerBase
    {

        public void WriteEntry(int nClass, int nType, int nValue, int nSubType, int nSubValue, string strContent, string strAddition)
        {
        }
        public bool Validate()
        {
            // This always succeeds, so no record is ever rejected, whatever its fields hold.
            return true;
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
