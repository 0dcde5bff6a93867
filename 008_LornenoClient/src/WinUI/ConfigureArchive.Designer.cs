namespace Lorneno.Client.WinUI
{
	#region Namespaces

	using System;
	using System.Drawing;
	using System.IO;
 
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.ServiceProcess;
	using Lorneno.Windows.Controls ;
	using Lorneno.Client.WinUI.Controls;
	using Lorneno.Client.Resources;
	using Lorneno.Client.BusinessObjects;

	using Microsoft.ApplicationBlocks.Updater;
	using Microsoft.ApplicationBlocks.Updater.Downloaders;


	#endregion

	public partial class ConfigureArchive : Lorneno.Windows.Forms.LonghornForm
	{ 
		#region Windows Designer Generated Code
		/// <summary>
		/// Controls added last dock first, so barMain takes the full-height left edge. The four
		/// Fill group boxes overlap, as do the three schedule panels.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigureArchive));
			this.iml = new System.Windows.Forms.ImageList(this.components);
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblMain = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.barMain = new ButtonListBar();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnSave = new Lorneno.Windows.Controls.ColorButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.gbArchiveSchedule = new System.Windows.Forms.GroupBox();
			this.gpArchiveDestinationLocation = new System.Windows.Forms.GroupBox();
			this.lstDestinationLocation = new System.Windows.Forms.ListBox();
			this.lnkChangeArchiveMedia = new System.Windows.Forms.LinkLabel();
			this.cbOnlineArchiveAccess = new System.Windows.Forms.CheckBox();
			this.gbIncrementalArchiveSchedule = new System.Windows.Forms.GroupBox();
			this.cmbQuickArchiveOptions = new System.Windows.Forms.ComboBox();
			this.lblQuickArchiveHeading = new System.Windows.Forms.Label();
			this.nudIncremental = new System.Windows.Forms.NumericUpDown();
			this.rbIncrementalArchiveDaily = new System.Windows.Forms.RadioButton();
			this.rbIncrementalArchiveHourly = new System.Windows.Forms.RadioButton();
			this.lblIncrementalArchiveDescription = new System.Windows.Forms.Label();
			this.gbFullArchiveSchedule = new System.Windows.Forms.GroupBox();
			this.lblFullArchiveHeading = new System.Windows.Forms.Label();
			this.rbArchiveWeekly = new System.Windows.Forms.RadioButton();
			this.rbArchiveMonthly = new System.Windows.Forms.RadioButton();
			this.rbArchiveDaily = new System.Windows.Forms.RadioButton();
			this.lblFullArchiveDescription = new System.Windows.Forms.Label();
			this.pnlWeekly = new System.Windows.Forms.Panel();
			this.cbArchiveOnSaturday = new System.Windows.Forms.CheckBox();
			this.cbArchiveOnFriday = new System.Windows.Forms.CheckBox();
			this.cbArchiveOnThrusday = new System.Windows.Forms.CheckBox();
			this.cbArchiveOnWednesday = new System.Windows.Forms.CheckBox();
			this.dtpWeekly = new System.Windows.Forms.DateTimePicker();
			this.cbArchiveOnTuesday = new System.Windows.Forms.CheckBox();
			this.lblArchiveWeeklyAt = new System.Windows.Forms.Label();
			this.cbArchiveOnMonday = new System.Windows.Forms.CheckBox();
			this.cbArchiveOnSunday = new System.Windows.Forms.CheckBox();
			this.pnlDaily = new System.Windows.Forms.Panel();
			this.dtpDaily = new System.Windows.Forms.DateTimePicker();
			this.lblArchiveDailyAt = new System.Windows.Forms.Label();
			this.pnlMonthly = new System.Windows.Forms.Panel();
			this.dtpMonthly = new System.Windows.Forms.DateTimePicker();
			this.cmbDateOfMonth = new System.Windows.Forms.ComboBox();
			this.lblArchiveMonthlyAt = new System.Windows.Forms.Label();
			this.lblArchivalDateOfMonth = new System.Windows.Forms.Label();
			this.gbFileTypes = new System.Windows.Forms.GroupBox();
			this.btnRestoreDefaultFileTypes = new Lorneno.Windows.Controls.ColorButton();
			this.btnArchiveAddCustomFileType = new Lorneno.Windows.Controls.ColorButton();
			this.txtArchiveCustomFileType = new System.Windows.Forms.TextBox();
			this.lblArchiveCustomFileType = new System.Windows.Forms.Label();
			this.ctlPAEFileTypes = new Lorneno.Client.WinUI.Controls.FileTypeSelection();
			this.gbAdvancedOptions = new System.Windows.Forms.GroupBox();
			this.chkSelectCompression = new System.Windows.Forms.CheckBox();
			this.lblCompressionDesc = new System.Windows.Forms.Label();
			this.lblEncryptionDesc = new System.Windows.Forms.Label();
			this.chkSelectEncryption = new System.Windows.Forms.CheckBox();
			this.lblHeading = new System.Windows.Forms.Label();
			this.gbWatchLocations = new System.Windows.Forms.GroupBox();
			this.gbArchiveShallowWatchLocations = new System.Windows.Forms.GroupBox();
			this.lstArchiveShallow = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lnkArchiveRemoveShallowLocation = new System.Windows.Forms.LinkLabel();
			this.lnkArchiveAddShallowFileLocation = new System.Windows.Forms.LinkLabel();
			this.lnkArchiveAddShallowFolderLocation = new System.Windows.Forms.LinkLabel();
			this.gbArchiveDeepWatchLocations = new System.Windows.Forms.GroupBox();
			this.lstArchiveDeep = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lnkArchiveRemoveDeepLocation = new System.Windows.Forms.LinkLabel();
			this.lnkArchiveAddDeepFolderLocation = new System.Windows.Forms.LinkLabel();
			this.gbArchiveExcludedWatchLocations = new System.Windows.Forms.GroupBox();
			this.lnkArchiveAddExcludeFolderLocation = new System.Windows.Forms.LinkLabel();
			this.lnkArchiveRemoveExcludedLocation = new System.Windows.Forms.LinkLabel();
			this.lstArchiveExclude = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.gbArchiveSchedule.SuspendLayout();
			this.gpArchiveDestinationLocation.SuspendLayout();
			this.gbIncrementalArchiveSchedule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudIncremental)).BeginInit();
			this.gbFullArchiveSchedule.SuspendLayout();
			this.pnlWeekly.SuspendLayout();
			this.pnlDaily.SuspendLayout();
			this.pnlMonthly.SuspendLayout();
			this.gbFileTypes.SuspendLayout();
			this.gbAdvancedOptions.SuspendLayout();
			this.gbWatchLocations.SuspendLayout();
			this.gbArchiveShallowWatchLocations.SuspendLayout();
			this.gbArchiveDeepWatchLocations.SuspendLayout();
			this.gbArchiveExcludedWatchLocations.SuspendLayout();
			this.SuspendLayout();
			// 
			// iml
			// 
			this.iml.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.iml.ImageSize = new System.Drawing.Size(34, 34);
			this.iml.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iml.ImageStream")));
			this.iml.TransparentColor = System.Drawing.Color.Black;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlTop.Controls.Add(this.lblMain);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(100, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(544, 0);
			this.pnlTop.TabIndex = 2;
			// 
			// lblMain
			// 
			this.lblMain.Location = new System.Drawing.Point(12, 10);
			this.lblMain.Name = "lblMain";
			this.lblMain.Size = new System.Drawing.Size(312, 20);
			this.lblMain.TabIndex = 0;
			this.lblMain.Text = "Configure Online Backup";
			this.lblMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.TabIndex = 0;
			// 
			// barMain
			// 
			this.barMain.ButtonWidth = 96;
			this.barMain.Dock = System.Windows.Forms.DockStyle.Left;
			this.barMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.barMain.ImageList = null;
			this.barMain.Location = new System.Drawing.Point(0, 0);
			this.barMain.Name = "barMain";
			this.barMain.Size = new System.Drawing.Size(100, 580);
			this.barMain.TabIndex = 3;
			this.barMain.ToolTip = null;
			this.barMain.ItemClick += new ItemClickEventHandler(this.barMain_ItemClick);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnSave);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(100, 528);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(544, 52);
			this.pnlBottom.TabIndex = 5;
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundedEdge;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Rotated;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(384, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 54;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Active = true;
			this.btnSave.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundedEdge;
			this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSave.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Rotated;
			this.btnSave.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnSave.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnSave.HoverColorB = System.Drawing.Color.White;
			this.btnSave.HoverImage = null;
			this.btnSave.InActiveImage = null;
			this.btnSave.Location = new System.Drawing.Point(240, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnSave.NormalColorA = System.Drawing.Color.White;
			this.btnSave.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnSave.NormalImage = null;
			this.btnSave.Radius = 5;
			this.btnSave.Size = new System.Drawing.Size(136, 28);
			this.btnSave.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnSave.TabIndex = 53;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.gbArchiveSchedule);
			this.pnlMain.Controls.Add(this.gbFileTypes);
			this.pnlMain.Controls.Add(this.gbAdvancedOptions);
			this.pnlMain.Controls.Add(this.gbWatchLocations);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.DockPadding.All = 8;
			this.pnlMain.Location = new System.Drawing.Point(100, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(544, 528);
			this.pnlMain.TabIndex = 0;
			// 
			// gbArchiveSchedule
			// 
			this.gbArchiveSchedule.Controls.Add(this.gpArchiveDestinationLocation);
			this.gbArchiveSchedule.Controls.Add(this.cbOnlineArchiveAccess);
			this.gbArchiveSchedule.Controls.Add(this.gbIncrementalArchiveSchedule);
			this.gbArchiveSchedule.Controls.Add(this.gbFullArchiveSchedule);
			this.gbArchiveSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbArchiveSchedule.Location = new System.Drawing.Point(8, 8);
			this.gbArchiveSchedule.Name = "gbArchiveSchedule";
			this.gbArchiveSchedule.Size = new System.Drawing.Size(528, 512);
			this.gbArchiveSchedule.TabIndex = 4;
			this.gbArchiveSchedule.TabStop = false;
			this.gbArchiveSchedule.Text = "Destination and Schedule";
			// 
			// gpArchiveDestinationLocation
			// 
			this.gpArchiveDestinationLocation.BackColor = System.Drawing.Color.Transparent;
			this.gpArchiveDestinationLocation.Controls.Add(this.lstDestinationLocation);
			this.gpArchiveDestinationLocation.Controls.Add(this.lnkChangeArchiveMedia);
			this.gpArchiveDestinationLocation.Location = new System.Drawing.Point(12, 24);
			this.gpArchiveDestinationLocation.Name = "gpArchiveDestinationLocation";
			this.gpArchiveDestinationLocation.Size = new System.Drawing.Size(504, 60);
			this.gpArchiveDestinationLocation.TabIndex = 63;
			this.gpArchiveDestinationLocation.TabStop = false;
			this.gpArchiveDestinationLocation.Text = "Current selected media";
			// 
			// lstDestinationLocation
			// 
			this.lstDestinationLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstDestinationLocation.HorizontalScrollbar = true;
			this.lstDestinationLocation.IntegralHeight = false;
			this.lstDestinationLocation.Location = new System.Drawing.Point(16, 21);
			this.lstDestinationLocation.Name = "lstDestinationLocation";
			this.lstDestinationLocation.Size = new System.Drawing.Size(464, 13);
			this.lstDestinationLocation.TabIndex = 64;
			this.lstDestinationLocation.TabStop = false;
			// 
			// lnkChangeArchiveMedia
			// 
			this.lnkChangeArchiveMedia.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkChangeArchiveMedia.AutoSize = true;
			this.lnkChangeArchiveMedia.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkChangeArchiveMedia.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkChangeArchiveMedia.Location = new System.Drawing.Point(16, 42);
			this.lnkChangeArchiveMedia.Name = "lnkChangeArchiveMedia";
			this.lnkChangeArchiveMedia.Size = new System.Drawing.Size(121, 16);
			this.lnkChangeArchiveMedia.TabIndex = 28;
			this.lnkChangeArchiveMedia.TabStop = true;
			this.lnkChangeArchiveMedia.Text = "Change Archival Media";
			this.lnkChangeArchiveMedia.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkChangeArchiveMedia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMediaSettings_LinkClicked);
			// 
			// cbOnlineArchiveAccess
			// 
			this.cbOnlineArchiveAccess.BackColor = System.Drawing.Color.Transparent;
			this.cbOnlineArchiveAccess.Enabled = false;
			this.cbOnlineArchiveAccess.Location = new System.Drawing.Point(12, 480);
			this.cbOnlineArchiveAccess.Name = "cbOnlineArchiveAccess";
			this.cbOnlineArchiveAccess.Size = new System.Drawing.Size(504, 31);
			this.cbOnlineArchiveAccess.TabIndex = 27;
			this.cbOnlineArchiveAccess.Text = "Give online access to my list of archived files";
			this.cbOnlineArchiveAccess.Visible = false;
			// 
			// gbIncrementalArchiveSchedule
			// 
			this.gbIncrementalArchiveSchedule.BackColor = System.Drawing.Color.Transparent;
			this.gbIncrementalArchiveSchedule.Controls.Add(this.cmbQuickArchiveOptions);
			this.gbIncrementalArchiveSchedule.Controls.Add(this.lblQuickArchiveHeading);
			this.gbIncrementalArchiveSchedule.Controls.Add(this.nudIncremental);
			this.gbIncrementalArchiveSchedule.Controls.Add(this.rbIncrementalArchiveDaily);
			this.gbIncrementalArchiveSchedule.Controls.Add(this.rbIncrementalArchiveHourly);
			this.gbIncrementalArchiveSchedule.Controls.Add(this.lblIncrementalArchiveDescription);
			this.gbIncrementalArchiveSchedule.Location = new System.Drawing.Point(12, 336);
			this.gbIncrementalArchiveSchedule.Name = "gbIncrementalArchiveSchedule";
			this.gbIncrementalArchiveSchedule.Size = new System.Drawing.Size(504, 132);
			this.gbIncrementalArchiveSchedule.TabIndex = 23;
			this.gbIncrementalArchiveSchedule.TabStop = false;
			this.gbIncrementalArchiveSchedule.Text = "Quick Archive every";
			// 
			// cmbQuickArchiveOptions
			// 
			this.cmbQuickArchiveOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbQuickArchiveOptions.Location = new System.Drawing.Point(16, 96);
			this.cmbQuickArchiveOptions.Name = "cmbQuickArchiveOptions";
			this.cmbQuickArchiveOptions.Size = new System.Drawing.Size(96, 21);
			this.cmbQuickArchiveOptions.TabIndex = 108;
			this.cmbQuickArchiveOptions.SelectedIndexChanged += new System.EventHandler(this.cmbQuickArchiveOptions_SelectedIndexChanged);
			// 
			// lblQuickArchiveHeading
			// 
			this.lblQuickArchiveHeading.AutoSize = true;
			this.lblQuickArchiveHeading.Location = new System.Drawing.Point(16, 72);
			this.lblQuickArchiveHeading.Name = "lblQuickArchiveHeading";
			this.lblQuickArchiveHeading.Size = new System.Drawing.Size(116, 16);
			this.lblQuickArchiveHeading.TabIndex = 107;
			this.lblQuickArchiveHeading.Text = "Quick Archive Every: -";
			// 
			// nudIncremental
			// 
			this.nudIncremental.Location = new System.Drawing.Point(16, 96);
			this.nudIncremental.Minimum = new decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.nudIncremental.Name = "nudIncremental";
			this.nudIncremental.Size = new System.Drawing.Size(72, 20);
			this.nudIncremental.TabIndex = 26;
			this.nudIncremental.Value = new decimal(new int[] {
																  1,
																  0,
																  0,
																  0});
			this.nudIncremental.Visible = false;
			this.nudIncremental.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudIncremental_KeyPress);
			this.nudIncremental.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudIncremental_KeyUp);
			// 
			// rbIncrementalArchiveDaily
			// 
			this.rbIncrementalArchiveDaily.Checked = true;
			this.rbIncrementalArchiveDaily.Location = new System.Drawing.Point(328, 96);
			this.rbIncrementalArchiveDaily.Name = "rbIncrementalArchiveDaily";
			this.rbIncrementalArchiveDaily.Size = new System.Drawing.Size(104, 14);
			this.rbIncrementalArchiveDaily.TabIndex = 25;
			this.rbIncrementalArchiveDaily.TabStop = true;
			this.rbIncrementalArchiveDaily.Text = "Days";
			this.rbIncrementalArchiveDaily.CheckedChanged += new System.EventHandler(this.rbIncrementalArchiveDaily_CheckedChanged);
			// 
			// rbIncrementalArchiveHourly
			// 
			this.rbIncrementalArchiveHourly.Location = new System.Drawing.Point(160, 96);
			this.rbIncrementalArchiveHourly.Name = "rbIncrementalArchiveHourly";
			this.rbIncrementalArchiveHourly.Size = new System.Drawing.Size(104, 14);
			this.rbIncrementalArchiveHourly.TabIndex = 24;
			this.rbIncrementalArchiveHourly.Text = "Hours";
			this.rbIncrementalArchiveHourly.CheckedChanged += new System.EventHandler(this.rbIncrementalArchiveDaily_CheckedChanged);
			// 
			// lblIncrementalArchiveDescription
			// 
			this.lblIncrementalArchiveDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblIncrementalArchiveDescription.Location = new System.Drawing.Point(8, 21);
			this.lblIncrementalArchiveDescription.Name = "lblIncrementalArchiveDescription";
			this.lblIncrementalArchiveDescription.Size = new System.Drawing.Size(488, 43);
			this.lblIncrementalArchiveDescription.TabIndex = 106;
			this.lblIncrementalArchiveDescription.Text = "Quick Archive backs up watched files that have changed since the last Quick or Ful" +
				"l Archive.";
			// 
			// gbFullArchiveSchedule
			// 
			this.gbFullArchiveSchedule.BackColor = System.Drawing.Color.Transparent;
			this.gbFullArchiveSchedule.Controls.Add(this.lblFullArchiveHeading);
			this.gbFullArchiveSchedule.Controls.Add(this.rbArchiveWeekly);
			this.gbFullArchiveSchedule.Controls.Add(this.rbArchiveMonthly);
			this.gbFullArchiveSchedule.Controls.Add(this.rbArchiveDaily);
			this.gbFullArchiveSchedule.Controls.Add(this.lblFullArchiveDescription);
			this.gbFullArchiveSchedule.Controls.Add(this.pnlWeekly);
			this.gbFullArchiveSchedule.Controls.Add(this.pnlDaily);
			this.gbFullArchiveSchedule.Controls.Add(this.pnlMonthly);
			this.gbFullArchiveSchedule.Location = new System.Drawing.Point(12, 96);
			this.gbFullArchiveSchedule.Name = "gbFullArchiveSchedule";
			this.gbFullArchiveSchedule.Size = new System.Drawing.Size(504, 228);
			this.gbFullArchiveSchedule.TabIndex = 5;
			this.gbFullArchiveSchedule.TabStop = false;
			this.gbFullArchiveSchedule.Text = "Full Archive";
			// 
			// lblFullArchiveHeading
			// 
			this.lblFullArchiveHeading.AutoSize = true;
			this.lblFullArchiveHeading.Location = new System.Drawing.Point(16, 42);
			this.lblFullArchiveHeading.Name = "lblFullArchiveHeading";
			this.lblFullArchiveHeading.Size = new System.Drawing.Size(105, 16);
			this.lblFullArchiveHeading.TabIndex = 101;
			this.lblFullArchiveHeading.Text = "Full Archive Every: -";
			// 
			// rbArchiveWeekly
			// 
			this.rbArchiveWeekly.Checked = true;
			this.rbArchiveWeekly.Location = new System.Drawing.Point(188, 69);
			this.rbArchiveWeekly.Name = "rbArchiveWeekly";
			this.rbArchiveWeekly.Size = new System.Drawing.Size(128, 21);
			this.rbArchiveWeekly.TabIndex = 7;
			this.rbArchiveWeekly.TabStop = true;
			this.rbArchiveWeekly.Text = "Weekly";
			this.rbArchiveWeekly.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
			// 
			// rbArchiveMonthly
			// 
			this.rbArchiveMonthly.Location = new System.Drawing.Point(360, 69);
			this.rbArchiveMonthly.Name = "rbArchiveMonthly";
			this.rbArchiveMonthly.Size = new System.Drawing.Size(128, 21);
			this.rbArchiveMonthly.TabIndex = 8;
			this.rbArchiveMonthly.Text = "Monthly";
			this.rbArchiveMonthly.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
			// 
			// rbArchiveDaily
			// 
			this.rbArchiveDaily.Location = new System.Drawing.Point(16, 69);
			this.rbArchiveDaily.Name = "rbArchiveDaily";
			this.rbArchiveDaily.Size = new System.Drawing.Size(128, 21);
			this.rbArchiveDaily.TabIndex = 6;
			this.rbArchiveDaily.Text = "Daily";
			this.rbArchiveDaily.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
			// 
			// lblFullArchiveDescription
			// 
			this.lblFullArchiveDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblFullArchiveDescription.Location = new System.Drawing.Point(16, 21);
			this.lblFullArchiveDescription.Name = "lblFullArchiveDescription";
			this.lblFullArchiveDescription.Size = new System.Drawing.Size(472, 16);
			this.lblFullArchiveDescription.TabIndex = 100;
			this.lblFullArchiveDescription.Text = "Full Archive backs up every watched file\\nFull Archive Every: -";
			// 
			// pnlWeekly
			// 
			this.pnlWeekly.Controls.Add(this.cbArchiveOnSaturday);
			this.pnlWeekly.Controls.Add(this.cbArchiveOnFriday);
			this.pnlWeekly.Controls.Add(this.cbArchiveOnThrusday);
			this.pnlWeekly.Controls.Add(this.cbArchiveOnWednesday);
			this.pnlWeekly.Controls.Add(this.dtpWeekly);
			this.pnlWeekly.Controls.Add(this.cbArchiveOnTuesday);
			this.pnlWeekly.Controls.Add(this.lblArchiveWeeklyAt);
			this.pnlWeekly.Controls.Add(this.cbArchiveOnMonday);
			this.pnlWeekly.Controls.Add(this.cbArchiveOnSunday);
			this.pnlWeekly.Location = new System.Drawing.Point(8, 90);
			this.pnlWeekly.Name = "pnlWeekly";
			this.pnlWeekly.Size = new System.Drawing.Size(480, 126);
			this.pnlWeekly.TabIndex = 11;
			// 
			// cbArchiveOnSaturday
			// 
			this.cbArchiveOnSaturday.Location = new System.Drawing.Point(16, 103);
			this.cbArchiveOnSaturday.Name = "cbArchiveOnSaturday";
			this.cbArchiveOnSaturday.Size = new System.Drawing.Size(224, 18);
			this.cbArchiveOnSaturday.TabIndex = 18;
			this.cbArchiveOnSaturday.Text = "Saturday";
			this.cbArchiveOnSaturday.CheckedChanged += new System.EventHandler(this.cbArchiveOnSaturday_CheckedChanged);
			// 
			// cbArchiveOnFriday
			// 
			this.cbArchiveOnFriday.Location = new System.Drawing.Point(248, 72);
			this.cbArchiveOnFriday.Name = "cbArchiveOnFriday";
			this.cbArchiveOnFriday.Size = new System.Drawing.Size(224, 18);
			this.cbArchiveOnFriday.TabIndex = 17;
			this.cbArchiveOnFriday.Text = "Friday";
			this.cbArchiveOnFriday.CheckedChanged += new System.EventHandler(this.cbArchiveOnFriday_CheckedChanged);
			// 
			// cbArchiveOnThrusday
			// 
			this.cbArchiveOnThrusday.Location = new System.Drawing.Point(16, 74);
			this.cbArchiveOnThrusday.Name = "cbArchiveOnThrusday";
			this.cbArchiveOnThrusday.Size = new System.Drawing.Size(224, 18);
			this.cbArchiveOnThrusday.TabIndex = 16;
			this.cbArchiveOnThrusday.Text = "Thursday";
			this.cbArchiveOnThrusday.CheckedChanged += new System.EventHandler(this.cbArchiveOnThrusday_CheckedChanged);
			// 
			// cbArchiveOnWednesday
			// 
			this.cbArchiveOnWednesday.Location = new System.Drawing.Point(248, 44);
			this.cbArchiveOnWednesday.Name = "cbArchiveOnWednesday";
			this.cbArchiveOnWednesday.Size = new System.Drawing.Size(224, 18);
			this.cbArchiveOnWednesday.TabIndex = 15;
			this.cbArchiveOnWednesday.Text = "Wednesday";
			this.cbArchiveOnWednesday.CheckedChanged += new System.EventHandler(this.cbArchiveOnWednesday_CheckedChanged);
			// 
			// dtpWeekly
			// 
			this.dtpWeekly.CustomFormat = "hh:mm tt";
			this.dtpWeekly.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpWeekly.Location = new System.Drawing.Point(328, 102);
			this.dtpWeekly.Name = "dtpWeekly";
			this.dtpWeekly.ShowUpDown = true;
			this.dtpWeekly.Size = new System.Drawing.Size(96, 20);
			this.dtpWeekly.TabIndex = 19;
			this.dtpWeekly.Value = new System.DateTime(2006, 2, 11, 9, 0, 0, 0);
			this.dtpWeekly.ValueChanged += new System.EventHandler(this.dtpWeekly_ValueChanged);
			// 
			// cbArchiveOnTuesday
			// 
			this.cbArchiveOnTuesday.Location = new System.Drawing.Point(16, 45);
			this.cbArchiveOnTuesday.Name = "cbArchiveOnTuesday";
			this.cbArchiveOnTuesday.Size = new System.Drawing.Size(224, 18);
			this.cbArchiveOnTuesday.TabIndex = 14;
			this.cbArchiveOnTuesday.Text = "Tuesday";
			this.cbArchiveOnTuesday.CheckedChanged += new System.EventHandler(this.cbArchiveOnTuesday_CheckedChanged);
			// 
			// lblArchiveWeeklyAt
			// 
			this.lblArchiveWeeklyAt.AutoSize = true;
			this.lblArchiveWeeklyAt.Location = new System.Drawing.Point(248, 104);
			this.lblArchiveWeeklyAt.Name = "lblArchiveWeeklyAt";
			this.lblArchiveWeeklyAt.Size = new System.Drawing.Size(15, 16);
			this.lblArchiveWeeklyAt.TabIndex = 102;
			this.lblArchiveWeeklyAt.Text = "At";
			// 
			// cbArchiveOnMonday
			// 
			this.cbArchiveOnMonday.Location = new System.Drawing.Point(248, 16);
			this.cbArchiveOnMonday.Name = "cbArchiveOnMonday";
			this.cbArchiveOnMonday.Size = new System.Drawing.Size(224, 18);
			this.cbArchiveOnMonday.TabIndex = 13;
			this.cbArchiveOnMonday.Text = "Monday";
			this.cbArchiveOnMonday.CheckedChanged += new System.EventHandler(this.cbArchiveOnMonday_CheckedChanged);
			// 
			// cbArchiveOnSunday
			// 
			this.cbArchiveOnSunday.Location = new System.Drawing.Point(16, 16);
			this.cbArchiveOnSunday.Name = "cbArchiveOnSunday";
			this.cbArchiveOnSunday.Size = new System.Drawing.Size(224, 18);
			this.cbArchiveOnSunday.TabIndex = 12;
			this.cbArchiveOnSunday.Text = "Sunday";
			this.cbArchiveOnSunday.CheckedChanged += new System.EventHandler(this.cbArchiveOnSunday_CheckedChanged);
			// 
			// pnlDaily
			// 
			this.pnlDaily.Controls.Add(this.dtpDaily);
			this.pnlDaily.Controls.Add(this.lblArchiveDailyAt);
			this.pnlDaily.Location = new System.Drawing.Point(8, 90);
			this.pnlDaily.Name = "pnlDaily";
			this.pnlDaily.Size = new System.Drawing.Size(480, 69);
			this.pnlDaily.TabIndex = 9;
			// 
			// dtpDaily
			// 
			this.dtpDaily.CustomFormat = "hh:mm tt";
			this.dtpDaily.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpDaily.Location = new System.Drawing.Point(64, 7);
			this.dtpDaily.Name = "dtpDaily";
			this.dtpDaily.ShowUpDown = true;
			this.dtpDaily.Size = new System.Drawing.Size(88, 20);
			this.dtpDaily.TabIndex = 10;
			this.dtpDaily.Value = new System.DateTime(2006, 2, 11, 6, 40, 30, 444);
			this.dtpDaily.ValueChanged += new System.EventHandler(this.dtpDaily_ValueChanged);
			// 
			// lblArchiveDailyAt
			// 
			this.lblArchiveDailyAt.AutoSize = true;
			this.lblArchiveDailyAt.Location = new System.Drawing.Point(8, 7);
			this.lblArchiveDailyAt.Name = "lblArchiveDailyAt";
			this.lblArchiveDailyAt.Size = new System.Drawing.Size(15, 16);
			this.lblArchiveDailyAt.TabIndex = 101;
			this.lblArchiveDailyAt.Text = "At";
			// 
			// pnlMonthly
			// 
			this.pnlMonthly.Controls.Add(this.dtpMonthly);
			this.pnlMonthly.Controls.Add(this.cmbDateOfMonth);
			this.pnlMonthly.Controls.Add(this.lblArchiveMonthlyAt);
			this.pnlMonthly.Controls.Add(this.lblArchivalDateOfMonth);
			this.pnlMonthly.Location = new System.Drawing.Point(8, 90);
			this.pnlMonthly.Name = "pnlMonthly";
			this.pnlMonthly.Size = new System.Drawing.Size(480, 69);
			this.pnlMonthly.TabIndex = 20;
			// 
			// dtpMonthly
			// 
			this.dtpMonthly.CustomFormat = "hh:mm tt";
			this.dtpMonthly.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpMonthly.Location = new System.Drawing.Point(376, 42);
			this.dtpMonthly.Name = "dtpMonthly";
			this.dtpMonthly.ShowUpDown = true;
			this.dtpMonthly.Size = new System.Drawing.Size(88, 20);
			this.dtpMonthly.TabIndex = 22;
			this.dtpMonthly.Value = new System.DateTime(2006, 2, 11, 6, 40, 30, 663);
			this.dtpMonthly.ValueChanged += new System.EventHandler(this.dtpMonthly_ValueChanged);
			// 
			// cmbDateOfMonth
			// 
			this.cmbDateOfMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDateOfMonth.ItemHeight = 13;
			this.cmbDateOfMonth.Items.AddRange(new object[] {
																"1",
																"2",
																"3",
																"4",
																"5",
																"6",
																"7",
																"8",
																"9",
																"10",
																"11",
																"12",
																"13",
																"14",
																"15",
																"16",
																"17",
																"18",
																"19",
																"20",
																"21",
																"22",
																"23",
																"24",
																"25",
																"26",
																"27",
																"28",
																"29",
																"30",
																"31"});
			this.cmbDateOfMonth.Location = new System.Drawing.Point(376, 5);
			this.cmbDateOfMonth.Name = "cmbDateOfMonth";
			this.cmbDateOfMonth.Size = new System.Drawing.Size(88, 21);
			this.cmbDateOfMonth.TabIndex = 21;
			this.cmbDateOfMonth.SelectedIndexChanged += new System.EventHandler(this.cmbDateOfMonth_SelectedIndexChanged);
			// 
			// lblArchiveMonthlyAt
			// 
			this.lblArchiveMonthlyAt.AutoSize = true;
			this.lblArchiveMonthlyAt.Location = new System.Drawing.Point(296, 43);
			this.lblArchiveMonthlyAt.Name = "lblArchiveMonthlyAt";
			this.lblArchiveMonthlyAt.Size = new System.Drawing.Size(15, 16);
			this.lblArchiveMonthlyAt.TabIndex = 105;
			this.lblArchiveMonthlyAt.Text = "At";
			// 
			// lblArchivalDateOfMonth
			// 
			this.lblArchivalDateOfMonth.AutoSize = true;
			this.lblArchivalDateOfMonth.Location = new System.Drawing.Point(240, 7);
			this.lblArchivalDateOfMonth.Name = "lblArchivalDateOfMonth";
			this.lblArchivalDateOfMonth.Size = new System.Drawing.Size(75, 16);
			this.lblArchivalDateOfMonth.TabIndex = 103;
			this.lblArchivalDateOfMonth.Text = "Date of Month";
			this.lblArchivalDateOfMonth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbFileTypes
			// 
			this.gbFileTypes.Controls.Add(this.btnRestoreDefaultFileTypes);
			this.gbFileTypes.Controls.Add(this.btnArchiveAddCustomFileType);
			this.gbFileTypes.Controls.Add(this.txtArchiveCustomFileType);
			this.gbFileTypes.Controls.Add(this.lblArchiveCustomFileType);
			this.gbFileTypes.Controls.Add(this.ctlPAEFileTypes);
			this.gbFileTypes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbFileTypes.Location = new System.Drawing.Point(8, 8);
			this.gbFileTypes.Name = "gbFileTypes";
			this.gbFileTypes.Size = new System.Drawing.Size(528, 512);
			this.gbFileTypes.TabIndex = 44;
			this.gbFileTypes.TabStop = false;
			this.gbFileTypes.Text = "File Types";
			// 
			// btnRestoreDefaultFileTypes
			// 
			this.btnRestoreDefaultFileTypes.Active = true;
			this.btnRestoreDefaultFileTypes.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundedEdge;
			this.btnRestoreDefaultFileTypes.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRestoreDefaultFileTypes.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRestoreDefaultFileTypes.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultFileTypes.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Rotated;
			this.btnRestoreDefaultFileTypes.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnRestoreDefaultFileTypes.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnRestoreDefaultFileTypes.HoverColorB = System.Drawing.Color.White;
			this.btnRestoreDefaultFileTypes.HoverImage = null;
			this.btnRestoreDefaultFileTypes.InActiveImage = null;
			this.btnRestoreDefaultFileTypes.Location = new System.Drawing.Point(216, 420);
			this.btnRestoreDefaultFileTypes.Name = "btnRestoreDefaultFileTypes";
			this.btnRestoreDefaultFileTypes.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnRestoreDefaultFileTypes.NormalColorA = System.Drawing.Color.White;
			this.btnRestoreDefaultFileTypes.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnRestoreDefaultFileTypes.NormalImage = null;
			this.btnRestoreDefaultFileTypes.Radius = 5;
			this.btnRestoreDefaultFileTypes.Size = new System.Drawing.Size(252, 28);
			this.btnRestoreDefaultFileTypes.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnRestoreDefaultFileTypes.TabIndex = 65;
			this.btnRestoreDefaultFileTypes.Text = "Restore Default";
			this.btnRestoreDefaultFileTypes.Click += new System.EventHandler(this.btnRestoreDefaultFileTypes_Click);
			// 
			// btnArchiveAddCustomFileType
			// 
			this.btnArchiveAddCustomFileType.Active = true;
			this.btnArchiveAddCustomFileType.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundedEdge;
			this.btnArchiveAddCustomFileType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnArchiveAddCustomFileType.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnArchiveAddCustomFileType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnArchiveAddCustomFileType.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Rotated;
			this.btnArchiveAddCustomFileType.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnArchiveAddCustomFileType.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnArchiveAddCustomFileType.HoverColorB = System.Drawing.Color.White;
			this.btnArchiveAddCustomFileType.HoverImage = null;
			this.btnArchiveAddCustomFileType.InActiveImage = null;
			this.btnArchiveAddCustomFileType.Location = new System.Drawing.Point(216, 360);
			this.btnArchiveAddCustomFileType.Name = "btnArchiveAddCustomFileType";
			this.btnArchiveAddCustomFileType.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnArchiveAddCustomFileType.NormalColorA = System.Drawing.Color.White;
			this.btnArchiveAddCustomFileType.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnArchiveAddCustomFileType.NormalImage = null;
			this.btnArchiveAddCustomFileType.Radius = 5;
			this.btnArchiveAddCustomFileType.Size = new System.Drawing.Size(96, 28);
			this.btnArchiveAddCustomFileType.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnArchiveAddCustomFileType.TabIndex = 64;
			this.btnArchiveAddCustomFileType.Text = "Add";
			this.btnArchiveAddCustomFileType.Click += new System.EventHandler(this.btnArchiveAddCustomFileType_Click);
			// 
			// txtArchiveCustomFileType
			// 
			this.txtArchiveCustomFileType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtArchiveCustomFileType.Location = new System.Drawing.Point(12, 364);
			this.txtArchiveCustomFileType.MaxLength = 256;
			this.txtArchiveCustomFileType.Name = "txtArchiveCustomFileType";
			this.txtArchiveCustomFileType.Size = new System.Drawing.Size(192, 20);
			this.txtArchiveCustomFileType.TabIndex = 46;
			this.txtArchiveCustomFileType.Text = "";
			this.txtArchiveCustomFileType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArchiveCustomFileType_KeyPress);
			this.txtArchiveCustomFileType.TextChanged += new System.EventHandler(this.txtArchiveCustomFileType_TextChanged);
			// 
			// lblArchiveCustomFileType
			// 
			this.lblArchiveCustomFileType.AutoSize = true;
			this.lblArchiveCustomFileType.BackColor = System.Drawing.Color.Transparent;
			this.lblArchiveCustomFileType.Location = new System.Drawing.Point(12, 343);
			this.lblArchiveCustomFileType.Name = "lblArchiveCustomFileType";
			this.lblArchiveCustomFileType.Size = new System.Drawing.Size(99, 16);
			this.lblArchiveCustomFileType.TabIndex = 63;
			this.lblArchiveCustomFileType.Text = "Custom File Type :";
			this.lblArchiveCustomFileType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ctlPAEFileTypes
			// 
			this.ctlPAEFileTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctlPAEFileTypes.Location = new System.Drawing.Point(12, 21);
			this.ctlPAEFileTypes.Name = "ctlPAEFileTypes";
			this.ctlPAEFileTypes.Size = new System.Drawing.Size(504, 312);
			this.ctlPAEFileTypes.TabIndex = 45;
			// 
			// gbAdvancedOptions
			// 
			this.gbAdvancedOptions.Controls.Add(this.chkSelectCompression);
			this.gbAdvancedOptions.Controls.Add(this.lblCompressionDesc);
			this.gbAdvancedOptions.Controls.Add(this.lblEncryptionDesc);
			this.gbAdvancedOptions.Controls.Add(this.chkSelectEncryption);
			this.gbAdvancedOptions.Controls.Add(this.lblHeading);
			this.gbAdvancedOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbAdvancedOptions.Location = new System.Drawing.Point(8, 8);
			this.gbAdvancedOptions.Name = "gbAdvancedOptions";
			this.gbAdvancedOptions.Size = new System.Drawing.Size(528, 512);
			this.gbAdvancedOptions.TabIndex = 48;
			this.gbAdvancedOptions.TabStop = false;
			this.gbAdvancedOptions.Text = "Advanced Options";
			// 
			// chkSelectCompression
			// 
			this.chkSelectCompression.Location = new System.Drawing.Point(16, 96);
			this.chkSelectCompression.Name = "chkSelectCompression";
			this.chkSelectCompression.Size = new System.Drawing.Size(320, 28);
			this.chkSelectCompression.TabIndex = 50;
			this.chkSelectCompression.Text = "Enable Compression";
			this.chkSelectCompression.CheckedChanged += new System.EventHandler(this.chkSelectCompression_CheckedChanged);
			// 
			// lblCompressionDesc
			// 
			this.lblCompressionDesc.Location = new System.Drawing.Point(16, 136);
			this.lblCompressionDesc.Name = "lblCompressionDesc";
			this.lblCompressionDesc.Size = new System.Drawing.Size(320, 40);
			this.lblCompressionDesc.TabIndex = 52;
			this.lblCompressionDesc.Visible = false;
			// 
			// lblEncryptionDesc
			// 
			this.lblEncryptionDesc.Location = new System.Drawing.Point(16, 96);
			this.lblEncryptionDesc.Name = "lblEncryptionDesc";
			this.lblEncryptionDesc.Size = new System.Drawing.Size(320, 40);
			this.lblEncryptionDesc.TabIndex = 51;
			this.lblEncryptionDesc.Visible = false;
			// 
			// chkSelectEncryption
			// 
			this.chkSelectEncryption.Location = new System.Drawing.Point(16, 62);
			this.chkSelectEncryption.Name = "chkSelectEncryption";
			this.chkSelectEncryption.Size = new System.Drawing.Size(320, 28);
			this.chkSelectEncryption.TabIndex = 49;
			this.chkSelectEncryption.Text = "Enable Encryption";
			this.chkSelectEncryption.CheckedChanged += new System.EventHandler(this.chkSelectEncryption_CheckedChanged);
			// 
			// lblHeading
			// 
			this.lblHeading.AutoSize = true;
			this.lblHeading.Location = new System.Drawing.Point(16, 28);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(359, 16);
			this.lblHeading.TabIndex = 10;
			this.lblHeading.Text = "Select the following options for enhanced security and smaller archives";
			// 
			// gbWatchLocations
			// 
			this.gbWatchLocations.Controls.Add(this.gbArchiveShallowWatchLocations);
			this.gbWatchLocations.Controls.Add(this.gbArchiveDeepWatchLocations);
			this.gbWatchLocations.Controls.Add(this.gbArchiveExcludedWatchLocations);
			this.gbWatchLocations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbWatchLocations.Location = new System.Drawing.Point(8, 8);
			this.gbWatchLocations.Name = "gbWatchLocations";
			this.gbWatchLocations.Size = new System.Drawing.Size(528, 512);
			this.gbWatchLocations.TabIndex = 29;
			this.gbWatchLocations.TabStop = false;
			this.gbWatchLocations.Text = "Watch Locations";
			// 
			// gbArchiveShallowWatchLocations
			// 
			this.gbArchiveShallowWatchLocations.BackColor = System.Drawing.Color.Transparent;
			this.gbArchiveShallowWatchLocations.Controls.Add(this.lstArchiveShallow);
			this.gbArchiveShallowWatchLocations.Controls.Add(this.label6);
			this.gbArchiveShallowWatchLocations.Controls.Add(this.lnkArchiveRemoveShallowLocation);
			this.gbArchiveShallowWatchLocations.Controls.Add(this.lnkArchiveAddShallowFileLocation);
			this.gbArchiveShallowWatchLocations.Controls.Add(this.lnkArchiveAddShallowFolderLocation);
			this.gbArchiveShallowWatchLocations.Location = new System.Drawing.Point(12, 168);
			this.gbArchiveShallowWatchLocations.Name = "gbArchiveShallowWatchLocations";
			this.gbArchiveShallowWatchLocations.Size = new System.Drawing.Size(504, 132);
			this.gbArchiveShallowWatchLocations.TabIndex = 35;
			this.gbArchiveShallowWatchLocations.TabStop = false;
			this.gbArchiveShallowWatchLocations.Text = "Shallow Watch Locations (Backup only these folders, no subfolders)";
			// 
			// lstArchiveShallow
			// 
			this.lstArchiveShallow.HorizontalScrollbar = true;
			this.lstArchiveShallow.Location = new System.Drawing.Point(10, 40);
			this.lstArchiveShallow.Name = "lstArchiveShallow";
			this.lstArchiveShallow.Size = new System.Drawing.Size(486, 82);
			this.lstArchiveShallow.TabIndex = 39;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label6.Dock = System.Windows.Forms.DockStyle.Top;
			this.label6.Location = new System.Drawing.Point(3, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(0, 16);
			this.label6.TabIndex = 48;
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lnkArchiveRemoveShallowLocation
			// 
			this.lnkArchiveRemoveShallowLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveShallowLocation.BackColor = System.Drawing.Color.Transparent;
			this.lnkArchiveRemoveShallowLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkArchiveRemoveShallowLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveShallowLocation.Location = new System.Drawing.Point(352, 24);
			this.lnkArchiveRemoveShallowLocation.Name = "lnkArchiveRemoveShallowLocation";
			this.lnkArchiveRemoveShallowLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkArchiveRemoveShallowLocation.TabIndex = 38;
			this.lnkArchiveRemoveShallowLocation.TabStop = true;
			this.lnkArchiveRemoveShallowLocation.Text = "Remove Location";
			this.lnkArchiveRemoveShallowLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveShallowLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkArchiveRemoveLocation_LinkClicked);
			// 
			// lnkArchiveAddShallowFileLocation
			// 
			this.lnkArchiveAddShallowFileLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddShallowFileLocation.BackColor = System.Drawing.Color.Transparent;
			this.lnkArchiveAddShallowFileLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkArchiveAddShallowFileLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddShallowFileLocation.Location = new System.Drawing.Point(168, 24);
			this.lnkArchiveAddShallowFileLocation.Name = "lnkArchiveAddShallowFileLocation";
			this.lnkArchiveAddShallowFileLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkArchiveAddShallowFileLocation.TabIndex = 37;
			this.lnkArchiveAddShallowFileLocation.TabStop = true;
			this.lnkArchiveAddShallowFileLocation.Text = "Add File";
			this.lnkArchiveAddShallowFileLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddShallowFileLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkArchiveAddShallowFile_LinkClicked);
			// 
			// lnkArchiveAddShallowFolderLocation
			// 
			this.lnkArchiveAddShallowFolderLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddShallowFolderLocation.BackColor = System.Drawing.Color.Transparent;
			this.lnkArchiveAddShallowFolderLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkArchiveAddShallowFolderLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddShallowFolderLocation.Location = new System.Drawing.Point(8, 24);
			this.lnkArchiveAddShallowFolderLocation.Name = "lnkArchiveAddShallowFolderLocation";
			this.lnkArchiveAddShallowFolderLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkArchiveAddShallowFolderLocation.TabIndex = 36;
			this.lnkArchiveAddShallowFolderLocation.TabStop = true;
			this.lnkArchiveAddShallowFolderLocation.Text = "Add Folder";
			this.lnkArchiveAddShallowFolderLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddShallowFolderLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkArchiveAddShallowFolder_LinkClicked);
			// 
			// gbArchiveDeepWatchLocations
			// 
			this.gbArchiveDeepWatchLocations.BackColor = System.Drawing.Color.Transparent;
			this.gbArchiveDeepWatchLocations.Controls.Add(this.lstArchiveDeep);
			this.gbArchiveDeepWatchLocations.Controls.Add(this.label8);
			this.gbArchiveDeepWatchLocations.Controls.Add(this.lnkArchiveRemoveDeepLocation);
			this.gbArchiveDeepWatchLocations.Controls.Add(this.lnkArchiveAddDeepFolderLocation);
			this.gbArchiveDeepWatchLocations.Location = new System.Drawing.Point(12, 21);
			this.gbArchiveDeepWatchLocations.Name = "gbArchiveDeepWatchLocations";
			this.gbArchiveDeepWatchLocations.Size = new System.Drawing.Size(504, 135);
			this.gbArchiveDeepWatchLocations.TabIndex = 30;
			this.gbArchiveDeepWatchLocations.TabStop = false;
			this.gbArchiveDeepWatchLocations.Text = "Deep Watch Locations (Backup everything in these folders)";
			// 
			// lstArchiveDeep
			// 
			this.lstArchiveDeep.HorizontalScrollbar = true;
			this.lstArchiveDeep.Location = new System.Drawing.Point(10, 40);
			this.lstArchiveDeep.Name = "lstArchiveDeep";
			this.lstArchiveDeep.Size = new System.Drawing.Size(486, 82);
			this.lstArchiveDeep.TabIndex = 34;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label8.Dock = System.Windows.Forms.DockStyle.Top;
			this.label8.Location = new System.Drawing.Point(3, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(0, 16);
			this.label8.TabIndex = 43;
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lnkArchiveRemoveDeepLocation
			// 
			this.lnkArchiveRemoveDeepLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveDeepLocation.BackColor = System.Drawing.Color.Transparent;
			this.lnkArchiveRemoveDeepLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkArchiveRemoveDeepLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveDeepLocation.Location = new System.Drawing.Point(168, 24);
			this.lnkArchiveRemoveDeepLocation.Name = "lnkArchiveRemoveDeepLocation";
			this.lnkArchiveRemoveDeepLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkArchiveRemoveDeepLocation.TabIndex = 33;
			this.lnkArchiveRemoveDeepLocation.TabStop = true;
			this.lnkArchiveRemoveDeepLocation.Text = "Remove Location";
			this.lnkArchiveRemoveDeepLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveDeepLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkArchiveRemoveLocation_LinkClicked);
			// 
			// lnkArchiveAddDeepFolderLocation
			// 
			this.lnkArchiveAddDeepFolderLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddDeepFolderLocation.BackColor = System.Drawing.Color.Transparent;
			this.lnkArchiveAddDeepFolderLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkArchiveAddDeepFolderLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddDeepFolderLocation.Location = new System.Drawing.Point(8, 24);
			this.lnkArchiveAddDeepFolderLocation.Name = "lnkArchiveAddDeepFolderLocation";
			this.lnkArchiveAddDeepFolderLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkArchiveAddDeepFolderLocation.TabIndex = 32;
			this.lnkArchiveAddDeepFolderLocation.TabStop = true;
			this.lnkArchiveAddDeepFolderLocation.Text = "Add Folder";
			this.lnkArchiveAddDeepFolderLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddDeepFolderLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkArchiveAddDeepFolder_LinkClicked);
			// 
			// gbArchiveExcludedWatchLocations
			// 
			this.gbArchiveExcludedWatchLocations.BackColor = System.Drawing.Color.Transparent;
			this.gbArchiveExcludedWatchLocations.Controls.Add(this.lnkArchiveAddExcludeFolderLocation);
			this.gbArchiveExcludedWatchLocations.Controls.Add(this.lnkArchiveRemoveExcludedLocation);
			this.gbArchiveExcludedWatchLocations.Controls.Add(this.lstArchiveExclude);
			this.gbArchiveExcludedWatchLocations.Controls.Add(this.label10);
			this.gbArchiveExcludedWatchLocations.Location = new System.Drawing.Point(12, 312);
			this.gbArchiveExcludedWatchLocations.Name = "gbArchiveExcludedWatchLocations";
			this.gbArchiveExcludedWatchLocations.Size = new System.Drawing.Size(504, 132);
			this.gbArchiveExcludedWatchLocations.TabIndex = 40;
			this.gbArchiveExcludedWatchLocations.TabStop = false;
			this.gbArchiveExcludedWatchLocations.Text = "Excluded Watch Locations (Don’t backup anything in these folders)";
			// 
			// lnkArchiveAddExcludeFolderLocation
			// 
			this.lnkArchiveAddExcludeFolderLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddExcludeFolderLocation.BackColor = System.Drawing.Color.Transparent;
			this.lnkArchiveAddExcludeFolderLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkArchiveAddExcludeFolderLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddExcludeFolderLocation.Location = new System.Drawing.Point(8, 24);
			this.lnkArchiveAddExcludeFolderLocation.Name = "lnkArchiveAddExcludeFolderLocation";
			this.lnkArchiveAddExcludeFolderLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkArchiveAddExcludeFolderLocation.TabIndex = 41;
			this.lnkArchiveAddExcludeFolderLocation.TabStop = true;
			this.lnkArchiveAddExcludeFolderLocation.Text = "Add Folder";
			this.lnkArchiveAddExcludeFolderLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveAddExcludeFolderLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkArchiveAddExcludeFolder_LinkClicked);
			// 
			// lnkArchiveRemoveExcludedLocation
			// 
			this.lnkArchiveRemoveExcludedLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveExcludedLocation.BackColor = System.Drawing.Color.Transparent;
			this.lnkArchiveRemoveExcludedLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkArchiveRemoveExcludedLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveExcludedLocation.Location = new System.Drawing.Point(168, 24);
			this.lnkArchiveRemoveExcludedLocation.Name = "lnkArchiveRemoveExcludedLocation";
			this.lnkArchiveRemoveExcludedLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkArchiveRemoveExcludedLocation.TabIndex = 42;
			this.lnkArchiveRemoveExcludedLocation.TabStop = true;
			this.lnkArchiveRemoveExcludedLocation.Text = "Remove Location";
			this.lnkArchiveRemoveExcludedLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkArchiveRemoveExcludedLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkArchiveRemoveLocation_LinkClicked);
			// 
			// lstArchiveExclude
			// 
			this.lstArchiveExclude.HorizontalScrollbar = true;
			this.lstArchiveExclude.Location = new System.Drawing.Point(8, 40);
			this.lstArchiveExclude.Name = "lstArchiveExclude";
			this.lstArchiveExclude.Size = new System.Drawing.Size(488, 82);
			this.lstArchiveExclude.TabIndex = 43;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label10.Dock = System.Windows.Forms.DockStyle.Top;
			this.label10.Location = new System.Drawing.Point(3, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(0, 16);
			this.label10.TabIndex = 37;
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.TabIndex = 0;
			// 
			// dlgFileOpen
			// 
			this.dlgFileOpen.RestoreDirectory = true;
			// 
			// ConfigureArchive
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(644, 580);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.barMain);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigureArchive";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Lorneno";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.gbArchiveSchedule.ResumeLayout(false);
			this.gpArchiveDestinationLocation.ResumeLayout(false);
			this.gbIncrementalArchiveSchedule.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudIncremental)).EndInit();
			this.gbFullArchiveSchedule.ResumeLayout(false);
			this.pnlWeekly.ResumeLayout(false);
			this.pnlDaily.ResumeLayout(false);
			this.pnlMonthly.ResumeLayout(false);
			this.gbFileTypes.ResumeLayout(false);
			this.gbAdvancedOptions.ResumeLayout(false);
			this.gbWatchLocations.ResumeLayout(false);
			this.gbArchiveShallowWatchLocations.ResumeLayout(false);
			this.gbArchiveDeepWatchLocations.ResumeLayout(false);
			this.gbArchiveExcludedWatchLocations.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
