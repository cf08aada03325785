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
        }

        private static void Prepare()
        {
        }

        private static string NormalizePath(string strPath)
        {
            return null;
        }

        public static string ReadFileText(string strFilePathName, string strEncodingName)
        {
            return null;
        }

        public static string ReadFileTextFallback(string strFilePathName, string strEncodingName)
        {
            return null;
        }

        /// <summary>
        /// 转换文件编码格式
        /// </summary>
        public static string SaveWithEncoding(string strContent,
                                                    string strTempFileFullName, Encoding encodingTo)
        {
            return null;
        }

        public static Encoding GetEncodingByName(string strEncodingName)
        {
            return null;
        }

        public static bool FileHasEncoding(string strFileFullName, Encoding encodingTo)
        {
            return true;
        }

        public static Encoding DetectEncoding(string file, Encoding defEnc)
        {
            return null;
        }

        public static bool MatchBytes(byte[] bytes, int count, params int[] values)
        {
            return true;
        }

        /// <param name="copySubDirs">拷贝子目录</param>
        public static void CopyDirectory(string sourceDirName, string destDirName,
                                                    bool copySubDirs, bool bOverwrite)
        {
        }

        public static void CopyFile(string Src, string Dst)
        {
        }

        /// <summary>
        /// 检查文件路径名的目录是否存在，不存在时创建文件目录，报告文件全名
        /// </summary>
        public static bool TryGetLongPath(string strFileName, ref string strFullName)
        {
            return true;
        }

        /// <summary>
        /// 检查文件路径名是否一样
        /// </summary>
        public static bool ComparePaths(string strName1, string strName2, ref string strFullName)
        {
            return true;
        }

        public static bool DetectFileEncoding(out Encoding encoding, string fileName, int windowSize)
        {
            encoding = null;
            return true;
        }

        // <summary>
        // 根据文件名查询文件路径。
        // </summary>
        public static bool ContainsFile(string strFileName, string strPath, bool bSubDir)
        {
            return true;
        }

        public static string GetTempPath()
        {
            return null;
        }

        public static FileInfo[] GetFiles(string sourceFolder,
                                                       string[] exts, SearchOption searchOption,
                                                       ExtensionMode efc = ExtensionMode.Default)
        {
            return null;
        }

        /// <summary>
        /// 查找指定后缀的所有文件
        /// </summary>
        public static string[] GetFileNames(string sourceFolder,
                                          string[] exts, SearchOption searchOption,
                                          ExtensionMode efc = ExtensionMode.Default)
        {
            return null;
        }

        public static string[] GetFilePaths(string sourceFolder,
                                              string[] exts, SearchOption searchOption,
                                              ExtensionMode efc = ExtensionMode.Default)
        {
            return null;
        }

        public static byte[] ReadAllBytes(string strFilePathName)
        {
            return null;
        }

        public static bool IsValidFileName(string strName)
        {
            return true;
        }

        public static int CountItems(string path)
        {
            return 0;
        }

        //delete file saved in disk
        public static bool DeleteFile(string strFileName, bool bDelPermant /*delete file permanently*/)
        {
            return true;
        }

        public static void DeleteFolder(string strPath)
        {
        }

        /// <param name="strFromName">Support wildcards Src:"F:\Temp\MyDirectory\*"</param>
        public static void CopyOrMove(string strFromName, string strToName, bool bMove)
        {
        }

        // 创建文件的一个备份，返回备份路径名
        public static string BackupFile(string strFileFullName, bool bBackup)
        {
            return null;
        }

        /// <summary>
        /// 计算目录下文件个数和文件大小
        /// </summary>
        public static void GetDirectoryStats(string strDir, ref int nFileSum, ref long lFileSize)
        {
        }

        public static int ListFilePaths(string strDir, ref List<String> strFilePathNames)
        {
            return 0;
        }

        public static int ListFileNames(string strDir, ref List<String> strFileNames)
        {
            return 0;
        }

        /// <summary>
        /// 查找目录下的文件
        /// </summary>
        public static string ComputeDirectoryHash(string strDir, string strHashName)
        {
            return null;
        }

        /// <summary>
        /// 查找目录下的文件 (区分大小写)
        /// </summary>
        public static string ComputeDirectoryHashFast(string strDir, string strHashName)
        {
            return null;
        }

        /// <summary>
        /// 查找目录下的文件 (不区分大小写)
        /// </summary>
        public static string ComputeDirectoryHashSecure(string strDir, string strHashName)
        {
            return null;
        }

        /// <summary>
        /// 转换文件大小
        /// </summary>
        /// <param name="size">文件大小</param>
        /// <param name="bShowBytes">是否返回原始大小</param>
        /// <returns>转换后的文件大小大小</returns>
        public static string FormatSize(long size, bool bShowBytes = true)
        {
            return null;
        }

        /// <summary>
        /// 转换文件大小，除以1024.000
        /// </summary>
        /// <returns>转换后的文件大小大小</returns>
        public static string FormatBytes(long lSize)
        {
            return null;
        }

        /// <summary>
        /// 转换文件大小，除以1024.0
        /// </summary>
        /// <returns>转换后的文件大小大小</returns>
        public static string FormatSizeShort(long lSize)
        {
            return null;
        }

        /// <summary>
        /// 通过卷路径，取卷信息
        /// </summary>
        /// <param name="strVolumePath"></param>
        /// <returns></returns>
        public static string GetVolumeName(string strVolumePath)
        {
            return null;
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
            strVolumeName = null;
            strValidRoot = null;
            return null;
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

            private readonly ExtensionMode _opt;

            public FileInfoComparer(ExtensionMode opt)
            {

                _opt = opt;
            }

            public int Compare(object x, object y)
            {
                return 0;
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
