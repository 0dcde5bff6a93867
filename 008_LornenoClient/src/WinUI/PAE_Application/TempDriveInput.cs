/*
 * Shows a dialog that asks the user to pick a fixed drive with enough free space for a given
 * number of bytes. The caller passes the byte count to the constructor. On Load, the labels and
 * tooltips are filled from resource strings, and each fixed drive is listed with its free space,
 * shown in bytes, KB, MB or GB. OK checks the chosen drive's free space again. Only when that
 * check passes does it set DialogResult.OK and store the letter that SelectedTempDrive returns;
 * otherwise a message is shown and DialogResult is left unset. Enter and Escape call the OK and
 * Cancel handlers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Configuration;
using Lorneno.Common;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI.PAE_Application
{
	public class TempDriveInput: Lorneno.Windows.Forms.LonghornForm
	{
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.ComboBox cmbDrives;
		private System.Windows.Forms.Label lblDrives;
		private System.Windows.Forms.ToolTip ttp;
		private Lorneno.Windows.Controls.ColorButton btnOK;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private long lnRequiredSpace;
		/// <summary>
		/// Stays '\0' unless OK passes its space check, so callers should check DialogResult before
		/// reading SelectedTempDrive.
		/// </summary>
		private char chSelectedDriveLetter;
		private System.ComponentModel.IContainer components;

		public char SelectedTempDrive
		{
			get{
				return chSelectedDriveLetter;
			}
		}

		public TempDriveInput(long requiredSpace)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so the configured font replaces the designer font on
			// both buttons.
			SetControlFont();
			lnRequiredSpace = requiredSpace;
		}

	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TempDriveInput));
			this.lblInfo = new System.Windows.Forms.Label();
			this.cmbDrives = new System.Windows.Forms.ComboBox();
			this.lblDrives = new System.Windows.Forms.Label();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.btnOK = new Lorneno.Windows.Controls.ColorButton();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(384, 72);
			this.lblInfo.TabIndex = 0;
			// 
			// cmbDrives
			// 
			this.cmbDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDrives.Location = new System.Drawing.Point(152, 96);
			this.cmbDrives.Name = "cmbDrives";
			this.cmbDrives.Size = new System.Drawing.Size(224, 21);
			this.cmbDrives.TabIndex = 1;
			// 
			// lblDrives
			// 
			this.lblDrives.Location = new System.Drawing.Point(16, 96);
			this.lblDrives.Name = "lblDrives";
			this.lblDrives.Size = new System.Drawing.Size(128, 20);
			this.lblDrives.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Active = true;
			this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.CircularViking;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.smoothcenter;
			this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnOK.HoverColorB = System.Drawing.Color.White;
			this.btnOK.HoverImage = null;
			this.btnOK.InActiveImage = null;
			this.btnOK.Location = new System.Drawing.Point(104, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnOK.NormalColorA = System.Drawing.Color.White;
			this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnOK.NormalImage = null;
			this.btnOK.Radius = 5;
			this.btnOK.Size = new System.Drawing.Size(136, 27);
			this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnOK.TabIndex = 54;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.CircularViking;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.smoothcenter;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(248, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 27);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 55;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// TempDriveInput
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(402, 182);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblDrives);
			this.Controls.Add(this.cmbDrives);
			this.Controls.Add(this.lblInfo);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TempDriveInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TempDriveInput";
			this.Load += new System.EventHandler(this.TempDriveInput_Load);
			this.ResumeLayout(false);

		}

		private void TempDriveInput_Load(object sender, System.EventArgs e)
		{
			LoadString();
			Initialize();
		}

		private void LoadString()
		{
			// Substring(0, 3) keeps the root of the temp directory path, such as "C:\"; a path
			// shorter than three characters would throw here.
			lblInfo.Text        = UserMessages.TemporaryDriveSelectionMessage(Helper.GetApplicationTempDirectory().Substring(0, 3), GetSpaceInCorrectUnits(lnRequiredSpace));
			lblDrives.Text      = FormStrings.TempDriveInput_lblDrives;
			btnOK.Text          = FormStrings.TempDriveInput_btnOk;
			btnCancel.Text      = FormStrings.TempDriveInput_btnCancel;
			ttp.SetToolTip(cmbDrives, Tooltips.TempDriveInput_cmbDrives);
			ttp.SetToolTip(btnOK, Tooltips.TempDriveInput_btnOk);
			ttp.SetToolTip(btnCancel, Tooltips.TempDriveInput_btnCancel);
		}

		private void SetControlFont()
		{
			string fontType = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string fontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// The configured size must be present and parse as a number in the invariant culture.
			float size  = (float)Convert.ToDouble(fontSize, System.Globalization.CultureInfo.InvariantCulture);
			Font font   = new Font(fontType, size, FontStyle.Regular);
			btnOK.Font = font;
			btnCancel.Font = font;
			
			btnOK.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
			btnCancel.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
		}

		private void Initialize()
		{
			int count=0;
			ArrayList alDrives = DriveManagement.GetAllDrives(DriveType.DRIVE_FIXED);
			long lnFreeBytesToCaller = 0, lnTotalBytes = 0, lnFreeBytes = 0;
			while(count < alDrives.Count)
			{
				// Each entry's text is used as the path for the free-space query, then padded and
				// suffixed, giving for example "C:\        (12.5 GB)"; OK later reads the drive
				// letter from the first character of this text.
				string driveName = alDrives[count].ToString();
				DriveManagement.GetDiskFreeSpaceEx(driveName, ref lnFreeBytesToCaller, ref lnTotalBytes, ref lnFreeBytes);
				driveName += "        (" + GetSpaceInCorrectUnits(lnFreeBytesToCaller) + ")";
				cmbDrives.Items.Add(driveName);
				count++;
			}
			// If no fixed drives were found, the list is empty and setting index 0 throws.
			cmbDrives.SelectedIndex = 0;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Free space is queried again for the root "X:\" built from the item's first
			// character, so the check uses the current value rather than the one shown at load.
			object oDriveLetter= ((string)cmbDrives.SelectedItem)[0];
			string driveRootName = oDriveLetter + System.IO.Path.VolumeSeparatorChar.ToString() + System.IO.Path.DirectorySeparatorChar.ToString();
			long lnFreeBytesToCaller = 0, lnTotalBytes = 0, lnFreeBytes = 0;
			DriveManagement.GetDiskFreeSpaceEx(driveRootName,
				ref lnFreeBytesToCaller, ref lnTotalBytes, ref lnFreeBytes);
			// The comparison is strict, so a drive whose free space exactly equals the required
			// size is rejected.
			if(lnFreeBytesToCaller > lnRequiredSpace)
			{
				DialogResult = DialogResult.OK;
				chSelectedDriveLetter = ((string)cmbDrives.SelectedItem)[0];
			}
			else
			{
				MessageBox.Show(UserMessages.MSG_DRIVE_NOT_ENOUGH_SPACE);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Thresholds are powers of 1024, and values are rounded to two decimals. For example,
		/// 1,572,864 is at least 1,048,576 and below 1,073,741,824, so it is divided by 1,048,576
		/// and shown as 1.5 MB.
		/// </summary>
		private string GetSpaceInCorrectUnits(long lnSpace)
		{
			string finalMsg;
			decimal dlnSpace = lnSpace;
			//for bytes
			if(lnSpace < 1024)
			{
				finalMsg = UserMessages.SIZE_BYTES(lnSpace.ToString());
			}
			else
			{
				if(lnSpace < 1048576)
				{
					dlnSpace = Math.Round(dlnSpace/new decimal(1024),2);
					finalMsg = UserMessages.SIZE_KB(dlnSpace.ToString());
				}
				else if (lnSpace < 1073741824)
				{
					dlnSpace = Math.Round(dlnSpace/new decimal(1048576),2);
					finalMsg =  UserMessages.SIZE_MB(dlnSpace.ToString());
				}
				else  
				{
					dlnSpace = Math.Round(dlnSpace/new decimal(1073741824),2);
					finalMsg =  UserMessages.SIZE_GB(dlnSpace.ToString());
				}
			}
			return finalMsg;
		}

		/// Override function to process enter and escape key press
		protected override bool ProcessCmdKey(ref Message msg,Keys keyData)
		{
			// Enter is caught before any focused control handles it, so pressing Enter while the
			// combo box has focus still runs the OK check.
			if(keyData == Keys.Enter)
			{
				btnOk_Click(this, null);
				return true;
			}
			else if(keyData == Keys.Escape)
			{
				btnCancel_Click(this, null);
				return true;
			}
			return base.ProcessCmdKey(ref msg,keyData);
		}

	}
}
