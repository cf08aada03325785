/*
 * Holds a report header's eight text fields on top of TableBase as plain auto-properties with no
 * logic of their own; each stays null until a caller sets it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.DirectoryServices;
using App.Records;
using System.Xml.Serialization;

namespace App.Records
{
    public class ReportHeader : TableBase
    {
        public string Title { get; set; }
        public string Code { get; set; }
        public string Owner { get; set; }
        public string Region { get; set; }
        public string Category { get; set; }
        public string Label { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
    }
}
