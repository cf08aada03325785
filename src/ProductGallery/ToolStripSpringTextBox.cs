/*
 * Makes a toolbar text box fill the free horizontal space. Its preferred width is the owner's
 * display width minus the other items on the strip, the overflow button and its own margin.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProductGallery
{
	public class ToolStripSpringTextBox : ToolStripTextBox
	{
		public ToolStripSpringTextBox()
		{
		}

		public override Size GetPreferredSize(Size constrainingSize)
		{
			Size size = base.GetPreferredSize(constrainingSize);

			// Overflowed or vertical placement keeps the normal size.
			if (IsOnOverflow || Owner == null || Owner.Orientation == Orientation.Vertical)
				return size;

			int width = Owner.DisplayRectangle.Width;

			if (Owner.OverflowButton.Visible)
				width -= Owner.OverflowButton.Width + Owner.OverflowButton.Margin.Horizontal;

			foreach (ToolStripItem item in Owner.Items)
			{
				if (item == this || item.IsOnOverflow)
					continue;

				width -= item.Width + item.Margin.Horizontal;
			}

			width -= Margin.Horizontal;

			// Never shrinks below the default width. For example, 500 pixels minus 420 used leaves
			// 80, which is raised to the default if the default is larger.
			if (width < DefaultSize.Width)
				width = DefaultSize.Width;

			size.Width = width;
			return size;
		}
	}
}
