/*
 * Tests for the entity classes that read and write through ActionBase, each run against its own
 * SQLite file. The constructor points the static ActionBase.Setting at a new temporary file, and
 * Dispose puts back the setting found before and deletes the file; xUnit makes a new instance per
 * test, so no test sees another's rows. Sql checks results over a separate connection of its own
 * and creates the tables the entity classes are not expected to make themselves.
 */
using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using DataService;
using EntityLibrary;
using Xunit;

namespace Tests
{
	public class DataServiceTests : IDisposable
	{
		/// <summary>
		/// A GUID in the name keeps the files of separate runs and tests apart.
		/// </summary>
		readonly string file = Path.Combine(Path.GetTempPath(), "h8-entities-" + Guid.NewGuid().ToString("N") + ".db");
		/// <summary>
		/// Field initializers run before the constructor body replaces the setting, so this holds
		/// the earlier value for Dispose to restore.
		/// </summary>
		readonly ConnectionStringSettings saved = ActionBase.Setting;

		public DataServiceTests()
		{
			// The third argument names the SQLite factory type as the provider.
			ActionBase.Setting = new ConnectionStringSettings("EntityLibrary", "Data Source=" + file, "System.Data.SQLite.SQLiteFactory, System.Data.SQLite");
		}

		public void Dispose()
		{
			ActionBase.Setting = saved;
			File.Delete(file);
		}

		/// <summary>
		/// Returns the first column of the first row, or null when there is none; each call opens
		/// and closes its own connection.
		/// </summary>
		object Sql(string strSql)
		{
			using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
			{
				conn.Open();
				return new SQLiteCommand(strSql, conn).ExecuteScalar();
			}
		}

		[Fact]
		public void LogRecordWritesAValidRow()
		{
			LogRecord log = new LogRecord();
			// No table is created here, so Initialize is expected to make LogRecord.
			log.Initialize();
			log.WriteEntry(1, 2, 3, 4, 5, "it's done", "test");
			Assert.Equal(5, log.Flags);
			// One query joins three columns: the apostrophe in the message must survive as stored,
			// and the third WriteEntry argument ends up in Sequence, while Flags takes the fifth.
			Assert.Equal("it's done|test|3", Sql("SELECT Message || '|' || Source || '|' || Sequence FROM LogRecord"));
			// An empty message or a negative first argument is expected to throw, and the count of
			// 1 below shows that neither call wrote a row.
			Assert.Throws<ArgumentException>(() => log.WriteEntry(1, 2, 3, 4, 5, "", "test"));
			Assert.Throws<ArgumentException>(() => log.WriteEntry(-1, 2, 3, 4, 5, "x", "test"));
			Assert.Equal(1L, Sql("SELECT COUNT(*) FROM LogRecord"));
			log.Reset();
			Assert.Null(log.Message);
			Assert.Equal(0, log.Level);
		}

		[Fact]
		public void QueriesFillTheirChildLists()
		{
			QueryRecord query = new QueryRecord();
			query.Initialize();
			Sql("INSERT INTO QueryRecord (IsActive, Filter) VALUES (1, 'a'), (0, 'b'), (1, 'c')");
			// With 1 bound to @p0, rows a and c match, and b, being inactive, is left out.
			query.Query("IsActive = @p0", 0, 1);
			Assert.Equal(new[] { "a", "c" }, query.Children.Select(c => c.Filter));
			Assert.True(query.Children[0].IsActive);

			Sql("CREATE TABLE DataServerSettings (DataSvrPort NUMERIC, DataLabelText TEXT); INSERT INTO DataServerSettings VALUES (80, 'web'), (25, 'mail')");
			DataServerSettings settings = new DataServerSettings();
			// Only port 80 is above 50 and no label is 'x', so one row, web, remains.
			settings.ExecuteQuery("DataSvrPort > @p0 OR DataLabelText = 'x'", 0, 50);
			Assert.Equal("web", settings.RelatedSettings.Single().DataLabelText);
		}

		[Fact]
		public void StartKeepsTheConnectionUntilStop()
		{
			Sql("CREATE TABLE DataServerSettings (DataSvrPort NUMERIC)");
			DataServerSettings settings = new DataServerSettings();
			// Start is expected to open a connection and keep it: after Setting is pointed at a
			// missing file and provider, the query still runs on the old table, which is empty
			// here; after Stop it has to use the broken setting and fails.
			settings.Start();
			ActionBase.Setting = new ConnectionStringSettings("EntityLibrary", "Data Source=" + file + ".none", "No.Such.Provider");
			settings.ExecuteQuery(null, 0);
			Assert.Empty(settings.RelatedSettings);
			settings.Stop();
			Assert.ThrowsAny<Exception>(() => settings.ExecuteQuery(null, 0));
		}

		[Fact]
		public void CommitWritesAndResetClears()
		{
			// The table is built with one untyped column per property name, which SQLite accepts.
			var columns = typeof(DataExportSettings).GetProperties().Select(p => p.Name);
			Sql("CREATE TABLE DataExportSettings (" + string.Join(", ", columns) + ")");
			DataExportSettings export = new DataExportSettings { DataTitle = "t", DataBatchSize = 7 };
			export.Commit();
			// DataTitle t and DataBatchSize 7 are joined into t7.
			Assert.Equal("t7", Sql("SELECT DataTitle || DataBatchSize FROM DataExportSettings"));
			export.Reset();
			Assert.Null(export.DataTitle);
			Assert.Equal(0, export.DataBatchSize);
		}

		[Fact]
		public void OrderAttachesToAnExportOnce()
		{
			DataExportSettings export = new DataExportSettings();
			OrderRecord order = new OrderRecord { OrderId = "A1" };
			order.Attach(export);
			// The second Attach of the same order is expected to add nothing.
			order.Attach(export);
			Assert.Same(order, export.Orders.Single());
		}

		[Fact]
		public void MailAccountSettingsKeepAndSerializeMailboxes()
		{
			MailAccountSettings mail = new MailAccountSettings();
			Assert.False(mail.IsEnabled());
			// Configure's arguments after the first map in order to the properties compared below;
			// the first, true, is expected to turn IsEnabled true.
			mail.Configure(true, 2, true, 995, 465, "a@b.c", "pw", "pop.b.c", "smtp.b.c");
			Assert.True(mail.IsEnabled());
			Assert.Equal(new object[] { 2, true, 995, 465, "a@b.c", "pw", "pop.b.c", "smtp.b.c" },
				new object[] { mail.MailboxType, mail.UseSsl, mail.Pop3Port, mail.SmtpPort, mail.Email, mail.Password, mail.Pop3Host, mail.SmtpHost });
			mail.Note = "n";
			Assert.Equal("n", mail.Note);

			mail.Accounts.Load("1,2,a@b.c;0,3,x,y@b.c");
			Assert.Equal(2, mail.Accounts.Entries.Count);
			Assert.Equal("x,y@b.c", mail.Accounts.FindByType(3).Email);
			Assert.Null(mail.Accounts.FindByType(9));
			Assert.Equal("1,2,a@b.c;0,3,x,y@b.c", mail.Accounts.Export());
			Assert.Equal("a@b.c (type 2, enabled)\nx,y@b.c (type 3, disabled)", mail.Accounts.Describe());
			MailAccountSettings.MailAccountEntry entry = new MailAccountSettings.MailAccountEntry();
			// Serialize followed by Load into a blank entry is expected to round-trip.
			entry.Load(new MailAccountSettings.MailAccountEntry(1, 4, "q@r.s").Serialize());
			Assert.Equal("1,4,q@r.s", entry.Serialize());
		}

		[Fact]
		public void MailEnvelopeHoldsItsMessage()
		{
			MailEnvelope mail = MailEnvelope.Create("Hello", "Subject", "from@a", "to@b", "-- me");
			Assert.Equal(new[] { "Subject", "from@a", "to@b", "Hello", "-- me" }, new[] { mail.Header.Subject, mail.Sender, mail.Recipient, mail.Body, mail.Signature });
			Assert.True(mail.IsEnabled());
			mail.Append("Answer");
			// Append joins with CRLF; Offset 7 is the length of Hello plus CRLF (5 + 2), and
			// Length 13 adds the 6 characters of Answer.
			Assert.Equal("Hello\r\nAnswer", mail.Body);
			Assert.Equal(7, mail.Offset);
			Assert.Equal(13, mail.Length);
			string strText = " a\r\nBcc: x\t";
			mail.Sanitize(ref strText);
			// The outer blanks are trimmed and the CRLF becomes one space, so Bcc: no longer
			// starts a line.
			Assert.Equal("a Bcc: x", strText);
			mail.Token = "t";
			// Reset clears Body and Token, and IsEnabled turns false again.
			mail.Reset();
			Assert.Null(mail.Body);
			Assert.Null(mail.Token);
			Assert.False(mail.IsEnabled());
		}

		[Fact]
		public void SettingStoreAndFeatureOptionsKeepWhatIsSet()
		{
			SettingStore store = new SettingStore();
			Assert.False(store.IsEnabled());
			store.Key = "k";
			store.DisplayName = "d";
			store.SetValue(2, "two");
			Assert.True(store.IsEnabled());
			Assert.Equal("two", store.GetValue(2));
			// An index never set (1) and one beyond any set index (5) both read as null.
			Assert.Null(store.GetValue(1));
			Assert.Null(store.GetValue(5));
			Assert.Equal("d", store.DisplayName);

			FeatureOptions options = new FeatureOptions { RetryCount = 3, BufferSize = 4096 };
			// RetryCount and BufferSize alone leave IsEnabled false; setting DisplayName makes it
			// true.
			Assert.False(options.IsEnabled());
			options.DisplayName = "Sync";
			Assert.True(options.IsEnabled());
			Assert.Equal(3, options.RetryCount);
			Assert.Equal(4096, options.BufferSize);
		}
	}
}
