/*
 * Drives DocumentViewerControl and checks, mostly by reflection on its private fields and
 * handlers, how a document is opened in an external viewer process, timed, reported and closed.
 * Pump polls a condition while processing window messages, so a test can wait for the viewer to
 * start or exit. Other tests cover reading configuration through CFGMgr, the machine binding
 * checks and the ViewLayout flags. The last test runs the rich edit load and save commands against
 * the Editor class defined here, which wraps a RichEditControl.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using DataExchange;
using DocumentCommands;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.Utils.Commands;
using Xunit;

namespace Tests
{
	public class DocumentViewerTests
	{
		/// <summary>
		/// Only instance members are found through this flag set, which is used for every private
		/// field and handler lookup.
		/// </summary>
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		private static object Get(object o, string field) { return o.GetType().GetField(field, Private).GetValue(o); }
		private static void Set(object o, string field, object value) { o.GetType().GetField(field, Private).SetValue(o, value); }
		/// <summary>
		/// Call always passes (null, EventArgs.Empty), so it fits only handlers taking a sender and
		/// an EventArgs-compatible argument.
		/// </summary>
		private static void Call(object o, string method) { o.GetType().GetMethod(method, Private).Invoke(o, new object[] { null, EventArgs.Empty }); }

		/// <summary>
		/// Processes messages every 20 ms until the condition holds or 20 seconds pass, then
		/// returns the condition's final value. A timeout shows as a failed assertion rather than a
		/// hang.
		/// </summary>
		private static bool Pump(Func<bool> until)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!until() && watch.ElapsedMilliseconds < 20000)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return until();
		}

		/// <summary>
		/// allowSaving decides whether the viewer gets the file itself or a read-only copy, as the
		/// tests below check.
		/// </summary>
		private static DocumentViewerControl Host(bool allowSaving)
		{
			Form host = new Form();
			DocumentViewerControl ctl = new DocumentViewerControl { AllowSaving = allowSaving };
			host.Controls.Add(ctl);
			host.Show();
			return ctl;
		}

		[Fact]
		public void OpenedDocumentRunsInTheViewerAndItsExitReportsTheSession()
		{
			string path = WordsTests.Temp("doc.txt", "viewer text");
			DocumentViewerControl ctl = Host(true);
			App.Skins.DocumentProfile profile = new App.Skins.DocumentProfile();
			App.Skins.ValueEventArgs report = null;
			bool closed = false;
			ctl.LoadCompleted += (s, e) => report = e;
			ctl.Closed += (s, e) => closed = report != null;
			ctl.OpenDocument(null, profile, path, "hash", 0);
			// showElapsed turns true once the viewer has started. Killing the process must then
			// raise LoadCompleted with the profile, path and display name, and Closed after it,
			// leaving the control disposed.
			Assert.True(Pump(() => (bool)Get(ctl, "showElapsed")));
			Assert.False(ctl.ViewerProcess.HasExited);
			Assert.Contains(path, ctl.ViewerProcess.StartInfo.Arguments);
			Assert.Equal(Path.GetFileName(path), ctl.DisplayName);
			ctl.ViewerProcess.Kill();
			Assert.True(Pump(() => report != null));
			Assert.Same(profile, report.dpd);
			Assert.Equal(path, report.strFilePath);
			Assert.Equal(Path.GetFileName(path), report.strDisplayName);
			Assert.True(closed);
			Assert.True(ctl.IsDisposed);
		}

		[Fact]
		public void WithoutSavingTheViewerGetsAReadOnlyCopyThatTheServiceCloseRemoves()
		{
			string path = WordsTests.Temp("ro.txt", "read only");
			DocumentViewerControl ctl = Host(false);
			App.Skins.ValueEventArgs report = null;
			ctl.LoadCompleted += (s, e) => report = e;
			ctl.OpenDocument(null, new App.Skins.DocumentProfile(), path, "", 0);
			Assert.True(Pump(() => (bool)Get(ctl, "showElapsed")));
			// Without saving, the viewer is given a copy in CommonUtils.TempFolder marked
			// ReadOnly. OnExchangeServiceClosed ends the viewer, deletes that copy and reports an
			// empty file path.
			string copy = Path.Combine(CommonUtils.TempFolder, Path.GetFileName(path));
			Assert.Contains(copy, ctl.ViewerProcess.StartInfo.Arguments);
			Assert.True((File.GetAttributes(copy) & FileAttributes.ReadOnly) != 0);
			Call(ctl, "OnExchangeServiceClosed");
			Assert.True(ctl.ViewerProcess.HasExited);
			Assert.False(File.Exists(copy));
			Assert.Equal("", report.strFilePath);
		}

		[Fact]
		public void CloseInTheOptionsMenuEndsTheViewerAndReportsTheSession()
		{
			DocumentViewerControl ctl = Host(true);
			App.Skins.ValueEventArgs closed = null;
			ctl.Closed += (s, e) => closed = e;
			ctl.OpenDocument(null, new App.Skins.DocumentProfile(), WordsTests.Temp("close.txt", "x"), "", 0);
			Assert.True(Pump(() => (bool)Get(ctl, "showElapsed")));
			Process viewer = ctl.ViewerProcess;
			((ToolStripMenuItem)Get(ctl, "closeMenuItem")).PerformClick();
			// HasExited is read right after the click, so the Close item must end the viewer
			// before returning. It must also raise Closed with the display name.
			Assert.True(viewer.HasExited);
			Assert.Equal(ctl.DisplayName, closed.strDisplayName);
		}

		[Fact]
		public void AFailedOpenIsShownAndStartsNoSession()
		{
			DocumentViewerControl ctl = Host(true);
			ctl.OpenDocument(null, new App.Skins.DocumentProfile(), WordsTests.Temp("missing.txt"), "", 0);
			Label elapsed = (Label)Get(ctl, "elapsedLabel");
			// Temp is called without content here; opening that path shows the error text in the
			// elapsed label and starts no viewer process.
			Assert.True(Pump(() => elapsed.Text != ""));
			Assert.Equal("The document does not exist.", elapsed.Text);
			Assert.Null(ctl.ViewerProcess);
		}

		[Fact]
		public void ElapsedTimeShowsTheSpanSinceTheStartWithABlinkingColon()
		{
			DocumentViewerControl ctl = new DocumentViewerControl();
			Label elapsed = (Label)Get(ctl, "elapsedLabel");
			// Before OnViewerStarted, a tick leaves the label empty.
			Call(ctl, "OnRefreshTimerTick");
			Assert.Equal("", elapsed.Text);
			Call(ctl, "OnViewerStarted");
			// A start time 90 seconds back shows as 01:30. A start 3725 seconds back, that is 1
			// hour, 2 minutes and 5 seconds, shows as " 1:02:05", with a leading space once hours
			// appear.
			Set(ctl, "editStartTime", DateTime.Now.AddSeconds(-90));
			Call(ctl, "OnRefreshTimerTick");
			Assert.Equal("01:30", elapsed.Text);
			// The colon label blinks, so either a colon or a space is accepted.
			Assert.Contains(((ToolStripLabel)Get(ctl, "colonLabel")).Text, new[] { ":", " " });
			Set(ctl, "editStartTime", DateTime.Now.AddSeconds(-3725));
			Call(ctl, "OnRefreshTimerTick");
			Assert.Equal(" 1:02:05", elapsed.Text);
		}

		[Fact]
		public void StatusTextRenamesTheControlAndPublishesTheName()
		{
			DocumentViewerControl ctl = new DocumentViewerControl();
			// Setting StatusText also renames the control and publishes the name as
			// ArchiveBus.Current.WindowName.
			ctl.StatusText = "Doc 7";
			Assert.Equal("Doc 7", ctl.Name);
			Assert.Equal("Doc 7", ArchiveBus.Current.WindowName);
		}

		[Fact]
		public void MachineBindingThatCannotBeProvedChangesNothing()
		{
			// The file asks for the binding and holds an existing code. Because the click cannot
			// verify a binding here, both the stored value and the file's text must stay
			// unchanged.
			string config = "m_bSpecifyMACAddr=1\nm_strMachineCode=OLD\n";
			DatVe.ConfigFile = WordsTests.Temp("bind.cfg", config);
			Call(new DocumentViewerControl(), "OnBindMachineClick");
			Assert.Equal("OLD", CFGMgr.GetString("m_strMachineCode"));
			Assert.Equal(config, File.ReadAllText(DatVe.ConfigFile));
			MachineBinding[] bindings = { new CustomSbhBinding(), new OneServerBinding(), new HardDiskBinding(), new CpuBinding(), new MacAddressBinding() };
			// Every listed binding's Verify is expected to return nonzero in the test environment.
			Assert.All(bindings, b => Assert.NotEqual(0, b.Verify()));
		}

		[Fact]
		public void ConfigurationFlagsAreTrueOnlyForOneOrTrue()
		{
			// Only 1 and TRUE read as true, even with spaces around the equals sign. 0, yes and a
			// missing key all read as false.
			DatVe.ConfigFile = WordsTests.Temp("flags.cfg", "a=1\nb = TRUE\nc=0\nd=yes\n");
			Assert.True(CFGMgr.GetBool("a") && CFGMgr.GetBool("b"));
			Assert.False(CFGMgr.GetBool("c") || CFGMgr.GetBool("d") || CFGMgr.GetBool("missing"));
		}

		[Fact]
		public void IndexFormOpensHidesOnEscapeAndComesBack()
		{
			DocumentViewerControl ctl = new DocumentViewerControl();
			// The refresh timer is disabled by hand so the test can see Escape turn it back on.
			System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)Get(ctl, "refreshTimer");
			Call(ctl, "OnIndexButtonClick");
			XtraForm form = (XtraForm)CommonUtils.GetForm(CommonUtils.FormKind.IndexNetFolder);
			Assert.True(form.Visible);
			timer.Enabled = false;
			// OnKeyDown is taken from Control but invoked on the form, so the form's own override
			// handles the Escape.
			typeof(Control).GetMethod("OnKeyDown", Private).Invoke(form, new object[] { new KeyEventArgs(Keys.Escape) });
			Assert.False(form.Visible);
			Assert.True(timer.Enabled);
			// A second click brings the same hidden form back into view.
			Call(ctl, "OnIndexButtonClick");
			Assert.True(form.Visible);
			form.Hide();
		}

		[Fact]
		public void ViewLayoutFlagsEachReturnTheirOwnValue()
		{
			Func<ViewLayout, bool>[] flags = { l => l.HasMain, l => l.HasPropertyTab, l => l.HasTreeTab, l => l.HasRapidBar, l => l.HasProperty,
				l => l.HasExtraProperty, l => l.HasEventReminder, l => l.HasSign, l => l.HasSignInBus, l => l.HasArchive, l => l.HasDirectory,
				l => l.HasAutoPlay, l => l.HasIndex, l => l.HasSearch, l => l.HasReview, l => l.HasAnnotation, l => l.HasAutoShowCtrl, l => l.IsReadOnly };
			for (int i = 0; i < flags.Length; i++)
			{
				// ViewLayout is built from 18 constructor arguments, with 2 at position i and 0
				// elsewhere. Exactly flag i must read true, so each flag comes from its own
				// argument in order, and a value of 2 still counts as set.
				object[] values = Enumerable.Range(0, 18).Select(j => (object)(j == i ? 2 : 0)).ToArray();
				ViewLayout layout = (ViewLayout)Activator.CreateInstance(typeof(ViewLayout), values);
				Assert.Equal(Enumerable.Range(0, 18).Select(j => j == i), flags.Select(f => f(layout)));
			}
		}

		/// <summary>
		/// AskFileName answers with whatever FileName holds, so each command loads or saves the
		/// file the test chose, through the wrapped RichEditControl.
		/// </summary>
		private class Editor : IRichEditControl
		{
			public RichEditControl Control = new RichEditControl();
			public string FileName;
			public bool ReadOnly { get; set; }
			public string AskFileName(bool save) { return FileName; }
			public void LoadDocument(string fileName) { Control.LoadDocument(fileName); }
			public void SaveDocument(string fileName) { Control.SaveDocument(fileName); }
		}

		/// <summary>
		/// Records the Enabled and Visible values that a command's UpdateUIState writes.
		/// </summary>
		private class State : ICommandUIState
		{
			public bool Enabled { get; set; }
			public bool Visible { get; set; }
		}

		[Fact]
		public void RichEditCommandsLoadIntoAndSaveFromTheControlAndSetTheirState()
		{
			Editor editor = new Editor { FileName = WordsTests.Temp("one.txt", "primary") };
			new LoadDocumentPrimaryCommand(editor).Execute();
			Assert.Equal("primary", editor.Control.Text);
			editor.FileName = WordsTests.Temp("two.txt", "secondary");
			new LoadDocumentSecondaryCommand(editor).Execute();
			Assert.Equal("secondary", editor.Control.Text);
			editor.FileName = WordsTests.Temp("out.rtf");
			new SaveDocumentAsRichCommand(editor).Execute();
			Assert.StartsWith(@"{\rtf", File.ReadAllText(editor.FileName));
			// With ReadOnly set, both load commands disable themselves but stay visible. The save
			// command, which starts disabled, becomes enabled and visible.
			editor.ReadOnly = true;
			State primary = new State { Enabled = true }, secondary = new State { Enabled = true }, save = new State();
			new LoadDocumentPrimaryCommand(editor).UpdateUIState(primary);
			new LoadDocumentSecondaryCommand(editor).UpdateUIState(secondary);
			new SaveDocumentAsRichCommand(editor).UpdateUIState(save);
			Assert.False(primary.Enabled || secondary.Enabled);
			Assert.True(primary.Visible && secondary.Visible && save.Enabled && save.Visible);
		}
	}
}
