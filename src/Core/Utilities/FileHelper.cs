using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Core.Utilities
{
    public static class FileHelper
    {
        private static string cachedPath;

        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        extern static int ShFileOperation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]
                FileHelper._SHFILEOPSTRUCT fileOp);

        private static void AccumulateDirectoryStats(string strDir, ref int nFileSum, ref long lFileSize)
        {
            foreach (FileInfo fi in new DirectoryInfo(strDir).GetFiles())
            {
                nFileSum++;
                lFileSize += fi.Length;
            }
            foreach (string strSubDir in Directory.GetDirectories(strDir))
                AccumulateDirectoryStats(strSubDir, ref nFileSum, ref lFileSize);
        }

        private static void Prepare()
        {
        }

        private static string NormalizePath(string strPath)
        {
            return Path.GetFullPath(strPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// Reads in the named encoding; an unknown or empty name uses the byte-order mark, else the
        /// system default.
        /// </summary>
        public static string ReadFileText(string strFilePathName, string strEncodingName)
        {
            Encoding encoding = GetEncodingByName(strEncodingName) ?? DetectEncoding(strFilePathName, Encoding.Default);
            return File.ReadAllText(strFilePathName, encoding);
        }

        /// <summary>
        /// Reads in the named encoding; if the name is unknown or the bytes are not valid in it,
        /// reads in the encoding DetectFileEncoding finds.
        /// </summary>
        public static string ReadFileTextFallback(string strFilePathName, string strEncodingName)
        {
            Encoding encoding = GetEncodingByName(strEncodingName);
            if (encoding != null)
            {
                try
                {
                    return File.ReadAllText(strFilePathName, Encoding.GetEncoding(encoding.CodePage, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback));
                }
                catch (DecoderFallbackException)
                {
                }
            }
            DetectFileEncoding(out encoding, strFilePathName, 4096);
            return File.ReadAllText(strFilePathName, encoding);
        }

        /// <summary>
        /// 转换文件编码格式
        /// </summary>
        public static string SaveWithEncoding(string strContent,
                                                    string strTempFileFullName, Encoding encodingTo)
        {
            File.WriteAllText(strTempFileFullName, strContent, encodingTo);
            return strTempFileFullName;
        }

        /// <summary>
        /// Null for an empty or unknown name.
        /// </summary>
        public static Encoding GetEncodingByName(string strEncodingName)
        {
            if (string.IsNullOrEmpty(strEncodingName)) return null;
            try
            {
                return Encoding.GetEncoding(strEncodingName);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// True when the file's byte-order mark names this encoding or, without a mark, when all its
        /// bytes are valid in it.
        /// </summary>
        public static bool FileHasEncoding(string strFileFullName, Encoding encodingTo)
        {
            Encoding encoding = DetectEncoding(strFileFullName, null);
            if (encoding != null) return encoding.CodePage == encodingTo.CodePage;
            try
            {
                Encoding.GetEncoding(encodingTo.CodePage, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback).GetString(ReadAllBytes(strFileFullName));
                return true;
            }
            catch (DecoderFallbackException)
            {
                return false;
            }
        }

        /// <summary>
        /// The encoding the file's byte-order mark names, else defEnc.
        /// </summary>
        public static Encoding DetectEncoding(string file, Encoding defEnc)
        {
            byte[] bom = new byte[4];
            int count;
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                count = fs.Read(bom, 0, 4);
            if (MatchBytes(bom, count, 0xEF, 0xBB, 0xBF)) return Encoding.UTF8;
            if (MatchBytes(bom, count, 0xFF, 0xFE, 0, 0)) return Encoding.UTF32;
            if (MatchBytes(bom, count, 0, 0, 0xFE, 0xFF)) return new UTF32Encoding(true, true);
            if (MatchBytes(bom, count, 0xFF, 0xFE)) return Encoding.Unicode;
            if (MatchBytes(bom, count, 0xFE, 0xFF)) return Encoding.BigEndianUnicode;
            return defEnc;
        }

        /// <summary>
        /// True when the first count bytes begin with the given values.
        /// </summary>
        public static bool MatchBytes(byte[] bytes, int count, params int[] values)
        {
            if (count < values.Length) return false;
            for (int i = 0; i < values.Length; i++)
                if (bytes[i] != values[i]) return false;
            return true;
        }

        /// <param name="copySubDirs">拷贝子目录</param>
        public static void CopyDirectory(string sourceDirName, string destDirName,
                                                    bool copySubDirs, bool bOverwrite)
        {
            Directory.CreateDirectory(destDirName);
            foreach (string strFile in Directory.GetFiles(sourceDirName))
                File.Copy(strFile, Path.Combine(destDirName, Path.GetFileName(strFile)), bOverwrite);
            if (!copySubDirs) return;
            foreach (string strDir in Directory.GetDirectories(sourceDirName))
                CopyDirectory(strDir, Path.Combine(destDirName, Path.GetFileName(strDir)), true, bOverwrite);
        }

        /// <summary>
        /// Creates Dst's folder when needed and overwrites Dst.
        /// </summary>
        public static void CopyFile(string Src, string Dst)
        {
            string strFullName = null;
            TryGetLongPath(Dst, ref strFullName);
            File.Copy(Src, strFullName, true);
        }

        /// <summary>
        /// 检查文件路径名的目录是否存在，不存在时创建文件目录，报告文件全名
        /// </summary>
        public static bool TryGetLongPath(string strFileName, ref string strFullName)
        {
            try
            {
                strFullName = Path.GetFullPath(strFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(strFullName));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 检查文件路径名是否一样
        /// </summary>
        public static bool ComparePaths(string strName1, string strName2, ref string strFullName)
        {
            strFullName = NormalizePath(strName1);
            return string.Equals(strFullName, NormalizePath(strName2), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The byte-order mark's encoding, else UTF-8 when the first windowSize bytes are valid
        /// UTF-8 (true), else the system default (false).
        /// </summary>
        public static bool DetectFileEncoding(out Encoding encoding, string fileName, int windowSize)
        {
            encoding = DetectEncoding(fileName, null);
            if (encoding != null) return true;
            byte[] bytes = ReadAllBytes(fileName);
            try
            {
                // No flush, so a character cut at the window's end does not count as invalid.
                new UTF8Encoding(false, true).GetDecoder().GetCharCount(bytes, 0, Math.Min(bytes.Length, windowSize), false);
                encoding = new UTF8Encoding(false);
                return true;
            }
            catch (DecoderFallbackException)
            {
                encoding = Encoding.Default;
                return false;
            }
        }

        // <summary>
        // 根据文件名查询文件路径。
        // </summary>
        public static bool ContainsFile(string strFileName, string strPath, bool bSubDir)
        {
            return Directory.GetFiles(strPath, strFileName, bSubDir ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).Length > 0;
        }

        /// <summary>
        /// The application's folder in the system temp folder, created on first use.
        /// </summary>
        public static string GetTempPath()
        {
            if (cachedPath == null)
                cachedPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName))).FullName;
            return cachedPath;
        }

        public static FileInfo[] GetFiles(string sourceFolder,
                                                       string[] exts, SearchOption searchOption,
                                                       ExtensionMode mode = ExtensionMode.Default)
        {
            // Extensions count with or without the dot; Any takes every file, CaseSensitive
            // compares exactly, every other mode ignores case. The result is in natural order.
            List<FileInfo> files = new List<FileInfo>();
            foreach (FileInfo fi in new DirectoryInfo(sourceFolder).GetFiles("*", searchOption))
            {
                string strExt = fi.Extension.TrimStart('.');
                if (mode == ExtensionMode.Any || Array.Exists(exts, e => string.Equals(e.TrimStart('.'), strExt,
                        mode == ExtensionMode.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)))
                    files.Add(fi);
            }
            FileInfo[] result = files.ToArray();
            Array.Sort(result, new FileInfoComparer(mode));
            return result;
        }

        /// <summary>
        /// 查找指定后缀的所有文件
        /// </summary>
        public static string[] GetFileNames(string sourceFolder,
                                          string[] exts, SearchOption searchOption,
                                          ExtensionMode mode = ExtensionMode.Default)
        {
            return Array.ConvertAll(GetFiles(sourceFolder, exts, searchOption, mode), fi => fi.Name);
        }

        public static string[] GetFilePaths(string sourceFolder,
                                              string[] exts, SearchOption searchOption,
                                              ExtensionMode mode = ExtensionMode.Default)
        {
            return Array.ConvertAll(GetFiles(sourceFolder, exts, searchOption, mode), fi => fi.FullName);
        }

        /// <summary>
        /// Also reads a file another program holds open for writing.
        /// </summary>
        public static byte[] ReadAllBytes(string strFilePathName)
        {
            using (FileStream fs = new FileStream(strFilePathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] bytes = new byte[fs.Length];
                int nRead = 0, n;
                while (nRead < bytes.Length && (n = fs.Read(bytes, nRead, bytes.Length - nRead)) > 0) nRead += n;
                return bytes;
            }
        }

        /// <summary>
        /// False for an empty name, ".", ".." or one holding a character Windows forbids.
        /// </summary>
        public static bool IsValidFileName(string strName)
        {
            return !string.IsNullOrWhiteSpace(strName) && strName != "." && strName != ".."
                && !Regex.IsMatch(strName, "[\\\\/:*?\"<>|\\x00-\\x1f]");
        }

        /// <summary>
        /// Files and folders directly in path; 0 when it does not exist.
        /// </summary>
        public static int CountItems(string path)
        {
            return Directory.Exists(path) ? Directory.GetFileSystemEntries(path).Length : 0;
        }

        //delete file saved in disk
        public static bool DeleteFile(string strFileName, bool bDelPermant /*delete file permanently*/)
        {
            if (bDelPermant)
            {
                File.Delete(strFileName);
                return !File.Exists(strFileName);
            }
            // Otherwise the Windows shell moves it to the Recycle Bin.
            _SHFILEOPSTRUCT fileOp = new _SHFILEOPSTRUCT();
            fileOp.wFunc = 3; // FO_DELETE
            fileOp.pFrom = Path.GetFullPath(strFileName) + "\0"; // the list ends with two nulls
            fileOp.fFlags = 0x0040 | 0x0010 | 0x0004 | 0x0400; // ALLOWUNDO, NOCONFIRMATION, SILENT, NOERRORUI
            return ShFileOperation(fileOp) == 0 && fileOp.fAnyOperationsAborted == 0;
        }

        public static void DeleteFolder(string strPath)
        {
            if (Directory.Exists(strPath)) Directory.Delete(strPath, true);
        }

        /// <param name="strFromName">Support wildcards Src:"F:\Temp\MyDirectory\*"</param>
        public static void CopyOrMove(string strFromName, string strToName, bool bMove)
        {
            // Every file or folder strFromName matches goes into the folder strToName.
            Directory.CreateDirectory(strToName);
            string strDir = Path.GetDirectoryName(Path.GetFullPath(strFromName));
            foreach (string strFrom in Directory.GetFileSystemEntries(strDir, Path.GetFileName(strFromName)))
            {
                string strTo = Path.Combine(strToName, Path.GetFileName(strFrom));
                if (Directory.Exists(strFrom))
                {
                    if (bMove) Directory.Move(strFrom, strTo);
                    else CopyDirectory(strFrom, strTo, true, true);
                }
                else if (bMove) File.Move(strFrom, strTo);
                else File.Copy(strFrom, strTo, true);
            }
        }

        // 创建文件的一个备份，返回备份路径名
        public static string BackupFile(string strFileFullName, bool bBackup)
        {
            // The copy is the file name plus ".bak"; without bBackup it is only named, not written.
            if (!File.Exists(strFileFullName)) return null;
            string strBackup = strFileFullName + ".bak";
            if (bBackup) File.Copy(strFileFullName, strBackup, true);
            return strBackup;
        }

        /// <summary>
        /// 计算目录下文件个数和文件大小
        /// </summary>
        public static void GetDirectoryStats(string strDir, ref int nFileSum, ref long lFileSize)
        {
            nFileSum = 0;
            lFileSize = 0;
            AccumulateDirectoryStats(strDir, ref nFileSum, ref lFileSize);
        }

        /// <summary>
        /// Appends every file under strDir, subfolders included, and returns how many.
        /// </summary>
        public static int ListFilePaths(string strDir, ref List<String> strFilePathNames)
        {
            if (strFilePathNames == null) strFilePathNames = new List<String>();
            string[] files = Directory.GetFiles(strDir, "*", SearchOption.AllDirectories);
            strFilePathNames.AddRange(files);
            return files.Length;
        }

        public static int ListFileNames(string strDir, ref List<String> strFileNames)
        {
            List<String> strFilePathNames = null;
            int count = ListFilePaths(strDir, ref strFilePathNames);
            if (strFileNames == null) strFileNames = new List<String>();
            strFileNames.AddRange(strFilePathNames.ConvertAll(Path.GetFileName));
            return count;
        }

        /// <summary>
        /// 查找目录下的文件
        /// </summary>
        public static string ComputeDirectoryHash(string strDir, string strHashName)
        {
            return HashDirectory(strDir, strHashName, true, false);
        }

        /// <summary>
        /// 查找目录下的文件 (区分大小写)
        /// </summary>
        public static string ComputeDirectoryHashFast(string strDir, string strHashName)
        {
            return HashDirectory(strDir, strHashName, false, false);
        }

        /// <summary>
        /// 查找目录下的文件 (不区分大小写)
        /// </summary>
        public static string ComputeDirectoryHashSecure(string strDir, string strHashName)
        {
            return HashDirectory(strDir, strHashName, true, true);
        }

        /// <summary>
        /// 转换文件大小
        /// </summary>
        /// <param name="size">文件大小</param>
        /// <param name="bShowBytes">是否返回原始大小</param>
        /// <returns>转换后的文件大小大小</returns>
        public static string FormatSize(long size, bool bShowBytes = true)
        {
            string strSize = ScaleSize(size, "0.00");
            return bShowBytes && size >= 1024 ? strSize + " (" + size.ToString("N0") + " bytes)" : strSize;
        }

        /// <summary>
        /// 转换文件大小，除以1024.000
        /// </summary>
        /// <returns>转换后的文件大小大小</returns>
        public static string FormatBytes(long lSize)
        {
            return ScaleSize(lSize, "0.000");
        }

        /// <summary>
        /// 转换文件大小，除以1024.0
        /// </summary>
        /// <returns>转换后的文件大小大小</returns>
        public static string FormatSizeShort(long lSize)
        {
            return ScaleSize(lSize, "0.0");
        }

        /// <summary>
        /// 通过卷路径，取卷信息
        /// </summary>
        /// <param name="strVolumePath"></param>
        /// <returns></returns>
        public static string GetVolumeName(string strVolumePath)
        {
            string strVolumeName, strValidRoot;
            return GetVolumeInfo(strVolumePath, out strVolumeName, out strValidRoot);
        }

        /// <summary>
        /// 通过卷路径，取卷的名称和有效根(用于取网络驱动器的 [DfsNamespacePath] 标签名) 
        /// </summary>
        /// <param name="strVolumePath"></param>
        /// <param name="strVolumeName"></param>
        /// <param name="strValidRoot"></param>
        /// <returns></returns>
        public static string GetVolumeInfo(string strVolumePath, out string strVolumeName, out string strValidRoot)
        {
            strValidRoot = Path.GetPathRoot(Path.GetFullPath(strVolumePath));
            strVolumeName = new DriveInfo(strValidRoot).VolumeLabel;
            return strVolumeName;
        }

        /// <summary>
        /// ComputeDirectoryHash hashes each file's relative name and contents, Fast its name, size
        /// and write time, Secure like the first but with names in lower case, so that case does
        /// not count. strHashName names the algorithm ("MD5", "SHA256", ...). Hex, lower case.
        /// </summary>
        private static string HashDirectory(string strDir, string strHashName, bool bContents, bool bIgnoreCase)
        {
            string strRoot = NormalizePath(strDir);
            string[] files = Directory.GetFiles(strRoot, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            using (System.Security.Cryptography.HashAlgorithm hash = System.Security.Cryptography.HashAlgorithm.Create(strHashName))
            {
                foreach (string strFile in files)
                {
                    string strName = strFile.Substring(strRoot.Length + 1);
                    byte[] name = Encoding.UTF8.GetBytes(bIgnoreCase ? strName.ToLowerInvariant() : strName);
                    hash.TransformBlock(name, 0, name.Length, null, 0);
                    FileInfo fi = new FileInfo(strFile);
                    byte[] data = bContents ? ReadAllBytes(strFile) : Encoding.UTF8.GetBytes(fi.Length + "|" + fi.LastWriteTimeUtc.Ticks);
                    hash.TransformBlock(data, 0, data.Length, null, 0);
                }
                hash.TransformFinalBlock(new byte[0], 0, 0);
                return BitConverter.ToString(hash.Hash).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// For example 1536 with "0.0" gives "1.5 KB"; below 1024 it gives bytes, "512 B".
        /// </summary>
        private static string ScaleSize(long lSize, string strFormat)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB", "PB" };
            double dSize = lSize;
            int i = 0;
            while (Math.Abs(dSize) >= 1024 && i < units.Length - 1)
            {
                dSize /= 1024.0;
                i++;
            }
            return (i == 0 ? lSize.ToString() : dSize.ToString(strFormat)) + " " + units[i];
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public class _SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            public string pFrom;
            public string pTo;
            public ushort fFlags;
            public Int32 fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        /// <summary>
        /// 对表示文件名的字符串进行“自然顺序比较”排序。
        /// </summary>
        private class FileInfoComparer : System.Collections.IComparer
        {

            private readonly ExtensionMode _mode;

            public FileInfoComparer(ExtensionMode mode)
            {

                _mode = mode;
            }

            /// <summary>
            /// "file2" sorts before "file10": runs of digits compare by value.
            /// </summary>
            public int Compare(object x, object y)
            {
                string a = ((FileInfo)x).Name, b = ((FileInfo)y).Name;
                StringComparison cmp = _mode == ExtensionMode.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                int i = 0, j = 0;
                while (i < a.Length && j < b.Length)
                {
                    if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
                    {
                        int si = i, sj = j;
                        while (i < a.Length && char.IsDigit(a[i])) i++;
                        while (j < b.Length && char.IsDigit(b[j])) j++;
                        string na = a.Substring(si, i - si).TrimStart('0'), nb = b.Substring(sj, j - sj).TrimStart('0');
                        int r = na.Length != nb.Length ? na.Length.CompareTo(nb.Length) : string.CompareOrdinal(na, nb);
                        if (r != 0) return r;
                    }
                    else
                    {
                        int r = string.Compare(a, i, b, j, 1, cmp);
                        if (r != 0) return r;
                        i++;
                        j++;
                    }
                }
                return (a.Length - i).CompareTo(b.Length - j);
            }
        }

        public enum FileCategory
        {
            Unspecified = 0,
            Document = 1,
            Image = 2,
            Audio = 3,
            Video = 4,
            Archive = 5,
            Other = 6,
        }

        public enum ExtensionMode
        {
            Default = 0,
            Strict = 1,
            Loose = 2,
            CaseSensitive = 3,
            CaseInsensitive = 4,
            Prefix = 5,
            Suffix = 6,
            Contains = 7,
            Exact = 8,
            Regex = 9,
            Glob = 10,
            Any = 11,
        }
    }
}
