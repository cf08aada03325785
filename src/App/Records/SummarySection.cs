/*
 * Defines a summary section on TableBase, and TotalsSection, which adds currency and units text
 * and a totals date that stays DateTime.MinValue until assigned.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Data.SQLite;
using System.Xml.Serialization;

namespace App.Records
{
    public class SummarySection : TableBase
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

    public class TotalsSection : SummarySection
    {
        public string Currency { get; set; }
        public string Units { get; set; }
        public DateTime TotalsDate { get; set; }
    }
}
