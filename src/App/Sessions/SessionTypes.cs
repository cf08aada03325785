/*
 * Types the session, log and catalogue classes use: the record base of App.Records.DataTable, the
 * state a query reports, the session's profile token, the summary log's grade and debug mode,
 * and the catalogue's product entries, kinds and menu keys.
 */
using System;
using System.Collections.Generic;

namespace App.Sessions
{
    /// <summary>
    /// One record: the values of one row, as text, in the order of its columns.
    /// </summary>
    public class DbRecord
    {
        public string[] Values;

        /// <summary>
        /// A value made fit for one field of a tab-separated line: backslash, tab and line breaks
        /// are written as \\, \t, \n and \r; null becomes empty.
        /// </summary>
        internal static string Escape(string strValue)
        {
            return (strValue ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        internal static string Unescape(string strValue)
        {
            return System.Text.RegularExpressions.Regex.Unescape(strValue);
        }
    }

    /// <summary>
    /// How a query, command or navigation step went: whether it succeeded, how many rows it gave
    /// or touched, and the error text when it failed.
    /// </summary>
    public class QueryState
    {
        public bool Success;
        public int Count;
        public string Message;

        public QueryState(bool bSuccess, int nCount, string strMessage)
        {
            Success = bSuccess;
            Count = nCount;
            Message = strMessage;
        }
    }

    /// <summary>
    /// The login profile a session is opened with.
    /// </summary>
    public class ProfileInfo
    {
    }

    /// <summary>
    /// Level of a summary log entry; Write(strClass, strLog) records at level 13.
    /// </summary>
    public enum GradeLevel
    {
        None = 0,
        Default = 13,
    }

    public enum DebugMode
    {
        None,
        Debug,
    }

    /// <summary>
    /// One catalogue entry: a product kind with its code, name and description labels.
    /// </summary>
    public class ProductEntry
    {
        public ProductKind Kind;
        public string Code;
        public string Name;
        public string Description;

        public ProductEntry(ProductKind kind, string strCode, string strName, string strDescription)
        {
            Kind = kind;
            Code = strCode;
            Name = strName;
            Description = strDescription;
        }
    }

    /// <summary>
    /// Numbered from 1, so KindNN is NN: the id the catalogue's Get...ById lookups take.
    /// </summary>
    public enum ProductKind
    {
        Default = 1, Kind02, Kind03, Kind04, Kind05, Kind06, Kind07, Kind08, Kind09, Kind10,
        Kind11, Kind12, Kind13, Kind14, Kind15, Kind16, Kind17, Kind18, Kind19, Kind20,
        Kind21, Kind22, Kind23, Kind24, Kind25, Kind26, Kind27, Kind28, Kind29, Kind30,
        Kind31, Kind32, Kind33, Kind34, Kind35, Kind36, Kind37, Kind38, Kind39, Kind40,
        Kind41, Kind42, Kind43, Kind44, Kind45, Kind46, Kind47, Kind48, Kind49, Kind50,
        Kind51, Kind52, Kind53, Kind54,
    }

    /// <summary>
    /// Keys of the menu texts System_Utils.GetText gives.
    /// </summary>
    public enum MenuItems
    {
        goods, services, works_proc1, works_proc2, works_proc3, consulting1, consulting3, biddingForm,
        exceltk002, exceltk003, exceltk004, exceltk005, exceltk006, exceltk007, exceltk008, exceltk00801,
        exceltk009, progoods1, proservices1, proworks1, proconsulting1, exceltk007001, exceltk008001,
        exceltk008003,
    }

    /// <summary>
    /// The language the user interface shows its texts in.
    /// </summary>
    public class UiLanguage
    {
        private string name;

        public UiLanguage(string strName)
        {
            name = strName;
        }

        public string getName()
        {
            return name;
        }
    }

    public class global
    {
        public static UiLanguage Language = new UiLanguage("en");
    }

    public static class System_Utils
    {
        /// <summary>
        /// The menu texts, by key: English, then Vietnamese. The exceltk keys have no known text,
        /// so they show their own names.
        /// </summary>
        private static readonly string[] languages = { "en", "vi" };
        private static readonly Dictionary<MenuItems, string[]> texts = new Dictionary<MenuItems, string[]>
        {
            { MenuItems.goods, new[] { "Goods", "Hàng hóa" } },
            { MenuItems.services, new[] { "Services", "Dịch vụ" } },
            { MenuItems.works_proc1, new[] { "Works 1", "Xây lắp 1" } },
            { MenuItems.works_proc2, new[] { "Works 2", "Xây lắp 2" } },
            { MenuItems.works_proc3, new[] { "Works 3", "Xây lắp 3" } },
            { MenuItems.consulting1, new[] { "Consulting 1", "Tư vấn 1" } },
            { MenuItems.consulting3, new[] { "Consulting 3", "Tư vấn 3" } },
            { MenuItems.biddingForm, new[] { "Bidding form", "Hình thức đấu thầu" } },
            { MenuItems.progoods1, new[] { "Goods", "Hàng hóa" } },
            { MenuItems.proservices1, new[] { "Services", "Dịch vụ" } },
            { MenuItems.proworks1, new[] { "Works", "Xây lắp" } },
            { MenuItems.proconsulting1, new[] { "Consulting", "Tư vấn" } },
        };

        /// <summary>
        /// The text of a key in the named language, else in English, else the key's own name.
        /// </summary>
        public static string GetText(MenuItems key, string strLanguage)
        {
            string[] row;
            if (!texts.TryGetValue(key, out row))
                return key.ToString();
            int nIndex = Array.IndexOf(languages, strLanguage);
            return row[nIndex < 0 ? 0 : nIndex];
        }
    }

    /// <summary>
    /// Gives the catalogue's link address. That address is hidden data that is not part of this
    /// build, so there is none to give.
    /// </summary>
    public class RullMinIntrnAl
    {
        public string SystemRul2()
        {
            return null;
        }
    }
}
