using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Lorneno.Client.Base;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Lists the file types of a restore that the backup filters do not allow. The user ticks the
	/// types to add to the filters; OK sets DialogResultOK and AllowedFilters, Cancel stops the
	/// restore.
	/// </summary>
	public class MountFiltersPanel : Lorneno.Windows.Forms.LonghornForm
	{
		private Label lblMessage;
		private CheckedListBox lstFilters;
		private Lorneno.Windows.Controls.ColorButton btnOK;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private bool _bDialogResultOK = false;
		private ArrayList _arrAllowedFilters = new ArrayList();
		private ApplicationMode _objApplicationMode;

		/// <summary>
		/// Every file type starts ticked, so OK alone allows them all.
		/// </summary>
		public MountFiltersPanel(ArrayList arrNonAllowedFilters, ApplicationMode objApplicationMode)
		{
			_objApplicationMode = objApplicationMode;
			InitializeComponent();
			this.Text = FormStrings.MountFiltersPanel_Text;
			lblMessage.Text = FormStrings.MountFiltersPanel_lblMessage;
			btnOK.Text = FormStrings.MountFiltersPanel_btnOK;
			btnCancel.Text = FormStrings.MountFiltersPanel_btnCancel;
			foreach (string strFilter in arrNonAllowedFilters)
				lstFilters.Items.Add(strFilter, true);
		}

		/// <summary>
		/// True once OK was pressed.
		/// </summary>
		public bool DialogResultOK
		{
			get { return _bDialogResultOK; }
		}

		/// <summary>
		/// The file types the user allowed (strings), empty until OK.
		/// </summary>
		public ArrayList AllowedFilters
		{
			get { return _arrAllowedFilters; }
		}

		private void InitializeComponent()
		{
			lblMessage = new Label();
			lstFilters = new CheckedListBox();
			btnOK = new Lorneno.Windows.Controls.ColorButton();
			btnCancel = new Lorneno.Windows.Controls.ColorButton();
			lblMessage.Location = new Point(12, 12);
			lblMessage.Size = new Size(336, 36);
			lstFilters.Location = new Point(12, 52);
			lstFilters.Size = new Size(336, 150);
			lstFilters.CheckOnClick = true;
			btnOK.Location = new Point(148, 212);
			btnOK.Size = new Size(96, 28);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Location = new Point(252, 212);
			btnCancel.Size = new Size(96, 28);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			this.ClientSize = new Size(360, 252);
			this.Controls.AddRange(new Control[] { lblMessage, lstFilters, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			_arrAllowedFilters.Clear();
			foreach (object objFilter in lstFilters.CheckedItems)
				_arrAllowedFilters.Add(objFilter);
			_bDialogResultOK = true;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			_bDialogResultOK = false;
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
