/*
 * IconSet is the panel that groups a set of child controls (the converter's result, the painter's
 * button); BrushSet is the label that shows one value in such a group.
 */
using System.Windows.Forms;

namespace App.Controls
{
	public class IconSet : Panel
	{
	}

	public class BrushSet : Label
	{
	}
}
