/*
 * The small data-access base of the DataService entities. An entity names its table's columns as
 * its public properties, and its table is named after its class. The database is reached through
 * the ADO.NET connection that the connection-string setting "EntityLibrary" names; its provider
 * is a registered invariant name or the type name of a DbProviderFactory. New SQL takes its values
 * as parameters @p0, @p1, ...
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Reflection;

namespace EntityLibrary
{
    public class ActionBase
    {
        /// <summary>
        /// Read from the application's connectionStrings unless a caller sets it.
        /// </summary>
        public static ConnectionStringSettings Setting = ConfigurationManager.ConnectionStrings["EntityLibrary"];

        /// <summary>
        /// Kept open between Open and Close; without it each statement opens its own.
        /// </summary>
        private DbConnection connection;

        /// <summary>
        /// The column properties: public, readable and writable, of a simple type.
        /// </summary>
        private PropertyInfo[] Columns()
        {
            return Array.FindAll(GetType().GetProperties(), p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(byte[])));
        }

        private static DbConnection Connect()
        {
            Type type = Type.GetType(Setting.ProviderName);
            DbProviderFactory factory = type != null ? (DbProviderFactory)type.GetField("Instance").GetValue(null) : DbProviderFactories.GetFactory(Setting.ProviderName);
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = Setting.ConnectionString;
            conn.Open();
            return conn;
        }

        private T Run<T>(string strSql, object[] args, Func<DbCommand, T> action)
        {
            DbConnection conn = connection ?? Connect();
            try
            {
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strSql;
                    for (int i = 0; i < args.Length; i++)
                    {
                        DbParameter param = cmd.CreateParameter();
                        param.ParameterName = "@p" + i;
                        param.Value = args[i] ?? DBNull.Value;
                        cmd.Parameters.Add(param);
                    }
                    return action(cmd);
                }
            }
            finally
            {
                if (conn != connection)
                    conn.Close();
            }
        }

        protected void Open()
        {
            if (connection == null)
                connection = Connect();
        }

        protected void Close()
        {
            if (connection != null)
                connection.Close();
            connection = null;
        }

        /// <summary>
        /// Creates the entity's table, one column per property, unless it exists.
        /// </summary>
        protected void CreateTable()
        {
            Run("CREATE TABLE IF NOT EXISTS " + GetType().Name + " (" + String.Join(", ", Array.ConvertAll(Columns(), p => p.Name + " "
                + (p.PropertyType == typeof(string) ? "TEXT" : p.PropertyType == typeof(DateTime) ? "DATETIME" : p.PropertyType == typeof(byte[]) ? "BLOB" : "NUMERIC"))) + ")", new object[0], cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// Sets every column property back to its type's default.
        /// </summary>
        protected void ClearColumns()
        {
            foreach (PropertyInfo p in Columns())
                p.SetValue(this, p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null);
        }

        /// <summary>
        /// Writes the column properties as a new row.
        /// </summary>
        protected int Insert()
        {
            PropertyInfo[] cols = Columns();
            return Run("INSERT INTO " + GetType().Name + " (" + String.Join(", ", Array.ConvertAll(cols, p => p.Name)) + ") VALUES ("
                + String.Join(", ", Array.ConvertAll(cols, p => "@p" + Array.IndexOf(cols, p))) + ")", Array.ConvertAll(cols, p => p.GetValue(this)), cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// The rows of the entity's table that strWhereClause (as given, without WHERE; all rows
        /// when empty) picks, with values as its parameters @p0, @p1, ...
        /// </summary>
        protected List<T> Select<T>(string strWhereClause, int[] values) where T : ActionBase, new()
        {
            string strSql = "SELECT * FROM " + typeof(T).Name + (String.IsNullOrEmpty(strWhereClause) ? "" : " WHERE " + strWhereClause);
            return Run(strSql, Array.ConvertAll(values ?? new int[0], v => (object)v), cmd =>
            {
                List<T> rows = new List<T>();
                using (DbDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        T row = new T();
                        PropertyInfo[] cols = row.Columns();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            PropertyInfo p = Array.Find(cols, c => String.Equals(c.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                            if (p != null && !reader.IsDBNull(i))
                                p.SetValue(row, Convert.ChangeType(reader.GetValue(i), p.PropertyType));
                        }
                        rows.Add(row);
                    }
                return rows;
            });
        }
    }
}
