/*
 * One entry of a folder as the item browser shows it: its name, full path, whether it is a
 * folder, its size in bytes (0 for folders) and the time it was last written.
 */
using System;
using System.IO;

namespace App
{
	public class FileItem
	{
		public readonly string Name;
		public readonly string Path;
		public readonly bool IsFolder;
		public readonly long Size;
		public readonly DateTime Modified;

		public FileItem(FileSystemInfo info)
		{
			Name = info.Name;
			Path = info.FullName;
			IsFolder = info is DirectoryInfo;
			Size = IsFolder ? 0 : ((FileInfo)info).Length;
			Modified = info.LastWriteTime;
		}
	}
}
