/*
 * Stands in for the editor's save-as command. The constructor only passes the control to the base,
 * and both overrides run the inherited save-as logic and UI state.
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
    public class SaveDocumentAsRichCommand : SaveDocumentAsCommand {
        public SaveDocumentAsRichCommand(IRichEditControl control) : base(control) {
        }

        /// <summary>
        /// The base sets the state: the command is enabled and visible.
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
