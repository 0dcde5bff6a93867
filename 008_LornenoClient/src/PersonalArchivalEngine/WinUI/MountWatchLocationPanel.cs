/*
 * Lets the user redirect watch locations that cannot be created on this computer to folders they
 * choose. The caller passes a table of those locations, keyed by original path with SourceLocation
 * values, plus the files stored under them. Load lists each location by its last path segment with
 * an empty mapped column, and Map and Clear edit that column. OK then writes each mapping into its
 * SourceLocation and gathers it into WatchLocations. It also clones every matching non-writable
 * file into WritableFiles with its location rebased, and the caller reads these with
 * DialogResultOK once the form closes.
 */
#region NameSpaces
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using Lorneno.Common;
using Lorneno.Windows.Controls;
using Lorneno.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.WinUI;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
using System.IO;
#endregion

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	public class MountWatchLocationPanel : Lorneno.Windows.Forms.LonghornForm
	{
		#region Private Fields
		/// <summary>
		/// True only after btnOK_Click completes; Cancel and Escape leave it false.
		/// </summary>
		public bool DialogResultOK
		{
			get { return _IsDialogResultOk; }
		}
		private bool _IsDialogResultOk = false;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Mappings gathered by btnOK_Click, keyed by the new mapped path with the updated
		/// SourceLocation as value; recreated empty on every Load.
		/// </summary>
		private Hashtable _htWatchLocations;
		/// <summary>
		/// Copies of non-writable files rebased onto their mapped folder, built in btnOK_Click;
		/// Clear removes entries whose location starts with the cleared mapping.
		/// </summary>
		private ArchivalFiles _WritableFiles;
		/// <summary>
		/// Caller's table of locations that cannot be created here: keys are the original paths
		/// kept in each row's Tag, values are read as SourceLocation.
		/// </summary>
		private Hashtable _htInvalidWLs;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private ExtListView lvwWatchLocations;
		private ListViewColumnSorter _lvwColumnSorter = null;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.FolderBrowserDialog dlgFolder;
		/// <summary>
		/// Files under the invalid locations; each match is cloned and the clone is changed, not
		/// the original.
		/// </summary>
		private ArchivalFiles _NonWritableFiles;
		private ColorButton btnOK;
		private ColorButton btnCancel;
		private ColorButton btnMap;
		private ColorButton btnClear;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.ToolTip ttp;
		#endregion

		#region Constructors
		public MountWatchLocationPanel(Hashtable htInvalidWLs, ArchivalFiles NonWritableFiles)
		{
			InitializeComponent();
			this._htInvalidWLs = htInvalidWLs;
			this._NonWritableFiles = NonWritableFiles;
			// With the sorter installed here, lvwWatchLocations_ColumnClick only has to change its
			// column and order before calling Sort.
			_lvwColumnSorter = new ListViewColumnSorter(0, new int[0]);
			this.lvwWatchLocations.ListViewItemSorter = _lvwColumnSorter;
			// Runs after InitializeComponent so the configured font replaces the Tahoma font the
			// designer gave the four buttons.
			this.SetCOntrolFont();
		}
		#endregion

		#region Setting up Controls
		private void SetCOntrolFont()
		{
			// A missing size setting converts to 0, which the Font constructor rejects with an
			// exception, so both keys must be in the config before this form is built.
			string strDefaultFontName = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strDefaultFontSize = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// Parsed with the invariant culture so a value like 9.75 reads the same where a comma
			// is the decimal separator.
			float fDefaultFontSize = Convert.ToSingle((Convert.ToDouble(strDefaultFontSize, System.Globalization.CultureInfo.InvariantCulture)));

			Font fnt = new Font(strDefaultFontName, fDefaultFontSize, FontStyle.Regular);
			this.btnOK.Font = fnt;
			this.btnCancel.Font = fnt;
			this.btnMap.Font = fnt;
			this.btnClear.Font = fnt;

			btnOK.TextAlignment = TextAlign.Center;
			btnCancel.TextAlignment = TextAlign.Center;
			btnMap.TextAlignment = TextAlign.Center;
			btnClear.TextAlignment = TextAlign.Center;
							
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// This property will give watch locations which were invalid and are now valid
		/// </summary>
		public Hashtable WatchLocations
		{
			// Null until Load runs; holds only rows that had a mapping when OK was clicked.
			get { return this._htWatchLocations; }
		}

		/// <summary>
		/// This property will give the files which were not eligible watch locations earlier and are now eligible watch locations.
		/// </summary>
		public ArchivalFiles WritableFiles
		{
			// Null until Load runs; filled only by btnOK_Click.
			get { return this._WritableFiles; }
		}
		#endregion

		#region Protected Method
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
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MountWatchLocationPanel));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnOK = new Lorneno.Windows.Controls.ColorButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lvwWatchLocations = new Lorneno.Windows.Controls.ExtListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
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
			this.panel1.Controls.Add(this.lblDesc);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(472, 118);
			this.panel1.TabIndex = 0;
			// 
			// lblDesc
			// 
			this.lblDesc.Location = new System.Drawing.Point(0, 8);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(472, 72);
			this.lblDesc.TabIndex = 1;
			this.lblDesc.Text = "The following \'Watch Locations\' cannot be created on this computer.\r\nSelect each " +
				"\'Watch Location\' and click \'Map Watch Location\' to select the folder or drive on" +
				" which you want to map the location. You can click \'Clear\' to unmap.";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnOK);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 318);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(472, 48);
			this.panel3.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundCorners;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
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
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 1009;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Active = true;
			this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundCorners;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
			this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnOK.HoverColorB = System.Drawing.Color.White;
			this.btnOK.HoverImage = null;
			this.btnOK.InActiveImage = null;
			this.btnOK.Location = new System.Drawing.Point(160, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnOK.NormalColorA = System.Drawing.Color.White;
			this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnOK.NormalImage = null;
			this.btnOK.Radius = 5;
			this.btnOK.Size = new System.Drawing.Size(136, 28);
			this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnOK.TabIndex = 1008;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lvwWatchLocations);
			this.panel2.Controls.Add(this.panel4);
			this.panel2.DockPadding.All = 8;
			this.panel2.Location = new System.Drawing.Point(0, 72);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(472, 208);
			this.panel2.TabIndex = 3;
			// 
			// lvwWatchLocations
			// 
			this.lvwWatchLocations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.columnHeader1,
						this.columnHeader2});
			this.lvwWatchLocations.Location = new System.Drawing.Point(8, 8);
			this.lvwWatchLocations.Name = "lvwWatchLocations";
			this.lvwWatchLocations.Size = new System.Drawing.Size(456, 144);
			this.lvwWatchLocations.TabIndex = 3;
			this.lvwWatchLocations.View = System.Windows.Forms.View.Details;
			this.lvwWatchLocations.SelectedIndexChanged += new System.EventHandler(this.lvwWatchLocations_SelectedIndexChanged);
			this.lvwWatchLocations.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwWatchLocations_ColumnClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Invalid Watch Location";
			this.columnHeader1.Width = 224;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Mapped Watch Location";
			this.columnHeader2.Width = 228;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnClear);
			this.panel4.Controls.Add(this.btnMap);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(8, 152);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(456, 48);
			this.panel4.TabIndex = 1;
			// 
			// btnClear
			// 
			this.btnClear.Active = true;
			this.btnClear.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundCorners;
			this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClear.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnClear.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClear.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
			this.btnClear.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnClear.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnClear.HoverColorB = System.Drawing.Color.White;
			this.btnClear.HoverImage = null;
			this.btnClear.InActiveImage = null;
			this.btnClear.Location = new System.Drawing.Point(224, 10);
			this.btnClear.Name = "btnClear";
			this.btnClear.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnClear.NormalColorA = System.Drawing.Color.White;
			this.btnClear.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnClear.NormalImage = null;
			this.btnClear.Radius = 5;
			this.btnClear.Size = new System.Drawing.Size(136, 28);
			this.btnClear.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnClear.TabIndex = 1010;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnMap
			// 
			this.btnMap.Active = false;
			this.btnMap.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundCorners;
			this.btnMap.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMap.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnMap.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMap.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
			this.btnMap.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnMap.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnMap.HoverColorB = System.Drawing.Color.White;
			this.btnMap.HoverImage = null;
			this.btnMap.InActiveImage = null;
			this.btnMap.Location = new System.Drawing.Point(8, 10);
			this.btnMap.Name = "btnMap";
			this.btnMap.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnMap.NormalColorA = System.Drawing.Color.White;
			this.btnMap.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnMap.NormalImage = null;
			this.btnMap.Radius = 5;
			this.btnMap.Size = new System.Drawing.Size(136, 28);
			this.btnMap.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnMap.TabIndex = 1009;
			this.btnMap.Text = "Map watch location";
			this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
			// 
			// dlgFolder
			// 
			this.dlgFolder.Description = "Map Watch Locations";
			// 
			// MountWatchLocationPanel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(213)))));
			this.ClientSize = new System.Drawing.Size(472, 366);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MountWatchLocationPanel";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Map Watch Locations";
			this.Load += new System.EventHandler(this.MountWatchLocationPanel_Load);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private methods

		private void MountWatchLocationPanel_Load(object sender, System.EventArgs e)
		{
			// Runs after the designer code, so the resource strings replace the hard-coded
			// designer texts.
			LoadString();
			// Map stays off until exactly one row is selected.
			this.btnMap.Enabled = false;

			// Recreated on each Load so nothing from an earlier showing carries over.
			this._htWatchLocations = new Hashtable();
			this._WritableFiles = new ArchivalFiles();

			ListViewItem lvi = null;
			string strpath = string.Empty;

			foreach (object key in this._htInvalidWLs.Keys)
			{
				lvi = new ListViewItem();
				// Tag keeps the key exactly as stored in _htInvalidWLs, so btnOK_Click and IsFile
				// can look up its SourceLocation with it.
				lvi.Tag = key.ToString();
				strpath = key.ToString();

				// A trailing separator would leave an empty last piece; D:\Photos\ becomes
				// D:\Photos, which splits into D: and Photos, giving the row text Photos.
				if (strpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
					strpath = strpath.TrimEnd(Path.DirectorySeparatorChar);

				string[] path = strpath.Split(Path.DirectorySeparatorChar);
				lvi.Text = path[path.Length - 1];

				// blank value
				lvi.SubItems.Add(string.Empty);
				// An empty mapped column means unmapped; btnOK_Click lists such rows in its
				// warning.
				this.lvwWatchLocations.Items.Add(lvi);
			}
		}

		private void LoadString()
		{
			this.Text = FormStrings.MountWatchLocationPanel_Text;
			this.lblDesc.Text = FormStrings.MountWatchLocationPanel_lblDesc;
			this.btnCancel.Text = FormStrings.MountWatchLocationPanel_btnCancel;
			this.columnHeader2.Text = FormStrings.MountWatchLocationPanel_colMappedWatchLocation;
			this.btnClear.Text = FormStrings.MountWatchLocationPanel_btnClear;
			this.btnMap.Text = FormStrings.MountWatchLocationPanel_btnMap;
			this.columnHeader1.Text = FormStrings.MountWatchLocationPanel_colInvalidWatchLocation;
			this.btnOK.Text = FormStrings.MountWatchLocationPanel_btnOK;

			this.ttp.SetToolTip(this.lblDesc, Tooltips.MountWatchLocationPanel_lblDesc);
			this.ttp.SetToolTip(this.btnCancel, Tooltips.MountWatchLocationPanel_btnCancel);
			this.ttp.SetToolTip(this.btnClear, Tooltips.MountWatchLocationPanel_btnClear);
			this.ttp.SetToolTip(this.btnMap, Tooltips.MountWatchLocationPanel_btnMap);
			this.ttp.SetToolTip(this.btnOK, Tooltips.MountWatchLocationPanel_btnOK);
		}

		private void lvwWatchLocations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// True only for exactly one selected row; Clear follows Map, so both are off for no
			// selection or several.
			this.btnMap.Enabled = this.lvwWatchLocations.SelectedItems.Count == 1 && this.lvwWatchLocations.SelectedItems.Count != 0;
			this.btnMap.Active = this.lvwWatchLocations.SelectedItems.Count == 1 && this.lvwWatchLocations.SelectedItems.Count != 0;
			this.btnClear.Enabled = this.btnMap.Enabled;
		}

		private void btnMap_Click(object sender, System.EventArgs e)
		{
			// Uses the first selected row; Enter reaches this handler through ProcessCmdKey
			// whatever the button state, including with several rows selected.
			if (this.lvwWatchLocations.SelectedItems.Count > 0)
			{
				ListViewItem lvi = this.lvwWatchLocations.SelectedItems[0];
				string strSrcPath = lvi.Tag.ToString();
				bool isFile = false;

				// Folders get a trailing separator; a path IsFile judges a file keeps none, and
				// isFile later stops one being added to the mapped path.
				if (!strSrcPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					if (!IsFile(strSrcPath))
					{
						strSrcPath += Path.DirectorySeparatorChar.ToString();
					}
					else
					{
						isFile = true;
					}

				}

				string strFolderName = lvi.Text;

				this.dlgFolder.Description = FormStrings.MountWatchLocationPanel_btnMap;

				DialogResult dlgResult = dlgFolder.ShowDialog(this);
				if (dlgResult == DialogResult.OK)
				{
					string strDestPath = dlgFolder.SelectedPath;
					string strCombinedPath = string.Empty;

					if (strDestPath != string.Empty)
					{
						// Takes the text before the first colon, e.g. E:\Backup gives E, checked
						// as E:; if the drive type is rejected the click ends silently and the row
						// is unchanged.
						string[] destPath = strDestPath.Split(Path.VolumeSeparatorChar);
						if (!Lorneno.Common.DriveManagement.IsValidDriveType(destPath[0] + Path.VolumeSeparatorChar.ToString()))
						{
							return;
						}

						// Choosing E:\Backup for row Photos gives E:\Backup\Photos, then
						// E:\Backup\Photos\ below unless the source is a file.
						strCombinedPath = Path.Combine(strDestPath, strFolderName);

						if (!strCombinedPath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !isFile)
							strCombinedPath += Path.DirectorySeparatorChar.ToString();

						// Any row's mapped column counts, the selected row's own value included,
						// so no two rows share a target and btnOK_Click's Hashtable.Add gets
						// distinct keys.
						if (IsPathExists(strCombinedPath))
						{
							MessageBox.Show(UserMessages.INFO_MOUNTWATCHLOCATION_ALREADY + "  " + strFolderName + " to " + strCombinedPath + UserMessages.INFO_MOUNTWATCHLOCATION_ALREADY1, UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						else
							lvi.SubItems[1].Text = strCombinedPath;
					}
				}
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			if (this.lvwWatchLocations.SelectedItems.Count == 0)
				return;

			// Ends the text with a separator so the prefix test below matches only files inside
			// that folder.
			string strMappedLocation = this.lvwWatchLocations.SelectedItems[0].SubItems[1].Text;
			if (!strMappedLocation.EndsWith(Path.DirectorySeparatorChar.ToString()))
				strMappedLocation = strMappedLocation + Path.DirectorySeparatorChar.ToString();

			// Matches are collected first and removed in a second pass, so _WritableFiles is not
			// changed while it is being enumerated.
			ArrayList FilesToRemove = new ArrayList();
			foreach (ArchivalFile af in this._WritableFiles)
			{
				if (af.ClientLocation.StartsWith(strMappedLocation))
				{
					FilesToRemove.Add(af);
				}
			}

			foreach (ArchivalFile af in FilesToRemove)
			{
				this._WritableFiles.Remove(af);
			}

			//blank it out.
			this.lvwWatchLocations.SelectedItems[0].SubItems[1].Text = string.Empty;
			if (this._htWatchLocations[strMappedLocation] != null)
			{
				this._htWatchLocations.Remove(strMappedLocation);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string strNotMapped = string.Empty;
			bool IsNotMapped = false;
			for (int i = 0; i < this.lvwWatchLocations.Items.Count; i++)
			{
				ListViewItem lvi = this.lvwWatchLocations.Items[i];
				string strMappedPath = lvi.SubItems[1].Text;

				SourceLocation sl;
				// A mapped row writes its new path into its SourceLocation and stores it under
				// that path; an unmapped row is only listed for the warning and skipped.
				if (strMappedPath != string.Empty)
				{
					sl = (SourceLocation)this._htInvalidWLs[lvi.Tag];
					sl.Path = strMappedPath;
					this._htWatchLocations.Add(strMappedPath, sl);
				}
				else
				{
					IsNotMapped = true;
					strNotMapped += lvi.Tag.ToString() + System.Environment.NewLine;
					continue;
				}

				// Normalized like in btnMap_Click so D:\Photos\ matches D:\Photos\a.jpg but not
				// D:\PhotosOld\a.jpg.
				string strTag = lvi.Tag.ToString();
				if (!strTag.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					if (!IsFile(strTag))
						strTag += Path.DirectorySeparatorChar.ToString();
				}

				foreach (ArchivalFile af in this._NonWritableFiles)
				{
					if (af.ClientLocation.StartsWith(strTag))
					{
						ArchivalFile afn = (ArchivalFile)af.Clone();
						string strpath = afn.ClientLocation;
						// D:\Photos\a.jpg with mapping E:\Backup\Photos\ becomes
						// E:\Backup\Photos\a.jpg.
						strpath = strpath.Replace(strTag, strMappedPath);
						afn.ClientLocation = strpath;

						afn.Reserved4 = "false";

						// This row's mapping was added to _htWatchLocations above, so
						// SetWatchLocation can find the new path; it runs after SetTag and can
						// overwrite the Reserved0 that SetTag wrote.
						SetTag(afn);
						SetWatchLocation(afn);
						this._WritableFiles.Add(afn);
					}
				}
			}

			// Unmapped rows do not block the result: the warning lists their original paths one
			// per line and the dialog still closes with OK.
			if (IsNotMapped)
			{
				Notifier.ShowWarningMessage(this, String.Format(UserMessages.MOUNTWATCHLOCATIONSPANEL_INFO_NOTMAPPEDPATH, strNotMapped), UserMessages.MSG_MSGBOX_CAPTION);
			}

			DialogResult = DialogResult.OK;
			this._IsDialogResultOk = true;
			Close();
		}

		/// <summary>
		/// Plain concatenation, so Constants.ApplicationPath must already end in a separator.
		/// </summary>
		private string GetResourceFilePath()
		{
			string path =  Constants.ApplicationPath + "resource.resources";
			return path;
		}

		/// <summary>
		/// For a file under Desktop or My Documents, Tag becomes the enum name, a semicolon and
		/// that folder path's length, e.g. a 20-character folder path gives name;20. An existing
		/// Reserved0 keeps its second part with its first replaced by that length; an empty one is
		/// filled by SetWatchLocation. Files under neither folder get a null Tag.
		/// </summary>
		private void SetTag(ArchivalFile objAF)
		{
			bool tagSet = false;
			foreach (Environment.SpecialFolder specialFolder in Enum.GetValues(typeof(Environment.SpecialFolder)))
			{
				if (specialFolder == Environment.SpecialFolder.Desktop || specialFolder == Environment.SpecialFolder.MyDocuments)
				{
					string specialFolderPath = Environment.GetFolderPath(specialFolder);
					if (objAF.ClientLocation.StartsWith(specialFolderPath))
					{
						tagSet = true;
						objAF.Tag = specialFolder.ToString() + ";" + specialFolderPath.Length;
						if (objAF.Reserved0 != null && objAF.Reserved0.ToString() != string.Empty)
						{
							string[] reservedValues = objAF.Reserved0.ToString().Split(';');
							// Expects Reserved0 to have at least two ;-separated parts, the form
							// SetWatchLocation writes.
							objAF.Reserved0 = specialFolderPath.Length + ";" + reservedValues[1];
						}
						else
							SetWatchLocation(objAF);
						break;
					}
				}
			}

			if (!tagSet) objAF.Tag = null;
		}

		/// <summary>
		/// Reserved0 becomes the length of a key prefixing the file's location, a semicolon and its
		/// IncludeSubDirectories; E:\Backup\Photos\ with subfolders gives 17;True. Hashtable order
		/// is unspecified, so for nested mapped paths either match may be used; with none Reserved0
		/// is unchanged.
		/// </summary>
		private void SetWatchLocation(ArchivalFile objAF)
		{
			foreach (string watchLocation in this._htWatchLocations.Keys)
			{
				if (objAF.ClientLocation.StartsWith(watchLocation))
				{
					objAF.Reserved0 = watchLocation.Length.ToString() + ";" + ((SourceLocation)this._htWatchLocations[watchLocation]).IncludeSubDirectories.ToString();
					break;
				}
			}
		}

		/// <summary>
		/// A path counts as a file only when it has an extension and its SourceLocation's Path is
		/// not an existing file; a folder like v1.2 takes the same test. A path that is not a key
		/// gives a null lookup, whose exception is published before false is returned.
		/// </summary>
		private bool IsFile(string path)
		{
			try
			{
				string strExt = Path.GetExtension(path);
				if (strExt != string.Empty)
				{
					SourceLocation sl = (SourceLocation)this._htInvalidWLs[path];
					if (!File.Exists(sl.Path))
						return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				Lorneno.Common.ExceptionPublisher.Publish(ex);
				return false;
			}
		}

		/// <summary>
		/// Asks a new ArchivalJobManager for an exclusion at this path for the job; true when one
		/// is returned.
		/// </summary>
		private bool IsExcludedWatchLocation(string sWatchLocation, string sArchivalJobID)
		{
			ArchivalJobManager obj = new ArchivalJobManager();
			ExclusionLocation el = obj.GetExclusionLocationByPath(sWatchLocation, sArchivalJobID);
			if (el != null)
				return true;

			return false;
		}

		/// <summary>
		/// Same pattern through ContainsExclusionLocation.
		/// </summary>
		private bool IsParentExcluded(string sWatchLocation, string sArchivalJobID)
		{
			ArchivalJobManager obj = new ArchivalJobManager();
			ExclusionLocation el = obj.ContainsExclusionLocation(sWatchLocation, sArchivalJobID);
			if (el != null)
				return true;

			return false;
		}

		/// <summary>
		/// Exact, case-sensitive comparison against every row's mapped column.
		/// </summary>
		private bool IsPathExists(string Path)
		{
			for (int i = 0; i < this.lvwWatchLocations.Items.Count; i++)
			{
				ListViewItem lvi = this.lvwWatchLocations.Items[i];
				if (lvi.SubItems[1].Text == Path)
					return true;
			}

			return false;
		}
		#endregion

		/// <summary>
		/// Enter maps the selected row and Escape cancels; returning true consumes the key before
		/// the focused control sees it, and other keys go to the base form.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// If the enter key was pressed, then trigger the Map Button
			switch (keyData)
			{
				case Keys.Enter:
					btnMap_Click(this, null);
					return true;

				case Keys.Escape:
					btnCancel_Click(this, null);
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Clicking the current sort column flips its direction; any other column becomes the sort
		/// column in ascending order.
		/// </summary>
		private void lvwWatchLocations_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if (e.Column == _lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (_lvwColumnSorter.Order == SortOrder.Ascending)
				{
					_lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					_lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				_lvwColumnSorter.SortColumn = e.Column;
				_lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lvwWatchLocations.Sort();
		}
	}
}
