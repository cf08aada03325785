/*
 * Stand-in for the DevExpress rich-edit control and its load/save-as commands, which can't be had
 * here. RichEditControl is a framework RichTextBox; the commands show the framework's file dialogs
 * and load or save rich or plain text through it. Each namespace the project's usings name gets
 * the piece that belongs there.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Commands;

namespace DevExpress.Utils.Commands
{
    /// <summary>The state of the menu item or button that runs a command.</summary>
    public interface ICommandUIState
    {
        bool Enabled { get; set; }
        bool Visible { get; set; }
    }
}

namespace DevExpress.XtraRichEdit
{
    /// <summary>What a command needs from the control it works on.</summary>
    public interface IRichEditControl
    {
        bool ReadOnly { get; }
        /// <summary>Returns the file name the user chose, or null when cancelled.</summary>
        string AskFileName(bool save);
        void LoadDocument(string fileName);
        void SaveDocument(string fileName);
    }

    public class RichEditControl : RichTextBox, IRichEditControl
    {
        public string AskFileName(bool save)
        {
            using (FileDialog dialog = save ? (FileDialog) new SaveFileDialog() : new OpenFileDialog())
            {
                dialog.Filter = DevExpress.XtraRichEdit.Export.DocumentFilter.Filter;
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>A file that starts with "{\rtf" loads as rich text, any other as plain text.</summary>
        public void LoadDocument(string fileName)
        {
            if (File.ReadAllText(fileName).StartsWith(@"{\rtf"))
                LoadFile(fileName, RichTextBoxStreamType.RichText);
            else
                Text = File.ReadAllText(fileName);
        }

        /// <summary>A .txt file is written as plain text, any other as rich text.</summary>
        public void SaveDocument(string fileName)
        {
            if (string.Equals(Path.GetExtension(fileName), ".txt", System.StringComparison.OrdinalIgnoreCase))
                File.WriteAllText(fileName, Text);
            else
                SaveFile(fileName, RichTextBoxStreamType.RichText);
            Modified = false;
        }
    }
}

namespace DevExpress.XtraRichEdit.Export
{
    internal static class DocumentFilter
    {
        internal const string Filter = "Rich Text Format (*.rtf)|*.rtf|Text Files (*.txt)|*.txt";
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    using DevExpress.XtraRichEdit;

    public abstract class RichEditCommand
    {
        protected RichEditCommand(IRichEditControl control)
        {
            Control = control;
        }

        public IRichEditControl Control { get; private set; }

        public void Execute()
        {
            ExecuteCore();
        }

        public void UpdateUIState(ICommandUIState state)
        {
            UpdateUIStateCore(state);
        }

        protected abstract void ExecuteCore();
        protected abstract void UpdateUIStateCore(ICommandUIState state);
    }

    /// <summary>Asks for a file and loads it; enabled only while the control is editable.</summary>
    public class LoadDocumentCommand : RichEditCommand
    {
        public LoadDocumentCommand(IRichEditControl control) : base(control)
        {
        }

        protected override void ExecuteCore()
        {
            string fileName = Control.AskFileName(false);
            if (fileName != null)
                Control.LoadDocument(fileName);
        }

        protected override void UpdateUIStateCore(ICommandUIState state)
        {
            state.Enabled = !Control.ReadOnly;
            state.Visible = true;
        }
    }

    /// <summary>Asks for a file name and saves to it; always enabled.</summary>
    public class SaveDocumentAsCommand : RichEditCommand
    {
        public SaveDocumentAsCommand(IRichEditControl control) : base(control)
        {
        }

        protected override void ExecuteCore()
        {
            string fileName = Control.AskFileName(true);
            if (fileName != null)
                Control.SaveDocument(fileName);
        }

        protected override void UpdateUIStateCore(ICommandUIState state)
        {
            state.Enabled = true;
            state.Visible = true;
        }
    }
}

namespace DevExpress.XtraRichEdit.Model { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Utils { internal static class NamespaceMarker { } }
namespace DevExpress.Accessibility { internal static class NamespaceMarker { } }
