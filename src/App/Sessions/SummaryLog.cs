/*
 * Keeps a summary log shared by all callers. CSumLogItem carries one entry's server, route, status
 * flags, grade, debug mode, class, content and up to five extra strings and values. The static
 * SummaryLog class exposes shared Pending and Archived lists plus Add, Write, Store and Clear
 * entry points. CSumLogItem's getters return fixed values and drop assignments, and its
 * constructor ignores its arguments. The SummaryLog methods leave both lists and Count unchanged.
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
            // Reads 0 and drops assignments; ReadOnly(true) makes a PropertyGrid show it as
            // non-editable under the given category.
            get { return 0; }
            set { }
        }
        string server;
        public string Server
        {
            get { return null; }
            set { }
        }
        bool? status;
        /// <summary>
        /// Status and Output are nullable, so null is a third state beside true and false; both
        /// getters return null.
        /// </summary>
        public bool? Status
        {
            get { return null; }
            set { }
        }
        bool? output;
        public bool? Output
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// The debug and grade fields sit beside the Grade and Debug properties, but neither
        /// property reads or writes them.
        /// </summary>
        DebugMode debug;
        public GradeLevel Grade
        {
            get { return default(GradeLevel); }
            set { }
        }
        GradeLevel grade;
        public DebugMode Debug
        {
            get { return default(DebugMode); }
            set { }
        }
        string from;
        public string From
        {
            get { return null; }
            set { }
        }
        string to;
        public string To
        {
            get { return null; }
            set { }
        }
        string className;
        public string Class
        {
            get { return null; }
            set { }
        }
        string content;
        public string Content
        {
            get { return null; }
            set { }
        }
        DateTime time;
        /// <summary>
        /// Value1 to Value5 and Para1 to Para5 each read null and drop assignments, so the
        /// constructor's lstValue and lstPara lists never reach them.
        /// </summary>
        object value1;
        public object Value1
        {
            get { return null; }
            set { }
        }
        object value2;
        public object Value2
        {
            get { return null; }
            set { }
        }
        object value3;
        public object Value3
        {
            get { return null; }
            set { }
        }
        object value4;
        public object Value4
        {
            get { return null; }
            set { }
        }
        object value5;
        public object Value5
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// Other message
        /// </summary>
        public string Para1
        {
            get { return null; }
            set { }
        }
        string para1;
        public string Para2
        {
            get { return null; }
            set { }
        }
        string para2;
        public string Para3
        {
            get { return null; }
            set { }
        }
        string para3;
        public string Para4
        {
            get { return null; }
            set { }
        }
        string para4;
        public string Para5
        {
            get { return null; }
            set { }
        }
        string para5;
        /// <summary>
        /// Returns DateTime.MinValue; the time field is not read.
        /// </summary>
        public DateTime Time
        {
            get { return default(DateTime); }
            set { }
        }
        /// <summary>
        /// Takes debug before grade, the reverse of both SummaryLog.Add overloads, so arguments
        /// passed through must be swapped; the body stores none of them.
        /// </summary>
        public CSumLogItem(DateTime dtTime, string strServer, string strFrom, string strTo, bool? status, bool? output, DebugMode debug, GradeLevel grade, string strClass, string strContent, List<string> lstPara, List<object> lstValue)
        {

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
        public static bool Enabled = false;
        /// <summary>
        /// Starts at 0, and no method here changes it.
        /// </summary>
        public static int Count = 0;
        /// <summary>
        /// Both lists are created once when SummaryLog is first used and are shared by every
        /// caller; no method here adds to them, and as public fields they can be filled or replaced
        /// by any caller.
        /// </summary>
        public static List<CSumLogItem> Pending = new List<CSumLogItem>();
        public static List<CSumLogItem> Archived = new List<CSumLogItem>();
        /// <summary>
        /// 保存,自动化
        /// </summary>
        public static void Clear()
        {

        }
        private static void Store(CSumLogItem item)
        {

        }
        /// <summary>
        /// Takes the same arguments as the next overload minus dtTime; neither overload builds a
        /// CSumLogItem or touches Pending.
        /// </summary>
        public static void Add(string strServer, string strFrom, string strTo, bool? status, bool? output, GradeLevel grade, DebugMode debug, string strClass, string strContent, List<string> lstPara, List<object> lstValue)
        {

        }
        public static void Add(DateTime dtTime, string strServer, string strFrom, string strTo, bool? status, bool? output, GradeLevel grade, DebugMode debug, string strClass, string strContent, List<string> lstPara, List<object> lstValue)
        {

        }
        /// <summary>
        /// 面向自动化的日志
        /// </summary>
        public static void Write(string strLog)
        {

        }
        /// <summary>
        /// 用于后台测试的接口,这个接口，就是平常的日志记录，默认记录级别功能 - 13
        /// </summary>
        public static void Write(string strClass, string strLog)
        {

        }
    }
}
