/*
 * The settings types of the title bar: how it acts, where its parts sit, which arrow it shows
 * and how its background is drawn, plus the renderer of its arrow glyph.
 */
using System.Drawing;

namespace App.Theming
{
	/// <summary>Whether only the arrow is clickable or the whole bar acts as a button.</summary>
	public enum ButtonStyle
	{
		JustArrow,
		Button
	}

	public enum Placement
	{
		Near,
		Far
	}

	/// <summary>The arrow glyph shown; each value but None is one more than its glyph's index.</summary>
	public enum ArrowButtonKind
	{
		None,
		Up,
		Down,
		Left,
		Right,
		Pinned,
		Unpinned
	}

	/// <summary>The two colours of a gradient background, from first to second.</summary>
	public enum GradientSettings
	{
		BackToGradient,
		GradientToBack,
		StartToBack
	}

	/// <summary>Style: the colours of the visual style; Solid: the back colour; Gradient: GradientSettings.</summary>
	public enum BackgroundPolicy
	{
		Style,
		Solid,
		Gradient
	}

	/// <summary>Draws an arrow glyph with its hot or pressed frame.</summary>
	public class ArrowRenderer
	{
		public void Draw(Graphics g, Rectangle rect, Image glyph, bool bHot, bool bPressed)
		{
			if (bHot || bPressed)
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(bPressed ? 128 : 64, SystemColors.Highlight)))
					g.FillRectangle(brush, rect);
				g.DrawRectangle(SystemPens.Highlight, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			}
			g.DrawImage(glyph, rect.X + (rect.Width - glyph.Width) / 2, rect.Y + (rect.Height - glyph.Height) / 2, glyph.Width, glyph.Height);
		}
	}
}
