/*
 * A ThemedButton subclass whose background painting is overridden to draw nothing.
 */
using System.Windows.Forms;
using App.Controls;

namespace Painting
{
	internal class NoBackgroundButton : ThemedButton
	{
		private DropPreviewPanel dropPreview;

		public NoBackgroundButton(DropPreviewPanel preview)
		{
			dropPreview = preview;
		}

		/// <summary>
		/// Since base is never called, ThemedButton's background painting is skipped.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
	}
}
