/*
 * Defines an appendix section on TableBase, and ExportSettings, which adds connection, path, mail
 * and culture settings for an export plus two nested enums for format and status. Two static
 * string arrays give display names by index next to those enums, so callers reach them as
 * ExportSettings.StatusNames and ExportSettings.FormatNames.
 */
using System.Windows.Forms;
using System.Management;
using System.DirectoryServices;
using System.Xml;
using System.Threading;
using App.Records;
using System.Xml.Serialization;

namespace App.Records
{
    public class AppendixSection : TableBase
    {
        #region Checks
        public void Validate()
        {
            ValidateValues();
        }
        public void Reset()
        {
            ResetValues();
        }
        #endregion
    }

    public class ExportSettings : AppendixSection
    {

        #region Data

        /// <summary>
        /// Indexes 0 to 4 match ExportStatus None through Completed by name, so
        /// (int)ExportStatus.Running, which is 2, picks "Running".
        /// </summary>
        public static string[] StatusNames = new string[] { "None", "Pending", "Running", "Failed", "Completed" };

        public static string[] FormatNames = new string[] { "None", "Csv", "Xml", "Json", "Excel" };

        public enum ExportFormat { None, Csv, Xml, Json, Excel };



        /// <summary>
        /// None is 0, so a field of this type left unset reads as None.
        /// </summary>
        public enum ExportStatus { None, Pending, Running, Failed, Completed };

        #endregion



        public int RetryCount { get; set; }
        public int Timeout { get; set; }
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DatabaseName { get; set; }
        public string Schema { get; set; }
        public string TablePrefix { get; set; }
        public string OutputPath { get; set; }
        public string ArchivePath { get; set; }
        public string TempFolder { get; set; }
        public string LogFile { get; set; }
        public string MailSender { get; set; }
        public string MailRecipient { get; set; }
        public string SmtpHost { get; set; }
        public string Language { get; set; }
        public string Culture { get; set; }
    }
}
