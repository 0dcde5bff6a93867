using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorneno.Windows.Controls
{
	/// <summary>Icon of a tray balloon, with the values of the shell's NIIF_ flags.</summary>
	public enum NotifyInfoFlags
	{
		NIIF_NONE = 0,
		NIIF_INFO = 1,
		NIIF_WARNING = 2,
		NIIF_ERROR = 3
	}

	/// <summary>
	/// The program's tray icon: a notify icon that can also show a balloon
	/// (<see cref="ShowBalloon"/>) and raises <see cref="BalloonClick"/> when the user clicks one.
	/// </summary>
	public class NotifyIconEx : Component
	{
		private readonly NotifyIcon icon = new NotifyIcon();

		public event EventHandler BalloonClick;

		public NotifyIconEx()
		{
			icon.BalloonTipClicked += new EventHandler(IconBalloonTipClicked);
		}

		public NotifyIconEx(IContainer container) : this()
		{
			container.Add(this);
		}

		public event EventHandler Click { add { icon.Click += value; } remove { icon.Click -= value; } }
		public event EventHandler DoubleClick { add { icon.DoubleClick += value; } remove { icon.DoubleClick -= value; } }

		public ContextMenu ContextMenu { get { return icon.ContextMenu; } set { icon.ContextMenu = value; } }
		public Icon Icon { get { return icon.Icon; } set { icon.Icon = value; } }
		public string Text { get { return icon.Text; } set { icon.Text = value; } }
		public bool Visible { get { return icon.Visible; } set { icon.Visible = value; } }

		/// <summary>
		/// Shows a balloon with the title, the text and the icon the flags name, for timeout
		/// milliseconds.
		/// </summary>
		public void ShowBalloon(string title, string text, NotifyInfoFlags flags, int timeout)
		{
			ToolTipIcon tipIcon = flags == NotifyInfoFlags.NIIF_ERROR ? ToolTipIcon.Error
				: flags == NotifyInfoFlags.NIIF_WARNING ? ToolTipIcon.Warning
				: flags == NotifyInfoFlags.NIIF_INFO ? ToolTipIcon.Info : ToolTipIcon.None;
			icon.ShowBalloonTip(timeout, title, text, tipIcon);
		}

		private void IconBalloonTipClicked(object sender, EventArgs e)
		{
			if (BalloonClick != null)
				BalloonClick(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				icon.Dispose();
			base.Dispose(disposing);
		}
	}
}
