/*
 * Holds the settings for one help export as properties and public fields, and derives every output
 * path from the export folder and the help title. The path properties form a chain:
 * TemporaryFolder returns strExportFolder, three properties append fixed subfolders to it, and
 * four more append fixed subfolders to strExportSiteFolder, which is strExportFolder plus
 * HelpTitle. The constructor creates Progress, ProjectSettings and Compiler, while Start and
 * CopyFrom replace the remaining helper objects with new ones. Progress is reported through the
 * ProgressChanged event by way of OnProgress, which hands back the handler's return value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using App.Records;
using App.Sessions;

namespace ChmBuilder
{
	public partial class ChmBuilder2
	{
		/// <summary>
		/// "SWordes" until another name is assigned.
		/// </summary>
		public string CompiledFileName
		{
			get
			{
				return this.compiledFileName;
			}
			set
			{
				this.compiledFileName = value;
			}
		}
		private string compiledFileName = "SWordes";
		private string primaryText;
		private string secondaryText;
		private string exportFolder;
		public bool EnableSearch
		{
			get
			{
				return this.enableSearch;
			}
			set
			{
				this.enableSearch = value;
			}
		}
		private bool enableSearch;
		public int TopicLimit
		{
			get
			{
				return this.topicLimit;
			}
			set
			{
				this.topicLimit = value;
			}
		}
		private int topicLimit;
		public object ConfigurationData
		{
			get
			{
				return this.configurationData;
			}
			set
			{
				this.configurationData = value;
			}
		}
		private object configurationData;
		public object Metadata
		{
			get
			{
				return this.metadata;
			}
			set
			{
				this.metadata = value;
			}
		}
		private object metadata;
		public string ProjectName
		{
			get
			{
				return this.projectName;
			}
			set
			{
				this.projectName = value;
			}
		}
		public string HelpTitle;
		private string projectName;
		public bool IncludeHidden;
		private bool showProgress;
		private bool useFullPaths;
		/// <summary>
		/// The statistics of the last Compile; null before the first.
		/// </summary>
		public ChmBuilder.Compilation.ExportStatistics Summary
		{
			get
			{
				return this.summary;
			}
		}
		private ChmBuilder.Compilation.ExportStatistics summary;
		public bool UseFullPaths
		{
			get
			{
				return this.useFullPaths;
			}
			set
			{
				this.useFullPaths = value;
			}
		}
		public bool ShowProgress
		{
			get
			{
				return this.showProgress;
			}
			set
			{
				this.showProgress = value;
			}
		}
		public System.Windows.Forms.TreeView NavigationTree
		{
			get
			{
				return this.navigationTree;
			}
			set
			{
				this.navigationTree = value;
			}
		}
		private System.Windows.Forms.TreeView navigationTree;
		public List<TreeNode> TreeNodes
		{
			get
			{
				return this.treeNodes;
			}
			set
			{
				this.treeNodes = value;
			}
		}
		private List<TreeNode> treeNodes;
		public ExportSettings ProjectSettings;
		public Encoding OutputEncoding
		{
			get
			{
				return this.outputEncoding;
			}
			set
			{
				this.outputEncoding = value;
			}
		}
		private Encoding outputEncoding;
		public int TopicCount;
		public CompilerOptions Compiler;
		public object CustomData
		{
			get
			{
				return this.customData;
			}
			set
			{
				this.customData = value;
			}
		}
		private object customData;
		private string cssFileName;
		public int nLcid;
		public bool bHaveFooter;
		public bool bHaveHeader;
		public string CssFileName
		{
			get
			{
				return this.cssFileName;
			}
			set
			{
				this.cssFileName = value;
			}
		}
		public int ThumbnailWidth
		{
			get
			{
				return this.thumbnailWidth;
			}
			set
			{
				this.thumbnailWidth = value;
			}
		}
		public int ThumbnailHeight
		{
			get
			{
				return this.thumbnailHeight;
			}
			set
			{
				this.thumbnailHeight = value;
			}
		}
		private int thumbnailWidth;
		private int thumbnailHeight;
		/// <summary>
		/// Defaults to 11 from the constructor.
		/// </summary>
		public int MaxDepth;
		public bool AutoGenerateIndex;
		public bool ExportImages;
		public bool OverwriteExisting;
		public int TopicIndex;
		public string strHtmlTemplate;
		public string FooterHtml;
		public string HeaderHtml;
		private string chmFullName;
		public string IndexFileName
		{
			get
			{
				return this.indexFileName;
			}
			set
			{
				this.indexFileName = value;
			}
		}
		private string indexFileName;
		public string StylesheetPath;
		public string strCHMFullName
		{
			get
			{
				return this.chmFullName;
			}
			set
			{
				this.chmFullName = value;
			}
		}
		public object UserData;
		/// <summary>
		/// Set to false by both the constructor and Compile.
		/// </summary>
		public bool bChmOrWebpage;
		public System.Windows.Forms.TreeView ContentsTree;
		public ProjectOptions ExportOptions;
		public ProjectFlags ContentsMap;
		public ChmProjectCompiler ProjectCompiler;
		public ExportFormat DocumentSource;
		public ProgressTracker Progress;
		public int PageWidth;
		public int PageHeight;
		public Point WindowLocation;
		public int ImageQuality;
		public int IndentSize;
		public string TemplateName;
		public List<string> IncludedFiles;
		public List<string> ExcludedFiles;
		public List<string> ImageFiles;
		public List<ExportSection> Sections;
		/// <summary>
		/// Stores the value and then calls OnExportFolderChanged; the derived path properties are
		/// recomputed on every get, so they reflect the new folder at once.
		/// </summary>
		public string strExportFolder
		{
			get
			{
				return this.exportFolder;
			}
			set
			{
				this.exportFolder = value;
				this.OnExportFolderChanged();
			}
		}
		private void OnExportFolderChanged()
		{
			// The derived paths are built on every get, so the code gives nothing to update here.
		}
		/// <summary>
		/// Every path below is built by plain concatenation with a backslash, so a strExportFolder
		/// that already ends in a backslash produces a doubled separator.
		/// </summary>
		public string TemporaryFolder
		{
			get
			{
				return this.strExportFolder;
			}
		}
		public string TableStyleFolder
		{
			get
			{
				return this.TemporaryFolder + "\\表格样式";
			}
		}
		public string LineArtFolder
		{
			get
			{
				return this.TemporaryFolder + "\\表格样式\\LineArt";
			}
		}
		public string TableHeaderFolder
		{
			get
			{
				return this.TemporaryFolder + "\\表格样式\\TableHeader";
			}
		}
		public string NumberFolder
		{
			get
			{
				return this.strExportSiteFolder + "\\Number";
			}
		}
		public string BulletsFolder
		{
			get
			{
				return this.strExportSiteFolder + "\\Number\\Bullets";
			}
		}
		public string ContentFolder
		{
			get
			{
				return this.strExportSiteFolder + "\\Number\\Content";
			}
		}
		public string NumberingFolder
		{
			get
			{
				return this.strExportSiteFolder + "\\Number\\Numbering";
			}
		}
		/// <summary>
		/// For example, strExportFolder "C:\Out" and HelpTitle "Guide" give "C:\Out\Guide", so
		/// NumberFolder becomes "C:\Out\Guide\Number"; a null HelpTitle concatenates as empty and
		/// gives "C:\Out\".
		/// </summary>
		public string strExportSiteFolder
		{
			get
			{
				return this.strExportFolder + "\\" + this.HelpTitle;
			}
		}
		/// <summary>
		/// Based on the application's base directory rather than the export folder, and joined
		/// without a separator, relying on BaseDirectory ending in one.
		/// </summary>
		public string HelperToolFolder
		{
			get
			{
				return AppDomain.CurrentDomain.BaseDirectory + "Helper\\DruidToHTML";
			}
		}
		public string ZipLibraryPath
		{
			get
			{
				return this.HelperToolFolder + "\\DotNetZip.dll";
			}
		}
		/// <summary>
		/// Rebuilds the same path as ZipLibraryPath and returns true only when that file exists on
		/// disk.
		/// </summary>
		public bool HasZipLibrary
		{
			get
			{
				if (!File.Exists(this.HelperToolFolder + "\\DotNetZip.dll"))
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Progress and ProjectSettings are created before Compiler, so both are already set when
		/// the Compiler receives this builder.
		/// </summary>
		public ChmBuilder2(bool showPreview = false)
		{
			this.bChmOrWebpage = false;
			this.Progress = new ProgressTracker();
			this.ProjectSettings = new ExportSettings();
			this.Compiler = new CompilerOptions(this);
			this.MaxDepth = 11;
		}
		/// <summary>
		/// Replaces the four helper objects and Progress with new instances, which drops any state
		/// the previous ones held; ProjectSettings and Compiler are kept.
		/// </summary>
		public void Start()
		{
			this.ContentsMap = new ProjectFlags();
			this.ProjectCompiler = new ChmProjectCompiler();
			this.DocumentSource = new ExportFormat();
			this.ExportOptions = new ProjectOptions();
			this.Progress = new ProgressTracker();
		}
		public void Stop()
		{
			if (this.ProjectCompiler != null) this.ProjectCompiler.Stop();
		}
		/// <summary>
		/// Joins folder, ProjectName and strCHMFullName, for example "C:\Out", "Proj" and "Help"
		/// give "C:\Out\Proj\Help.chm"; it uses ProjectName, not HelpTitle, so it can differ from
		/// strExportSiteFolder.
		/// </summary>
		public string GetChmFilePath()
		{
			return this.strExportFolder + "\\" + this.ProjectName + "\\" + this.strCHMFullName + ".chm";
		}
		/// <summary>
		/// Resets bChmOrWebpage to false and compiles through ProjectCompiler (created by Start);
		/// its progress reaches ProgressChanged and its statistics become Summary.
		/// </summary>
		public void Compile()
		{
			this.bChmOrWebpage = false;
			this.Progress.ProgressChanged += this.HandleProgress;
			try
			{
				this.summary = this.ProjectCompiler.Compile(this.Compiler, this.Progress);
			}
			finally
			{
				this.Progress.ProgressChanged -= this.HandleProgress;
			}
		}
		/// <summary>
		/// Takes every setting of source (lists are shared, not copied), keeps this builder's
		/// Compiler and subscribers, and replaces the same helpers as Start.
		/// </summary>
		public void CopyFrom(ChmBuilder2 source)
		{
			foreach (System.Reflection.FieldInfo fi in typeof(ChmBuilder2).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			{
				if (fi.Name != "Compiler" && fi.Name != "ProgressChanged") fi.SetValue(this, fi.GetValue(source));
			}
			this.ContentsMap = new ProjectFlags();
			this.ProjectCompiler = new ChmProjectCompiler();
			this.DocumentSource = new ExportFormat();
			this.ExportOptions = new ProjectOptions();
			this.Progress = new ProgressTracker();
		}
		/// <summary>
		/// Writes HeaderHtml (when bHaveHeader), strHtmlTemplate and FooterHtml (when bHaveFooter).
		/// </summary>
		public void WriteFile(string strHtmlFullName, Encoding encoding)
		{
			string strHtml = (this.bHaveHeader ? this.HeaderHtml : "") + this.strHtmlTemplate + (this.bHaveFooter ? this.FooterHtml : "");
			Core.Utilities.FileHelper.SaveWithEncoding(strHtml, strHtmlFullName, encoding);
		}
		/// <summary>
		/// The byte-order mark, else the charset the HTML declares, else OutputEncoding, else the
		/// system default.
		/// </summary>
		public Encoding DetectEncoding(string strHtmlFileFullName)
		{
			Encoding encoding = Core.Utilities.FileHelper.DetectEncoding(strHtmlFileFullName, null);
			if (encoding != null) return encoding;
			System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(strHtmlFileFullName, Encoding.ASCII), "charset\\s*=\\s*[\"']?([\\w.:-]+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			encoding = match.Success ? Core.Utilities.FileHelper.GetEncodingByName(match.Groups[1].Value) : null;
			return encoding ?? this.OutputEncoding ?? Encoding.Default;
		}
		private object HandleProgress(object sender, ExportProgressEventArgs e)
		{
			return this.OnProgress(e);
		}
		/// <summary>
		/// Handlers return an object, which OnProgress passes back to its caller.
		/// </summary>
		public event ChmBuilder2.ExportProgressHandler ProgressChanged;
		protected virtual object OnProgress(ExportProgressEventArgs e)
		{
			// Copying the delegate to a local means an unsubscribe between the null check and the
			// call cannot make the invocation hit null. With several subscribers, only the last
			// handler's return value is kept.
			ExportProgressHandler handler = this.ProgressChanged;
			object result;
			if (handler != null)
			{
				result = handler(this, e);
			}
			else
			{
				// Having no subscribers yields the same null as a handler that returns null.
				result = null;
			}
			return result;
		}
	}
}
