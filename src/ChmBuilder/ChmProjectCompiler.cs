/*
 * The helpers ChmBuilder2 creates for one export. CompilerOptions writes the HTML Help project file
 * (.hhp) from its builder's settings and names the compiler program; ChmProjectCompiler runs that
 * program on the project, turns every line it prints into a progress report and returns the
 * statistics of the run; ProgressTracker hands those reports to whoever subscribed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Core.Utilities;

namespace ChmBuilder
{
	public partial class ChmBuilder2
	{
		public delegate object ExportProgressHandler(object sender, ExportProgressEventArgs e);

		/// <summary>
		/// Elapsed-time patterns for the viewer: {0} hours, {1} minutes, {2} seconds, joined with the
		/// time separator of nLcid's culture (the current culture when nLcid is 0).
		/// </summary>
		public string GetShortTimeFormat()
		{
			return "{1:00}" + this.TimeSeparator + "{2:00}";
		}
		public string GetLongTimeFormat()
		{
			return "{0,2}" + this.TimeSeparator + "{1:00}" + this.TimeSeparator + "{2:00}";
		}
		private string TimeSeparator
		{
			get
			{
				System.Globalization.CultureInfo culture = this.nLcid != 0 ? System.Globalization.CultureInfo.GetCultureInfo(this.nLcid) : System.Globalization.CultureInfo.CurrentCulture;
				return culture.DateTimeFormat.TimeSeparator;
			}
		}
	}

	/// <summary>
	/// Five values of one progress report: lines read so far, files in the project, errors so far,
	/// the project file and the compiler's line.
	/// </summary>
	public class ExportProgressEventArgs : EventArgs
	{
		public int Current;
		public int Total;
		public int Errors;
		public string FileName;
		public string Message;
		public ExportProgressEventArgs(int nCurrent, int nTotal, int nErrors, string strFileName, string strMessage)
		{
			this.Current = nCurrent;
			this.Total = nTotal;
			this.Errors = nErrors;
			this.FileName = strFileName;
			this.Message = strMessage;
		}
	}

	public class ProgressTracker
	{
		public event ChmBuilder2.ExportProgressHandler ProgressChanged;
		public object Report(ExportProgressEventArgs e)
		{
			ChmBuilder2.ExportProgressHandler handler = this.ProgressChanged;
			return handler != null ? handler(this, e) : null;
		}
	}

	public class CompilerOptions
	{
		private ChmBuilder2 owner;
		/// <summary>
		/// The HTML Help compiler; by default hhc.exe in the helper tool folder.
		/// </summary>
		public string CompilerPath;
		public CompilerOptions(ChmBuilder2 owner)
		{
			this.owner = owner;
			this.CompilerPath = owner.HelperToolFolder + "\\hhc.exe";
		}
		/// <summary>
		/// For example "C:\Out\Guide\Guide.hhp" for strExportFolder "C:\Out" and HelpTitle "Guide".
		/// </summary>
		public string ProjectFile
		{
			get { return this.owner.strExportSiteFolder + "\\" + this.owner.HelpTitle + ".hhp"; }
		}
		public string OutputFile
		{
			get { return this.owner.GetChmFilePath(); }
		}
		public int FileCount
		{
			get { return this.owner.IncludedFiles != null ? this.owner.IncludedFiles.Count : 0; }
		}
		/// <summary>
		/// Writes the project: the compiled file is GetChmFilePath(), the default topic
		/// IndexFileName, and the files are IncludedFiles.
		/// </summary>
		public string WriteProject()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("[OPTIONS]");
			sb.AppendLine("Compiled file=" + this.OutputFile);
			sb.AppendLine("Default topic=" + this.owner.IndexFileName);
			sb.AppendLine("Title=" + this.owner.HelpTitle);
			sb.AppendLine("Language=0x" + this.owner.nLcid.ToString("x"));
			sb.AppendLine("Full-text search=" + (this.owner.EnableSearch ? "Yes" : "No"));
			sb.AppendLine();
			sb.AppendLine("[FILES]");
			if (this.owner.IncludedFiles != null)
			{
				foreach (string strFile in this.owner.IncludedFiles)
				{
					sb.AppendLine(strFile);
				}
			}
			Directory.CreateDirectory(this.owner.strExportSiteFolder);
			// The compiled file goes under ProjectName, which can differ from HelpTitle.
			Directory.CreateDirectory(this.owner.strExportFolder + "\\" + this.owner.ProjectName);
			return FileHelper.SaveWithEncoding(sb.ToString(), this.ProjectFile, this.owner.OutputEncoding ?? Encoding.Default);
		}
	}

	public class ChmProjectCompiler
	{
		private Process process;
		private bool bStopped;
		/// <summary>
		/// Writes the project, runs the compiler on it and reports each line it prints; lines
		/// naming an error or a warning are counted.
		/// </summary>
		public ChmBuilder.Compilation.ExportStatistics Compile(CompilerOptions options, ProgressTracker progress)
		{
			ChmBuilder.Compilation.ExportStatistics stats = new ChmBuilder.Compilation.ExportStatistics();
			string strProject = options.WriteProject();
			DateTime dtStart = DateTime.Now;
			ProcessStartInfo psi = new ProcessStartInfo(options.CompilerPath, "\"" + strProject + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.CreateNoWindow = true;
			this.bStopped = false;
			using (this.process = Process.Start(psi))
			{
				string strLine;
				int nLine = 0;
				while ((strLine = this.process.StandardOutput.ReadLine()) != null)
				{
					if (strLine.IndexOf("error", StringComparison.OrdinalIgnoreCase) >= 0) stats.Errors++;
					else if (strLine.IndexOf("warning", StringComparison.OrdinalIgnoreCase) >= 0) stats.Warnings++;
					progress.Report(new ExportProgressEventArgs(++nLine, options.FileCount, stats.Errors, strProject, strLine));
				}
				this.process.WaitForExit();
			}
			this.process = null;
			stats.Stopped = this.bStopped;
			stats.Elapsed = DateTime.Now - dtStart;
			stats.OutputFile = options.OutputFile;
			stats.OutputSize = File.Exists(stats.OutputFile) ? new FileInfo(stats.OutputFile).Length : 0;
			return stats;
		}
		public void Stop()
		{
			this.bStopped = true;
			Process p = this.process;
			if (p != null && !p.HasExited) p.Kill();
		}
	}

	// Created by Start and CopyFrom; they have no members.
	public class ProjectOptions
	{
	}
	public class ProjectFlags
	{
	}
	public class ExportFormat
	{
	}
	public class ExportSection
	{
	}
}

namespace ChmBuilder.Compilation
{
	/// <summary>
	/// The outcome of one compile run.
	/// </summary>
	public class ExportStatistics
	{
		public int Errors;
		public int Warnings;
		public bool Stopped;
		public TimeSpan Elapsed;
		public string OutputFile;
		public long OutputSize;
	}
}
