/*
 * Stand-in for the DevExpress skinnable form (DevExpress.XtraEditors.XtraForm), which can't be had
 * here: a plain framework Form.
 */
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }
}
