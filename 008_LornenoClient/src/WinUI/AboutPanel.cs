using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The About box of the tray menu and the main window: the application's name, its version and
	/// the copyright line, closed with OK.
	/// </summary>
	public class AboutPanel : Lorneno.Windows.Forms.LonghornForm
	{
		private Label lblName;
		private Label lblVersion;
		private Label lblCopyright;
		private Lorneno.Windows.Controls.ColorButton btnOK;

		public AboutPanel()
		{
			InitializeComponent();
			LoadString();
		}

		private void LoadString()
		{
			this.Text = FormStrings.AboutPanel_Text;
			lblName.Text = UserMessages.GLOBALS_APPLICATION_NAME;
			lblVersion.Text = string.Format(FormStrings.AboutPanel_lblVersion, Assembly.GetExecutingAssembly().GetName().Version);
			lblCopyright.Text = FormStrings.AboutPanel_lblCopyright;
			btnOK.Text = FormStrings.AboutPanel_btnOK;
		}

		private void InitializeComponent()
		{
			lblName = new Label();
			lblVersion = new Label();
			lblCopyright = new Label();
			btnOK = new Lorneno.Windows.Controls.ColorButton();
			lblName.Location = new Point(16, 16);
			lblName.Size = new Size(300, 20);
			lblName.Font = new Font(this.Font, FontStyle.Bold);
			lblVersion.Location = new Point(16, 44);
			lblVersion.Size = new Size(300, 20);
			lblCopyright.Location = new Point(16, 72);
			lblCopyright.Size = new Size(300, 20);
			btnOK.Location = new Point(120, 104);
			btnOK.Size = new Size(96, 28);
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Click += new EventHandler(btnOK_Click);
			this.ClientSize = new Size(336, 148);
			this.Controls.AddRange(new Control[] { lblName, lblVersion, lblCopyright, btnOK });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.AcceptButton = btnOK;
		}

		/// <summary>
		/// AcceptButton points at btnOK, so pressing Enter runs this handler too.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
