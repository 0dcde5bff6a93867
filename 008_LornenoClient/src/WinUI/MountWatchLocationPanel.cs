/*
 * Lets the user map watch locations that cannot be created on this computer onto folders they
 * choose, then moves the affected files to the new paths. The caller passes a table of invalid
 * locations and the files under them. Load lists each location, Map and Clear edit the second
 * column, and OK turns every mapped row into an entry in WatchLocations and relocated clones in
 * WritableFiles. A mapping target is checked against its drive type, the configured excluded
 * locations and the other rows before it is accepted. Callers read the results through the three
 * public properties, and DialogResultOK tells whether OK was used.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Lorneno.Client.Base;
using System.IO;
using System.Configuration;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;

namespace Lorneno.Client.WinUI
{
	public class MountWatchLocationPanel : Lorneno.Windows.Forms.LonghornForm
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Output table built in btnOK_Click: keys are mapped paths, and values are copied from
		/// _htInvalidWLs for the matching original location. It stays null until the form loads.
		/// </summary>
		private Hashtable _htWatchLocations;
		/// <summary>
		/// Clones of non-writable files moved under their mapped location; filled on OK and pruned
		/// by Clear.
		/// </summary>
		private LornenoFilesEx _WritableFiles;
		/// <summary>
		/// Keys are the original invalid locations, which also become each list row's Tag; IsFile
		/// reads each value as a bool.
		/// </summary>
		private Hashtable _htInvalidWLs;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
		private Lorneno.Windows.Controls.ExtListView lvwWatchLocations;
		/// <summary>
		/// Comparer the list view sorts with; ColumnClick changes its column and order.
		/// </summary>
		private ListViewColumnSorter _lvwColumnSorter;
		private FolderBrowserDialog dlgFolder;
		/// <summary>
		/// Source files as passed in; they are only read, and matching ones are cloned rather than
		/// changed.
		/// </summary>
		private LornenoFilesEx _NonWritableFiles;
		/// <summary>
		/// Reads the excluded watch locations for IsExcludedWatchLocation and IsParentExcluded.
		/// </summary>
		private Lorneno.Client.BusinessObjects.ConfigurationManager objConfigMgr;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.ColumnHeader colInvalidWatchLocation;
		private System.Windows.Forms.ColumnHeader colMappedWatchLocation;
		private Lorneno.Windows.Controls.ColorButton btnOK;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private Lorneno.Windows.Controls.ColorButton btnMap;
		private Lorneno.Windows.Controls.ColorButton btnClear;
		private System.Windows.Forms.ToolTip ttp;
	
		/// <summary>
		/// Set only by btnOK_Click; Cancel and Escape leave it false.
		/// </summary>
		private bool _IsDialogResultOk = false;

		/// <summary>
		/// htInvalidWLs must be non-null by the time the form loads, because Load enumerates its
		/// keys. The sorter is attached here so column clicks sort from the first load.
		/// </summary>
		public MountWatchLocationPanel(Hashtable htInvalidWLs,LornenoFilesEx NonWritableFiles)
		{
			InitializeComponent();
            
			// to read the excluded watch locations
			objConfigMgr = Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
			_htInvalidWLs = htInvalidWLs;
			_NonWritableFiles = NonWritableFiles;
			_lvwColumnSorter = new ListViewColumnSorter(0, new int[0]);
			lvwWatchLocations.ListViewItemSorter = _lvwColumnSorter;
			SetCOntrolFont();

		}

		/// <summary>
		/// Applies the configured font family and size only to the four buttons, replacing the
		/// Tahoma font set in InitializeComponent; every other control keeps the form font.
		/// </summary>
		private void SetCOntrolFont()
		{
			string strFontFamily;
			string strFontSize;
			float fltFontSize;

			//reading the font and font size for form controls from app.config
			strFontFamily = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			strFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// A missing size setting converts to 0, and a Font of size 0 throws. The value is
			// parsed with the invariant culture.
			fltFontSize= (float)System.Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture);

			System.Drawing.Font objFont = new System.Drawing.Font(strFontFamily,fltFontSize, FontStyle.Regular);
            
			btnOK.Font = objFont;
			btnCancel.Font = objFont;
			btnMap.Font=objFont;
			btnClear.Font=objFont;

			// setting the button text alignment.
			this.btnOK.TextAlignment = Lorneno.Windows.Controls.TextAlign.BottomCenter;
			this.btnCancel.TextAlignment = Lorneno.Windows.Controls.TextAlign.BottomCenter;
			this.btnMap.TextAlignment = Lorneno.Windows.Controls.TextAlign.BottomCenter;
			this.btnClear.TextAlignment = Lorneno.Windows.Controls.TextAlign.BottomCenter;
		}

		/// <summary>
		/// Null until the form has loaded; after OK it maps each chosen path to the value of its
		/// original invalid location.
		/// </summary>
		public Hashtable WatchLocations
		{
			get{return _htWatchLocations;}
		}

		public LornenoFilesEx WritableFiles
		{
			get
			{
				return _WritableFiles;
			}
		}

		/// <summary>
		/// True only after OK was clicked; the form is then hidden, not closed.
		/// </summary>
		public bool DialogResultOK
		{
			get{return _IsDialogResultOk;}
		}

		/// <summary>
		/// Disposes the designer components before the base form.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MountWatchLocationPanel));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblHeading = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnOK = new Lorneno.Windows.Controls.ColorButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lvwWatchLocations = new Lorneno.Windows.Controls.ExtListView();
			this.colInvalidWatchLocation = new System.Windows.Forms.ColumnHeader();
			this.colMappedWatchLocation = new System.Windows.Forms.ColumnHeader();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnClear = new Lorneno.Windows.Controls.ColorButton();
			this.btnMap = new Lorneno.Windows.Controls.ColorButton();
			this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblHeading);
			this.panel1.Controls.Add(this.lblDesc);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(472, 96);
			this.panel1.TabIndex = 0;
			// 
			// lblHeading
			// 
			this.lblHeading.AutoSize = true;
			this.lblHeading.Location = new System.Drawing.Point(8, 6);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(113, 16);
			this.lblHeading.TabIndex = 1;
			this.lblHeading.Text = "Map Watch Locations";
			this.lblHeading.Visible = false;
			// 
			// lblDesc
			// 
			this.lblDesc.Location = new System.Drawing.Point(8, 8);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(472, 62);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.Text = "The following \'Watch Locations\' cannot be created on this computer.\r\nSelect each " +
				"\'Watch Location\' and click \'Map Watch Location\' to select the folder or drive o" +
				"n which you want to map the location. You can click \'Clear\' to unmap.";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnOK);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 302);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(472, 45);
			this.panel3.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(320, 9);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.Standard;
			this.btnCancel.TabIndex = 1005;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Active = true;
			this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnOK.HoverColorB = System.Drawing.Color.White;
			this.btnOK.HoverImage = null;
			this.btnOK.InActiveImage = null;
			this.btnOK.Location = new System.Drawing.Point(168, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnOK.NormalColorA = System.Drawing.Color.White;
			this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnOK.NormalImage = null;
			this.btnOK.Radius = 5;
			this.btnOK.Size = new System.Drawing.Size(136, 27);
			this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.Standard;
			this.btnOK.TabIndex = 1004;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lvwWatchLocations);
			this.panel2.Controls.Add(this.panel4);
			this.panel2.DockPadding.Bottom = 7;
			this.panel2.DockPadding.Left = 7;
			this.panel2.DockPadding.Right = 7;
			this.panel2.DockPadding.Top = 7;
			this.panel2.Location = new System.Drawing.Point(0, 72);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(472, 194);
			this.panel2.TabIndex = 3;
			// 
			// lvwWatchLocations
			// 
			this.lvwWatchLocations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								 this.colInvalidWatchLocation,
																								 this.colMappedWatchLocation});
			this.lvwWatchLocations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwWatchLocations.Location = new System.Drawing.Point(7, 7);
			this.lvwWatchLocations.Name = "lvwWatchLocations";
			this.lvwWatchLocations.Size = new System.Drawing.Size(458, 141);
			this.lvwWatchLocations.TabIndex = 3;
			this.lvwWatchLocations.View = System.Windows.Forms.View.Details;
			this.lvwWatchLocations.SelectedIndexChanged += new System.EventHandler(this.lvwWatchLocations_SelectedIndexChanged);
			this.lvwWatchLocations.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwWatchLocations_ColumnClick);
			// 
			// colInvalidWatchLocation
			// 
			this.colInvalidWatchLocation.Text = "Invalid Watch Location";
			this.colInvalidWatchLocation.Width = 219;
			// 
			// colMappedWatchLocation
			// 
			this.colMappedWatchLocation.Text = "Mapped Watch Location";
			this.colMappedWatchLocation.Width = 228;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnClear);
			this.panel4.Controls.Add(this.btnMap);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(7, 148);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(458, 39);
			this.panel4.TabIndex = 1;
			// 
			// btnClear
			// 
			this.btnClear.Active = true;
			this.btnClear.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClear.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnClear.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClear.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnClear.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnClear.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnClear.HoverColorB = System.Drawing.Color.White;
			this.btnClear.HoverImage = null;
			this.btnClear.InActiveImage = null;
			this.btnClear.Location = new System.Drawing.Point(200, 7);
			this.btnClear.Name = "btnClear";
			this.btnClear.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnClear.NormalColorA = System.Drawing.Color.White;
			this.btnClear.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnClear.NormalImage = null;
			this.btnClear.Radius = 5;
			this.btnClear.Size = new System.Drawing.Size(136, 28);
			this.btnClear.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.Standard;
			this.btnClear.TabIndex = 1006;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnMap
			// 
			this.btnMap.Active = false;
			this.btnMap.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnMap.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMap.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnMap.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnMap.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnMap.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnMap.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnMap.HoverColorB = System.Drawing.Color.White;
			this.btnMap.HoverImage = null;
			this.btnMap.InActiveImage = null;
			this.btnMap.Location = new System.Drawing.Point(8, 7);
			this.btnMap.Name = "btnMap";
			this.btnMap.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnMap.NormalColorA = System.Drawing.Color.White;
			this.btnMap.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnMap.NormalImage = null;
			this.btnMap.Radius = 5;
			this.btnMap.Size = new System.Drawing.Size(160, 28);
			this.btnMap.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.Standard;
			this.btnMap.TabIndex = 1005;
			this.btnMap.Text = "Map Watch Location";
			this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
			// 
			// dlgFolder
			// 
			this.dlgFolder.Description = "Map Watch Locations";
			// 
			// MountWatchLocationPanel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(472, 347);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MountWatchLocationPanel";
			this.Text = "Map Watch Locations";
			this.Load += new System.EventHandler(this.MountWatchLocationPanel_Load);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Map starts disabled until exactly one row is selected. Each row keeps the full path in
		/// Tag and shows only its last segment: "C:\Data\Reports\" loses its trailing separator and
		/// displays "Reports", while a drive root "D:\" displays "D:". An empty second column marks
		/// the row as unmapped, and the output collections are recreated on each load.
		/// </summary>
		private void MountWatchLocationPanel_Load(object sender, System.EventArgs e)
		{
			this.btnMap.Enabled = false;
			LoadString();
			_htWatchLocations = new Hashtable();
			_WritableFiles = new LornenoFilesEx();
			foreach(object objLocation in _htInvalidWLs.Keys)
			{
				ListViewItem item = new ListViewItem();
				item.Tag = objLocation.ToString();
				string strName = objLocation.ToString();
				if(strName.EndsWith(Path.DirectorySeparatorChar.ToString()))
					strName=strName.TrimEnd(Path.DirectorySeparatorChar);
				string[] astrFolders = strName.Split(Path.DirectorySeparatorChar);
				item.Text=@astrFolders[astrFolders.Length-1];

				item.SubItems.Add(string.Empty);
				this.lvwWatchLocations.Items.Add(item);
			}
		}

		/// <summary>
		/// Replaces the designer texts with resource strings and tool tips; runs on Load before the
		/// rows are added.
		/// </summary>
		private void LoadString()
		{
            this.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_Text;
            lblDesc.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_lblDesc;
            btnCancel.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_btnCancel;
            colMappedWatchLocation.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_colMappedWatchLocation;
            btnClear.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_btnClear;
            btnMap.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_btnMap;
            colInvalidWatchLocation.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_colInvalidWatchLocation;
            lblHeading.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_lblHeading;
            btnOK.Text = Lorneno.Client.Resources.FormStrings.MountWatchLocationPanel_btnOK;

            ttp.SetToolTip(this.lblDesc, Lorneno.Client.Resources.Tooltips.MountWatchLocationPanel_lblDesc);
            ttp.SetToolTip(this.btnCancel, Lorneno.Client.Resources.Tooltips.MountWatchLocationPanel_btnCancel);
            ttp.SetToolTip(this.btnClear, Lorneno.Client.Resources.Tooltips.MountWatchLocationPanel_btnClear);
            ttp.SetToolTip(this.btnMap, Lorneno.Client.Resources.Tooltips.MountWatchLocationPanel_btnMap);
            ttp.SetToolTip(this.lblHeading, Lorneno.Client.Resources.Tooltips.MountWatchLocationPanel_lblHeading);
            ttp.SetToolTip(this.btnOK, Lorneno.Client.Resources.Tooltips.MountWatchLocationPanel_btnOK);
		}

		/// <summary>
		/// Map and Clear both follow one condition: exactly one selected row.
		/// </summary>
		private void lvwWatchLocations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnMap.Enabled = Convert.ToBoolean(lvwWatchLocations.SelectedItems.Count == 1 && lvwWatchLocations.SelectedItems.Count !=0);
			btnMap.Active = Convert.ToBoolean(lvwWatchLocations.SelectedItems.Count == 1 && lvwWatchLocations.SelectedItems.Count !=0);
			btnClear.Enabled = btnMap.Enabled;
		}

		private void btnMap_Click(object sender, System.EventArgs e)
		{
			if(lvwWatchLocations.SelectedItems.Count > 0)
			{
				ListViewItem selectedItem  = lvwWatchLocations.SelectedItems[0];
				string strItemTag = selectedItem.Tag.ToString();

				//to add directory separator at the end
                bool isfile = false;
				// The tag is only examined to set isfile: a location already ending in a separator
				// is a folder, and otherwise IsFile decides.
				if(!strItemTag.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    if (!IsFile(strItemTag)) 
                    {
                        strItemTag=strItemTag+Path.DirectorySeparatorChar.ToString();
                    }
                     else 
                    {
                        isfile = true; 
                    }
 
                  }

				// The displayed last segment, not the full path, is placed under the chosen
				// folder.
				string strWatchLocationName = selectedItem.Text;

				DialogResult objResult = this.dlgFolder.ShowDialog( this );
				if(objResult == DialogResult.OK)
				{
					string strSelectedPath = dlgFolder.SelectedPath;
					string strNewPath = string.Empty;
					if(strSelectedPath != string.Empty)
					{
						// Only the part before the first volume separator is tested, so
						// "E:\Backup" is checked as "E:".
						string [] tempDrive = strSelectedPath.Split(Path.VolumeSeparatorChar);
						if(!Lorneno.Common.DriveManagement.IsValidDriveType(tempDrive[0] + Path.VolumeSeparatorChar))
						{
							Notifier.ShowErrorMessage(this, string.Format(Lorneno.Client.Resources.UserMessages.MOUNTWATCHLOCATIONSPANEL_ERR_INVALIDDRIVE,strSelectedPath),Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION );
							return;
						}
						// Example: choosing "E:\Backup" for row "Reports" gives
						// "E:\Backup\Reports\"; for a drive row "D:" the colon is removed, giving
						// "E:\Backup\D\". A file gets no trailing separator.
						strNewPath = Path.Combine(strSelectedPath,strWatchLocationName.Replace(Path.VolumeSeparatorChar.ToString(), string.Empty));
						if(!strNewPath.EndsWith(Path.DirectorySeparatorChar.ToString()) &&  ! isfile)
						{
							strNewPath=strNewPath+Path.DirectorySeparatorChar.ToString();
						}
						// Rejects a target equal to, or lying under, any configured excluded
						// location.
						if(this.IsExcludedWatchLocation(strNewPath) || this.IsParentExcluded( strNewPath ) )
						{
							MessageBox.Show(Lorneno.Client.Resources.UserMessages.MOUNTWATCHLOCATIONSPANEL_INFO_EXCLUDE + strNewPath + Lorneno.Client.Resources.UserMessages.MOUNTWATCHLOCATIONSPANEL_INFO_EXC,Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION,MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
						// Compares against the mapped column of every row, the selected one
						// included, so choosing the same target again is also reported.
						if(IsPathExists(strNewPath))
						{
							MessageBox.Show(Lorneno.Client.Resources.UserMessages.INFO_MOUNTWATCHLOCATION_ALREADY + "  " + strWatchLocationName + " to " + strNewPath +  Lorneno.Client.Resources.UserMessages.INFO_MOUNTWATCHLOCATION_ALREADY1 , Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION,MessageBoxButtons.OK,MessageBoxIcon.Warning);														
							return;
						}
						
						selectedItem.SubItems[1].Text=strNewPath;
					}
				}
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			if(lvwWatchLocations.SelectedItems.Count == 0)
			{
				return;
			}
			// A trailing separator is added so the prefix test below matches only entries inside
			// that folder, not sibling names that start the same way.
			string strMappedWLText = lvwWatchLocations.SelectedItems[0].SubItems[1].Text;
			if(!strMappedWLText.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				strMappedWLText=strMappedWLText+Path.DirectorySeparatorChar.ToString();
			}

			ArrayList alFiles = new ArrayList();
			foreach(LornenoFile objAF in _WritableFiles)
			{
				if(objAF.ClientLocation.StartsWith(strMappedWLText))
				{
					alFiles.Add(objAF);
				}
			}
			// Removal happens in a second loop so _WritableFiles is not changed while it is being
			// enumerated.
			foreach(LornenoFile objAF in alFiles)
			{
				_WritableFiles.Remove(objAF);
			}
			lvwWatchLocations.SelectedItems[0].SubItems[1].Text = string.Empty;
			// The lookup uses the separator-terminated text, so only a key stored in that form is
			// removed.
			if(_htWatchLocations[strMappedWLText] != null)
			{
				_htWatchLocations.Remove(strMappedWLText);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string strUnMapped = string.Empty;
			bool flag = false;
			for(int i=0; i<lvwWatchLocations.Items.Count; i++)
			{
				ListViewItem objItem = lvwWatchLocations.Items[i];

				string strMappedLocation = objItem.SubItems[1].Text;
				if(strMappedLocation != string.Empty)
				{
					// Hashtable.Add throws on a duplicate key; IsPathExists keeps mapped paths
					// distinct across rows. The value is looked up by the row's Tag.
					_htWatchLocations.Add(strMappedLocation,_htInvalidWLs[objItem.Tag]);
				}
				else
				{
					// Unmapped rows are listed one per line in the warning and contribute no
					// files.
					flag = true;
					strUnMapped = strUnMapped + objItem.Tag.ToString() + Environment.NewLine;
					continue;
				}

				string strWatchLocation = objItem.Tag.ToString();

				//to set the directory separator , if it is a directory
				if(!strWatchLocation.EndsWith(Path.DirectorySeparatorChar.ToString()) && ! IsFile(strWatchLocation))
				{
					// Folder locations get a trailing separator so the prefix test and Replace act
					// on whole folder names.
					strWatchLocation=strWatchLocation+Path.DirectorySeparatorChar.ToString();
				}
				foreach(LornenoFile objFile in this._NonWritableFiles)
				{
					if(objFile.ClientLocation.StartsWith(strWatchLocation))
					{
						// Example: with "C:\Data\Reports\" mapped to "E:\Backup\Reports\", a file
						// at "C:\Data\Reports\q1.xls" is cloned to "E:\Backup\Reports\q1.xls".
						// Replace substitutes every occurrence of the old prefix in the string,
						// not only the leading one.
						LornenoFile objFile1 = (LornenoFile)objFile.Clone();
						string strOldClientLocation = objFile1.ClientLocation;
						strOldClientLocation = strOldClientLocation.Replace(strWatchLocation,strMappedLocation);
						objFile1.ClientLocation = strOldClientLocation;

						// SetTag runs first. The new location starts with the mapped path just
						// added to _htWatchLocations, so SetWatchLocation finds a matching key and
						// writes Reserved0 last.
						SetTag(objFile1);
						SetWatchLocation(objFile1);

						_WritableFiles.Add(objFile1);
					}
				}
			}
			if(flag)
			{
				// The warning does not stop OK; unmapped rows are simply left out of the results.
				Notifier.ShowWarningMessage(this, string.Format(Lorneno.Client.Resources.UserMessages.MOUNTWATCHLOCATIONSPANEL_INFO_NOTMAPPEDPATH,strUnMapped),Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION );
			}
			this.DialogResult = DialogResult.OK;
			this._IsDialogResultOk=true;
			// Hiding rather than closing keeps the form's results readable by the caller.
			this.Hide();
		}

		private string GetResourceFilePath()
		{
			// Appends the file name to the application path directly, adding no separator here.
			string strResourceFilePath = Lorneno.Common.Constants.ApplicationPath + "resource.resources";
			return strResourceFilePath;
		}

		/// <summary>
		/// Tests the Desktop and Personal folder paths. On the first prefix match, Tag becomes the
		/// folder name, a semicolon and the folder path's length, e.g. "Desktop;15" for a
		/// 15-character desktop path; with no match, Tag is null. If Reserved0 already holds
		/// "length;value", only its length part is replaced with the folder length; otherwise
		/// SetWatchLocation fills it.
		/// </summary>
		private void SetTag(LornenoFile objAF)
		{
			bool flag = false;
			foreach(Environment.SpecialFolder objSpFolder in Enum.GetValues(typeof(System.Environment.SpecialFolder)))
			{
				if(objSpFolder == Environment.SpecialFolder.Desktop || objSpFolder == Environment.SpecialFolder.Personal)
				{
					string s = Environment.GetFolderPath(objSpFolder);
					if(objAF.ClientLocation.StartsWith(s))
					{
						flag = true;
						// Added desktop for capping
						objAF.Tag = objSpFolder.ToString() + ";" + s.Length;	//for appending special folders

						//append watch location here for preserving the same information in tag as well as watch location fields.
						if(objAF.Reserved0 != null)
						{
							if(objAF.Reserved0.ToString() != string.Empty)
							{
								string strForOverWriting = objAF.Reserved0.ToString();
								// Expects Reserved0 in "length;value" form; text without a
								// semicolon makes strValues[1] throw.
								string[] strValues = strForOverWriting.Split(';');
								objAF.Reserved0 = s.Length.ToString()+";"+strValues[1];
								break;
							}
						}
						this.SetWatchLocation(objAF);
						break;
					}
				}
			}
			if(!flag)
			{
				objAF.Tag=null;
			}
		}

		/// <summary>
		/// Writes Reserved0 as the matching key's length, a semicolon and that key's value, e.g.
		/// "18;" plus the value for key "E:\Backup\Reports\". The first prefixing key in Hashtable
		/// enumeration order wins, and that order is not defined. With no match, Reserved0 is left
		/// unchanged.
		/// </summary>
		private void SetWatchLocation(LornenoFile objAF)
		{
			foreach(string objKey in _htWatchLocations.Keys)
			{
				if(objAF.ClientLocation.StartsWith(objKey))
				{
					objAF.Reserved0 = objKey.Length + ";" + _htWatchLocations[objKey];
					break;
				}
			}
		}

		/// <summary>
		/// Returns true only when the path has an extension and its value in _htInvalidWLs is
		/// false. Any exception is published and the path is treated as a folder; this includes a
		/// path that is not a key, whose null value cannot be unboxed to bool.
		/// </summary>
		private bool IsFile(string path)
		{
			try
			{
				string strFileExtension = Path.GetExtension(path);
				if(strFileExtension != string.Empty && !(bool)this._htInvalidWLs[path])
				{
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				Lorneno.Common.ExceptionPublisher.Publish( ex );
				return false;
			}
		}

		// to check whether the path matches any of the excluded watch locations
		private bool IsExcludedWatchLocation(string sWatchLocation)
		{
			// Reloads the configuration on each call and needs an exact string match, so a
			// trailing separator matters.
			ConfigExcludeWatchLocations objExcludedWatchLocations = objConfigMgr.GetExcludedWatchLocationsConfiguration();
			foreach(ConfigWatchLocation objExcludedWL in objExcludedWatchLocations)
			{
				if(objExcludedWL.Path == sWatchLocation)
				{
					return true;
				}
			}
			return false;
		}

		private bool IsParentExcluded(string sWatchLocation)
		{
			ConfigExcludeWatchLocations objExcludedWatchLocations = objConfigMgr.GetExcludedWatchLocationsConfiguration();
			// Any excluded path that is a plain string prefix counts; for example, "E:\Back" also
			// matches "E:\Backup\".
			foreach(ConfigWatchLocation objExcludedWL in objExcludedWatchLocations)
			{
				if( sWatchLocation.StartsWith(objExcludedWL.Path) )
				{
					return true;
				}
			}
			return false;
		}

		// to display if the path already exists in the list view
		private bool IsPathExists(string Path)
		{
			// Also checks the selected row itself.
			for(int i=0; i<lvwWatchLocations.Items.Count; i++)
			{
				ListViewItem objItem = lvwWatchLocations.Items[i];
				if(objItem.SubItems[1].Text == Path)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Enter is swallowed, so it does nothing on this form. Escape runs the Cancel handler,
		/// which closes the form with DialogResultOK still false.
		/// </summary>
		protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
		{
			if(keyData == Keys.Enter)
			{
				return true;
			}
			else if( keyData == Keys.Escape)
			{
				this.btnCancel_Click(this,null);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Clicking the sorted column again flips its order; any other column becomes the sort
		/// column in ascending order. The sorter is the one attached in the constructor.
		/// </summary>
		private void lvwWatchLocations_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// to support sorting
			if (e.Column == this._lvwColumnSorter.SortColumn) 
			{
				if (this._lvwColumnSorter.Order == SortOrder.Ascending) {
					this._lvwColumnSorter.Order = SortOrder.Descending;
				}else{
					this._lvwColumnSorter.Order = SortOrder.Ascending;
				}
			} 
			else 
			{
				// Set the column number that is to be sorted; default to ascending.
				this._lvwColumnSorter.SortColumn = e.Column;
				this._lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lvwWatchLocations.Sort();
		}
	}
}
