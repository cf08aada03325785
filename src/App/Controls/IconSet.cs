/*
 * IconSet is the panel that groups a set of child controls (the converter's result, the painter's
 * button).
 */
using System.Windows.Forms;

namespace App.Controls
{
	public class IconSet : Panel
	{
	}
}
