/*
 * Defines an audit section on TableBase with Validate and Reset members and no data of its own.
 */
using System.Windows.Forms;
using System.Management;
using System.Data.SQLite;
using System.Xml.Serialization;

namespace App.Records
{
    public class AuditSection : TableBase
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
}
