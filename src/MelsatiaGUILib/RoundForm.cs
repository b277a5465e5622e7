using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelsatiaGUILib
{
	/// <summary>
	/// A form whose window has rounded corners; otherwise a plain form.
	/// </summary>
	public class RoundForm : Form
	{
		private const int CORNER_RADIUS = 16;

		/// <summary>
		/// Rounds the window again whenever its size changes.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			using (System.Drawing.Drawing2D.GraphicsPath path = GUIFuncLib.GUIFuncLib.RoundedRectangle(new Rectangle(Point.Empty, this.Size), CORNER_RADIUS))
			{
				this.Region = new Region(path);
			}
		}
	}
}
