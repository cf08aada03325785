/*
 * Stands in for the editor's primary load-document command. The constructor only passes the
 * control to the base, and both overrides run the inherited loading logic and UI state.
 */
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
    public class LoadDocumentPrimaryCommand : LoadDocumentCommand {
        public LoadDocumentPrimaryCommand(IRichEditControl control) : base(control) {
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
