/*
 * Tests for the help-export builder ChmBuilder2 and for the TocNode and InfoType model classes.
 * The builder tests cover its settings, the paths derived from them, CopyFrom, writing and reading
 * page encodings, running the compiler with progress reports and a summary, and stopping a run.
 * xunit creates a new instance for each test, so each test gets its own temporary folder, made in
 * the constructor and deleted in Dispose. NewBuilder returns a builder that points at that folder
 * and has already been started. The tests that compile or stop take their builder from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using ChmBuilder;
using ChmExport.Model;
using Diagnostics;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Serializable because the compile test passes a delegate to one of this instance's methods
	/// into another AppDomain, and that domain needs its own copy of the instance.
	/// </summary>
	[Serializable]
	public class HelpExportTests : IDisposable
	{
		/// <summary>
		/// The GUID in "N" format makes the folder name unique for each test instance; constructor,
		/// tests and Dispose all use this one readonly path.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "h7help" + Guid.NewGuid().ToString("N"));

		public HelpExportTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// The recursive delete removes everything the test wrote under the folder.
			Directory.Delete(dir, true);
			// Off Windows the backslash paths the builder makes are plain names beside dir.
			foreach (string f in Directory.GetFileSystemEntries(Path.GetTempPath()))
				if (Path.GetFileName(f).StartsWith(Path.GetFileName(dir) + "\\"))
					if (Directory.Exists(f)) Directory.Delete(f, true); else File.Delete(f);
		}

		/// <summary>
		/// Sets the folder and names first and calls Start last, so every test that compiles begins
		/// from the same started builder writing into dir.
		/// </summary>
		private ChmBuilder2 NewBuilder()
		{
			ChmBuilder2 b = new ChmBuilder2();
			b.strExportFolder = dir;
			b.HelpTitle = "Guide";
			b.ProjectName = "Guide";
			b.strCHMFullName = "Help";
			b.Start();
			return b;
		}

		[Fact]
		public void SettingsKeepTheirValuesAndPathsFollowFolderAndTitle()
		{
			ChmBuilder2 b = new ChmBuilder2();
			// The value a fresh builder reports before anything is assigned.
			Assert.Equal("SWordes", b.CompiledFileName);
			b.CompiledFileName = "Manual";
			b.IndexFileName = "index.htm";
			b.strExportFolder = "C:\\Out";
			b.HelpTitle = "Guide";
			Assert.Equal("Manual", b.CompiledFileName);
			Assert.Equal("index.htm", b.IndexFileName);
			// StylesheetPath stays null when it is never set.
			Assert.Null(b.StylesheetPath);
			// The folder is joined from the export folder, the title and "Number": "C:\Out" +
			// "Guide" + "Number".
			Assert.Equal("C:\\Out\\Guide\\Number", b.NumberFolder);
			// The compiler's project file is export folder\title\title.hhp, so it follows
			// HelpTitle rather than ProjectName.
			Assert.Equal("C:\\Out\\Guide\\Guide.hhp", b.Compiler.ProjectFile);
		}

		[Fact]
		public void CopyFromTakesTheSourceSettingsButKeepsItsOwnCompiler()
		{
			ChmBuilder2 source = new ChmBuilder2();
			source.HelpTitle = "Guide";
			source.IndexFileName = "start.htm";
			source.strExportFolder = "C:\\Out";
			source.ExportImages = true;
			source.MaxDepth = 3;
			ChmBuilder2 copy = new ChmBuilder2();
			// Set to true here so the assertion below shows that CopyFrom overwrites it with the
			// source's false.
			copy.AutoGenerateIndex = true;
			copy.CopyFrom(source);
			Assert.Equal("Guide", copy.HelpTitle);
			Assert.Equal("start.htm", copy.IndexFileName);
			// The site folder is the export folder plus the title, "C:\Out" + "Guide".
			Assert.Equal("C:\\Out\\Guide", copy.strExportSiteFolder);
			Assert.True(copy.ExportImages);
			Assert.False(copy.AutoGenerateIndex);
			Assert.Equal(3, copy.MaxDepth);
			// Renaming the copy after CopyFrom moves the copy's own project file, so the copy kept
			// a compiler that follows its own settings.
			copy.HelpTitle = "Other";
			Assert.Equal("C:\\Out\\Other\\Other.hhp", copy.Compiler.ProjectFile);
			Assert.NotNull(copy.ProjectCompiler);
		}

		[Fact]
		public void WriteFileWritesHeaderTemplateAndFooterInTheGivenEncoding()
		{
			ChmBuilder2 b = new ChmBuilder2();
			b.HeaderHtml = "<h1>";
			b.strHtmlTemplate = "<p>ü</p>";
			b.FooterHtml = "<hr>";
			// With the header on, the file holds header then template; the assertion shows
			// FooterHtml is not part of what WriteFile writes.
			b.bHaveHeader = true;
			string file = Path.Combine(dir, "a.htm");
			b.WriteFile(file, Encoding.Unicode);
			// Encoding.Unicode is UTF-16 little-endian, so the file must begin with its byte-order
			// mark FF FE.
			Assert.Equal(new byte[] { 0xFF, 0xFE }, new ArraySegment<byte>(File.ReadAllBytes(file), 0, 2));
			Assert.Equal("<h1><p>ü</p>", File.ReadAllText(file));
			// Reading back the file written above gives the same code page.
			Assert.Equal(Encoding.Unicode.CodePage, b.DetectEncoding(file).CodePage);
		}

		[Fact]
		public void DetectEncodingReadsTheDeclaredCharsetElseTheDefault()
		{
			ChmBuilder2 b = new ChmBuilder2();
			string file = Path.Combine(dir, "b.htm");
			// Written as UTF-8 without a byte-order mark, so only the meta tag can name the
			// encoding; iso-8859-1 is code page 28591.
			File.WriteAllText(file, "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=iso-8859-1\">", new UTF8Encoding(false));
			Assert.Equal(28591, b.DetectEncoding(file).CodePage);
			// With no charset declared, DetectEncoding returns the builder's OutputEncoding.
			File.WriteAllText(file, "<p>no charset</p>");
			b.OutputEncoding = Encoding.BigEndianUnicode;
			Assert.Equal(Encoding.BigEndianUnicode, b.DetectEncoding(file));
			// A charset name the platform does not know also falls back to OutputEncoding instead
			// of throwing.
			File.WriteAllText(file, "<meta charset=\"no-such-set\">");
			Assert.Equal(Encoding.BigEndianUnicode, b.DetectEncoding(file));
		}

		[Fact]
		public void CompileRunsTheCompilerReportsProgressAndKeepsTheStatistics()
		{
			// In a domain based, as the program's own is, on a folder ending in a separator (HelperToolFolder joins
			// on it; xunit's has none), so the default CompilerPath is the stand-in the build puts there.
			AppDomain domain = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/" });
			// DoCallBack runs the method inside the new domain and lets a failing assertion
			// propagate back; finally unloads the domain on either path.
			try { domain.DoCallBack(CompileWithTheDefaultCompiler); } finally { AppDomain.Unload(domain); }
		}

		private void CompileWithTheDefaultCompiler()
		{
			ChmBuilder2 b = NewBuilder();
			b.ProjectName = "Proj";
			string page = Path.Combine(dir, "page.htm");
			File.WriteAllText(page, "<p>x</p>");
			// One real page and one path that does not exist, so the run has two files to report
			// on.
			b.IncludedFiles = new List<string> { page, Path.Combine(dir, "missing.htm") };
			List<ExportProgressEventArgs> reports = new List<ExportProgressEventArgs>();
			b.ProgressChanged += (s, e) => { reports.Add(e); return null; };
			Assert.Null(b.Summary);
			b.Compile();
			Assert.Contains(reports, e => e.Message.Contains(page));
			// Every report gives a total of 2, the number of included files, the missing one
			// counted too.
			Assert.All(reports, e => Assert.Equal(2, e.Total));
			Assert.Equal(0, b.Summary.Errors);
			// The missing page shows up as one warning and not as an error.
			Assert.Equal(1, b.Summary.Warnings);
			Assert.False(b.Summary.Stopped);
			Assert.Equal(b.GetChmFilePath(), b.Summary.OutputFile);
			Assert.True(b.Summary.OutputSize > 0);
			// The project file written for the run names the compiled output path.
			Assert.Contains("Compiled file=" + b.GetChmFilePath(), File.ReadAllText(b.Compiler.ProjectFile));
		}

		[Fact]
		public void StopEndsTheRunningCompile()
		{
			ChmBuilder2 b = NewBuilder();
			b.Compiler.CompilerPath = Path.Combine(dir, "slow.sh");
			// The script prints one line and then becomes a 30-second sleep, so the compiler
			// process outlives the test unless it is ended.
			File.WriteAllText(b.Compiler.CompilerPath, "#!/bin/sh\necho started\nexec sleep 30\n");
			// The script has to be executable to be started as the compiler.
			System.Diagnostics.Process.Start("chmod", "+x " + b.Compiler.CompilerPath).WaitForExit();
			// Stop is called from the first progress report, while the compiler is still running.
			b.ProgressChanged += (s, e) => { b.Stop(); return null; };
			DateTime start = DateTime.Now;
			b.Compile();
			Assert.True(b.Summary.Stopped);
			// The 20-second bound is below the script's 30-second sleep, so passing shows the
			// process was ended and not waited out.
			Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(20));
		}

		[Fact]
		public void CompileWithoutTheCompilerThrowsAndStopWithoutExportIsHarmless()
		{
			// Stop on a builder that has never started or compiled must not throw.
			new ChmBuilder2().Stop();
			ChmBuilder2 b = NewBuilder();
			b.Compiler.CompilerPath = Path.Combine(dir, "none.exe");
			// Starting a compiler path that does not exist throws Win32Exception, and no summary
			// is recorded for the failed run.
			Assert.Throws<System.ComponentModel.Win32Exception>(() => b.Compile());
			Assert.Null(b.Summary);
		}

		[Fact]
		public void TimeFormatsUseTheCulturesSeparator()
		{
			ChmBuilder2 b = new ChmBuilder2();
			b.nLcid = 1033;
			// For 1 h 2 min 5 s in culture 1033, the long format pads the hours to two places and
			// zero-pads minutes and seconds: " 1:02:05".
			Assert.Equal(" 1:02:05", string.Format(b.GetLongTimeFormat(), 1, 2, 5));
			// The short format shows only minutes and seconds, so the hours argument 0 does not
			// appear.
			Assert.Equal("02:05", string.Format(b.GetShortTimeFormat(), 0, 2, 5));
			b.nLcid = 1035;
			// The expected separator is read from the culture itself, so the test does not depend
			// on which separator the platform's data gives 1035.
			string sep = System.Globalization.CultureInfo.GetCultureInfo(1035).DateTimeFormat.TimeSeparator;
			Assert.Equal("02" + sep + "05", string.Format(b.GetShortTimeFormat(), 0, 2, 5));
		}

		[Fact]
		public void TocNodesKnowParentCountAndDepthAndSurviveXml()
		{
			TocNode root = new TocNode { Title = "root" };
			TocNode a = new TocNode { Title = "a" };
			TocNode b = new TocNode { Title = "b", Url = "b.htm" };
			root.Children.Add(a);
			// Insert sets the parent just as Add does.
			a.Children.Insert(0, b);
			Assert.Same(root, a.Parent);
			// Depth counts the steps up to the root: root 0, a 1, b 2.
			Assert.Equal(2, b.Depth);
			Assert.Equal(1, root.ChildCount);
			StringWriter sw = new StringWriter();
			// An XmlSerializer round trip; the assertions below show the parent links are rebuilt
			// on the new objects.
			new XmlSerializer(typeof(TocNode)).Serialize(sw, root);
			TocNode back = (TocNode)new XmlSerializer(typeof(TocNode)).Deserialize(new StringReader(sw.ToString()));
			TocNode b2 = back.Children[0].Children[0];
			Assert.Equal("b.htm", b2.Url);
			Assert.Same(back.Children[0], b2.Parent);
			Assert.Same(back, b2.Parent.Parent);
			// Removing a child lowers its parent's count.
			a.Children.Remove(b);
			Assert.Equal(0, a.ChildCount);
		}

		[Fact]
		public void AppendAllAddsTheNodesUnderTheOwner()
		{
			TocNode root = new TocNode();
			TocNodeCollection other = new TocNodeCollection();
			other.Add(new TocNode { Title = "x" });
			other.Add(new TocNode { Title = "y" });
			// AppendAll parents each appended node to the collection's owner, so the nodes sit at
			// depth 1 under root.
			root.Children.AppendAll(other);
			Assert.Equal(2, root.ChildCount);
			Assert.Same(root, root.Children[1].Parent);
			Assert.Equal(1, root.Children[1].Depth);
			// Assigning a whole collection as Children makes the new node the parent of the nodes
			// in it, though they were appended to root before.
			TocNode adopter = new TocNode { Children = other };
			Assert.Same(adopter, other[0].Parent);
		}

		[Fact]
		public void InfoTypeKeepsItsLinksAndRoundTripsThroughBinaryStreams()
		{
			InfoType linked = new InfoType("Linked", "other");
			// The third argument is the list that holds the linked types.
			InfoType t = new InfoType("Name", "Desc", new ArrayList());
			t.SetTypeId(7);
			t.AddLinkedType(linked);
			// Linking the same type a second time leaves a single entry.
			t.AddLinkedType(linked);
			Assert.Single(t.LinkedTypes);
			Assert.True(t.HasLinkedType("Linked"));
			Assert.False(t.HasLinkedType("None"));
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			// WriteTo and ReadFrom take the writer and reader by ref.
			t.WriteTo(ref w);
			ms.Position = 0;
			BinaryReader r = new BinaryReader(ms);
			InfoType back = new InfoType();
			// Version2 input includes the type id, which is why 7 comes back.
			back.ReadFrom(ref r, Diagnostics.Storage.FormatVersion.Version2);
			Assert.Equal("Name", back.Name);
			Assert.Equal("Desc", back.Description);
			Assert.Equal(7, back.GetTypeId());
			Assert.True(back.HasLinkedType("Linked"));
			// After reading, the link matches by name but not by the original object; LinkTo then
			// matches it by object without adding a second entry.
			Assert.False(back.HasLinkedType(linked));
			back.LinkTo(linked);
			Assert.True(back.HasLinkedType(linked));
			Assert.Single(back.LinkedTypes);
			back.RemoveLinkedType(linked);
			// Removing by object also ends the match by name.
			Assert.False(back.HasLinkedType("Linked"));
		}

		[Fact]
		public void InfoTypeVersion1HasNoTypeId()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			// Version1 layout: name, description and a link count of 0, with no type id.
			w.Write("Old");
			w.Write("");
			w.Write(0);
			ms.Position = 0;
			BinaryReader r = new BinaryReader(ms);
			InfoType t = new InfoType();
			t.ReadFrom(ref r, Diagnostics.Storage.FormatVersion.Version1);
			Assert.Equal("Old", t.Name);
			Assert.Equal(0, t.LinkedTypes.Count);
			// The reader has used up exactly these bytes, so Version1 reads no type id.
			Assert.Equal(ms.Length, ms.Position);
		}
	}
}
