/*
 * Exposes save settings and a save-dialog call for a text document; each getter returns a fixed
 * value and each setter discards its argument, so nothing persists between calls.
 */
using System;
using System.Windows.Forms;
using TXTextControl;

namespace DocumentIO
{
    internal class DocumentSaver
    {
        #region Variables

        private SaveFileDialog saveFileDialog;

        #endregion

        #region Properties

        public Boolean CanSave()
        {
            // Always true, whatever the settings.
            return true;
        }

        public void SetOverwrite(Boolean value)
        {
        }

        public StreamType GetStreamType()
        {
            // Literal zero converts implicitly to the StreamType value zero.
            return 0;
        }

        public void SetStreamType(StreamType value)
        {
        }

        public String FileName
        {
            get { return null; }
            set {  }
        }

        #endregion

        #region Methods

        public Boolean ShowSaveDialog(IWin32Window parent)
        {
            // Reports success without showing any dialog.
            return true;
        }

        private StreamType ConvertFilterIndex(int filterIndex)
        {
            return 0;
        }

        private int ConvertSelectedFileType(StreamType selFileType)
        {
            return 0;
        }

        #endregion
    }
}
