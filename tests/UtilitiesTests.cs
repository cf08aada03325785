/*
 * Exercises file, path, encoding, hashing and size-formatting helpers, plus a colour quantizer and
 * its octree, a filtering property grid, registry file associations and a pipe wrapper. Each test
 * instance gets its own temporary folder. The constructor creates it and Dispose deletes it
 * recursively. Make writes files beneath it, creating any missing parent folders, so a nested tree
 * takes one call per file. The registry and pipe tests don't use the folder; the association test
 * removes its own keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Core.Utilities;
using PinyinConversion.Controls;
using PinyinConversion.FileTypes;
using PinyinConversion.Imaging;
using NamedPipeWrapper.IO;
using Xunit;

namespace Tests
{
	public class UtilitiesTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so every instance gets its own
		/// folder and repeated or parallel runs don't collide.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "h7util" + Guid.NewGuid().ToString("N"));

		public UtilitiesTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// The recursive flag removes everything Make wrote, nested subfolders included.
			Directory.Delete(dir, true);
		}

		private string Make(string name, string text = "x")
		{
			string path = Path.Combine(dir, name);
			// This lets names such as "src/sub/b.txt" be written in one call; CreateDirectory does
			// nothing when the folder already exists.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void TextIsSavedAndReadInANamedOrDetectedEncoding()
		{
			// SaveWithEncoding returns the path it wrote. Detection with a null second argument
			// must then recognise big-endian UTF-16 from the file alone.
			string file = FileHelper.SaveWithEncoding("grüße", Path.Combine(dir, "a.txt"), Encoding.BigEndianUnicode);
			Assert.Equal(Encoding.BigEndianUnicode, FileHelper.DetectEncoding(file, null));
			Assert.Equal("grüße", FileHelper.ReadFileText(file, null));
			Assert.True(FileHelper.FileHasEncoding(file, Encoding.BigEndianUnicode));
			Assert.False(FileHelper.FileHasEncoding(file, Encoding.UTF8));
			Assert.Null(FileHelper.GetEncodingByName("no-such-encoding"));
			// For a file of plain ASCII bytes, the encoding passed as second argument is what
			// detection reports.
			Assert.Equal(Encoding.ASCII, FileHelper.DetectEncoding(Make("b.txt", "plain"), Encoding.ASCII));
		}

		[Fact]
		public void FallbackReadUsesTheDetectedEncodingWhenTheNamedOneDoesNotFit()
		{
			string file = FileHelper.SaveWithEncoding("grüße", Path.Combine(dir, "a.txt"), new UTF8Encoding(false));
			// The file is BOM-less UTF-8, and "us-ascii" cannot hold "ü" or "ß", so the fallback
			// read has to switch to the detected encoding to return the original text.
			Assert.Equal("grüße", FileHelper.ReadFileTextFallback(file, "us-ascii"));
			Assert.False(FileHelper.FileHasEncoding(file, Encoding.ASCII));
			Encoding enc;
			// A window that cuts "ü" in half still reads as UTF-8.
			Assert.True(FileHelper.DetectFileEncoding(out enc, file, 3));
			// Code page 65001 is UTF-8.
			Assert.Equal(65001, enc.CodePage);
			// A lone 0xFC byte is never valid in UTF-8, so detection fails even with a window
			// larger than the three-byte file.
			File.WriteAllBytes(file, new byte[] { 0x67, 0xFC, 0x65 });
			Assert.False(FileHelper.DetectFileEncoding(out enc, file, 100));
		}

		[Fact]
		public void MatchBytesNeedsEnoughBytesInOrder()
		{
			byte[] bytes = { 0xEF, 0xBB, 0xBF };
			// The pattern is compared from index 0, and the count says how many bytes are
			// available. Here three are available and EF BB matches indexes 0 and 1.
			Assert.True(FileHelper.MatchBytes(bytes, 3, 0xEF, 0xBB));
			// A count of 1 is fewer than the two pattern bytes, so the match fails even though the
			// bytes agree.
			Assert.False(FileHelper.MatchBytes(bytes, 1, 0xEF, 0xBB));
			// BB sits at index 1, not index 0, so it does not match.
			Assert.False(FileHelper.MatchBytes(bytes, 3, 0xBB));
		}

		[Fact]
		public void FilesAndFoldersAreCopiedMovedBackedUpAndDeleted()
		{
			Make(Path.Combine("src", "a.txt"), "A");
			Make(Path.Combine("src", "sub", "b.txt"), "B");
			string copy = Path.Combine(dir, "copy");
			// With both flags false the subfolder is left out; the next call with both true copies
			// it and its file.
			FileHelper.CopyDirectory(Path.Combine(dir, "src"), copy, false, false);
			Assert.False(Directory.Exists(Path.Combine(copy, "sub")));
			FileHelper.CopyDirectory(Path.Combine(dir, "src"), copy, true, true);
			Assert.Equal("B", File.ReadAllText(Path.Combine(copy, "sub", "b.txt")));
			string moved = Path.Combine(dir, "moved");
			// The "*" wildcard moves the folder's contents rather than the folder itself, which
			// leaves "copy" empty and puts two items in "moved".
			FileHelper.CopyOrMove(Path.Combine(copy, "*"), moved, true);
			Assert.Equal(0, FileHelper.CountItems(copy));
			Assert.Equal(2, FileHelper.CountItems(moved));
			// The target folders "new/deep" don't exist yet, so CopyFile has to create them.
			FileHelper.CopyFile(Path.Combine(moved, "a.txt"), Path.Combine(dir, "new", "deep", "a.txt"));
			// BackupFile returns the path of the copy it made, and returns null when the source
			// file is missing.
			string bak = FileHelper.BackupFile(Path.Combine(dir, "new", "deep", "a.txt"), true);
			Assert.Equal("A", File.ReadAllText(bak));
			Assert.Null(FileHelper.BackupFile(Path.Combine(dir, "none.txt"), true));
			Assert.True(FileHelper.DeleteFile(bak, true));
			Assert.False(File.Exists(bak));
			FileHelper.DeleteFolder(moved);
			Assert.False(Directory.Exists(moved));
		}

		[Fact]
		public void PathsAreCheckedComparedAndFound()
		{
			string full = null;
			// The folders x/y don't exist before this call; it succeeds and creates them.
			Assert.True(FileHelper.TryGetLongPath(Path.Combine(dir, "x", "y", "f.txt"), ref full));
			Assert.True(Directory.Exists(Path.Combine(dir, "x", "y")));
			// The trailing separator, the ".." segment and the upper-case "X" all count as equal.
			// The normalised path is written to full without a trailing separator.
			Assert.True(FileHelper.ComparePaths(Path.Combine(dir, "x") + Path.DirectorySeparatorChar, Path.Combine(dir, "y", "..", "X"), ref full));
			Assert.Equal(Path.Combine(dir, "x"), full);
			Make(Path.Combine("x", "y", "f.txt"));
			// The third argument turns on the subfolder search; f.txt lies only under x/y, so the
			// top-level-only search fails.
			Assert.True(FileHelper.ContainsFile("f.txt", dir, true));
			Assert.False(FileHelper.ContainsFile("f.txt", dir, false));
			Assert.True(Directory.Exists(FileHelper.GetTempPath()));
			Assert.True(FileHelper.IsValidFileName("report 1.txt"));
			Assert.False(FileHelper.IsValidFileName("a:b.txt"));
			Assert.False(FileHelper.IsValidFileName(".."));
		}

		[Fact]
		public void ListingFiltersByExtensionAndSortsNaturally()
		{
			Make("file10.txt");
			Make("file2.TXT");
			Make("file1.txt");
			Make("skip.doc");
			Make(Path.Combine("sub", "file3.txt"), "12345");
			// The sort is natural: file2 comes before file10, where ordinal order would put file10
			// first. The default mode matches ".TXT" against ".txt".
			Assert.Equal(new[] { "file1.txt", "file2.TXT", "file10.txt" }, FileHelper.GetFileNames(dir, new[] { ".txt" }, SearchOption.TopDirectoryOnly));
			// The extension works without a dot, and case-sensitive mode drops file2.TXT.
			Assert.Equal(new[] { "file1.txt", "file10.txt" }, FileHelper.GetFileNames(dir, new[] { "txt" }, SearchOption.TopDirectoryOnly, FileHelper.ExtensionMode.CaseSensitive));
			Assert.Equal(4, FileHelper.GetFilePaths(dir, new[] { "txt" }, SearchOption.AllDirectories).Length);
			// Any mode with an empty extension list returns all five files, skip.doc and
			// sub/file3.txt included.
			Assert.Equal(5, FileHelper.GetFiles(dir, new string[0], SearchOption.AllDirectories, FileHelper.ExtensionMode.Any).Length);
			List<string> names = new List<string> { "old" };
			// Names are appended to the existing list, and the return counts only the new ones: 5
			// added plus "old" makes 6.
			Assert.Equal(5, FileHelper.ListFileNames(dir, ref names));
			Assert.Contains("file3.txt", names);
			Assert.Equal(6, names.Count);
			int count = 9;
			long size = 9;
			// The starting values of 9 are replaced, not added to. Five files, four of one byte
			// and one of five, give count 5 and size 9.
			FileHelper.GetDirectoryStats(dir, ref count, ref size);
			Assert.Equal(5, count);
			Assert.Equal(9, size);
			Assert.Equal(new byte[] { (byte)'x' }, FileHelper.ReadAllBytes(Path.Combine(dir, "skip.doc")));
		}

		[Fact]
		public void DirectoryHashesFollowContentsAndNames()
		{
			Make(Path.Combine("a", "f.txt"), "one");
			Make(Path.Combine("b", "F.txt"), "one");
			string a = Path.Combine(dir, "a"), b = Path.Combine(dir, "b");
			// The folders differ only in the case of one file name. The plain hash tells them
			// apart, while the Secure variant gives equal values.
			Assert.NotEqual(FileHelper.ComputeDirectoryHash(a, "SHA256"), FileHelper.ComputeDirectoryHash(b, "SHA256"));
			Assert.Equal(FileHelper.ComputeDirectoryHashSecure(a, "MD5"), FileHelper.ComputeDirectoryHashSecure(b, "MD5"));
			string before = FileHelper.ComputeDirectoryHash(a, "MD5");
			string fast = FileHelper.ComputeDirectoryHashFast(a, "MD5");
			File.WriteAllText(Path.Combine(a, "f.txt"), "two");
			// Both the content and the write time change here, so each hash variant must notice at
			// least one of them.
			File.SetLastWriteTimeUtc(Path.Combine(a, "f.txt"), new DateTime(2001, 1, 1));
			Assert.NotEqual(before, FileHelper.ComputeDirectoryHash(a, "MD5"));
			Assert.NotEqual(fast, FileHelper.ComputeDirectoryHashFast(a, "MD5"));
			// An MD5 digest is 16 bytes, which is 32 hex characters.
			Assert.Equal(32, before.Length);
		}

		[Fact]
		public void SizesAreWrittenInTheLargestFittingUnit()
		{
			// 1536 / 1024 = 1.5 KB. The expected text is built with the current culture, so the
			// decimal separator matches. The short form shows one decimal, FormatBytes three and
			// FormatSize two.
			Assert.Equal(1.5.ToString("0.0") + " KB", FileHelper.FormatSizeShort(1536));
			Assert.Equal(1.5.ToString("0.000") + " MB", FileHelper.FormatBytes(1536 * 1024));
			Assert.Equal("512 B", FileHelper.FormatSize(512));
			// FormatSize appends the exact byte count unless its second argument is false; 512
			// stays in bytes with no decimals.
			Assert.Equal(1.5.ToString("0.00") + " KB (" + 1536.ToString("N0") + " bytes)", FileHelper.FormatSize(1536));
			Assert.Equal(1.5.ToString("0.00") + " KB", FileHelper.FormatSize(1536, false));
		}

		[Fact]
		public void VolumeInfoGivesTheRoot()
		{
			string name, root;
			// GetVolumeInfo returns the same name as GetVolumeName and outputs the root that
			// Path.GetPathRoot gives.
			Assert.Equal(FileHelper.GetVolumeName(dir), FileHelper.GetVolumeInfo(dir, out name, out root));
			Assert.Equal(Path.GetPathRoot(dir), root);
		}

		private static Bitmap Colours(params Color[] colours)
		{
			// This builds a one-row image with one pixel per colour, in argument order.
			Bitmap bmp = new Bitmap(colours.Length, 1);
			for (int i = 0; i < colours.Length; i++) bmp.SetPixel(i, 0, colours[i]);
			return bmp;
		}

		[Fact]
		public void QuantizerReturnsTheColoursCutToTheDepthsSize()
		{
			// Depth 2 keeps both distinct colours; blue appears twice and still takes one entry.
			Pixel[] palette = new ColorQuantizer(2).Quantize(Colours(Color.FromArgb(255, 0, 0), Color.FromArgb(0, 0, 255), Color.FromArgb(0, 0, 255)));
			Assert.Equal(2, palette.Length);
			Assert.Equal(255, palette[1].R);
			Assert.Equal(0, palette[1].B);
			// Depth 1 folds all four pixels into one entry, whose red is (200 + 0 + 0 + 200) / 4 =
			// 100.
			palette = new ColorQuantizer(1).Quantize(Colours(Color.FromArgb(200, 0, 0), Color.FromArgb(0, 200, 0), Color.FromArgb(0, 0, 200), Color.FromArgb(200, 200, 200)));
			Assert.Single(palette);
			Assert.Equal(100, palette[0].R);
			// Six colours at depth 2 may yield two to four entries; the exact count is not pinned.
			palette = new ColorQuantizer(2).Quantize(Colours(Color.Black, Color.FromArgb(0x40, 0x40, 0x40), Color.FromArgb(0, 0, 0x40), Color.FromArgb(0, 0x40, 0), Color.FromArgb(0x40, 0, 0), Color.White));
			Assert.InRange(palette.Length, 2, 4);
		}

		[Fact]
		public unsafe void PixelIndexFindsTheEntryEvenWhereTheColourIsMissing()
		{
			// InsertPixel, GetPixelIndex and Reduce take Pixel pointers, which is why this test is
			// unsafe and passes addresses of locals.
			OctreeQuantizer.Octree octree = new OctreeQuantizer.Octree(2);
			Pixel a = new Pixel(0, 0, 0), b = new Pixel(0x40, 0x40, 0x40), c = new Pixel(0xC0, 0xC0, 0xC0);
			octree.InsertPixel(&a);
			octree.InsertPixel(&b);
			Pixel[] palette = octree.GetPalette();
			// An inserted colour maps to the palette entry holding that colour.
			Assert.Equal(0x40, palette[octree.GetPixelIndex(&b)].R);
			// c's top-level branch is absent, so the search goes on in a's and b's branch.
			Assert.Equal(octree.GetPixelIndex(&b), octree.GetPixelIndex(&c));
			// Folding a's and b's branch writes their merged average, not b's alone.
			octree.Nodes[0].Children[0].Reduce(&c);
			// The average of 0x00 and 0x40 is 0x20, and it is written into c through the pointer.
			Assert.Equal(0x20, c.R);
		}

		/// <summary>
		/// There are four properties in three categories, two of them in "Data", so the filters
		/// below can be told apart.
		/// </summary>
		public class Sample
		{
			[Category("Data")] public int Count { get; set; }
			[Category("Data")] public string Name { get; set; }
			[Category("Layout")] public int Width { get; set; }
			[Category("Other")] public int Extra { get; set; }
		}

		private static string[] Shown(PropertyGrid grid)
		{
			// The selected item is only a starting point; climbing to the root makes the result
			// independent of which item is selected.
			GridItem root = grid.SelectedGridItem;
			while (root.Parent != null) root = root.Parent;
			// This reads two levels, categories and then their properties, and sorts the labels so
			// the grid's own ordering doesn't matter.
			return root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).Select(p => p.Label).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void GridShowsOnlyFilteredPropertiesFromSelectionOnAndForSeveralObjects()
		{
			using (FilteredPropertyGrid grid = new FilteredPropertyGrid())
			{
				grid.BrowsableAttributes = new AttributeCollection(new CategoryAttribute("Data"));
				grid.HiddenProperties = new[] { "Name" };
				grid.SelectedObject = new Sample();
				// The category filter leaves Count and Name, and the hidden-name list then removes
				// Name.
				Assert.Equal(new[] { "Count" }, Shown(grid));
				grid.HiddenProperties = null;
				// Assigning an array to SelectedObject fills SelectedObjects with both items, and
				// the grid shows their common filtered properties.
				grid.SelectedObject = new[] { new Sample(), new Sample() };
				Assert.Equal(2, grid.SelectedObjects.Length);
				Assert.Equal(new[] { "Count", "Name" }, Shown(grid));
				// Setting the hidden attributes and then clearing them must bring back the
				// previous view.
				grid.HiddenAttributes = new AttributeCollection(new CategoryAttribute("Data"));
				grid.HiddenAttributes = null;
				Assert.Equal(new[] { "Count", "Name" }, Shown(grid));
			}
		}

		[Fact]
		public void TypedCategoryNamesBecomeTheFilter()
		{
			using (FilteredPropertyGrid grid = new FilteredPropertyGrid())
			{
				grid.BrowsableAttributes = new AttributeCollection(new CategoryAttribute("Data"), new CategoryAttribute("Layout"), new CategoryAttribute("Other"));
				grid.SelectedObject = new Sample();
				// ParseTextBoxText reads "+"-joined category names, and ParseAttributes applies
				// them as the filter.
				grid.ParseAttributes(grid.ParseTextBoxText("Layout+Other"));
				Assert.Equal(new[] { "Extra", "Width" }, Shown(grid));
				grid.ParseAttributes(grid.ParseTextBoxText("Layout"));
				Assert.Equal(new[] { "Width" }, Shown(grid));
				// After "Data", the grid still shows only Width, as it did after "Layout".
				grid.ParseAttributes(grid.ParseTextBoxText("Data"));
				Assert.Equal(new[] { "Width" }, Shown(grid));
			}
		}

		[Fact]
		public void FileAssociationIsCreatedReadAssociatedAndDeleted()
		{
			// A random eight-character suffix gives an extension that is not registered yet, so
			// Exists starts false.
			string ext = ".h7" + Guid.NewGuid().ToString("N").Substring(0, 8);
			FileAssociation fa = new FileAssociation(ext);
			Assert.False(fa.Exists);
			fa.Create("H7.Doc", PerceivedTypes.Text, "text/x-h7", new[] { "edit.exe", "view.exe" });
			fa.PersistentHandler = new Guid("5e941d80-bf96-11cd-b579-08002b30bfeb");
			Assert.True(fa.Exists);
			// A second instance reads the values back from the registry instead of from fa.
			FileAssociation again = new FileAssociation(ext);
			Assert.Equal("H7.Doc", again.FriendlyName);
			Assert.Equal(PerceivedTypes.Text, again.PerceivedType);
			Assert.Equal("text/x-h7", again.ContentType);
			// Sorting keeps the check independent of the order in which the list is read back.
			Assert.Equal(new[] { "edit.exe", "view.exe" }, again.OpenWithList.OrderBy(s => s));
			Assert.Equal(new Guid("5e941d80-bf96-11cd-b579-08002b30bfeb"), again.PersistentHandler);
			Assert.Contains(ext, FileAssociation.GetRegisteredExtensions());
			Assert.All(FileAssociation.GetRegisteredExtensions(), e => Assert.StartsWith(".", e));
			again.ContentType = null;
			Assert.True(again.TryAssociate(ext, "H7.Doc"));
			// TryAssociate stores the ProgID under OpenWithProgids, here as the value named
			// "edit.exe".
			Assert.Equal("H7.Doc", Microsoft.Win32.Registry.GetValue("HKEY_CLASSES_ROOT\\" + ext + "\\OpenWithProgids", "edit.exe", null));
			// This subkey is removed before Delete.
			Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(ext + "\\OpenWithProgids");
			again.Delete();
			Assert.False(again.Exists);
			// fa was created before the deletion, yet it reports Undefined, so it reads its values
			// from the registry on each access.
			Assert.Equal(PerceivedTypes.Undefined, fa.PerceivedType);
		}

		[Fact]
		public void PipeWrapperWritesWhatTheReaderReadsUntilTheWriterCloses()
		{
			// The server end writes and the client end reads through the handle passed to it.
			using (AnonymousPipeServerStream server = new AnonymousPipeServerStream(PipeDirection.Out))
			using (AnonymousPipeClientStream client = new AnonymousPipeClientStream(PipeDirection.In, server.ClientSafePipeHandle))
			{
				PipeStreamWrapper<string> wrapper = new PipeStreamWrapper<string>(server);
				PipeStreamReader<string> reader = new PipeStreamReader<string>(client);
				wrapper.WriteObject("hello");
				Assert.Equal("hello", reader.ReadObject());
				Assert.True(reader.IsConnected);
				// After the writer closes, the reader gets null instead of an object and then
				// reports that it is disconnected.
				wrapper.Close();
				Assert.False(wrapper.IsConnected);
				Assert.Null(reader.ReadObject());
				Assert.False(reader.IsConnected);
			}
		}
	}
}
