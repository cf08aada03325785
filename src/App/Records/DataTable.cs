/*
 * Defines a table-access class that keeps its query state in public fields: table name, field
 * definitions, filter, sort expression and a SqlStatement query. It also holds a shared data reader
 * and a connection. Its selection, filtering, navigation, execution and serialization methods
 * mostly return an App.Sessions.QueryState. The protected builders take the SqlStatement by ref, so
 * the caller's variable carries whatever they assign. Virtual members let a derived table supply
 * its own connection string, field names, result building, serialization and record loading or
 * saving.
 * The table is an SQLite table: its rows are read into memory as text, so First, Next and
 * Previous move both ways, and the current row is this record's Values. TableBase, the base
 * the records extend, is this class; their Refresh, Reset and Validate act on the
 * properties they declare, matched to the columns by name.
 */
global using TableBase = App.Records.DataTable;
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

        public App.Sessions.SqlStatement Query;

        /// <summary>
        /// The rows and column names of the last result, the current row, the file CreateConnection
        /// was given, and the values the next statement binds as @p0, @p1, ...
        /// </summary>
        private List<string[]> rows = new List<string[]>();
        private string[] columns = new string[0];
        private int current = -1;
        private string dbFile;
        private List<object> parameters = new List<object>();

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

        protected App.Sessions.QueryState Select(string strCondition, App.Sessions.SqlStatement sqlstring, params int[] values)
        {
            Query = sqlstring ?? new SqlStatement();
            Query.Table = TableName;
            Query.Condition = string.IsNullOrEmpty(Filter) ? strCondition : string.IsNullOrEmpty(strCondition) ? Filter : "(" + Filter + ") AND (" + strCondition + ")";
            Query.OrderBy = SortExpression;
            BuildCommand(ref Query, Fields == null ? 0 : Fields.Length, values);
            return BuildResult(true, Query.Sql, Query.Flags);
        }

        protected App.Sessions.QueryState Select(System.Data.SQLite.SQLiteConnection dbcMain, string strCondition, App.Sessions.SqlStatement sqlstring, params int[] values)
        {
            Connection = dbcMain;
            return Select(strCondition, sqlstring, values);
        }

        protected App.Sessions.QueryState Where(string strWhereClauseNoWhere, App.Sessions.SqlStatement sqlstring)
        {
            Filter = strWhereClauseNoWhere;
            return Select(null, sqlstring);
        }

        /// <summary>
        /// Unlike the params overloads, values here is an ordinary optional parameter and is null
        /// when omitted. Code that reads it must allow for null.
        /// </summary>
        protected App.Sessions.QueryState Where(bool[] pFieldSelectedIndex, int[] values = null)
        {
            // Each flagged field must equal the next of values, or, without values, hold one.
            List<string> conditions = new List<string>();
            for (int i = 0, k = 0; i < pFieldSelectedIndex.Length; i++)
                if (pFieldSelectedIndex[i])
                    conditions.Add(Fields[i].Name + (values == null ? " IS NOT NULL" : " = " + Param(values[k++])));
            return Select(string.Join(" AND ", conditions), new SqlStatement());
        }

        /// <summary>
        /// SqlStatement is passed by ref, so the caller's variable reflects any new value assigned to
        /// the parameter inside the method.
        /// </summary>
        protected void UpdateField(int nFieldIndex, ref App.Sessions.SqlStatement stuSqlString)
        {
            stuSqlString.Flags[nFieldIndex] = true;
        }

        protected void BuildCommand(ref App.Sessions.SqlStatement stuSqlString)
        {
            stuSqlString.Refresh();
        }

        protected void BuildJoin(ref App.Sessions.SqlStatement stuSqlString)
        {
        }

        protected void ReportError(string strFrom, string strErrMsg)
        {
            Core.Utilities.ErrorReporter.ReportEvent("DataTable." + strFrom, strErrMsg, Core.Utilities.ErrorReporter.Severity.Warning);
        }

        #endregion

        #region public

        public System.Data.DataSet ToDataSet(System.Collections.Generic.List<App.Sessions.DbRecord> lstRecords, System.Collections.Generic.Dictionary<int, string> dicFields, string strPwdMark)
        {
            // One column per entry of dicFields (field index, caption), one row per record; a field
            // whose name or caption speaks of a password (password, pwd) shows strPwdMark instead.
            System.Data.DataTable table = new System.Data.DataTable(TableName);
            foreach (KeyValuePair<int, string> field in dicFields)
                table.Columns.Add(field.Value);
            foreach (DbRecord rs in lstRecords)
            {
                System.Data.DataRow row = table.NewRow();
                foreach (KeyValuePair<int, string> field in dicFields)
                {
                    string strName = (Fields != null && field.Key < Fields.Length ? Fields[field.Key].Name : "") + " " + field.Value;
                    bool bPassword = strName.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0 || strName.IndexOf("pwd", StringComparison.OrdinalIgnoreCase) >= 0;
                    string strValue = rs.Values != null && field.Key < rs.Values.Length ? rs.Values[field.Key] : null;
                    row[field.Value] = strValue == null ? DBNull.Value : (object)(bPassword ? strPwdMark : strValue);
                }
                table.Rows.Add(row);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>
        /// A call with no integers after the clause binds here. It receives an empty values array,
        /// not null, because params supplies a zero-length array.
        /// </summary>
        public App.Sessions.QueryState Where(string strWhereClauseNoWhere, params int[] values)
        {
            Filter = strWhereClauseNoWhere;
            return Select(null, values);
        }

        public App.Sessions.QueryState Select(string strCondition, params int[] values)
        {
            // strCondition is a condition (without WHERE) added to Filter; values pick the fields.
            return Select(strCondition, new SqlStatement(), values);
        }

        public App.Sessions.QueryState Search(string strText)
        {
            // Rows where any field contains the text.
            if (Fields == null || Fields.Length == 0)
                return new QueryState(false, 0, "No fields to search");
            string strParam = Param("%" + strText + "%");
            return Select(string.Join(" OR ", Array.ConvertAll(Fields, f => f.Name + " LIKE " + strParam)));
        }

        public string GetKeyName()
        {
            // The first field is the key, as GetSchema declares it.
            return Fields == null || Fields.Length == 0 ? null : Fields[0].Name;
        }

        public int GetRecordCount()
        {
            // -1 when the count cannot be read.
            return int.Parse(ExecuteScalar("SELECT COUNT(*) FROM " + TableName + (string.IsNullOrEmpty(Filter) ? "" : " WHERE " + Filter)) ?? "-1");
        }

        public string GetSchema()
        {
            return "CREATE TABLE IF NOT EXISTS " + TableName + " (" + string.Join(", ", Array.ConvertAll(Fields, f => (f.Name + " " + f.Type).Trim() + (f.Name == GetKeyName() ? " PRIMARY KEY" : ""))) + ")";
        }

        public App.Sessions.QueryState SelectAll()
        {
            return Select(null, new SqlStatement());
        }

        public App.Sessions.QueryState SelectFirst(string strCondition)
        {
            return Select(strCondition, new SqlStatement { Limit = 1 });
        }

        public App.Sessions.QueryState SelectLast()
        {
            QueryState state = SelectAll();
            return state.Success ? Move(rows.Count - 1) : state;
        }

        public bool IsOpen()
        {
            return Connection != null && Connection.State == ConnectionState.Open;
        }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(TableName) && Fields != null && Fields.Length > 0 && Connection != null;
        }

        public App.Sessions.QueryState FindByName(string strName)
        {
            return Select("Name = " + Param(strName));
        }

        public App.Sessions.QueryState FilterBetween(string strKey, string strText)
        {
            // strText is "low,high", or one value to match.
            string[] parts = strText.Split(',');
            return Select(strKey + (parts.Length > 1 ? " BETWEEN " + Param(parts[0]) + " AND " + Param(parts[1]) : " = " + Param(parts[0])));
        }

        public App.Sessions.QueryState OrderBy(string strKey)
        {
            SortExpression = strKey;
            return SelectAll();
        }

        public App.Sessions.QueryState GroupBy(string strText)
        {
            return Select(null, new SqlStatement { GroupBy = strText });
        }

        public void Clear()
        {
            Filter = SortExpression = null;
            Query = null;
            ClearRows();
            columns = new string[0];
            parameters.Clear();
        }

        public void SetTable(string strTableName)
        {
            TableName = strTableName;
            Clear();
        }

        public App.Sessions.QueryState ExecuteSql(string strSqlCmd)
        {
            return BuildResult(true, strSqlCmd, null);
        }

        public string ExecuteScalar(string strSqlCmd)
        {
            object obj = null;
            return Fetch(strSqlCmd, ref obj) ? ToText(obj) : null;
        }

        public int ExecuteNonQuery(string strSqlCmd)
        {
            using (System.Data.Common.DbCommand cmd = Command(strSqlCmd))
                return cmd.ExecuteNonQuery();
        }

        public App.Sessions.QueryState RunCommand(string strSQLCmd)
        {
            try
            {
                return new QueryState(true, ExecuteNonQuery(strSQLCmd), null);
            }
            catch (System.Data.Common.DbException e)
            {
                ReportError("RunCommand", e.Message);
                return new QueryState(false, 0, e.Message);
            }
        }

        public App.Sessions.QueryState Fetch(string strSqlCmd)
        {
            // Adds the rows to those already held.
            return BuildResult(false, strSqlCmd, null);
        }

        /// <summary>
        /// The Fetch overloads differ by result. This one returns a bool and hands its result back
        /// through the by-ref object. The next returns a QueryState and passes a DbDataReader back
        /// by ref.
        /// </summary>
        public bool Fetch(string strSqlCmd, ref object obj)
        {
            try
            {
                using (System.Data.Common.DbCommand cmd = Command(strSqlCmd))
                    obj = cmd.ExecuteScalar();
                return obj != null && !(obj is DBNull);
            }
            catch (System.Data.Common.DbException e)
            {
                ReportError("Fetch", e.Message);
                return false;
            }
        }

        public App.Sessions.QueryState Fetch(string strSqlCmd, ref System.Data.Common.DbDataReader reader)
        {
            // The reader stays open for the caller; Close closes it. Its row count is not known (-1).
            try
            {
                reader = Reader = Command(strSqlCmd).ExecuteReader();
                return new QueryState(true, -1, null);
            }
            catch (System.Data.Common.DbException e)
            {
                ReportError("Fetch", e.Message);
                return new QueryState(false, 0, e.Message);
            }
        }

        public void Close()
        {
            if (Reader != null)
                Reader.Close();
            Reader = null;
            if (Connection != null)
                Connection.Close();
        }

        public App.Sessions.QueryState OpenTable(string strTabName)
        {
            // Creates the table from Fields when it does not exist yet.
            SetTable(strTabName);
            Open();
            if (Fields != null && Fields.Length > 0)
                ExecuteNonQuery(GetSchema());
            return SelectAll();
        }

        public App.Sessions.QueryState First()
        {
            return Move(0);
        }

        public App.Sessions.QueryState Next()
        {
            return Move(current + 1);
        }

        public App.Sessions.QueryState Previous()
        {
            return Move(current - 1);
        }

        public void Open()
        {
            if (Connection == null)
                Connection = new System.Data.SQLite.SQLiteConnection(GetConnectionString());
            if (Connection.State != ConnectionState.Open)
                Connection.Open();
        }

        public System.Data.Common.DbConnection CreateConnection(string dbFullName, bool bEF6)
        {
            // With bEF6 the connection comes from the provider factory, as Entity Framework 6 takes it.
            dbFile = dbFullName;
            Connection = bEF6 ? System.Data.SQLite.SQLiteFactory.Instance.CreateConnection() : new System.Data.SQLite.SQLiteConnection();
            Connection.ConnectionString = GetConnectionString();
            return Connection;
        }

        public virtual string GetConnectionString()
        {
            return dbFile == null ? null : new System.Data.SQLite.SQLiteConnectionStringBuilder { DataSource = dbFile }.ConnectionString;
        }

        public string DataSource
        {
            get
            {
                return Connection == null ? null : Connection.DataSource;
            }
        }

        public virtual string GetFieldName(int nFieldIndex)
        {
            return Fields[nFieldIndex].Name;
        }

        public string GetFieldValue(int nFieldIndex)
        {
            int nColumn = Fields == null ? nFieldIndex : Array.FindIndex(columns, c => string.Equals(c, Fields[nFieldIndex].Name, StringComparison.OrdinalIgnoreCase));
            return Values == null || nColumn < 0 || nColumn >= Values.Length ? null : Values[nColumn];
        }

        public void BuildCommand(ref App.Sessions.SqlStatement stuSqlString, int nFieldCount, params int[] values)
        {
            stuSqlString.Flags = new bool[nFieldCount];
            List<string> names = new List<string>();
            for (int i = 0; i < nFieldCount; i++)
                if (values.Length == 0 || Array.IndexOf(values, i) >= 0)
                {
                    UpdateField(i, ref stuSqlString);
                    names.Add(Fields[i].Name);
                }
            stuSqlString.Columns = names.Count == 0 ? "*" : string.Join(", ", names);
            BuildCommand(ref stuSqlString);
        }

        protected virtual App.Sessions.QueryState BuildResult(bool bInitialize, string strSqlCmd, bool[] pFieldSelectedIndex)
        {
            if (bInitialize)
                ClearRows();
            try
            {
                using (System.Data.Common.DbCommand cmd = Command(strSqlCmd))
                using (Reader = cmd.ExecuteReader())
                {
                    columns = new string[Reader.FieldCount];
                    for (int i = 0; i < columns.Length; i++)
                        columns[i] = Reader.GetName(i);
                    while (Reader.Read())
                    {
                        string[] row = new string[columns.Length];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = ToText(Reader.GetValue(i));
                        rows.Add(row);
                    }
                }
                Reader = null;
                if (current < 0 && rows.Count > 0)
                    Move(0);
                return new QueryState(true, rows.Count, null);
            }
            catch (Exception e) when (e is System.Data.Common.DbException || e is FormatException)
            {
                Reader = null;
                ReportError("BuildResult", e.Message);
                return new QueryState(false, 0, e.Message);
            }
        }

        /// <summary>
        /// Takes the record to serialize as an argument and is not virtual, unlike the
        /// Serialize(bool) overload below.
        /// </summary>
        public string Serialize(App.Sessions.DbRecord rs, bool bRetrieve)
        {
            // One line of tab-separated values (escaped as DbRecord.Escape does); with bRetrieve and a
            // table, one line per row it holds.
            DataTable table = rs as DataTable;
            if (bRetrieve && table != null)
                return string.Join("\n", table.rows.ConvertAll(r => string.Join("\t", Array.ConvertAll(r, DbRecord.Escape))));
            return rs.Values == null ? null : string.Join("\t", Array.ConvertAll(rs.Values, DbRecord.Escape));
        }

        public virtual string Serialize(bool bRetrieve)
        {
            return Serialize(this, bRetrieve);
        }

        public virtual string SerializeHeader(bool bRetrieve)
        {
            // The column names of the result held, or, without bRetrieve, of Fields.
            return string.Join("\t", bRetrieve ? columns : Array.ConvertAll(Fields, f => f.Name));
        }

        public virtual string SerializeFooter(bool bRetrieve)
        {
            // The number of rows held, or, without bRetrieve, in the table.
            return (bRetrieve ? rows.Count : GetRecordCount()).ToString();
        }

        public virtual App.Sessions.QueryState LoadRecord(int nMainId)
        {
            QueryState state = Select(GetKeyName() + " = " + Param(nMainId));
            return state.Success && state.Count == 0 ? new QueryState(false, 0, "No record " + nMainId) : state;
        }

        /// <summary>
        /// Stores a line Serialize wrote as the record of main id nMainId (its key field), with
        /// the values in the order of Fields.
        /// </summary>
        public virtual void SaveRecord(int nMainId, string strRecord)
        {
            List<object> values = new List<object>(Array.ConvertAll(strRecord.Split('\t'), DbRecord.Unescape));
            values[0] = nMainId;
            string[] names = new string[Math.Min(values.Count, Fields.Length)];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = Fields[i].Name;
                // Serialize writes null as empty and a BLOB as base64.
                string strValue = values[i] as string;
                if (strValue == "")
                    values[i] = null;
                else if (strValue != null && string.Equals(Fields[i].Type, "BLOB", StringComparison.OrdinalIgnoreCase))
                    values[i] = Convert.FromBase64String(strValue);
            }
            ExecuteNonQuery("INSERT OR REPLACE INTO " + TableName + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", Array.ConvertAll(names, n => Param(values[Array.IndexOf(names, n)]))) + ")");
        }

        public string[] GetRecordValues(int nIndex)
        {
            return nIndex >= 0 && nIndex < rows.Count ? (string[])rows[nIndex].Clone() : null;
        }

        public string GetColumnValue(int nIndex)
        {
            // By the column's place in the result, where GetFieldValue goes by Fields.
            return Values == null || nIndex < 0 || nIndex >= Values.Length ? null : Values[nIndex];
        }

        #endregion

        #region rows

        private QueryState Move(int nRow)
        {
            if (nRow < 0 || nRow >= rows.Count)
                return new QueryState(false, rows.Count, "No row " + nRow);
            current = nRow;
            Values = rows[nRow];
            return new QueryState(true, rows.Count, null);
        }

        /// <summary>
        /// Clears the held result only, keeping Filter and SortExpression.
        /// </summary>
        private void ClearRows()
        {
            rows.Clear();
            current = -1;
            Values = null;
        }

        private string Param(object value)
        {
            parameters.Add(value);
            return "@p" + (parameters.Count - 1);
        }

        /// <summary>
        /// A command on the open connection, binding (and using up) the values Param took.
        /// </summary>
        private System.Data.Common.DbCommand Command(string strSqlCmd)
        {
            Open();
            System.Data.Common.DbCommand cmd = Connection.CreateCommand();
            cmd.CommandText = strSqlCmd;
            for (int i = 0; i < parameters.Count; i++)
            {
                System.Data.Common.DbParameter param = cmd.CreateParameter();
                param.ParameterName = "@p" + i;
                param.Value = parameters[i] ?? DBNull.Value;
                cmd.Parameters.Add(param);
            }
            parameters.Clear();
            return cmd;
        }

        private static string ToText(object value)
        {
            if (value == null || value is DBNull)
                return null;
            if (value is byte[])
                return Convert.ToBase64String((byte[])value);
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFFK", System.Globalization.CultureInfo.InvariantCulture);
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The properties a derived record declares, which hold its values.
        /// </summary>
        private System.Reflection.PropertyInfo[] RecordProperties()
        {
            return Array.FindAll(GetType().GetProperties(), p => p.CanWrite && p.DeclaringType.IsSubclassOf(typeof(DataTable)));
        }

        /// <summary>
        /// Refresh: copies the current row into the properties named like its columns.
        /// </summary>
        protected void RefreshValues()
        {
            foreach (System.Reflection.PropertyInfo p in RecordProperties())
            {
                int nColumn = Array.FindIndex(columns, c => string.Equals(c, p.Name, StringComparison.OrdinalIgnoreCase));
                if (nColumn < 0 || Values == null)
                    continue;
                string strValue = Values[nColumn];
                Type type = p.PropertyType;
                p.SetValue(this, strValue == null ? (type.IsValueType ? Activator.CreateInstance(type) : null)
                    : type == typeof(byte[]) ? Convert.FromBase64String(strValue)
                    : type == typeof(DateTime) ? DateTime.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind)
                    : Convert.ChangeType(strValue, type, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Reset: sets the record's properties back to their defaults and drops the current row.
        /// </summary>
        protected void ResetValues()
        {
            foreach (System.Reflection.PropertyInfo p in RecordProperties())
                p.SetValue(this, p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null);
            Values = null;
            current = -1;
        }

        /// <summary>
        /// Validate: every field of the table that the record has a property for must hold a
        /// value (not null, not DateTime.MinValue); the first that does not is reported and thrown.
        /// </summary>
        protected void ValidateValues()
        {
            foreach (System.Reflection.PropertyInfo p in RecordProperties())
            {
                object value = p.GetValue(this);
                if (Fields != null && Array.Exists(Fields, f => string.Equals(f.Name, p.Name, StringComparison.OrdinalIgnoreCase))
                    && (value == null || value.Equals(DateTime.MinValue)))
                {
                    ReportError("Validate", p.Name + " has no value");
                    throw new InvalidOperationException(p.Name + " has no value");
                }
            }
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
                Name = strName;
                Description = description;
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
