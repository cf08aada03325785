/*
 * Exercises the record layer against a throwaway SQLite file: the constructor creates a
 * three-column people table and fills it with three rows, and Dispose deletes the file. Tests
 * drive a Person record subclass and plain DataTable instances through connecting, schema text,
 * row navigation, raw SQL, tab-separated serialization, value refresh and validation. They then
 * cover dataset conversion with masked passwords, line-by-line import and the export enums' name
 * arrays. Tests change the shared table's filter, name or rows freely, relying on xUnit
 * constructing a new instance, and so a new file, for each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using App.Records;
using App.Sessions;
using Xunit;

namespace Tests
{
	public class RecordsTests : IDisposable
	{
		/// <summary>A record class as the program's records are made: a TableBase with column properties.</summary>
		class Person : App.Records.Record
		{
			public int Id { get; set; }
			public string Name { get; set; }
			public DateTime Born { get; set; }
			/// <summary>
			/// Passes one flag per field; flags {true,false,false} with value {2} yield one row
			/// (Bob), while {false,true,false} without values yield all three.
			/// </summary>
			public QueryState WhereFlags(bool[] flags, int[] values = null) { return Where(flags, values); }
			/// <summary>
			/// Runs Select on a caller-supplied connection; the test then expects Connection to be
			/// that very object.
			/// </summary>
			public QueryState SelectOn(System.Data.SQLite.SQLiteConnection conn) { return Select(conn, null, null, 1); }
		}

		/// <summary>
		/// The GUID makes every instance, and so every test, use its own database file.
		/// </summary>
		readonly string file = Path.Combine(Path.GetTempPath(), "h8-records-" + Guid.NewGuid().ToString("N") + ".db");
		readonly Person table = new Person();

		public RecordsTests()
		{
			table.CreateConnection(file, false);
			table.Fields = new DataTable.FieldDef[3];
			table.Fields[0].Create("Id", "id");
			table.Fields[1].Create("Name", "name");
			table.Fields[2].Create("Born", "born");
			// Only Id and Born get types, so GetSchema yields "Id INTEGER PRIMARY KEY, Name, Born
			// DATETIME", with the first field as key and Name left untyped.
			table.Fields[0].Type = "INTEGER";
			table.Fields[2].Type = "DATETIME";
			Assert.True(table.OpenTable("people").Success);
			// Each line is key, name and birth date joined by tabs; the key passed separately is
			// the first character, which works because every key here is one digit.
			foreach (string strLine in new[] { "1\tAnn\t2001-02-03T00:00:00", "2\tBob\t1999-01-01T00:00:00", "3\tCid\t2010-05-05T00:00:00" })
				table.SaveRecord(int.Parse(strLine.Substring(0, 1)), strLine);
		}

		public void Dispose()
		{
			// Closed before deletion so the connection no longer holds the file.
			table.Close();
			File.Delete(file);
		}

		[Fact]
		public void ConnectsToAnSQLiteFile()
		{
			DataTable t = new DataTable();
			Assert.False(t.IsOpen());
			t.CreateConnection(file, true);
			Assert.Contains(file, t.GetConnectionString());
			t.Open();
			Assert.True(t.IsOpen());
			Assert.Equal(Path.GetFileNameWithoutExtension(file), t.DataSource);
			// IsValid stays false until both a table name and field definitions are set, as the
			// next two lines show.
			Assert.False(t.IsValid());
			t.SetTable("people");
			t.Fields = table.Fields;
			Assert.True(t.IsValid());
			t.Close();
			Assert.False(t.IsOpen());
		}

		[Fact]
		public void DescribesTheTable()
		{
			Assert.Equal("Name", table.GetFieldName(1));
			Assert.Equal("name", table.Fields[1].Description);
			Assert.Equal("Id", table.GetKeyName());
			Assert.Equal("CREATE TABLE IF NOT EXISTS people (Id INTEGER PRIMARY KEY, Name, Born DATETIME)", table.GetSchema());
			Assert.Equal(3, table.GetRecordCount());
			// The filter narrows the count from 3 to 2, and a missing table gives -1 rather than
			// an exception.
			table.Filter = "Id > 1";
			Assert.Equal(2, table.GetRecordCount());
			table.SetTable("nowhere");
			Assert.Equal(-1, table.GetRecordCount());
		}

		[Fact]
		public void QueriesAndMovesThroughRows()
		{
			// Selects all three rows and positions on the first.
			QueryState state = table.Select(null, 1);
			Assert.True(state.Success);
			Assert.Equal(3, state.Count);
			Assert.Equal("Ann", table.GetFieldValue(1));
			Assert.Null(table.GetFieldValue(0));
			Assert.True(table.Next().Success);
			// GetColumnValue(0) gives the name while GetFieldValue(0) was null, so the two index
			// schemes differ.
			Assert.Equal("Bob", table.GetColumnValue(0));
			Assert.True(table.Previous().Success);
			// Previous fails once the cursor is already on the first row.
			Assert.False(table.Previous().Success);
			Assert.True(table.SelectLast().Success);
			Assert.Equal("Cid", table.GetFieldValue(1));
			// Values come back as strings, with the stored "T" date form read out as "yyyy-MM-dd
			// HH:mm:ss".
			Assert.Equal(new[] { "2", "Bob", "1999-01-01 00:00:00" }, table.GetRecordValues(1));
			Assert.Equal("Bob", Name(table.FindByName("Bob")));
			// A name containing quotes and an OR clause matches no row instead of all three.
			Assert.Equal(0, table.FindByName("x' OR '1'='1").Count);
			// "2,3" bounds the key range inclusively, giving two rows.
			Assert.Equal(2, table.FilterBetween("Id", "2,3").Count);
			Assert.Equal("Cid", Name(table.SelectFirst("Born > '2005-01-01'")));
			Assert.Equal(1, table.Search("ob").Count);
			Assert.Equal("Cid", Name(table.OrderBy("Name DESC")));
			Assert.Equal(2, table.GroupBy("Id > 1").Count);
			Assert.Equal(2, table.Where("Id < 3").Count);
			// After Clear, First has no row to move to.
			table.Clear();
			Assert.False(table.First().Success);
		}

		[Fact]
		public void DerivedTablesSelectByFlagsAndOnTheirConnection()
		{
			Assert.Equal(1, table.WhereFlags(new[] { true, false, false }, new[] { 2 }).Count);
			Assert.Equal("Bob", table.GetFieldValue(1));
			Assert.Equal(3, table.WhereFlags(new[] { false, true, false }).Count);
			// A second, independent connection to the same file.
			using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
			{
				Person other = new Person { TableName = "people", Fields = table.Fields };
				Assert.Equal(3, other.SelectOn(conn).Count);
				Assert.Same(conn, other.Connection);
				// This select returns only the name column of the first row.
				Assert.Equal(new[] { "Ann" }, other.GetRecordValues(0));
			}
		}

		/// <summary>
		/// Checks the query succeeded, reporting its message otherwise, then rewinds to the first
		/// row and returns that row's name.
		/// </summary>
		string Name(QueryState state)
		{
			Assert.True(state.Success, state.Message);
			table.First();
			return table.GetFieldValue(1);
		}

		[Fact]
		public void RunsSql()
		{
			// ExecuteScalar returns the value as a string; ExecuteNonQuery and RunCommand report
			// affected rows.
			Assert.Equal("3", table.ExecuteScalar("SELECT MAX(Id) FROM people"));
			Assert.Equal(1, table.ExecuteNonQuery("UPDATE people SET Name = 'Al' WHERE Id = 1"));
			Assert.Equal(2, table.RunCommand("DELETE FROM people WHERE Id > 1").Count);
			// A failing command reports through Success and a Message naming the table instead of
			// throwing.
			QueryState bad = table.RunCommand("DELETE FROM nowhere");
			Assert.False(bad.Success);
			Assert.Contains("nowhere", bad.Message);
			Assert.Equal(1, table.ExecuteSql("SELECT * FROM people").Count);
			Assert.Equal(2, table.Fetch("SELECT * FROM people").Count);
			object obj = null;
			Assert.True(table.Fetch("SELECT Name FROM people", ref obj));
			Assert.Equal("Al", obj);
			// Fetch into an object returns false when the query finds no row.
			Assert.False(table.Fetch("SELECT Name FROM people WHERE Id = 9", ref obj));
			System.Data.Common.DbDataReader reader = null;
			Assert.True(table.Fetch("SELECT Name FROM people", ref reader).Success);
			Assert.True(reader.Read());
			// The caller owns the returned reader and must close it.
			reader.Close();
		}

		[Fact]
		public void LoadsSavesAndSerializesRecords()
		{
			Assert.True(table.LoadRecord(2).Success);
			// Loading by a key that is not stored fails.
			Assert.False(table.LoadRecord(7).Success);
			table.LoadRecord(2);
			string strLine = table.Serialize(false);
			Assert.Equal("2\tBob\t1999-01-01 00:00:00", strLine);
			// The line carries a backslash and a t; loading turns it into a real tab, and
			// Serialize(true) writes it back escaped.
			table.SaveRecord(7, strLine.Replace("Bob", "B\\tb"));
			Assert.True(table.LoadRecord(7).Success);
			Assert.Equal("B\tb", table.GetFieldValue(1));
			Assert.Equal("7\tB\\tb\t1999-01-01 00:00:00", table.Serialize(true));
			Assert.Equal("Id\tName\tBorn", table.SerializeHeader(false));
			Assert.Equal("1", table.SerializeFooter(true));
			// After key 7 joins keys 1 to 3, the false footer gives "4", matching the four stored
			// rows.
			Assert.Equal("4", table.SerializeFooter(false));
			table.SaveRecord(8, "8\tDee\t");
			Assert.True(table.LoadRecord(8).Success);
			// An empty trailing field loads as null.
			Assert.Null(table.GetFieldValue(2));
			// A second table in the same file with a BLOB column; its serialized text comes back
			// exactly as saved.
			DataTable blobs = new DataTable { Fields = new DataTable.FieldDef[2] };
			blobs.Fields[0].Create("Id", "id");
			blobs.Fields[1].Create("Data", "data");
			blobs.Fields[1].Type = "BLOB";
			blobs.CreateConnection(file, false);
			Assert.True(blobs.OpenTable("blobs").Success);
			blobs.SaveRecord(1, "1\tAAH/");
			Assert.True(blobs.LoadRecord(1).Success);
			Assert.Equal("1\tAAH/", blobs.Serialize(false));
			blobs.Close();
		}

		[Fact]
		public void RecordClassesRefreshResetAndValidateTheirValues()
		{
			table.LoadRecord(1);
			// Refresh copies the loaded values into the typed properties, parsing the date.
			table.Refresh();
			Assert.Equal(1, table.Id);
			Assert.Equal("Ann", table.Name);
			Assert.Equal(new DateTime(2001, 2, 3), table.Born);
			// Reset zeroes the properties and drops Values.
			table.Reset();
			Assert.Equal(0, table.Id);
			Assert.Null(table.Name);
			Assert.Null(table.Values);
			SignoffSection signoff = new SignoffSection { Fields = new DataTable.FieldDef[1] };
			signoff.Fields[0].Create("Signer", "");
			// Validate throws until Signer is set.
			Assert.Throws<InvalidOperationException>(() => signoff.Validate());
			signoff.Signer = "Ann";
			signoff.Validate();
		}

		[Fact]
		public void ToDataSetMasksPasswords()
		{
			var records = new List<DbRecord> { new DbRecord { Values = new[] { "u1", "secret" } }, new DbRecord { Values = new[] { "u2", null } } };
			// The dictionary maps value positions to column names; non-null Password values are
			// replaced by the mask, while null becomes DBNull.
			var set = new DataTable().ToDataSet(records, new Dictionary<int, string> { { 0, "User" }, { 1, "Password" } }, "***");
			System.Data.DataTable t = set.Tables[0];
			Assert.Equal(2, t.Rows.Count);
			Assert.Equal("u1", t.Rows[0]["User"]);
			Assert.Equal("***", t.Rows[0]["Password"]);
			Assert.Equal(DBNull.Value, t.Rows[1]["Password"]);
		}

		[Fact]
		public void ImportsOneRecordALine()
		{
			string strFile = Path.GetTempFileName();
			// The blank line is skipped, giving two records; empty or missing fields become
			// MinValue or null.
			File.WriteAllLines(strFile, new[] { "1\t5\t2\t90\tAnn\ta@b.c\t2024-01-31\t\tMain 1\tHigh St\tnote", "", "0\t\t\t\tBob" });
			List<ImportRecord> records = new RecordFileReader(strFile).Records;
			File.Delete(strFile);
			Assert.Equal(2, records.Count);
			Assert.True(records[0].IsActive);
			Assert.Equal(5, records[0].Quantity);
			Assert.Equal(90, records[0].Score);
			Assert.Equal("a@b.c", records[0].Email);
			Assert.Equal(new DateTime(2024, 1, 31), records[0].DueDate);
			Assert.Equal(DateTime.MinValue, records[0].ClosedDate);
			Assert.Equal("note", records[0].Notes);
			Assert.False(records[1].IsActive);
			Assert.Equal("Bob", records[1].Name);
			Assert.Null(records[1].Street);
		}

		[Fact]
		public void ExportSettingsNameEveryEnumValue()
		{
			foreach (ExportSettings.ExportStatus s in Enum.GetValues(typeof(ExportSettings.ExportStatus)))
				Assert.Equal(s.ToString(), ExportSettings.StatusNames[(int)s]);
			foreach (ExportSettings.ExportFormat f in Enum.GetValues(typeof(ExportSettings.ExportFormat)))
				Assert.Equal(f.ToString(), ExportSettings.FormatNames[(int)f]);
		}
	}
}
