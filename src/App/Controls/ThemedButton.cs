/*
 * The button base of the themed controls; subclasses such as Painting.NoBackgroundButton override
 * its painting.
 */
using System.Windows.Forms;

namespace App.Controls
{
	public class ThemedButton : Button
	{
	}
}
