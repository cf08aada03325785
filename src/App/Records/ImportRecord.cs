/*
 * Models one imported record as numbers, contact and address text and two dates, alongside
 * RecordFileReader, which takes a text file path and exposes a Records list of ImportRecord items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.DirectoryServices;
using App.Records;
using System.Xml.Serialization;

namespace App.Records
{
    public class ImportRecord
    {
        public ImportRecord()
        {

        }
        /// <summary>
        /// A line holds the values in the order declared below, tab-separated: IsActive (true,
        /// false, 1 or 0), Quantity, Rank, Score, Name, Email, DueDate, ClosedDate, Address,
        /// Street, Notes. Missing or empty values keep their defaults.
        /// </summary>
        public ImportRecord(string strLine)
        {
            string[] parts = strLine.Split('\t');
            Func<int, string> part = i => i < parts.Length && parts[i].Length > 0 ? parts[i] : null;
            System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
            IsActive = part(0) == "1" || (part(0) != null && part(0) != "0" && bool.Parse(part(0)));
            Quantity = part(1) == null ? 0 : int.Parse(part(1), inv);
            Rank = part(2) == null ? 0 : int.Parse(part(2), inv);
            Score = part(3) == null ? 0 : int.Parse(part(3), inv);
            Name = part(4);
            Email = part(5);
            DueDate = part(6) == null ? DateTime.MinValue : DateTime.Parse(part(6), inv);
            ClosedDate = part(7) == null ? DateTime.MinValue : DateTime.Parse(part(7), inv);
            Address = part(8);
            Street = part(9);
            Notes = part(10);
        }
        /// <summary>
        /// A public field rather than a property; the explicit false matches the bool default.
        /// </summary>
        public bool IsActive = false;
        public int Quantity { get; set; }
        public int Rank { get; set; }
        public int Score { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Unset dates hold DateTime.MinValue.
        /// </summary>
        public DateTime DueDate { get; set; }
        public DateTime ClosedDate { get; set; }
        public string Address { get; set; }
        public string Street { get; set; }
        public string Notes { get; set; }
    }

    public class RecordFileReader
    {
        public List<ImportRecord> Records;
        /// <summary>
        /// One ImportRecord for each line of the file that is not blank.
        /// </summary>
        public RecordFileReader(string strTxtFile)
        {
            Records = new List<ImportRecord>();
            foreach (string strLine in System.IO.File.ReadAllLines(strTxtFile))
                if (strLine.Trim().Length > 0)
                    Records.Add(new ImportRecord(strLine));
        }
    }
}
