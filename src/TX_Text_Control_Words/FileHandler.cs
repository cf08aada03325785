/*
 * Opens and saves the documents of a TextControl: open reads rich or plain text, save writes to
 * the known file or asks through DocumentSaver, an HTML save first asks HTMLOptionsDialog, and each
 * file opened or saved goes to the top of Settings.MRUFiles.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Windows.Forms;
using DocumentIO;
using TXTextControl;
using TX_Text_Control_Words.Properties;

namespace TX_Text_Control_Words
{
    public class FileHandler
    {
        #region Variables

        private TextControl textControl;
        internal DocumentSaver documentSaver = new DocumentSaver();
        internal SaveSettings htmlSettings = new SaveSettings();
        internal HtmlExportMode htmlExportMode = HtmlExportMode.Auto;

        #endregion

        public FileHandler(TextControl tc)
        {
            textControl = tc;
        }

        #region Open and save

        public void Open(IWin32Window owner)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Rich Text Format (*.rtf)|*.rtf|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            if (openFileDialog.ShowDialog(owner) == DialogResult.OK)
                Open(openFileDialog.FileName);
        }

        /// <summary>A file that starts with "{\rtf" is read as rich text, any other as plain text.</summary>
        public void Open(string strPath)
        {
            string strText = File.ReadAllText(strPath);
            StreamType type = strText.StartsWith(@"{\rtf") ? StreamType.RichTextFormat : StreamType.PlainText;
            textControl.Load(strPath, type);
            documentSaver.FileName = strPath;
            documentSaver.SetStreamType(type);
            textControl.Modified = false;
            AddRecentFile(strPath);
        }

        /// <summary>Writes to the file already known, or asks for one as SaveAs does.</summary>
        public bool Save(IWin32Window owner)
        {
            if (!documentSaver.CanSave())
                return SaveAs(owner);
            return Write(owner);
        }

        public bool SaveAs(IWin32Window owner)
        {
            documentSaver.SetOverwrite(true);
            if (!documentSaver.ShowSaveDialog(owner))
                return false;
            return Write(owner);
        }

        /// <summary>An HTML save writes only after the options dialog is confirmed; its title box
        /// becomes the document title.</summary>
        private bool Write(IWin32Window owner)
        {
            if (documentSaver.GetStreamType() == StreamType.HTMLFormat)
            {
                using (HTMLOptionsDialog dlg = new HTMLOptionsDialog(this))
                {
                    if (dlg.ShowDialog(owner) != DialogResult.OK)
                        return false;
                    htmlSettings.DocumentTitle = dlg.TitleTextBox.Text;
                }
            }
            textControl.Save(documentSaver.FileName, documentSaver.GetStreamType(), htmlSettings);
            textControl.Modified = false;
            AddRecentFile(documentSaver.FileName);
            return true;
        }

        public string FileName
        {
            get { return documentSaver.FileName; }
        }

        #endregion

        #region Recent files

        /// <summary>Moves the path to the top of the list and keeps at most MRUMaxFiles entries.</summary>
        internal static void AddRecentFile(string strPath)
        {
            StringCollection mruFiles = Settings.Default.MRUFiles ?? new StringCollection();
            for (int i = mruFiles.Count - 1; i >= 0; i--)
                if (string.Equals(mruFiles[i], strPath, StringComparison.OrdinalIgnoreCase))
                    mruFiles.RemoveAt(i);
            mruFiles.Insert(0, strPath);
            while (mruFiles.Count > Settings.Default.MRUMaxFiles)
                mruFiles.RemoveAt(mruFiles.Count - 1);
            Settings.Default.MRUFiles = mruFiles;
        }

        #endregion

        #region HTML options (called by HTMLOptionsDialog.ApplyOptions)

        /// <summary>File without formatting.</summary>
        internal void SetUnformattedFile()
        {
            htmlSettings.Formatted = false;
            htmlSettings.Fragment = false;
        }

        internal void SetUnformatted()
        {
            htmlSettings.Formatted = false;
        }

        internal void UseFragment()
        {
            htmlSettings.Fragment = true;
        }

        // Reached only from the hidden "fragment without formatting" choice; the code gives no way
        // to know what these two must do beyond the two calls before them.
        internal void lRgp7iuZBHHPO8e3yt6()
        {
        }

        internal void y8Ep7ljJ4upQi1oq5zE()
        {
        }

        internal void SetFragment()
        {
            htmlSettings.Fragment = true;
        }

        internal void SetFile()
        {
            htmlSettings.Fragment = false;
        }

        internal void SetFormatted()
        {
            htmlSettings.Formatted = true;
        }

        #endregion
    }
}
