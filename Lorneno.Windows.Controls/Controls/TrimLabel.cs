using System.Windows.Forms;

namespace Lorneno.Windows.Controls
{
	/// <summary>
	/// A one-line label for paths: text too long for the label is shortened in the middle with an
	/// ellipsis, keeping the file name at the end visible.
	/// </summary>
	public class TrimLabel : Label
	{
		public TrimLabel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : System.Drawing.SystemColors.GrayText,
				TextFormatFlags.PathEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
		}
	}
}
