/*
 * Defines a footer section on TableBase, and SignoffSection, which adds sign-off data: who signed
 * and approved, when, and the department, project and status the record belongs to.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Data.SQLite;
using System.Xml.Serialization;

namespace App.Records
{
    public class FooterSection : TableBase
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

    public class SignoffSection : FooterSection
    {
        public string Signer { get; set; }
        public string Approver { get; set; }
        public string Comment3 { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue until set, so a record with no signing date holds that value
        /// rather than null.
        /// </summary>
        public DateTime SignedOn { get; set; }
        public string Department { get; set; }
        public string Manager { get; set; }
        public string CostCenter { get; set; }
        public string Project { get; set; }
        public string Phase { get; set; }
        public string Status3 { get; set; }
        public string Version19 { get; set; }
    }
}
