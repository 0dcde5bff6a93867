/*
 * A modal dialog for editing a list of share members, shown as a checked list with Name and Email
 * columns and a hidden member-ID sub-item per row. The constructor fills the list from the array
 * it is given, Add appends a validated new row with a fresh GUID, and unchecking a row removes it
 * unless it is the logged-in user. Save copies every remaining row into the Members array and
 * closes with DialogResult.OK, while Cancel leaves Members null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Lorneno.Common;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.Base;

namespace Lorneno.Client.WinUI.Changed_UI
{
	public class AddMembers : Lorneno.Windows.Forms.LonghornForm
	{
		/// <summary>
		/// Sub-item positions for each row; all code that reads or writes rows indexes sub-items
		/// through these constants.
		/// </summary>
		private const int MEMBER_NAME = 0;
		private const int MEMBER_EMAIL = 1;
		private const int MEMBER_ID = 2;
		/// <summary>
		/// Used as the MaxLength of the in-place name editor.
		/// </summary>
		private const int MAX_NAME_LENGTH = 200;
        private System.Windows.Forms.Panel panel2;
		private Lorneno.Windows.Controls.ListViewEx lstMembers;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colEmail;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.GroupBox gpbMembers;
		private System.ComponentModel.IContainer components;
		private LornenoShareMember[] _arrMembers;

		private System.Windows.Forms.ToolTip ttp;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private Lorneno.Windows.Controls.ColorButton btnSave;
		private Lorneno.Windows.Controls.ColorButton btnAdd;

		/// <summary>
		/// Stays null until Save is clicked and is set back to null by Cancel, so callers should
		/// read it only after an OK result.
		/// </summary>
		public LornenoShareMember[] Members
		{
			get
			{
				return _arrMembers;
			}
		}

		private System.Windows.Forms.TextBox txtEditName;
		/// <summary>
		/// Row whose name is being edited in the embedded text box; -1 means no row is being
		/// edited.
		/// </summary>
		private int previousIndex = -1;

		public AddMembers(LornenoShareMember[] arrMembers)
		{
			InitializeComponent();
			// Called after InitializeComponent, so the localized strings replace the designer's
			// default texts.
			LoadString();
			if (arrMembers != null)
			{
				for (int arrIndex = 0; arrIndex < arrMembers.Length; arrIndex ++)
				{
					ListViewItem lstItemMember = new ListViewItem();
					// Inserting at positions 0 to 2 places name, email and ID ahead of the item's
					// initial empty sub-item, so the name fills the first column.
					lstItemMember.SubItems.Insert(MEMBER_NAME,new ListViewItem.ListViewSubItem(lstItemMember,  arrMembers[arrIndex].Name));
					lstItemMember.SubItems.Insert(MEMBER_EMAIL, new ListViewItem.ListViewSubItem(lstItemMember, arrMembers[arrIndex].EmailID ));
					lstItemMember.SubItems.Insert(MEMBER_ID, new ListViewItem.ListViewSubItem(lstItemMember, arrMembers[arrIndex].LornenoShareMemberID ));
					// Rows start checked because unchecking a row is how a member is removed.
					lstItemMember.Checked = true;
					lstMembers.Items.Add(lstItemMember);
				}
			}
			// Must run before any selection change, because that handler uses the editor text box
			// this creates.
			InitListView();
		}

		private void LoadString()
		{
			lblName.Text = FormStrings.AddMembers_lblName;
			btnCancel.Text = FormStrings.AddMembers_btnCancel;
			gpbMembers.Text = FormStrings.AddMembers_gpbMembers;
			colEmail.Text = FormStrings.AddMembers_colEmail;
			lblEmail.Text = FormStrings.AddMembers_lblEmail;
			txtEmail.Text = FormStrings.AddMembers_txtEmail;
			btnAdd.Text = FormStrings.AddMembers_btnAdd;
			txtName.Text = FormStrings.AddMembers_txtName;
			colName.Text = FormStrings.AddMembers_colName;
			btnSave.Text = FormStrings.AddMembers_btnSave;
			this.Text = FormStrings.AddMembers_Title;
			ttp.SetToolTip(lblName , Tooltips.AddMembers_lblName);
			ttp.SetToolTip(btnCancel , Tooltips.AddMembers_btnCancel);
			ttp.SetToolTip(gpbMembers , Tooltips.AddMembers_gpbMembers);
			ttp.SetToolTip(lblEmail , Tooltips.AddMembers_lblEmail);
			ttp.SetToolTip(txtEmail , Tooltips.AddMembers_txtEmail);
			ttp.SetToolTip(btnAdd , Tooltips.AddMembers_btnAdd);
			ttp.SetToolTip(txtName , Tooltips.AddMembers_txtName);
			ttp.SetToolTip(btnSave , Tooltips.AddMembers_btnSave);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddMembers));
			this.gpbMembers = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lstMembers = new Lorneno.Windows.Controls.ListViewEx();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colEmail = new System.Windows.Forms.ColumnHeader();
			this.lblName = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.btnAdd = new Lorneno.Windows.Controls.ColorButton();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnSave = new Lorneno.Windows.Controls.ColorButton();
			this.gpbMembers.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gpbMembers
			// 
			this.gpbMembers.Controls.Add(this.panel2);
			this.gpbMembers.Controls.Add(this.lblName);
			this.gpbMembers.Controls.Add(this.txtEmail);
			this.gpbMembers.Controls.Add(this.txtName);
			this.gpbMembers.Controls.Add(this.lblEmail);
			this.gpbMembers.Controls.Add(this.btnAdd);
			this.gpbMembers.Location = new System.Drawing.Point(16, 16);
			this.gpbMembers.Name = "gpbMembers";
			this.gpbMembers.Size = new System.Drawing.Size(336, 240);
			this.gpbMembers.TabIndex = 16;
			this.gpbMembers.TabStop = false;
			this.gpbMembers.Text = "Edit your selection for share members";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lstMembers);
			this.panel2.Location = new System.Drawing.Point(16, 32);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(304, 119);
			this.panel2.TabIndex = 20;
			// 
			// lstMembers
			// 
			this.lstMembers.CheckBoxes = true;
			this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colEmail});
			this.lstMembers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstMembers.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lstMembers.FullRowSelect = true;
			this.lstMembers.Location = new System.Drawing.Point(0, 0);
			this.lstMembers.Name = "lstMembers";
			this.lstMembers.Size = new System.Drawing.Size(304, 119);
			this.lstMembers.TabIndex = 0;
			this.lstMembers.View = System.Windows.Forms.View.Details;
			this.lstMembers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstMembers_ItemCheck);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 126;
			// 
			// colEmail
			// 
			this.colEmail.Text = "Email";
			this.colEmail.Width = 173;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(16, 200);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(40, 15);
			this.lblName.TabIndex = 19;
			this.lblName.Text = "Email";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(56, 199);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(176, 21);
			this.txtEmail.TabIndex = 2;
			this.txtEmail.Text = "";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(56, 168);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(176, 21);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// lblEmail
			// 
			this.lblEmail.Location = new System.Drawing.Point(16, 168);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(40, 16);
			this.lblEmail.TabIndex = 17;
			this.lblEmail.Text = "Name";
			// 
			// btnAdd
			// 
			this.btnAdd.Active = true;
			this.btnAdd.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.WindowsLonghorn;
			this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAdd.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.btnAdd.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
			this.btnAdd.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnAdd.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnAdd.HoverColorB = System.Drawing.Color.White;
			this.btnAdd.HoverImage = null;
			this.btnAdd.InActiveImage = null;
			this.btnAdd.Location = new System.Drawing.Point(240, 192);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnAdd.NormalColorA = System.Drawing.Color.White;
			this.btnAdd.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnAdd.NormalImage = null;
			this.btnAdd.Radius = 5;
			this.btnAdd.Size = new System.Drawing.Size(88, 28);
			this.btnAdd.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnAdd.TabIndex = 39;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.WindowsLonghorn;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(216, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 38;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Active = true;
			this.btnSave.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.WindowsLonghorn;
			this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.btnSave.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
			this.btnSave.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnSave.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnSave.HoverColorB = System.Drawing.Color.White;
			this.btnSave.HoverImage = null;
			this.btnSave.InActiveImage = null;
			this.btnSave.Location = new System.Drawing.Point(72, 280);
			this.btnSave.Name = "btnSave";
			this.btnSave.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnSave.NormalColorA = System.Drawing.Color.White;
			this.btnSave.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnSave.NormalImage = null;
			this.btnSave.Radius = 5;
			this.btnSave.Size = new System.Drawing.Size(136, 28);
			this.btnSave.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnSave.TabIndex = 37;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// AddMembers
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(362, 332);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.gpbMembers);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddMembers";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Members";
			this.gpbMembers.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Validation runs on trimmed text and stops at the first failure, so an empty name is
			// reported before any email check.
			if (ValidateName(txtName.Text.Trim()) && ValidateEMail(txtEmail.Text.Trim()))
			{
				ListViewItem lstItemMember = new ListViewItem();
				lstItemMember.SubItems.Insert(MEMBER_NAME,new ListViewItem.ListViewSubItem(lstItemMember,  txtName.Text.Trim()));
				lstItemMember.SubItems.Insert(MEMBER_EMAIL, new ListViewItem.ListViewSubItem(lstItemMember, txtEmail.Text.Trim() ));
				// New members get a generated GUID, while loaded members keep the ID they came
				// with.
				lstItemMember.SubItems.Insert(MEMBER_ID, new ListViewItem.ListViewSubItem(lstItemMember, System.Guid.NewGuid().ToString() ));
				lstItemMember.Checked = true;
				lstMembers.Items.Add(lstItemMember);
				// The inputs are cleared only after a successful add, so rejected text stays for
				// correction.
				txtName.Text = string.Empty;
				txtEmail.Text = string.Empty;
			}
		}

		private bool ValidateName(string strName)
		{
			if (strName != string.Empty)
			{
				return true;
			}
			else
			{
				MessageBox.Show(UserMessages.ADDMEMBERS_EMPTY_NAME, UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
		}

		/// <summary>
		/// Checks run in order: email present, valid format, not already in the list, and not the
		/// logged-in user. Each failure shows its own message and returns false.
		/// </summary>
		private bool ValidateEMail(string strEmail)
		{
			//Check for validation
			if (strEmail.Trim().Length > 0)
			{
				if (!(Helper.IsvalidEmailFormat(strEmail.Trim())))
				{
					MessageBox.Show(UserMessages.ADDMEMBERS_INVALID_EMAIL, UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Exclamation) ;
					return false;
				}
			}
			else
			{
				MessageBox.Show(UserMessages.ADDMEMBERS_EMPTY_EMAIL, UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}

			//Check to see if not already in list
			for (int memberIndex = 0; memberIndex < lstMembers.Items.Count; memberIndex ++)
			{
				if (strEmail.Trim().ToLower() == lstMembers.Items[memberIndex].SubItems[MEMBER_EMAIL].Text.Trim().ToLower())
				{
					MessageBox.Show(UserMessages.ADDMEMBERS_ALREADYPRESENT_EMAIL, UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return false;
				}
			}

			//Check to see if moderator is not added
			ConfigurationManager configManager = ConfigurationManager.CreateConfiguration();
			// The user's own LoginID is rejected, so the current user can never be added as a
			// member.
			string strUserEmailID = configManager.GetMemberShipConfiguration().LoginID;
			if (strUserEmailID.Trim().ToLower() == strEmail.Trim().ToLower())
			{
				MessageBox.Show(UserMessages.ADDMEMBERS_ADDMODERATOR_EMAIL, UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Only the checked-to-unchecked transition matters, and it means remove the member,
		/// because every row in the list is kept checked.
		/// </summary>
		private void lstMembers_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Remove Members
			if (e.CurrentValue == CheckState.Checked)
			{
				string strEmail = lstMembers.Items[e.Index].SubItems[MEMBER_EMAIL].Text;

				ConfigurationManager configManager = ConfigurationManager.CreateConfiguration();
				string strUserEmailID = configManager.GetMemberShipConfiguration().LoginID;
				if (strUserEmailID.Trim().ToLower() == strEmail.Trim().ToLower())
				{
					MessageBox.Show(UserMessages.ADDMEMBERS_REMOVEMODERATOR_EMAIL, UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Information);
					// Setting NewValue back to Checked cancels the uncheck, so the logged-in
					// user's row stays in the list.
					e.NewValue = CheckState.Checked;
					return;
				}

				ListViewItem lstItemRemoved = lstMembers.Items[e.Index];
				// The removal is queued with BeginInvoke so it runs after this ItemCheck event
				// returns rather than while the list is still processing the check change.
				this.BeginInvoke(new MethodInvoker(delegate { lstMembers.Items.Remove(lstItemRemoved); }));
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Each row still in the list becomes a member, because unchecked rows have already
			// been removed.
			_arrMembers = new LornenoShareMember[lstMembers.Items.Count];
			for (int memberIndex = 0; memberIndex < lstMembers.Items.Count; memberIndex ++ )
			{
				_arrMembers[memberIndex] = new LornenoShareMember();
				_arrMembers[memberIndex].LornenoShareMemberID = this.lstMembers.Items[memberIndex].SubItems[MEMBER_ID].Text;
				_arrMembers[memberIndex].Name = this.lstMembers.Items[memberIndex].SubItems[MEMBER_NAME].Text.Trim();
				// Emails are saved lowercased and trimmed, and IDs are copied exactly as stored.
				_arrMembers[memberIndex].EmailID = this.lstMembers.Items[memberIndex].SubItems[MEMBER_EMAIL].Text.ToLower().Trim();
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_arrMembers = null;
			this.DialogResult = DialogResult.None;
			this.Close();
		}

		private void InitListView()
		{
			// This single text box is reused as the in-place name editor and is moved from row to
			// row by the selection handler.
			txtEditName = new System.Windows.Forms.TextBox();
			txtEditName.BorderStyle = BorderStyle.FixedSingle;
			txtEditName.AcceptsReturn = true;
			txtEditName.MaxLength = MAX_NAME_LENGTH;
		}

		private void lstMembers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs only when the selection moves to a different row, so reselecting the same row
			// keeps the current edit.
			if ((lstMembers.SelectedItems.Count > 0) && previousIndex!= lstMembers.SelectedIndices[0])
			{
				// The bounds check skips the commit when the row being edited has since been
				// removed and its index no longer exists.
				if (previousIndex != -1 && previousIndex < lstMembers.Items.Count )
				{
					// The edited name is written back only if it changed and is not empty. An
					// empty name shows the message and keeps the old text, but the editor is still
					// removed.
					if (lstMembers.Items[previousIndex].SubItems[MEMBER_NAME].Text != this.txtEditName.Text
						&& ValidateName(this.txtEditName.Text))
					{
						lstMembers.Items[previousIndex].SubItems[MEMBER_NAME].Text = this.txtEditName.Text;
					}
                    this.lstMembers.RemoveEmbeddedControl(this.txtEditName);
				}
				previousIndex = -1;
				previousIndex = lstMembers.SelectedIndices[0];
				this.txtEditName.Text = lstMembers.SelectedItems[0].SubItems[MEMBER_NAME].Text;
				// The editor is then placed over the Name cell of the newly selected row, holding
				// that row's current name.
				this.lstMembers.AddEmbeddedControl(this.txtEditName,MEMBER_NAME,previousIndex,DockStyle.Fill );
			}

		}
	}
}
