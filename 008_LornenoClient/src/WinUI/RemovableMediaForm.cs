/*
 * Shows the CD and DVD rewritable writers found by MediaManager in one drop-down list and hands
 * the chosen one back to the caller. On load, the form sets its captions and tooltips, then fills
 * the list with CD writers followed by DVD writers. If neither kind is found, it warns the user
 * and closes itself with Cancel. On OK, the selected list index is mapped back into whichever
 * array it came from, and the writer's path and media type are exposed through SelectedPath and
 * MediaType. The caller reads these after the dialog hides, using DialogResult to tell whether a
 * writer was chosen.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using Lorneno.Windows.Controls;
using Lorneno.Windows.Forms;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;

#endregion

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for RemovableMediaForm.
	/// </summary>
	public class RemovableMediaForm : LonghornForm
	{
		private System.Windows.Forms.GroupBox gpbWriterDetails;
		private System.Windows.Forms.Label lblSelectWriter;
		private System.Windows.Forms.ComboBox cmbWritersList;
		private System.Windows.Forms.CheckBox cbVerifyData;
		private System.Windows.Forms.CheckBox cbEjectMedia;
		private System.Windows.Forms.Label lblWritingSpeed;
		private System.Windows.Forms.ComboBox cmbWritingSpeed;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Filled by LoadBurners. The list holds every entry of arrCD and then every entry of
		/// arrDVD, so list index i refers to arrCD[i] when i &lt; arrCD.Length and to arrDVD[i -
		/// arrCD.Length] otherwise.
		/// </summary>
		private ArchivalMedia[] arrCD,arrDVD;
		private MediaType _enMediaType;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.ToolTip ttp;
		private ColorButton btnOK;
		private ColorButton btnCancel;
		/// <summary>
		/// Stays null until OK picks a writer, and Cancel sets it back to null.
		/// </summary>
		private string _strSelectedPath = null;

		/// <summary>
		/// Returns the type of the selected media.
		/// </summary>
		public MediaType MediaType
		{
			get
			{
				return _enMediaType;
			}
		}

		public string SelectedPath
		{
			get
			{
				return _strSelectedPath;
			}
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public RemovableMediaForm()
		{
			InitializeComponent();			
			SetControlFont();
		}

		/// <summary>
		/// Sets the form's control font style
		/// </summary>
		private void SetControlFont()
		{
			string strFontName = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strFontSize = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// Parsing with the invariant culture means a setting such as "8.25" is read with a dot
			// as the decimal separator, whatever the user's regional settings are.
			float fontSize = (float)(Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture));
			Font defaultFont = new Font(strFontName,fontSize,FontStyle.Regular);
			btnOK.Font = defaultFont;
			btnCancel.Font = defaultFont;

			btnOK.TextAlignment = TextAlign.Center;
			btnCancel.TextAlignment = TextAlign.Center;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RemovableMediaForm));
			this.lblHeading = new System.Windows.Forms.Label();
			this.gpbWriterDetails = new System.Windows.Forms.GroupBox();
			this.lblSelectWriter = new System.Windows.Forms.Label();
			this.cmbWritersList = new System.Windows.Forms.ComboBox();
			this.cbVerifyData = new System.Windows.Forms.CheckBox();
			this.cbEjectMedia = new System.Windows.Forms.CheckBox();
			this.lblWritingSpeed = new System.Windows.Forms.Label();
			this.cmbWritingSpeed = new System.Windows.Forms.ComboBox();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.btnOK = new Lorneno.Windows.Controls.ColorButton();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.gpbWriterDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Location = new System.Drawing.Point(8, 8);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(304, 32);
			this.lblHeading.TabIndex = 1;
			this.lblHeading.Text = "Select a location where you want to backup your data.";
			// 
			// gpbWriterDetails
			// 
			this.gpbWriterDetails.Controls.Add(this.lblSelectWriter);
			this.gpbWriterDetails.Controls.Add(this.cmbWritersList);
			this.gpbWriterDetails.Controls.Add(this.cbVerifyData);
			this.gpbWriterDetails.Controls.Add(this.cbEjectMedia);
			this.gpbWriterDetails.Controls.Add(this.lblWritingSpeed);
			this.gpbWriterDetails.Controls.Add(this.cmbWritingSpeed);
			this.gpbWriterDetails.Location = new System.Drawing.Point(8, 40);
			this.gpbWriterDetails.Name = "gpbWriterDetails";
			this.gpbWriterDetails.Size = new System.Drawing.Size(304, 80);
			this.gpbWriterDetails.TabIndex = 20;
			this.gpbWriterDetails.TabStop = false;
			this.gpbWriterDetails.Text = "Writer Details";
			// 
			// lblSelectWriter
			// 
			this.lblSelectWriter.AutoSize = true;
			this.lblSelectWriter.Location = new System.Drawing.Point(16, 24);
			this.lblSelectWriter.Name = "lblSelectWriter";
			this.lblSelectWriter.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblSelectWriter.Size = new System.Drawing.Size(75, 18);
			this.lblSelectWriter.TabIndex = 12;
			this.lblSelectWriter.Text = "Select Writer :";
			// 
			// cmbWritersList
			// 
			this.cmbWritersList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWritersList.Location = new System.Drawing.Point(16, 48);
			this.cmbWritersList.Name = "cmbWritersList";
			this.cmbWritersList.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmbWritersList.Size = new System.Drawing.Size(272, 23);
			this.cmbWritersList.TabIndex = 11;
			// 
			// cbVerifyData
			// 
			this.cbVerifyData.Location = new System.Drawing.Point(104, 80);
			this.cbVerifyData.Name = "cbVerifyData";
			this.cbVerifyData.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cbVerifyData.Size = new System.Drawing.Size(160, 24);
			this.cbVerifyData.TabIndex = 7;
			this.cbVerifyData.Text = "Verify Data after burning.";
			this.cbVerifyData.Visible = false;
			// 
			// cbEjectMedia
			// 
			this.cbEjectMedia.Location = new System.Drawing.Point(104, 104);
			this.cbEjectMedia.Name = "cbEjectMedia";
			this.cbEjectMedia.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cbEjectMedia.Size = new System.Drawing.Size(184, 24);
			this.cbEjectMedia.TabIndex = 8;
			this.cbEjectMedia.Text = "Eject CD/DVD after Burning.";
			this.cbEjectMedia.Visible = false;
			// 
			// lblWritingSpeed
			// 
			this.lblWritingSpeed.Location = new System.Drawing.Point(16, 96);
			this.lblWritingSpeed.Name = "lblWritingSpeed";
			this.lblWritingSpeed.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblWritingSpeed.Size = new System.Drawing.Size(88, 23);
			this.lblWritingSpeed.TabIndex = 9;
			this.lblWritingSpeed.Text = "Writing Speed :";
			this.lblWritingSpeed.Visible = false;
			// 
			// cmbWritingSpeed
			// 
			this.cmbWritingSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWritingSpeed.Location = new System.Drawing.Point(104, 96);
			this.cmbWritingSpeed.Name = "cmbWritingSpeed";
			this.cmbWritingSpeed.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmbWritingSpeed.Size = new System.Drawing.Size(208, 23);
			this.cmbWritingSpeed.TabIndex = 10;
			this.cmbWritingSpeed.Visible = false;
			// 
			// btnOK
			// 
			this.btnOK.Active = true;
			this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.TriPath;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
			this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnOK.HoverColorB = System.Drawing.Color.White;
			this.btnOK.HoverImage = null;
			this.btnOK.InActiveImage = null;
			this.btnOK.Location = new System.Drawing.Point(32, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnOK.NormalColorA = System.Drawing.Color.White;
			this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnOK.NormalImage = null;
			this.btnOK.Radius = 5;
			this.btnOK.Size = new System.Drawing.Size(136, 32);
			this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
			this.btnOK.TabIndex = 22;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.TriPath;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(176, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 32);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
			this.btnCancel.TabIndex = 23;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// RemovableMediaForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(322, 174);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gpbWriterDetails);
			this.Controls.Add(this.lblHeading);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemovableMediaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select CD/DVD Writer";
			this.Load += new System.EventHandler(this.RemovableMediaForm_Load);
			this.gpbWriterDetails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the first media type, finds out all the media installed on the system.
		/// </summary>
		private void LoadBurners()
		{
			MediaManager objMediaManager = new MediaManager();
			// One query object is reused for both lookups; only its ArchivalMediaType changes
			// between the two GetWritableMedia calls.
			ArchivalMedia objMedia = new ArchivalMedia();

			try	//1. Gets all the CDRW media
			{
				objMedia.ArchivalMediaType = MediaType.CDRW;
				arrCD = objMediaManager.GetWritableMedia(objMedia);
			}
			catch(MediaManagerException)	// No CDRW media found. Assigning an empty Media array.
			{
				arrCD = new ArchivalMedia[0] ; 
			}

			try	//2. Gets all the DVDRW media.
			{
				objMedia.ArchivalMediaType = MediaType.DVDRW;
				arrDVD = objMediaManager.GetWritableMedia(objMedia);
			}
			catch(MediaManagerException)	// No DVDRW media found. Assigning an empty Media array.
			{
				arrDVD = new ArchivalMedia[0];
			}

			// The null check also covers GetWritableMedia returning null instead of throwing.
			if (arrCD!=null && arrCD.Length>0)
				foreach (ArchivalMedia objCd in arrCD)
					cmbWritersList.Items.Add(objCd.MediaPath);

			if (arrDVD!=null && arrDVD.Length>0)
				foreach (ArchivalMedia objDVD in arrDVD)
					cmbWritersList.Items.Add(objDVD.MediaPath);

			// No writer of either type was found. The dialog ends during Load with DialogResult
			// Cancel, so the caller never sees an empty list.
			if (cmbWritersList.Items.Count <= 0)
			{
				MessageBox.Show
					(
						UserMessages.RemovableMedia_NoBurnersFound,
						UserMessages.GLOBALS_APPLICATION_NAME,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning
					);
				DialogResult = DialogResult.Cancel;
				this.Hide();
			}
			else
				cmbWritersList.SelectedIndex = 0 ;
		}

		/// <summary>
		/// Event handler to handle Form Load Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RemovableMediaForm_Load(object sender, System.EventArgs e)
		{
			// Captions are set first, then the writers are enumerated. The second step may end the
			// dialog immediately with Cancel.
			LoadString();
			LoadBurners();
		}

		/// <summary>
		/// Sets the strings to the form's controls from ApplicationStrings.FormStrings
		/// </summary>
		private void LoadString()
		{
			// Load Title Text
			this.Text = FormStrings.RemovableMedia_Text;
			//  Loads lables
			lblWritingSpeed.Text			= FormStrings.RemovableMedia_lblWritingSpeed;
			// Loads GroupBox Text
			gpbWriterDetails.Text			= FormStrings.RemovableMedia_gpbWriterDetails;
			// Load Button's caption
			btnOK.Text						= FormStrings.RemovableMedia_btnOK;
			// Load Checkbox Text
			cbVerifyData.Text				= FormStrings.RemovableMedia_cbVerifyData;
			cbEjectMedia.Text				= FormStrings.RemovableMedia_cbEjectMedia;
			lblSelectWriter.Text			= FormStrings.RemovableMedia_lblSelectWriter;
			btnCancel.Text					= FormStrings.RemovableMedia_btnCancel;
			lblHeading.Text					= FormStrings.RemovableMedia_lblHeading;
			// Load tooltips
			ttp.SetToolTip(lblWritingSpeed,			Tooltips.RemovableMedia_lblWritingSpeed);
			ttp.SetToolTip(gpbWriterDetails,		Tooltips.RemovableMedia_gpbWriterDetails);
			ttp.SetToolTip(btnOK,					Tooltips.RemovableMedia_btnOK);
			ttp.SetToolTip(cbVerifyData,			Tooltips.RemovableMedia_cbVerifyData);
			ttp.SetToolTip(cbEjectMedia,			Tooltips.RemovableMedia_cbEjectMedia);
			ttp.SetToolTip(lblSelectWriter,			Tooltips.RemovableMedia_lblSelectWriter);
			ttp.SetToolTip(btnCancel,				Tooltips.RemovableMedia_btnCancel);
			ttp.SetToolTip(lblHeading,				Tooltips.RemovableMedia_lblHeading);
		}

		/// <summary>
		/// To return the selected media path
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which leads to the Cancel branch
			// below.
			if (cmbWritersList.SelectedIndex > -1 )
			{
				// For example, with 2 CD writers and 1 DVD writer, index 1 gives arrCD[1], while
				// index 2 fails the test (2 < 2 is false) and falls through to the DVD branch.
				if(cmbWritersList.SelectedIndex < arrCD.Length && arrCD.Length != 0)
				{
					_strSelectedPath = arrCD[cmbWritersList.SelectedIndex].MediaPath;
					_enMediaType = arrCD[cmbWritersList.SelectedIndex].ArchivalMediaType;
				}
				else
				{
					// Continuing the example, 2 - 2 = 0, which selects arrDVD[0].
					int intIndexDVD = cmbWritersList.SelectedIndex - arrCD.Length;

					if(arrDVD.Length != 0)
					{
						_strSelectedPath = arrDVD[intIndexDVD].MediaPath;
						_enMediaType = arrDVD[intIndexDVD].ArchivalMediaType;
					}
				}
				// The result is OK whenever an index was selected, after the path and type above
				// have been taken from the matching array.
				DialogResult = DialogResult.OK;
			}
			else
				DialogResult = DialogResult.Cancel;

			this.Hide();		
		}

		/// <summary>
		/// Cancel button's event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{		
			// Both values are cleared so that a cancelled dialog does not leave an earlier OK
			// choice readable through SelectedPath or MediaType.
			_strSelectedPath = null;
			_enMediaType = MediaType.UNDEFINED;
			DialogResult = DialogResult.Cancel;
			this.Hide();
		}
	}
}
