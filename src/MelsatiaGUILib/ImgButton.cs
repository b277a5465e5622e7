using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelsatiaGUILib
{
	/// <summary>
	/// A clickable control that shows its Caption over ImageOn while the mouse is over it,
	/// else over ImageOff.
	/// </summary>
	public class ImgButton : Control
	{
		private bool mouseOver = false;

		public ImgButton()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		public string Caption { get; set; }
		/// <summary>
		/// Puts the caption under the image instead of over it.
		/// </summary>
		public bool CaptionAtBottom { get; set; }
		public Image ImageOn { get; set; }
		public Image ImageOff { get; set; }
		/// <summary>
		/// Draws the focus rectangle while the button has the focus.
		/// </summary>
		public bool ShowFocusRect { get; set; }

		protected override void OnMouseEnter(EventArgs e)
		{
			mouseOver = true;
			this.Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			mouseOver = false;
			this.Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle captionArea = this.ClientRectangle;
			Image image = mouseOver ? ImageOn : ImageOff;
			if (image == null)
				ControlPaint.DrawBorder(e.Graphics, captionArea, this.ForeColor, ButtonBorderStyle.Solid);
			else if (CaptionAtBottom)
			{
				e.Graphics.DrawImage(image, (this.Width - image.Width) / 2, 0, image.Width, image.Height);
				captionArea = new Rectangle(0, image.Height, this.Width, this.Height - image.Height);
			}
			else
				e.Graphics.DrawImage(image, captionArea);
			TextRenderer.DrawText(e.Graphics, Caption, this.Font, captionArea, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			if (ShowFocusRect && this.Focused)
				ControlPaint.DrawFocusRectangle(e.Graphics, this.ClientRectangle);
		}
	}
}
