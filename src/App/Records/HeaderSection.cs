/*
 * Defines a header section on TableBase, and DetailSection, which adds page, line count, note and
 * timestamp properties to it.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Data.SQLite;
using System.Xml.Serialization;

namespace App.Records
{
    public class HeaderSection : TableBase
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

    public class DetailSection : HeaderSection
    {
        public int Page2 { get; set; }
        public int LineCount { get; set; }


        public string Note { get; set; }
        /// <summary>
        /// Both DateTime properties hold DateTime.MinValue until a caller assigns them, not null.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public DateTime UpdatedOn { get; set; }

    }
}
