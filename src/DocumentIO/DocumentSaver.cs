/*
 * Exposes save settings and a save-dialog call for a text document; the save dialog itself holds
 * the file name, the overwrite prompt and the chosen filter, which maps to a StreamType.
 */
using System;
using System.Windows.Forms;
using TXTextControl;

namespace DocumentIO
{
    internal class DocumentSaver
    {
        #region Variables

        private SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "Rich Text Format (*.rtf)|*.rtf|Text Files (*.txt)|*.txt|HTML Files (*.htm;*.html)|*.htm;*.html" };

        #endregion

        #region Properties

        public Boolean CanSave()
        {
            return !String.IsNullOrEmpty(FileName);
        }

        public void SetOverwrite(Boolean value)
        {
            saveFileDialog.OverwritePrompt = value;
        }

        public StreamType GetStreamType()
        {
            return ConvertFilterIndex(saveFileDialog.FilterIndex);
        }

        public void SetStreamType(StreamType value)
        {
            saveFileDialog.FilterIndex = ConvertSelectedFileType(value);
        }

        public String FileName
        {
            get { return saveFileDialog.FileName; }
            set { saveFileDialog.FileName = value; }
        }

        #endregion

        #region Methods

        public Boolean ShowSaveDialog(IWin32Window parent)
        {
            return saveFileDialog.ShowDialog(parent) == DialogResult.OK;
        }

        private StreamType ConvertFilterIndex(int filterIndex)
        {
            switch (filterIndex)
            {
                case 2: return StreamType.PlainText;
                case 3: return StreamType.HTMLFormat;
                default: return StreamType.RichTextFormat;
            }
        }

        private int ConvertSelectedFileType(StreamType selFileType)
        {
            switch (selFileType)
            {
                case StreamType.PlainText: return 2;
                case StreamType.HTMLFormat: return 3;
                default: return 1;
            }
        }

        #endregion
    }
}
