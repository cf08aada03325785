/*
 * Defines a notes section on TableBase, and ExtendedNotesSection, which adds three numbers and an
 * author, topic, body and source to it.
 */
using System.Windows.Forms;
using System.Management;
using System.DirectoryServices;
using App.Records;
using System.Xml.Serialization;

namespace App.Records
{
    public class NotesSection : TableBase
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

    public class ExtendedNotesSection : NotesSection
    {
        /// <summary>
        /// Priority5, Sequence3 and Weight are ints that read 0 until set.
        /// </summary>
        public int Priority5 { get; set; }
        public int Sequence3 { get; set; }
        public int Weight { get; set; }
        public string Author2 { get; set; }
        public string Topic { get; set; }
        public string Body { get; set; }
        public string Source { get; set; }
    }
}
