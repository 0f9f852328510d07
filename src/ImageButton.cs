using System;
using System.Drawing;
using System.Windows.Forms;

namespace PistolGrip
{
	/// <summary>
	/// A button that shows only its image; a click raises Click.
	/// </summary>
	public class ImageButton : Control
	{
		private Image image;

		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (image != null)
			{
				e.Graphics.DrawImage(image, 0, 0, Width, Height);
			}
			base.OnPaint(e);
		}
	}
}
