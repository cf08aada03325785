/*
 * The shared state and services of the document viewer: the values passed between the control
 * and DocumentOpener, the published window name, the key=value configuration file and the
 * utilities (temp files, log, exit code, machine codes, the index form) the control calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using DevExpress.XtraEditors;

namespace DataExchange
{
    /// <summary>Values of the document being opened, set by the control and DocumentOpener.</summary>
    public static class FilesInfoBus
    {
        public static string strHash;
        public static int nQuickSave;
        public static string strCurrFilePath;
    }

    /// <summary>Publishes the viewer window's name.</summary>
    public class ArchiveBus
    {
        public static readonly ArchiveBus Current = new ArchiveBus();
        public string WindowName;
    }

    public static class DatVe
    {
        /// <summary>The configuration file CFGMgr reads and saves.</summary>
        public static string ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatVe.cfg");
    }

    /// <summary>key=value lines of DatVe.ConfigFile, read again whenever ConfigFile changes.</summary>
    public static class CFGMgr
    {
        private static Dictionary<string, string> values;
        private static string loadedFile;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFile != DatVe.ConfigFile)
                {
                    values = new Dictionary<string, string>();
                    loadedFile = DatVe.ConfigFile;
                    if (File.Exists(loadedFile))
                        foreach (string strLine in File.ReadAllLines(loadedFile))
                        {
                            int nPos = strLine.IndexOf('=');
                            if (nPos > 0)
                                values[strLine.Substring(0, nPos).Trim()] = strLine.Substring(nPos + 1).Trim();
                        }
                }
                return values;
            }
        }

        /// <summary>"1" and "true" (any case) are true; a missing key is false.</summary>
        public static bool GetBool(string strKey)
        {
            string strValue = GetString(strKey);
            return strValue == "1" || string.Equals(strValue, "true", StringComparison.OrdinalIgnoreCase);
        }

        public static string GetString(string strKey)
        {
            string strValue;
            return Values.TryGetValue(strKey, out strValue) ? strValue : string.Empty;
        }

        public static void SetString(string strKey, string strValue)
        {
            Values[strKey] = strValue;
        }

        public static void Save(string strPath)
        {
            File.WriteAllLines(strPath, Values.Select(kv => kv.Key + "=" + kv.Value).ToArray());
        }
    }

    /// <summary>Ends nothing: the code has no matching end call and gives no way to know what
    /// Begin must lock.</summary>
    public static class LockOperation
    {
        public static void Begin()
        {
        }
    }

    public static class CommonUtils
    {
        public enum FormKind
        {
            IndexNetFolder
        }

        public static bool m_bExitApp;
        /// <summary>Where DocumentOpener puts the read-only copies it opens.</summary>
        public static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "DocumentViewer");
        private static readonly Dictionary<FormKind, XtraForm> forms = new Dictionary<FormKind, XtraForm>();

        /// <summary>The code gives no way to know what is monitored; nothing is started that this
        /// would stop.</summary>
        public static void StopMonitoring()
        {
        }

        /// <summary>Deletes the copies in TempFolder; a file still in use stays for the next call.</summary>
        public static void ClearTempFiles()
        {
            if (!Directory.Exists(TempFolder))
                return;
            foreach (string strFile in Directory.GetFiles(TempFolder))
            {
                try
                {
                    File.SetAttributes(strFile, FileAttributes.Normal);
                    File.Delete(strFile);
                }
                catch (IOException)
                {
                }
            }
        }

        public static void WriteLog(string strText)
        {
            File.AppendAllText(Path.ChangeExtension(DatVe.ConfigFile, ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strText + Environment.NewLine);
        }

        public static void SetExitCode(int nCode)
        {
            Environment.ExitCode = nCode;
        }

        #region Machine codes

        public static void SetMachineCode(string strCode)
        {
            CFGMgr.SetString("m_strMachineCode", strCode);
        }

        /// <summary>The custom code set in the configuration; the code gives no way to know what
        /// the flag changes.</summary>
        public static string GetCustomSbhCode(bool bFlag)
        {
            return CFGMgr.GetString("m_strCustomSBH");
        }

        public static string GetServerCode()
        {
            return Environment.MachineName;
        }

        public static string GetHardDiskSerialNo()
        {
            return QueryWmi("SELECT SerialNumber FROM Win32_PhysicalMedia", "SerialNumber");
        }

        /// <summary>The code gives no way to know what the flag changes.</summary>
        public static string GetCpuId(bool bFlag)
        {
            return QueryWmi("SELECT ProcessorId FROM Win32_Processor", "ProcessorId");
        }

        /// <summary>The address of the first working network card that is not the loopback.</summary>
        public static string GetMacAddress()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
        }

        /// <summary>The first non-empty value, or "" where WMI is missing or refuses.</summary>
        private static string QueryWmi(string strQuery, string strProperty)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(strQuery))
                    foreach (ManagementBaseObject obj in searcher.Get())
                        if (obj[strProperty] != null && obj[strProperty].ToString().Trim() != string.Empty)
                            return obj[strProperty].ToString().Trim();
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        #endregion

        #region Forms

        /// <summary>One form per kind, made again once the last one was disposed.</summary>
        public static object GetForm(FormKind kind)
        {
            XtraForm form;
            if (!forms.TryGetValue(kind, out form) || form.IsDisposed)
            {
                form = new XtraForm { Text = "Index net folder", KeyPreview = true, ShowInTaskbar = false };
                forms[kind] = form;
            }
            return form;
        }

        /// <summary>The code gives no way to know which skin this applies.</summary>
        public static void ApplySkin(XtraForm form)
        {
        }

        #endregion
    }
}
