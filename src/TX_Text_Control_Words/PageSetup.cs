/*
 * Converts a document page size into a custom printer PaperSize, alongside the page-setup click
 * entry point.
 */
using System;
using System.Windows.Forms;

using TXTextControl;

using System.Drawing.Printing;

namespace TX_Text_Control_Words
{
	/// <summary>
	/// Provides customization for the page setup according to the page properties.
	/// </summary>
	public class PageSetup
	{

		public static void pageSetup_Click(object sender, EventArgs e, TextControl tc,
		FileHandler fh)
		{
			// The stand-in TextControl keeps its page in hundredths of an inch.
			PageSettings pageSettings = new PageSettings();
			pageSettings.PaperSize = ToPaperSize(tc.PageSize, true);
			pageSettings.Margins = new Margins((int) tc.PageMargins.Left, (int) tc.PageMargins.Right,
				(int) tc.PageMargins.Top, (int) tc.PageMargins.Bottom);
			pageSettings.Landscape = tc.Landscape;
			PageSetupDialog pageSetupDialog = new PageSetupDialog();
			pageSetupDialog.PageSettings = pageSettings;
			if (pageSetupDialog.ShowDialog() != DialogResult.OK)
				return;
			tc.PageSize = new TXTextControl.PageSize(pageSettings.PaperSize.Width, pageSettings.PaperSize.Height);
			tc.PageMargins = new PageMargins(pageSettings.Margins.Left, pageSettings.Margins.Top,
				pageSettings.Margins.Right, pageSettings.Margins.Bottom);
			tc.Landscape = pageSettings.Landscape;
		}

        private static PaperSize ToPaperSize(TXTextControl.PageSize pageSize, bool isInch)
        {
            // PaperSize expects hundredths of an inch, so sizes are read as that unit when isInch
            // is true and as hundredths of a millimetre otherwise; 21000 becomes about 827.
            PrinterUnit unit = isInch ? PrinterUnit.Display : PrinterUnit.HundredthsOfAMillimeter;
            return new PaperSize("Custom",
                PrinterUnitConvert.Convert((int) pageSize.Width, unit, PrinterUnit.Display),
                PrinterUnitConvert.Convert((int) pageSize.Height, unit, PrinterUnit.Display));
        }
	}
}
