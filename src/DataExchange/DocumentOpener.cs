/*
 * Opens a document in the viewer program: records the current file, gives the viewer a read-only
 * copy in CommonUtils.TempFolder when saving is not allowed, starts the viewer and returns the
 * display name, the file's name.
 */
using System.IO;
using System.Diagnostics;

namespace DataExchange
{
    public class DocumentOpener
    {
        public Process ViewerProcess;

        public string Open(ChmBuilder.ChmBuilder2 doc, App.Skins.DocumentProfile dpd, string strPath, bool bAllowPrinting, bool bAllowSaving, string strHash, int nQuickSave)
        {
            if (!File.Exists(strPath))
                throw new FileNotFoundException("The document does not exist.", strPath);
            FilesInfoBus.strCurrFilePath = strPath;
            string strViewPath = strPath;
            if (!bAllowSaving)
            {
                Directory.CreateDirectory(CommonUtils.TempFolder);
                strViewPath = Path.Combine(CommonUtils.TempFolder, Path.GetFileName(strPath));
                if (File.Exists(strViewPath))
                    File.SetAttributes(strViewPath, FileAttributes.Normal);
                File.Copy(strPath, strViewPath, true);
                File.SetAttributes(strViewPath, FileAttributes.ReadOnly);
            }
            ViewerProcess = Process.Start(DocumentViewerControl.CreateStartInfo(dpd, strViewPath));
            return Path.GetFileName(strPath);
        }
    }
}
