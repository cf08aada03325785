/*
 * Stands in for the editor's primary load-document command. The constructor only passes the
 * control to the base, and both overrides skip the base, so the inherited loading logic never runs
 * through this class.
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
        /// No base call here, so the state is never changed on this command's behalf.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
		}



        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ExecuteCore ()
        {
		}
	}
}
