/*
 * Paints the banner of a wizard page itself: a window-coloured area, a two-line etched separator
 * along the bottom, a bold title, an indented description below it and an optional image centred
 * vertically at the right edge. Each property setter invalidates the control so a change is
 * repainted, and ResizeRedraw repaints it whole when its size changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RG.Gui.Wizard
{
	/// <summary>
	/// The banner at the top of a wizard page: a title, a description under it and an image on the right.
	/// </summary>
	public class Header : UserControl
	{
		internal string title = string.Empty;
		internal string description = string.Empty;
		internal Image image;

		public Header()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public string Title
		{
			get { return title; }
			set { title = value; Invalidate(); }
		}

		public string Description
		{
			get { return description; }
			set { description = value; Invalidate(); }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.FillRectangle(SystemBrushes.Window, 0, 0, Width, Height - 2);
			g.DrawLine(SystemPens.ControlDark, 0, Height - 2, Width, Height - 2);
			g.DrawLine(SystemPens.ControlLightLight, 0, Height - 1, Width, Height - 1);
			// Text keeps 12 px on each side, and an image also takes its width plus an 8 px gap.
			// For example, a 400 px header with a 48 px image leaves 400 - 24 - 56 = 320 px, so
			// both lines of text end at x = 332.
			int textWidth = Width - 24;
			if (image != null)
			{
				g.DrawImage(image, Width - image.Width - 8, (Height - 2 - image.Height) / 2, image.Width, image.Height);
				textWidth -= image.Width + 8;
			}
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				g.DrawString(title, bold, SystemBrushes.WindowText, new RectangleF(12, 10, textWidth, 16));
			}
			g.DrawString(description, Font, SystemBrushes.WindowText, new RectangleF(24, 30, textWidth - 12, Height - 34));
			base.OnPaint(e);
		}
	}
}
