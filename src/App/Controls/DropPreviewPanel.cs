/*
 * DropPreviewPanel is the panel that shows, while a pane caption is dragged, where the pane would
 * dock if dropped there.
 */
using System.Windows.Forms;

namespace App.Controls
{
	public class DropPreviewPanel : Panel
	{
	}
}
