using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GUIFuncLib
{
	/// <summary>
	/// A panel drawn with a rounded border, and a header strip when ShowHeader is set.
	/// </summary>
	public class flexInfoArcPanel : Panel
	{
		public flexInfoArcPanel()
		{
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Radius of the border's corners.
		/// </summary>
		public int Curvature { get; set; }
		public int BorderWidth { get; set; }
		/// <summary>
		/// Any style other than None draws the rounded border; the panel draws no square one.
		/// </summary>
		public new BorderStyle BorderStyle { get; set; }
		public bool ShowHeader { get; set; }
		public string HeaderCaptionText { get; set; }
		public Image HeaderCaptionImage { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (ShowHeader)
			{
				Rectangle header = new Rectangle(0, 0, this.Width, this.Font.Height + 8);
				e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, header);
				if (HeaderCaptionImage != null)
				{
					e.Graphics.DrawImage(HeaderCaptionImage, 4, (header.Height - HeaderCaptionImage.Height) / 2);
					header.X += HeaderCaptionImage.Width + 4;
				}
				TextRenderer.DrawText(e.Graphics, HeaderCaptionText, this.Font, header, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter);
			}
			if (BorderStyle != BorderStyle.None && BorderWidth > 0)
			{
				Rectangle bounds = new Rectangle(BorderWidth / 2, BorderWidth / 2, this.Width - BorderWidth, this.Height - BorderWidth);
				using (GraphicsPath path = GUIFuncLib.RoundedRectangle(bounds, Curvature))
				using (Pen pen = new Pen(this.ForeColor, BorderWidth))
				{
					e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					e.Graphics.DrawPath(pen, path);
				}
			}
		}
	}
}
