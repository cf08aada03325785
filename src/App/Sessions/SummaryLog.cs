/*
 * Keeps a summary log shared by all callers. CSumLogItem carries one entry's server, route, status
 * flags, grade, debug mode, class, content and up to five extra strings and values. The static
 * SummaryLog class exposes shared Pending and Archived lists plus Add, Write, Store and Clear
 * entry points. CSumLogItem keeps what its constructor and setters are given. SummaryLog.Add
 * puts a numbered item in Pending; Store and Clear move items from Pending to Archived.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

namespace App.Sessions
{
    /// <summary>
    /// 通用日志
    /// </summary>
    public class CSumLogItem
    {
        int num;
        /// <summary>
        /// 索引，只读 
        /// </summary>
        [Category("服务器设置")]
        [ReadOnly(true)]
        [Description("0 are item")]
        public int Num
        {
            // The number Add gave it; ReadOnly(true) makes a PropertyGrid show it as
            // non-editable under the given category.
            get { return num; }
            set { num = value; }
        }
        string server;
        public string Server
        {
            get { return server; }
            set { server = value; }
        }
        bool? status;
        /// <summary>
        /// Status and Output are nullable, so null is a third state beside true and false.
        /// </summary>
        public bool? Status
        {
            get { return status; }
            set { status = value; }
        }
        bool? output;
        public bool? Output
        {
            get { return output; }
            set { output = value; }
        }
        /// <summary>
        /// The debug and grade fields back the Debug and Grade properties.
        /// </summary>
        DebugMode debug;
        public GradeLevel Grade
        {
            get { return grade; }
            set { grade = value; }
        }
        GradeLevel grade;
        public DebugMode Debug
        {
            get { return debug; }
            set { debug = value; }
        }
        string from;
        public string From
        {
            get { return from; }
            set { from = value; }
        }
        string to;
        public string To
        {
            get { return to; }
            set { to = value; }
        }
        string className;
        public string Class
        {
            get { return className; }
            set { className = value; }
        }
        string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        DateTime time;
        /// <summary>
        /// Value1 to Value5 and Para1 to Para5 take the first five items of the constructor's
        /// lstValue and lstPara lists.
        /// </summary>
        object value1;
        public object Value1
        {
            get { return value1; }
            set { value1 = value; }
        }
        object value2;
        public object Value2
        {
            get { return value2; }
            set { value2 = value; }
        }
        object value3;
        public object Value3
        {
            get { return value3; }
            set { value3 = value; }
        }
        object value4;
        public object Value4
        {
            get { return value4; }
            set { value4 = value; }
        }
        object value5;
        public object Value5
        {
            get { return value5; }
            set { value5 = value; }
        }
        /// <summary>
        /// Other message
        /// </summary>
        public string Para1
        {
            get { return para1; }
            set { para1 = value; }
        }
        string para1;
        public string Para2
        {
            get { return para2; }
            set { para2 = value; }
        }
        string para2;
        public string Para3
        {
            get { return para3; }
            set { para3 = value; }
        }
        string para3;
        public string Para4
        {
            get { return para4; }
            set { para4 = value; }
        }
        string para4;
        public string Para5
        {
            get { return para5; }
            set { para5 = value; }
        }
        string para5;
        /// <summary>
        /// The time the entry was made.
        /// </summary>
        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }
        /// <summary>
        /// Takes debug before grade, the reverse of both SummaryLog.Add overloads, so arguments
        /// passed through must be swapped.
        /// </summary>
        public CSumLogItem(DateTime dtTime, string strServer, string strFrom, string strTo, bool? status, bool? output, DebugMode debug, GradeLevel grade, string strClass, string strContent, List<string> lstPara, List<object> lstValue)
        {
            time = dtTime; server = strServer; from = strFrom; to = strTo; this.status = status; this.output = output;
            this.debug = debug; this.grade = grade; className = strClass; content = strContent;
            string[] paras = (lstPara ?? new List<string>()).Concat(new string[5]).ToArray();
            object[] values = (lstValue ?? new List<object>()).Concat(new object[5]).ToArray();
            para1 = paras[0]; para2 = paras[1]; para3 = paras[2]; para4 = paras[3]; para5 = paras[4];
            value1 = values[0]; value2 = values[1]; value3 = values[2]; value4 = values[3]; value5 = values[4];

        }
    }
    /// <summary>
    /// 日志工具
    /// </summary>
    public class SummaryLog
    {
        /// <summary>
        /// 锁定日志，避免递归
        /// </summary>
        public static bool Locked = false;
        /// <summary>
        /// The number of entries Add has made; each entry's Num.
        /// </summary>
        public static int Count = 0;
        /// <summary>
        /// Both lists are created once when SummaryLog is first used and are shared by every
        /// caller; Add fills Pending, Store and Clear move entries to Archived, and as public fields
        /// they can be filled or replaced by any caller.
        /// </summary>
        public static List<CSumLogItem> Pending = new List<CSumLogItem>();
        public static List<CSumLogItem> Archived = new List<CSumLogItem>();
        /// <summary>
        /// 保存,自动化
        /// </summary>
        public static void Clear()
        {
            foreach (CSumLogItem item in Pending.ToArray())
                Store(item);
        }
        /// <summary>
        /// Moves the item from Pending to Archived.
        /// </summary>
        private static void Store(CSumLogItem item)
        {
            Pending.Remove(item);
            Archived.Add(item);
        }
        /// <summary>
        /// Takes the same arguments as the next overload minus dtTime, which is now.
        /// </summary>
        public static void Add(string strServer, string strFrom, string strTo, bool? status, bool? output, GradeLevel grade, DebugMode debug, string strClass, string strContent, List<string> lstPara, List<object> lstValue)
        {
            Add(DateTime.Now, strServer, strFrom, strTo, status, output, grade, debug, strClass, strContent, lstPara, lstValue);

        }
        public static void Add(DateTime dtTime, string strServer, string strFrom, string strTo, bool? status, bool? output, GradeLevel grade, DebugMode debug, string strClass, string strContent, List<string> lstPara, List<object> lstValue)
        {
            // While Locked is set, an Add made from within logging is dropped.
            if (Locked)
                return;
            Locked = true;
            try
            {
                CSumLogItem item = new CSumLogItem(dtTime, strServer, strFrom, strTo, status, output, debug, grade, strClass, strContent, lstPara, lstValue);
                item.Num = ++Count;
                Pending.Add(item);
            }
            finally
            {
                Locked = false;
            }

        }
        /// <summary>
        /// 面向自动化的日志
        /// </summary>
        public static void Write(string strLog)
        {
            Write(null, strLog);

        }
        /// <summary>
        /// 用于后台测试的接口,这个接口，就是平常的日志记录，默认记录级别功能 - 13
        /// </summary>
        public static void Write(string strClass, string strLog)
        {
            Add(null, null, null, null, null, GradeLevel.Default, DebugMode.None, strClass, strLog, null, null);

        }
    }
}
