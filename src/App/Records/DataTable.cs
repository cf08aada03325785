/*
 * Defines a table-access class that keeps its query state in public fields: table name, field
 * definitions, filter, sort expression and a ReportRow query. It also holds a shared data reader
 * and a connection. Its selection, filtering, navigation, execution and serialization methods
 * mostly return an App.Sessions.QueryState. The protected builders take the ReportRow by ref, so
 * the caller's variable carries whatever they assign. Virtual members let a derived table supply
 * its own connection string, field names, result building, serialization and record loading or
 * saving.
 */
namespace App.Records {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using App.Sessions;

	/// <summary>
	/// Inside namespace App.Records, this class's own name wins over System.Data.DataTable from the
	/// using directive above. Code here that needs the framework table must write
	/// System.Data.DataTable in full.
	/// </summary>
	public class DataTable : App.Sessions.DbRecord
	{
        /// <summary>
        /// Protected, so derived tables read from the same reader this class holds. It is typed as
        /// the provider-neutral DbDataReader.
        /// </summary>
        protected System.Data.Common.DbDataReader Reader;

        public string TableName;

        /// <summary>
        /// An array of structs. Fields[i].Name = x changes the stored entry, but copying an element
        /// into a local and changing the local leaves the array untouched.
        /// </summary>
        public DataTable.FieldDef[] Fields;

        public string Filter;

        public string SortExpression;

        public App.Sessions.ReportRow Query;

        /// <summary>
        /// Typed as the base DbConnection, so any ADO.NET provider's connection can be assigned.
        /// The four-argument Select overload instead takes a SQLiteConnection directly.
        /// </summary>
        public System.Data.Common.DbConnection Connection
        {
            get;
            set;
        }

        #region protected

        protected App.Sessions.QueryState Select(string strGash, App.Sessions.ReportRow sqlstring, params int[] values)
        {
            return null;
        }

        protected App.Sessions.QueryState Select(System.Data.SQLite.SQLiteConnection dbcMain, string strGash, App.Sessions.ReportRow sqlstring, params int[] values)
        {
            return null;
        }

        protected App.Sessions.QueryState Where(string strWhereClauseNoWhere, App.Sessions.ReportRow sqlstring)
        {
            return null;
        }

        /// <summary>
        /// Unlike the params overloads, values here is an ordinary optional parameter and is null
        /// when omitted. Code that reads it must allow for null.
        /// </summary>
        protected App.Sessions.QueryState Where(bool[] pFieldSelectedIndex, int[] values = null)
        {
            return null;
        }

        /// <summary>
        /// ReportRow is passed by ref, so the caller's variable reflects any new value assigned to
        /// the parameter inside the method.
        /// </summary>
        protected void UpdateField(int nFieldIndex, ref App.Sessions.ReportRow stuSqlString)
        {
        }

        protected void BuildCommand(ref App.Sessions.ReportRow stuSqlString)
        {
        }

        protected void BuildJoin(ref App.Sessions.ReportRow stuSqlString)
        {
        }

        protected void ReportError(string strFrom, string strErrMsg)
        {
        }

        #endregion

        #region public

        public System.Data.DataSet ToDataSet(System.Collections.Generic.List<App.Sessions.DbRecord> lstRecrds, System.Collections.Generic.Dictionary<int, string> dicFields, string strPwdMark)
        {
            return null;
        }

        /// <summary>
        /// A call with no integers after the clause binds here. It receives an empty values array,
        /// not null, because params supplies a zero-length array.
        /// </summary>
        public App.Sessions.QueryState Where(string strWhereClauseNoWhere, params int[] values)
        {
            return null;
        }

        public App.Sessions.QueryState Select(string strGash, params int[] values)
        {
            return null;
        }

        public App.Sessions.QueryState Search(string strType)
        {
            return null;
        }

        public string GetKeyName()
        {
            return null;
        }

        public int GetRecordCount()
        {
            return 0;
        }

        public string GetSchema()
        {
            return null;
        }

        public App.Sessions.QueryState SelectAll()
        {
            return null;
        }

        public App.Sessions.QueryState SelectFirst(string strGash)
        {
            return null;
        }

        public App.Sessions.QueryState SelectLast()
        {
            return null;
        }

        public bool IsOpen()
        {
            return true;
        }

        public bool IsValid()
        {
            return true;
        }

        public App.Sessions.QueryState FindByName(string strName)
        {
            return null;
        }

        public App.Sessions.QueryState FilterBetween(string strKey, string strText)
        {
            return null;
        }

        public App.Sessions.QueryState OrderBy(string strKey)
        {
            return null;
        }

        public App.Sessions.QueryState GroupBy(string strText)
        {
            return null;
        }

        public void Clear()
        {
        }

        public void SetTable(string strTableName)
        {
        }

        public App.Sessions.QueryState ExecuteSql(string strSqlCmd)
        {
            return null;
        }

        public string ExecuteScalar(string strSqlCmd)
        {
            return null;
        }

        public int ExecuteNonQuery(string strSqlCmd)
        {
            return 0;
        }

        public App.Sessions.QueryState RunCommand(string strSQLCmd)
        {
            return null;
        }

        public App.Sessions.QueryState Fetch(string strSqlCmd)
        {
            return null;
        }

        /// <summary>
        /// The Fetch overloads differ by result. This one returns a bool and hands its result back
        /// through the by-ref object. The next returns a QueryState and passes a DbDataReader back
        /// by ref.
        /// </summary>
        public bool Fetch(string strSqlCmd, ref object obj)
        {
            return true;
        }

        public App.Sessions.QueryState Fetch(string strSqlCmd, ref System.Data.Common.DbDataReader reader)
        {
            return null;
        }

        public void Close()
        {
        }

        public App.Sessions.QueryState OpenTable(string strTabName)
        {
            return null;
        }

        public App.Sessions.QueryState First()
        {
            return null;
        }

        public App.Sessions.QueryState Next()
        {
            return null;
        }

        public App.Sessions.QueryState Previous()
        {
            return null;
        }

        public void Open()
        {
        }

        public System.Data.Common.DbConnection CreateConnection(string dbFullName, bool bEF6)
        {
            return null;
        }

        public virtual string GetConnectionString()
        {
            return null;
        }

        public string DataSource
        {
            get
            {
                return null;
            }
        }

        public virtual string GetFieldName(int nFieldIndex)
        {
            return null;
        }

        public string GetFieldValue(int nFieldIndex)
        {
            return null;
        }

        public void BuildCommand(ref App.Sessions.ReportRow stuSqlString, int nFiledSum, params int[] values)
        {
        }

        protected virtual App.Sessions.QueryState BuildResult(bool bInitialize, string strSqlCmd, bool[] pFieldSelectedIndex)
        {
            return null;
        }

        /// <summary>
        /// Takes the record to serialize as an argument and is not virtual, unlike the
        /// Serialize(bool) overload below.
        /// </summary>
        public string Serialize(App.Sessions.DbRecord rs, bool bRetrieve)
        {
            return null;
        }

        public virtual string Serialize(bool bRetrieve)
        {
            return null;
        }

        public virtual string SerializeHeader(bool bRetrieve)
        {
            return null;
        }

        public virtual string SerializeFooter(bool bRetrieve)
        {
            return null;
        }

        public virtual App.Sessions.QueryState LoadRecord(int nMainId)
        {
            return null;
        }

        public virtual void SaveRecord(int nIndex, string strRecord) { }

        public string[] GetRecordValues(int nIndex)
        {
            return null;
        }

        public string GetValue2(int nIndex)
        {
            return null;
        }

        #endregion

        #region public struct

        public struct FieldDef
        {
            public string Name;

            public string Type;

            public string Description;

            /// <summary>
            /// FieldDef is a struct, so Create acts on the instance it is called on.
            /// Fields[i].Create(...) reaches the array element itself, while a call on a foreach
            /// variable or a local copy does not.
            /// </summary>
            public void Create(string strName, string description)
            {
            }
        }

        #endregion

        #region Enum

        public enum FieldOptions : int
        {
            /// <summary>
            /// 65536 is 1 &lt;&lt; 16, a single bit just above the range 0 to 65535, so it matches
            /// no value inside that range.
            /// </summary>
            Extended = 65536
        }

        #endregion
    }
}
