using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using System.Xml.Xsl;
using DevExpress.Accessibility;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Native;
using DevExpress.XtraRichEdit.Utils;

namespace DocumentCommands {
    public class LoadDocumentSecondaryCommand : LoadDocumentCommand {
        public LoadDocumentSecondaryCommand(IRichEditControl control) : base(control) {
        }

        /// <summary>
        /// The base sets the state from whether the control is editable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
            base.UpdateUIStateCore(state);
		}



        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ExecuteCore ()
        {
            base.ExecuteCore();
		}
	}
}
