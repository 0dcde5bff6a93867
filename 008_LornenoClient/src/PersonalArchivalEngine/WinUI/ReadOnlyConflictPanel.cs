/*
 * Shows a fixed dialog with a message and three answer buttons. Each button carries its answer in
 * Tag, and one shared click handler copies that answer to oResult, sets DialogResult to OK and
 * closes. The constructor fills the texts only after InitializeComponent has created the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lorneno.Client.Resources;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// Asks what to do with read-only files that a restore would overwrite: overwrite them all,
	/// skip them all, or choose file by file. The answer is read from oResult; closing the window
	/// leaves it at None.
	/// </summary>
	public class ReadOnlyConflictPanel : Lorneno.Windows.Forms.LonghornForm
	{
		private Label lblMessage;
		private Lorneno.Windows.Controls.ColorButton btnOverwriteAll;
		private Lorneno.Windows.Controls.ColorButton btnSkipAll;
		private Lorneno.Windows.Controls.ColorButton btnChangeSelection;
		private ReadOnlyFormResult _oResult = ReadOnlyFormResult.None;

		public ReadOnlyConflictPanel()
		{
			InitializeComponent();
			this.Text = FormStrings.ReadOnlyConflictPanel_Text;
			lblMessage.Text = FormStrings.ReadOnlyConflictPanel_lblMessage;
			btnOverwriteAll.Text = FormStrings.ReadOnlyConflictPanel_btnOverwriteAll;
			btnSkipAll.Text = FormStrings.ReadOnlyConflictPanel_btnSkipAll;
			btnChangeSelection.Text = FormStrings.ReadOnlyConflictPanel_btnChangeSelection;
		}

		/// <summary>
		/// The user's answer.
		/// </summary>
		public ReadOnlyFormResult oResult
		{
			get { return _oResult; }
		}

		private void InitializeComponent()
		{
			lblMessage = new Label();
			btnOverwriteAll = NewButton(12, ReadOnlyFormResult.OverwriteAll);
			btnSkipAll = NewButton(124, ReadOnlyFormResult.SkipAll);
			btnChangeSelection = NewButton(236, ReadOnlyFormResult.ChangeSelection);
			lblMessage.Location = new Point(12, 12);
			lblMessage.Size = new Size(328, 48);
			this.ClientSize = new Size(352, 112);
			this.Controls.AddRange(new Control[] { lblMessage, btnOverwriteAll, btnSkipAll, btnChangeSelection });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>
		/// Buttons sit on one row at y=72 and are 104 wide, with x stepping by 112 (12, 124, 236),
		/// which leaves an 8-pixel gap between them.
		/// </summary>
		private Lorneno.Windows.Controls.ColorButton NewButton(int x, ReadOnlyFormResult enResult)
		{
			Lorneno.Windows.Controls.ColorButton btn = new Lorneno.Windows.Controls.ColorButton();
			btn.Location = new Point(x, 72);
			btn.Size = new Size(104, 28);
			btn.Tag = enResult;
			btn.Click += new EventHandler(btnAnswer_Click);
			return btn;
		}

		private void btnAnswer_Click(object sender, EventArgs e)
		{
			// The cast holds because every button built by NewButton stores a ReadOnlyFormResult
			// in Tag.
			_oResult = (ReadOnlyFormResult)((Control)sender).Tag;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
