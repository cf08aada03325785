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
        public ImportRecord(string strLine)
        {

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
        public RecordFileReader(string strTxtFile)
        {

        }
    }
}
