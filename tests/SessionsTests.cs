/*
 * Covers session-side helpers: a LogBook whose text form round-trips, a tab-split log item and its
 * collector, and the static SummaryLog with its Pending and Archived lists and Locked switch. It
 * also checks session context values, one-based bit helpers, the product catalogue's lists and
 * lookups, modal error dialogs answered by a timer, and a DebugLog that writes only between Start
 * and Close. SummaryLog, ErrorReporter, DebugLog, global.Language and Catalog.Products hold static
 * state, so tests clear it first or restore it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Sessions;
using Core.Utilities;
using Xunit;
using Catalog = App.Sessions.ProductCatalog;

namespace Tests
{
	public class SessionsTests
	{
		[Fact]
		public void LogBookWritesAndReadsBackItsLines()
		{
			LogBook book = new LogBook();
			// Tab, newline and backslash in the text must survive the round trip, so ToLogString
			// has to escape them.
			book.Append(7, new DateTime(2024, 5, 6, 7, 8, 9), "Ann\tsaid\nhi \\o/");
			book.Records[0].Detail = "d";
			// A minimum date and null text must still load.
			book.Append(8, DateTime.MinValue, null);
			LogBook copy = new LogBook();
			copy.Load(book.ToLogString());
			Assert.Equal(2, copy.Records.Count);
			Assert.Equal(7, copy.Records[0].Id);
			Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), copy.Records[0].CreatedAt);
			Assert.Equal("Ann\tsaid\nhi \\o/", copy.Records[0].Text);
			Assert.Equal("d", copy.Records[0].Detail);
			Assert.Equal(book.ToLogString(), copy.ToLogString());
			// A line with too few fields throws FormatException.
			Assert.Throws<FormatException>(() => copy.Load("7\tno"));
		}

		[Fact]
		public void LogCollectorParsesAndHoldsItems()
		{
			// Six tab-separated fields map in order to the six properties.
			CVdcLogItem item = new CVdcLogItem("3\t2\t41\t2024-01-02T03:04:05\tx = 1;\tat Main");
			Assert.Equal(new object[] { 3, 2, 41, new DateTime(2024, 1, 2, 3, 4, 5), "x = 1;", "at Main" },
				new object[] { item.EntryId, item.Severity, item.ErrorCode, item.Timestamp, item.Message, item.Origin });
			// A line without tabs becomes the whole Message, leaving EntryId at 0.
			CVdcLogItem plain = new CVdcLogItem("just text");
			Assert.Equal("just text", plain.Message);
			Assert.Equal(0, plain.EntryId);

			LogCollector collector = new LogCollector();
			collector.Add("a");
			collector.Add(item);
			Assert.Equal(2, collector.Count);
			List<CVdcLogItem> items = collector.GetItems();
			Assert.Same(item, items[1]);
			// GetItems returns a separate list holding the same items, so clearing it leaves the
			// collector's count at 2.
			items.Clear();
			Assert.Equal(2, collector.Count);
			collector.Flush();
			Assert.Equal(0, collector.Count);
		}

		[Fact]
		public void SummaryLogAddsStoresAndClears()
		{
			// Pending is static, so it is cleared first; Num is the previous Count plus one.
			SummaryLog.Pending.Clear();
			int nCount = SummaryLog.Count;
			SummaryLog.Add("srv", "a", "b", true, null, GradeLevel.None, DebugMode.Debug, "C", "text", new List<string> { "p1", "p2" }, new List<object> { 1 });
			CSumLogItem item = SummaryLog.Pending[0];
			Assert.Equal(new object[] { nCount + 1, "srv", "a", "b", true, null, GradeLevel.None, DebugMode.Debug, "C", "text", "p2", null, 1, null },
				new object[] { item.Num, item.Server, item.From, item.To, item.Status, item.Output, item.Grade, item.Debug, item.Class, item.Content, item.Para2, item.Para3, item.Value1, item.Value2 });
			SummaryLog.Write("Cls", "line");
			// Write without a grade uses Default, which the test pins to 13.
			Assert.Equal(GradeLevel.Default, SummaryLog.Pending[1].Grade);
			Assert.Equal(13, (int)SummaryLog.Pending[1].Grade);
			SummaryLog.Locked = true;
			// While Locked is set, Write adds nothing, so Pending stays at two.
			SummaryLog.Write("recursive");
			SummaryLog.Locked = false;
			Assert.Equal(2, SummaryLog.Pending.Count);
			// Clear moves pending items into Archived.
			SummaryLog.Clear();
			Assert.Empty(SummaryLog.Pending);
			Assert.Contains(item, SummaryLog.Archived);
		}

		[Fact]
		public void SessionContextKeepsItsValues()
		{
			ProfileInfo profile = new ProfileInfo();
			SessionContext context = new SessionContext(profile, "http://localhost/", "ann", "eu");
			Assert.Same(profile, context.Token);
			Assert.Equal(new[] { "http://localhost/", "ann", "eu" }, new[] { context.Endpoint, context.UserName, context.Region });
		}

		[Fact]
		public void BitHelpersShareOneNumbering()
		{
			// Bits are numbered 1 to 32, with bit 1 the lowest, as TestBit(1, 1) shows.
			for (int bit = 1; bit <= 32; bit++)
			{
				Assert.True(BitUtils.TestBit(BitUtils.SetBitValue(0, bit, true), bit));
				Assert.False(BitUtils.TestBit(BitUtils.SetBitValue(-1, bit, false), bit));
			}
			Assert.True(BitUtils.TestBit(1, 1));
			// 5 is binary 101; setting bit 2 gives 111, that is 7.
			Assert.Equal(7, BitUtils.SetBitValue(5, 2, true));
			// SetBit reports whether the value would change: bit 4 is set in 8, so setting it
			// again gives false and clearing it gives true.
			Assert.True(BitUtils.SetBit(0, 4, true));
			Assert.False(BitUtils.SetBit(8, 4, true));
			Assert.True(BitUtils.SetBit(8, 4, false));
			Assert.False(BitUtils.SetBit(0, 4, false));
		}

		[Fact]
		public void CatalogueGivesMenuTextsAndLooksUpItsArgument()
		{
			List<string> names = Catalog.GetNameList();
			Assert.Equal(14, names.Count);
			Assert.Equal(new[] { "Works 2", "Works 1", "exceltk003" }, names.GetRange(0, 3));
			Assert.Equal(13, Catalog.GetTagList().Count);
			Assert.Equal(16, Catalog.GetCategoryList().Count);
			Assert.Equal("Goods", Catalog.GetProcessName(4));
			// GetProcessName follows global.Language, which the finally block resets to English
			// for other tests.
			global.Language = new UiLanguage("vi");
			try
			{
				Assert.Equal("Hàng hóa", Catalog.GetProcessName(4));
			}
			finally
			{
				global.Language = new UiLanguage("en");
			}
			ProductEntry entry = new ProductEntry(ProductKind.Kind53, "C53", "Widget", "A widget");
			// Inserted at the front so lookups find it first, and removed in finally.
			Catalog.Products.Insert(0, entry);
			try
			{
				Assert.Same(entry, Catalog.FindProduct("Widget"));
				Assert.Equal(53, Catalog.ParseCode("C53"));
				// Lookup by name gives the kind's number, 53, or -1 when no product matches.
				Assert.Equal(53, Catalog.ParseId("Widget"));
				Assert.Equal(-1, Catalog.ParseId("Gadget"));
				Assert.Equal(new[] { "Widget", "A widget", "C53" }, new[] { Catalog.GetNameById(53), Catalog.GetDescriptionById(53), Catalog.GetCodeById(53) });
				Assert.Null(Catalog.GetNameById(99));
			}
			finally
			{
				Catalog.Products.Remove(entry);
			}
		}

		/// <summary>Answers the message box that show opens, by its form, once it is up.</summary>
		static bool Answer(DialogResult answer, Func<bool> show)
		{
			// A WinForms Timer ticks on the message loop that the modal box runs, so the tick
			// fires while show blocks; setting DialogResult on the modal form closes it and show
			// returns.
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
						if (form.Modal)
						{
							timer.Stop();
							form.DialogResult = answer;
						}
				};
				timer.Start();
				return show();
			}
		}

		[Fact]
		public void ErrorReporterShowsAnswersAndSkipsRepeats()
		{
			// Reset forgets shown messages; a repeated identical ShowRetry then returns false
			// until the next Reset.
			ErrorReporter.Reset();
			SummaryLog.Pending.Clear();
			Assert.True(Answer(DialogResult.Retry, () => ErrorReporter.ShowRetry("Sync", "Server down", 0)));
			// A shown error is also queued in SummaryLog.
			Assert.Equal("Server down", SummaryLog.Pending[0].Content);
			Assert.False(Answer(DialogResult.Retry, () => ErrorReporter.ShowRetry("Sync", "Server down", 0)));
			ErrorReporter.Reset();
			Assert.True(Answer(DialogResult.Retry, () => ErrorReporter.ShowRetry("Sync", "Server down", 0)));
			// Cancel on a new message gives false, while Abort on ShowAbort and OK on
			// ShowException give true.
			Assert.False(Answer(DialogResult.Cancel, () => ErrorReporter.ShowRetry("Sync", "Other", 0)));
			Assert.True(Answer(DialogResult.Abort, () => ErrorReporter.ShowAbort("Sync", "Disk full", 0)));
			Assert.True(Answer(DialogResult.OK, () => ErrorReporter.ShowException("Sync", "Bad", ErrorReporter.Severity.Critical)));
		}

		[Fact]
		public void DebugLogWritesWhileStarted()
		{
			DebugLog.FileName = Path.GetTempFileName();
			// Traces before Start and after Close are not written to the file.
			DebugLog.Trace("before");
			DebugLog.Start();
			DebugLog.Trace("x", 42);
			// Flush is needed before the file is read; the line ends with tab, x, tab, 42.
			DebugLog.Flush();
			Assert.EndsWith("\tx\t42", File.ReadAllText(DebugLog.FileName).TrimEnd());
			DebugLog.Close();
			DebugLog.Trace("after");
			string strText = File.ReadAllText(DebugLog.FileName);
			File.Delete(DebugLog.FileName);
			Assert.DoesNotContain("before", strText);
			Assert.DoesNotContain("after", strText);
		}
	}
}
