/*
 * Drives the word-processor main form, its file handler, the page-setup and HTML-options dialogs
 * and the document saver through real WinForms controls. Answer arms a timer before the call that
 * opens a modal dialog, and its handler finds the dialog and presses its controls, which Find
 * locates by predicate. Temp makes a unique temporary path, writing content only when some is
 * given. The tests share Settings.Default, and the recent-file tests reset its list before relying
 * on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;
using DocumentIO;
using TXTextControl;
using TX_Text_Control_Words;
using TX_Text_Control_Words.Properties;
using Xunit;

namespace Tests
{
	public class WordsTests
	{
		internal static string Temp(string name, string content = null)
		{
			// With null content no file is created, so the path can serve as a save target.
			string path = Path.Combine(Path.GetTempPath(), "h6-" + Guid.NewGuid().ToString("N") + "-" + name);
			if (content != null)
				File.WriteAllText(path, content);
			return path;
		}

		/// <summary>Answers the next modal dialog of type T from inside its modal loop.</summary>
		private static void Answer<T>(Action<T> answer) where T : Form
		{
			// A Forms timer ticks through the message loop, which ShowDialog keeps pumping. The
			// timer must be started before the blocking call, and it stops once a dialog is found
			// so the answer runs only once. Until a visible modal dialog appears it keeps ticking.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null)
					return;
				timer.Stop();
				answer(dialog);
			};
			timer.Start();
		}

		internal static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				// The search is depth-first: a matching child is returned before its descendants
				// are checked, and a non-matching child is searched in turn. It returns null when
				// nothing matches.
				T found = child as T != null && match((T)child) ? (T)child : Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void FormMainTakesItsPlacementFromSettingsAndSavesItOnClose()
		{
			Settings.Default.LastWindowPos = new Point(40, 30);
			Settings.Default.LastWindowSize = new Size(500, 400);
			Settings.Default.LastWindowState = FormWindowState.Normal;
			FormMain form = new FormMain();
			form.Show();
			// The stored position, size and state are applied when the form is shown.
			Assert.Equal(new Rectangle(40, 30, 500, 400), form.Bounds);
			Assert.Contains(form.textControl, form.Controls.Cast<Control>());
			form.Bounds = new Rectangle(60, 70, 620, 410);
			form.Close();
			// Closing writes the current bounds back to the settings.
			Assert.Equal(new Point(60, 70), Settings.Default.LastWindowPos);
			Assert.Equal(new Size(620, 410), Settings.Default.LastWindowSize);
		}

		[Fact]
		public void OpenedRichTextIsSavedBackToTheSameFile()
		{
			string path = Temp("a.rtf");
			using (RichTextBox rtb = new RichTextBox { Text = "first" })
				rtb.SaveFile(path);
			TextControl tc = new TextControl();
			FileHandler fh = new FileHandler(tc);
			fh.Open(path);
			Assert.Equal("first", tc.Text.TrimEnd());
			tc.Text = "second";
			// Save(null) writes back to the opened file, keeping its rich-text format.
			Assert.True(fh.Save(null));
			Assert.StartsWith(@"{\rtf", File.ReadAllText(path));
			tc.Text = "";
			fh.Open(path);
			Assert.Equal("second", tc.Text.TrimEnd());
		}

		[Fact]
		public void PlainTextIsOpenedAndSavedAsPlainText()
		{
			// The name ends in .rtf but the content is not RTF; it opens as plain text and is
			// saved back as plain text.
			string path = Temp("b.rtf", "{not rich} text");
			TextControl tc = new TextControl();
			FileHandler fh = new FileHandler(tc);
			fh.Open(path);
			Assert.Equal("{not rich} text", tc.Text);
			tc.Text = "changed";
			fh.Save(null);
			Assert.Equal("changed", File.ReadAllText(path));
		}

		[Fact]
		public void SaveAsTakesTheNameAndTypeFromTheDialogAndCancelWritesNothing()
		{
			FileHandler fh = new FileHandler(new TextControl { Text = "saved as text" });
			// The first answer cancels the dialog, so SaveAs returns false and FileName stays
			// empty.
			Answer<Form>(d => Find<Button>(d, b => b.Text == "Cancel").PerformClick());
			Assert.False(fh.SaveAs(null));
			Assert.Equal("", fh.FileName);
			string path = Temp("sa");
			Answer<Form>(d =>
			{
				// The three-entry combo is the file-type list. Choosing its second entry leads to
				// ".txt" being appended to the typed name.
				Find<ComboBox>(d, c => c.Items.Count == 3).SelectedIndex = 1;
				Find<ComboBox>(d, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				Find<Button>(d, b => b.Text == "Save").PerformClick();
			});
			Assert.True(fh.SaveAs(null));
			Assert.Equal(path + ".txt", fh.FileName);
			Assert.Equal("saved as text", File.ReadAllText(fh.FileName));
			// A successful save puts the file at the front of the recent-file list.
			Assert.Equal(fh.FileName, Settings.Default.MRUFiles[0]);
		}

		/// <summary>Without a printer the framework refuses the dialog and the page stays as it was;
		/// with one, the dialog shows the page in millimetres and the choice is written back.</summary>
		[Fact]
		public void PageSetupShowsThePageAndWritesTheChoiceBack()
		{
			TextControl tc = new TextControl { PageMargins = new PageMargins(50, 60, 70, 80) };
			PageSize page = tc.PageSize;
			bool printer = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0;
			string left = null;
			Answer<Form>(d =>
			{
				if (printer)
				{
					left = Find<TextBox>(d, t => t.Name == "textbox_left").Text;
					Find<TextBox>(d, t => t.Name == "textbox_left").Text = "25";
					Find<RadioButton>(d, r => r.Name == "radio_landscape").Checked = true;
				}
				Find<Button>(d, b => b.Text == "OK").PerformClick();
			});
			PageSetup.pageSetup_Click(null, EventArgs.Empty, tc, new FileHandler(tc));
			Assert.Equal(printer, tc.Landscape);
			// The numbers fit margins held in hundredths of an inch. 50 is 12.7 mm, shown rounded
			// as "13", and 25 mm is 98.4, stored as 98.
			Assert.Equal(printer ? 98 : 50, tc.PageMargins.Left);
			Assert.Equal(printer ? "13" : null, left);
			Assert.True(printer || tc.PageSize == page);
		}

		[Fact]
		public void SaverMapsEachStreamTypeThroughTheFilterAndNeedsANameToSave()
		{
			DocumentSaver saver = new DocumentSaver();
			Assert.False(saver.CanSave());
			// Each stream type must round-trip through SetStreamType and GetStreamType.
			foreach (StreamType type in new[] { StreamType.PlainText, StreamType.HTMLFormat, StreamType.RichTextFormat })
			{
				saver.SetStreamType(type);
				Assert.Equal(type, saver.GetStreamType());
			}
			saver.FileName = "x.rtf";
			Assert.True(saver.CanSave());
		}

		[Fact]
		public void RecentFilesKeepTheNewestFirstOnceEachUpToTheMaximum()
		{
			Settings.Default.MRUFiles = new StringCollection();
			FileHandler fh = new FileHandler(new TextControl());
			// Opening MRUMaxFiles + 2 files pushes the two oldest out of the list.
			string[] paths = Enumerable.Range(0, Settings.Default.MRUMaxFiles + 2).Select(i => Temp(i + ".txt", "t" + i)).ToArray();
			foreach (string path in paths)
				fh.Open(path);
			// With five slots, opening 0 to 6 leaves 6, 5, 4, 3, 2. Reopening 3 moves it to the
			// front without a duplicate, giving 3, 6, 5, 4, 2.
			fh.Open(paths[3]);
			string[] mru = Settings.Default.MRUFiles.Cast<string>().ToArray();
			Assert.Equal(Settings.Default.MRUMaxFiles, mru.Length);
			Assert.Equal(new[] { paths[3], paths[6], paths[5], paths[4], paths[2] }, mru);
		}

		[Fact]
		public void FileMenuListsTheRecentFilesAndOpensThem()
		{
			string path = Temp("m.txt", "from menu");
			FormMain form = new FormMain();
			// The list is set after the form is built; the menu entries come from it when the
			// drop-down opens.
			Settings.Default.MRUFiles = new StringCollection { path };
			form.fileMenu.ShowDropDown();
			// Entries are numbered with a mnemonic prefix such as "&1 ".
			form.fileMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&1 " + path).PerformClick();
			Assert.Equal("from menu", form.textControl.Text);
			Assert.StartsWith(Path.GetFileName(path), form.Text);
			form.Dispose();
		}

		[Fact]
		public void HtmlSaveFollowsTheOptionsChoiceAndTitle()
		{
			TextControl tc = new TextControl { Text = "Hello <world>" };
			tc.Select(0, 5);
			tc.SelectionFont = new Font(tc.Font, FontStyle.Bold);
			FileHandler fh = new FileHandler(tc);
			string path = Temp("h.html");
			fh.documentSaver.FileName = path;
			fh.documentSaver.SetStreamType(StreamType.HTMLFormat);
			// The unformatted choice writes plain paragraphs, and both the title and the text are
			// HTML-escaped.
			Answer<HTMLOptionsDialog>(d => { d.TitleTextBox.Text = "A & B"; d.UnformattedFileRadioButton.Checked = true; d.OkButton.PerformClick(); });
			Assert.True(fh.Save(null));
			string html = File.ReadAllText(path);
			Assert.Contains("<title>A &amp; B</title>", html);
			Assert.Contains("<p>Hello &lt;world&gt;</p>", html);
			// The default choice, "HTML File with Formatting", must bring the formatting back.
			Answer<HTMLOptionsDialog>(d => d.OkButton.PerformClick());
			Assert.True(fh.Save(null));
			html = File.ReadAllText(path);
			// With formatting the bold run becomes a styled span inside a full document with a
			// body.
			Assert.Contains("font-weight:bold\">Hello</span>", html);
			Assert.Contains("<body>", html);
		}

		[Fact]
		public void HtmlFragmentWithFormattingLeavesOutTheDocument()
		{
			FileHandler fh = new FileHandler(new TextControl { Text = "x" });
			using (HTMLOptionsDialog dialog = new HTMLOptionsDialog(fh))
			{
				// The dialog is shown non-modally here, so no timer is needed to answer it.
				dialog.FormattedFragmentRadioButton.Checked = true;
				dialog.Show();
				dialog.OkButton.PerformClick();
			}
			Assert.True(fh.htmlSettings.Fragment && fh.htmlSettings.Formatted);
		}

		[Fact]
		public void CancelledHtmlOptionsWriteNothing()
		{
			FileHandler fh = new FileHandler(new TextControl { Text = "x" });
			string path = Temp("c.html");
			fh.documentSaver.FileName = path;
			fh.documentSaver.SetStreamType(StreamType.HTMLFormat);
			Answer<HTMLOptionsDialog>(d => d.CancelButton.PerformClick());
			// Cancelling the options makes Save return false before any file is created.
			Assert.False(fh.Save(null));
			Assert.False(File.Exists(path));
		}
	}
}
