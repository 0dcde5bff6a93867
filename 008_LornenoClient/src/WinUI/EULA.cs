/*
 * Builds a fixed dialog, centred on its parent, with the terms in a read-only scrolling box. Each
 * button sets DialogResult before closing, so ShowDialog returns that answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The terms of use of publishing and sharing, opened from the "Terms of Use" links of the
	/// publish and share screens. Accept answers OK, Decline answers Cancel.
	/// </summary>
	public class EULA : Lorneno.Windows.Forms.LonghornForm
	{
		private TextBox txtTerms;
		private Lorneno.Windows.Controls.ColorButton btnAccept;
		private Lorneno.Windows.Controls.ColorButton btnDecline;

		public EULA()
		{
			InitializeComponent();
			this.Text = FormStrings.EULA_Text;
			txtTerms.Text = UserMessages.EULA_TERMS;
			btnAccept.Text = FormStrings.EULA_btnAccept;
			btnDecline.Text = FormStrings.EULA_btnDecline;
		}

		private void InitializeComponent()
		{
			txtTerms = new TextBox();
			btnAccept = new Lorneno.Windows.Controls.ColorButton();
			btnDecline = new Lorneno.Windows.Controls.ColorButton();
			txtTerms.Multiline = true;
			txtTerms.ReadOnly = true;
			txtTerms.ScrollBars = ScrollBars.Vertical;
			txtTerms.Location = new Point(12, 12);
			txtTerms.Size = new Size(416, 240);
			btnAccept.Location = new Point(228, 264);
			btnAccept.Size = new Size(96, 28);
			btnAccept.Click += new EventHandler(btnAccept_Click);
			btnDecline.Location = new Point(332, 264);
			btnDecline.Size = new Size(96, 28);
			btnDecline.Click += new EventHandler(btnDecline_Click);
			this.ClientSize = new Size(440, 304);
			this.Controls.AddRange(new Control[] { txtTerms, btnAccept, btnDecline });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		private void btnAccept_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnDecline_Click(object sender, EventArgs e)
		{
			// Closing the window from its title bar also gives Cancel, as it does for any modal
			// form.
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
