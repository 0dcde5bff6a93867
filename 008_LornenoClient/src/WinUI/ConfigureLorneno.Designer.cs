using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;

using System.Security;
using System.IO;
using System.ServiceProcess;


using Lorneno.Common;
using Lorneno.Interfacing.Library;
using Lorneno.Client.BusinessObjects;

using Microsoft.Win32;


namespace Lorneno.Client.WinUI
{
	public partial class ConfigureLorneno : Lorneno.Windows.Forms.LonghornForm
	{

		#region Private Variables

		private System.Windows.Forms.Panel pnFileTypes;
		private System.Windows.Forms.Panel pnWatchLocations;
		private System.Windows.Forms.Panel pnFileTypeWatchLocation;
		
		/// <summary>
		/// Text is capped at 256 characters, and key presses are filtered by
		/// txtLornenoCustomFileType_KeyPress.
		/// </summary>
		private System.Windows.Forms.TextBox txtLornenoCustomFileType;
		private System.Windows.Forms.GroupBox gbFileTypes;

		private System.Windows.Forms.CheckBox chkCDVcard;
		private System.Windows.Forms.CheckBox chkCDVcalender;
		private System.Windows.Forms.CheckBox chkCDVdocuments;
		private System.Windows.Forms.CheckBox chkCDVpictures;
		private System.Windows.Forms.CheckBox chkCDVmusic;
		private System.Windows.Forms.CheckBox chkCDVinbox;
		private System.Windows.Forms.CheckBox chkCDVtasks;

		private System.Windows.Forms.CheckBox chkFirefoxBookmarks;
		private System.Windows.Forms.CheckBox chkFirefoxPassword;
		private System.Windows.Forms.CheckBox chkSafariBookmarks;
		private System.Windows.Forms.CheckBox chkOutlookBookmarks;
		private System.Windows.Forms.CheckBox chkOutlookPassword;
		private System.Windows.Forms.CheckBox chkIEBookmarks;
		private System.Windows.Forms.CheckBox chkIEpassword;

		private System.Windows.Forms.GroupBox gbWatchLocations;
		private System.Windows.Forms.GroupBox gbLornenoDeepWatchLocations;
		private System.Windows.Forms.GroupBox gbLornenoShallowWatchLocations;
		private System.Windows.Forms.GroupBox gbLornenoExcludedWatchLocations;
		private Lorneno.Windows.Controls.ColorButton btnSave;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		/// <summary>
		/// Sized to height 0, so lblMain inside it is never seen.
		/// </summary>
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label lblMain;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Gets no image list even though iml holds 32x32 images.
		/// </summary>
		private ButtonListBar barMain;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlMain;

		/// <summary>
		/// These are instance fields rather than const, so code can reassign them at run time.
		/// </summary>
		private  string CONST_COMADOMAINNAME = @"COMA";
		private  string MYCOMPUTER = @"MyComputer";
		private  string MYDOCUMENTS = @"My Documents";
		private System.Windows.Forms.GroupBox gbLornenoSchedule;
		private System.Windows.Forms.ImageList iml;
		private System.Windows.Forms.ToolTip ttp;

		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblLornenoScheduler;
		private System.Windows.Forms.CheckBox chkAutoSignIn;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label lblParkingScheduler;
		private System.Windows.Forms.CheckBox chkRequirePassword;
		/// <summary>
		/// Holds seven fixed items from 30 to 180 minutes. MaxDropDownItems is also 7, so the whole
		/// list opens without scrolling. The selected index maps to these strings, so adding or
		/// reordering items changes what each index means.
		/// </summary>
		private System.Windows.Forms.ComboBox cmParkingScheduler;
		private System.Windows.Forms.GroupBox gbProxyDetails;
		private Lorneno.Windows.Controls.ColorButton btnReset;
		private System.Windows.Forms.TextBox txtDomainName;
		private System.Windows.Forms.Label lblDomainName;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblUserName;
		/// <summary>
		/// Masked with '*'. Enabled only once authentication is switched on.
		/// </summary>
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.TextBox txtProxyServerName;
		private System.Windows.Forms.Label lblProxyServerName;
		/// <summary>
		/// Starts disabled, like the proxy text boxes, and has the same pair of Click and
		/// CheckedChanged handlers as chkProxySettings.
		/// </summary>
		private System.Windows.Forms.CheckBox chkAuthentication;
		private System.Windows.Forms.Label lblServerPort;
		/// <summary>
		/// Wired to both Click and CheckedChanged, so one user toggle runs two handlers. A
		/// programmatic change to Checked fires only the CheckedChanged one.
		/// </summary>
		private System.Windows.Forms.CheckBox chkProxySettings;
		private System.Windows.Forms.TextBox txtServerPort;

		private System.Windows.Forms.ColumnHeader chFileTypeUpload;
		private System.Windows.Forms.ColumnHeader chFileTypeDescription;
		private System.Windows.Forms.ColumnHeader chFileTypeExtension;
		private System.Windows.Forms.ColumnHeader chWatchLocationDeep;
		private System.Windows.Forms.ColumnHeader chWatchLocationShallow;
		private System.Windows.Forms.ColumnHeader chWatchLocationExclude;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel lnkLornenoAddExcludedFolderLocation;
		private System.Windows.Forms.LinkLabel lnkLornenoRemoveExcludedLocation;
		private System.Windows.Forms.ListBox lstLornenoExclude;
		private System.Windows.Forms.LinkLabel lnkLornenoRemoveShallowLocation;
		private System.Windows.Forms.LinkLabel lnkLornenoAddShallowFileLocation;
		private System.Windows.Forms.LinkLabel lnkLornenoAddShallowFolderLocation;
		private System.Windows.Forms.ListBox lstLornenoShallow;
		private System.Windows.Forms.LinkLabel lnkLornenoRemoveDeepLocation;
		private System.Windows.Forms.LinkLabel lnkLornenoAddDeepFolderLocation;
		private System.Windows.Forms.ListBox lstLornenoDeep;

		#endregion

		#region Windows Form Designer generated code


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblFileTypeExtension;
		private System.Windows.Forms.Label lblFileTypeDescription;
		private System.Windows.Forms.Label lblFileTypeWatchLocation;
		private Lorneno.Windows.Controls.ColorButton btnRestoreDefaultFileType;
		private Lorneno.Windows.Controls.ColorButton btnLornenoAddCustomFileType;
		private System.Windows.Forms.Label lblExcludedwatchLocationmessage;
		private System.Windows.Forms.Label lblDeepwatchLocationMessage;
		private System.Windows.Forms.Label lblShallowwatchLocationMessage;

		private System.Windows.Forms.Label lblLornenoCustomFileType;
		private System.Windows.Forms.ListBox lbFileTypes;
		private System.Windows.Forms.ListBox lbWatchLocations;
		private Lorneno.Client.WinUI.Controls.FileTypeSelection ctlPCEFileTypes;
		private GotXtraCC.XtraProgressBar pgbCalculator;
		private System.Windows.Forms.GroupBox gbSpaceIndicator;
		/// <summary>
		/// Starts hidden with a width of 1 pixel. It sits on top of pgbCalculator at the same
		/// offset as gbSpaceIndicator.
		/// </summary>
		private System.Windows.Forms.Label lblSpaceIndicator;
		private System.Windows.Forms.Panel pnlCalculator;
		private System.Windows.Forms.Label lblCalculator;
		private Lorneno.Windows.Controls.ColorButton btnCalculateSpace;
		private System.Windows.Forms.Label lblCurrentSpaceOccupied;
		private System.Windows.Forms.Label lblSpaceOccupiedAfterSelection;
		/// <summary>
		/// Green square used as a colour key beside the space label next to it. label5 is the black
		/// square for the other label.
		/// </summary>
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.OpenFileDialog dlgFileOpen;
		/// <summary>
		/// Holds six fixed items from 2 to 24 hours. As with cmParkingScheduler, any code that
		/// reads SelectedIndex depends on this exact order.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbLornenoScheduler;
		/// <summary>
		/// Builds every control. The four group boxes in pnlMain all dock Fill at the same bounds,
		/// so they overlap and only the top one shows at a time. Layout stays suspended until all
		/// children are added, so docking is computed once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigureLorneno));
			this.iml = new System.Windows.Forms.ImageList(this.components);
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblMain = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.barMain = new Lorneno.Client.WinUI.ButtonListBar();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnSave = new Lorneno.Windows.Controls.ColorButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.gbWatchLocations = new System.Windows.Forms.GroupBox();
			this.gbLornenoExcludedWatchLocations = new System.Windows.Forms.GroupBox();
			this.lnkLornenoAddExcludedFolderLocation = new System.Windows.Forms.LinkLabel();
			this.lnkLornenoRemoveExcludedLocation = new System.Windows.Forms.LinkLabel();
			this.lstLornenoExclude = new System.Windows.Forms.ListBox();
			this.lblExcludedwatchLocationmessage = new System.Windows.Forms.Label();
			this.gbLornenoShallowWatchLocations = new System.Windows.Forms.GroupBox();
			this.lnkLornenoRemoveShallowLocation = new System.Windows.Forms.LinkLabel();
			this.lnkLornenoAddShallowFileLocation = new System.Windows.Forms.LinkLabel();
			this.lnkLornenoAddShallowFolderLocation = new System.Windows.Forms.LinkLabel();
			this.lstLornenoShallow = new System.Windows.Forms.ListBox();
			this.lblShallowwatchLocationMessage = new System.Windows.Forms.Label();
			this.gbLornenoDeepWatchLocations = new System.Windows.Forms.GroupBox();
			this.lnkLornenoRemoveDeepLocation = new System.Windows.Forms.LinkLabel();
			this.lnkLornenoAddDeepFolderLocation = new System.Windows.Forms.LinkLabel();
			this.lstLornenoDeep = new System.Windows.Forms.ListBox();
			this.lblDeepwatchLocationMessage = new System.Windows.Forms.Label();
			this.gbFileTypes = new System.Windows.Forms.GroupBox();
			this.btnRestoreDefaultFileType = new Lorneno.Windows.Controls.ColorButton();
			this.btnLornenoAddCustomFileType = new Lorneno.Windows.Controls.ColorButton();
			this.ctlPCEFileTypes = new Lorneno.Client.WinUI.Controls.FileTypeSelection();
			this.txtLornenoCustomFileType = new System.Windows.Forms.TextBox();
			this.lblLornenoCustomFileType = new System.Windows.Forms.Label();
			this.gbLornenoSchedule = new System.Windows.Forms.GroupBox();
			this.btnCalculateSpace = new Lorneno.Windows.Controls.ColorButton();
			this.lblCurrentSpaceOccupied = new System.Windows.Forms.Label();
			this.lblSpaceOccupiedAfterSelection = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pnlCalculator = new System.Windows.Forms.Panel();
			this.gbSpaceIndicator = new System.Windows.Forms.GroupBox();
			this.pgbCalculator = new GotXtraCC.XtraProgressBar();
			this.lblSpaceIndicator = new System.Windows.Forms.Label();
			this.lblCalculator = new System.Windows.Forms.Label();
			this.chkRequirePassword = new System.Windows.Forms.CheckBox();
			this.chkAutoSignIn = new System.Windows.Forms.CheckBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.cmParkingScheduler = new System.Windows.Forms.ComboBox();
			this.lblParkingScheduler = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.cmbLornenoScheduler = new System.Windows.Forms.ComboBox();
			this.lblLornenoScheduler = new System.Windows.Forms.Label();
			this.gbProxyDetails = new System.Windows.Forms.GroupBox();
			this.btnReset = new Lorneno.Windows.Controls.ColorButton();
			this.txtDomainName = new System.Windows.Forms.TextBox();
			this.lblDomainName = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.txtProxyServerName = new System.Windows.Forms.TextBox();
			this.lblProxyServerName = new System.Windows.Forms.Label();
			this.chkAuthentication = new System.Windows.Forms.CheckBox();
			this.lblServerPort = new System.Windows.Forms.Label();
			this.chkProxySettings = new System.Windows.Forms.CheckBox();
			this.txtServerPort = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.gbWatchLocations.SuspendLayout();
			this.gbLornenoExcludedWatchLocations.SuspendLayout();
			this.gbLornenoShallowWatchLocations.SuspendLayout();
			this.gbLornenoDeepWatchLocations.SuspendLayout();
			this.gbFileTypes.SuspendLayout();
			this.gbLornenoSchedule.SuspendLayout();
			this.pnlCalculator.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.gbProxyDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// iml
			// 
			this.iml.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.iml.ImageSize = new System.Drawing.Size(32, 32);
			this.iml.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iml.ImageStream")));
			this.iml.TransparentColor = System.Drawing.Color.Black;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblMain});
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(644, 0);
			this.pnlTop.TabIndex = 2;
			// 
			// lblMain
			// 
			this.lblMain.Location = new System.Drawing.Point(12, 10);
			this.lblMain.Name = "lblMain";
			this.lblMain.Size = new System.Drawing.Size(612, 20);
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
			this.barMain.Size = new System.Drawing.Size(100, 498);
			this.barMain.TabIndex = 3;
			this.barMain.ToolTip = null;
			this.barMain.ItemClick += new ItemClickEventHandler(this.barMain_ItemClick);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnCancel,
																					this.btnSave});
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 498);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(644, 52);
			this.pnlBottom.TabIndex = 5;
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.ccbsRounded;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ccgsVertical;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(496, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.ccsqbHigh;
			this.btnCancel.TabIndex = 36;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Active = true;
			this.btnSave.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.ccbsRounded;
			this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSave.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ccgsVertical;
			this.btnSave.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnSave.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnSave.HoverColorB = System.Drawing.Color.White;
			this.btnSave.HoverImage = null;
			this.btnSave.InActiveImage = null;
			this.btnSave.Location = new System.Drawing.Point(352, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnSave.NormalColorA = System.Drawing.Color.White;
			this.btnSave.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnSave.NormalImage = null;
			this.btnSave.Radius = 5;
			this.btnSave.Size = new System.Drawing.Size(136, 28);
			this.btnSave.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.ccsqbHigh;
			this.btnSave.TabIndex = 35;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.gbLornenoSchedule,
																				  this.gbProxyDetails,
																				  this.gbWatchLocations,
																				  this.gbFileTypes});
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.DockPadding.All = 8;
			this.pnlMain.Location = new System.Drawing.Point(100, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(544, 498);
			this.pnlMain.TabIndex = 0;
			// 
			// gbWatchLocations
			// 
			this.gbWatchLocations.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.gbLornenoExcludedWatchLocations,
																						   this.gbLornenoShallowWatchLocations,
																						   this.gbLornenoDeepWatchLocations});
			this.gbWatchLocations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbWatchLocations.Location = new System.Drawing.Point(8, 8);
			this.gbWatchLocations.Name = "gbWatchLocations";
			this.gbWatchLocations.Size = new System.Drawing.Size(528, 482);
			this.gbWatchLocations.TabIndex = 2;
			this.gbWatchLocations.TabStop = false;
			this.gbWatchLocations.Text = "Watch Locations";
			// 
			// gbLornenoExcludedWatchLocations
			// 
			this.gbLornenoExcludedWatchLocations.Controls.AddRange(new System.Windows.Forms.Control[] {
																										this.lnkLornenoAddExcludedFolderLocation,
																										this.lnkLornenoRemoveExcludedLocation,
																										this.lstLornenoExclude,
																										this.lblExcludedwatchLocationmessage});
			this.gbLornenoExcludedWatchLocations.Location = new System.Drawing.Point(14, 300);
			this.gbLornenoExcludedWatchLocations.Name = "gbLornenoExcludedWatchLocations";
			this.gbLornenoExcludedWatchLocations.Size = new System.Drawing.Size(502, 132);
			this.gbLornenoExcludedWatchLocations.TabIndex = 18;
			this.gbLornenoExcludedWatchLocations.TabStop = false;
			this.gbLornenoExcludedWatchLocations.Text = "Excluded Watch Locations (Don’t backup anything in these folders)";
			// 
			// lnkLornenoAddExcludedFolderLocation
			// 
			this.lnkLornenoAddExcludedFolderLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddExcludedFolderLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkLornenoAddExcludedFolderLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddExcludedFolderLocation.Location = new System.Drawing.Point(8, 24);
			this.lnkLornenoAddExcludedFolderLocation.Name = "lnkLornenoAddExcludedFolderLocation";
			this.lnkLornenoAddExcludedFolderLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkLornenoAddExcludedFolderLocation.TabIndex = 19;
			this.lnkLornenoAddExcludedFolderLocation.TabStop = true;
			this.lnkLornenoAddExcludedFolderLocation.Text = "Add Folder";
			this.lnkLornenoAddExcludedFolderLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddExcludedFolderLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLornenoAddExcludeFolder_LinkClicked);
			// 
			// lnkLornenoRemoveExcludedLocation
			// 
			this.lnkLornenoRemoveExcludedLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveExcludedLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkLornenoRemoveExcludedLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveExcludedLocation.Location = new System.Drawing.Point(168, 24);
			this.lnkLornenoRemoveExcludedLocation.Name = "lnkLornenoRemoveExcludedLocation";
			this.lnkLornenoRemoveExcludedLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkLornenoRemoveExcludedLocation.TabIndex = 20;
			this.lnkLornenoRemoveExcludedLocation.TabStop = true;
			this.lnkLornenoRemoveExcludedLocation.Text = "Remove Location";
			this.lnkLornenoRemoveExcludedLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveExcludedLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLornenoRemoveExcludeLocation_LinkClicked);
			// 
			// lstLornenoExclude
			// 
			this.lstLornenoExclude.HorizontalScrollbar = true;
			this.lstLornenoExclude.Location = new System.Drawing.Point(10, 40);
			this.lstLornenoExclude.Name = "lstLornenoExclude";
			this.lstLornenoExclude.Size = new System.Drawing.Size(478, 82);
			this.lstLornenoExclude.TabIndex = 21;
			// 
			// lblExcludedwatchLocationmessage
			// 
			this.lblExcludedwatchLocationmessage.AutoSize = true;
			this.lblExcludedwatchLocationmessage.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblExcludedwatchLocationmessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblExcludedwatchLocationmessage.Location = new System.Drawing.Point(3, 16);
			this.lblExcludedwatchLocationmessage.Name = "lblExcludedwatchLocationmessage";
			this.lblExcludedwatchLocationmessage.Size = new System.Drawing.Size(0, 16);
			this.lblExcludedwatchLocationmessage.TabIndex = 37;
			this.lblExcludedwatchLocationmessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbLornenoShallowWatchLocations
			// 
			this.gbLornenoShallowWatchLocations.Controls.AddRange(new System.Windows.Forms.Control[] {
																									   this.lnkLornenoRemoveShallowLocation,
																									   this.lnkLornenoAddShallowFileLocation,
																									   this.lnkLornenoAddShallowFolderLocation,
																									   this.lstLornenoShallow,
																									   this.lblShallowwatchLocationMessage});
			this.gbLornenoShallowWatchLocations.Location = new System.Drawing.Point(14, 156);
			this.gbLornenoShallowWatchLocations.Name = "gbLornenoShallowWatchLocations";
			this.gbLornenoShallowWatchLocations.Size = new System.Drawing.Size(502, 132);
			this.gbLornenoShallowWatchLocations.TabIndex = 13;
			this.gbLornenoShallowWatchLocations.TabStop = false;
			this.gbLornenoShallowWatchLocations.Text = "Shallow Watch Locations (Backup only these folders, no subfolders)";
			// 
			// lnkLornenoRemoveShallowLocation
			// 
			this.lnkLornenoRemoveShallowLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveShallowLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkLornenoRemoveShallowLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveShallowLocation.Location = new System.Drawing.Point(328, 24);
			this.lnkLornenoRemoveShallowLocation.Name = "lnkLornenoRemoveShallowLocation";
			this.lnkLornenoRemoveShallowLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkLornenoRemoveShallowLocation.TabIndex = 16;
			this.lnkLornenoRemoveShallowLocation.TabStop = true;
			this.lnkLornenoRemoveShallowLocation.Text = "Remove Location";
			this.lnkLornenoRemoveShallowLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveShallowLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLornenoRemoveShallowLocation_LinkClicked);
			// 
			// lnkLornenoAddShallowFileLocation
			// 
			this.lnkLornenoAddShallowFileLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddShallowFileLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkLornenoAddShallowFileLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddShallowFileLocation.Location = new System.Drawing.Point(168, 24);
			this.lnkLornenoAddShallowFileLocation.Name = "lnkLornenoAddShallowFileLocation";
			this.lnkLornenoAddShallowFileLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkLornenoAddShallowFileLocation.TabIndex = 15;
			this.lnkLornenoAddShallowFileLocation.TabStop = true;
			this.lnkLornenoAddShallowFileLocation.Text = "Add File";
			this.lnkLornenoAddShallowFileLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddShallowFileLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLornenoAddShallowFile_LinkClicked);
			// 
			// lnkLornenoAddShallowFolderLocation
			// 
			this.lnkLornenoAddShallowFolderLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddShallowFolderLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkLornenoAddShallowFolderLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddShallowFolderLocation.Location = new System.Drawing.Point(8, 24);
			this.lnkLornenoAddShallowFolderLocation.Name = "lnkLornenoAddShallowFolderLocation";
			this.lnkLornenoAddShallowFolderLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkLornenoAddShallowFolderLocation.TabIndex = 14;
			this.lnkLornenoAddShallowFolderLocation.TabStop = true;
			this.lnkLornenoAddShallowFolderLocation.Text = "Add Folder";
			this.lnkLornenoAddShallowFolderLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddShallowFolderLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLornenoAddShallowFolder_LinkClicked);
			// 
			// lstLornenoShallow
			// 
			this.lstLornenoShallow.HorizontalScrollbar = true;
			this.lstLornenoShallow.Location = new System.Drawing.Point(10, 40);
			this.lstLornenoShallow.Name = "lstLornenoShallow";
			this.lstLornenoShallow.Size = new System.Drawing.Size(478, 82);
			this.lstLornenoShallow.TabIndex = 17;
			// 
			// lblShallowwatchLocationMessage
			// 
			this.lblShallowwatchLocationMessage.AutoSize = true;
			this.lblShallowwatchLocationMessage.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblShallowwatchLocationMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblShallowwatchLocationMessage.Location = new System.Drawing.Point(3, 16);
			this.lblShallowwatchLocationMessage.Name = "lblShallowwatchLocationMessage";
			this.lblShallowwatchLocationMessage.Size = new System.Drawing.Size(0, 16);
			this.lblShallowwatchLocationMessage.TabIndex = 48;
			this.lblShallowwatchLocationMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbLornenoDeepWatchLocations
			// 
			this.gbLornenoDeepWatchLocations.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this.lnkLornenoRemoveDeepLocation,
																									this.lnkLornenoAddDeepFolderLocation,
																									this.lstLornenoDeep,
																									this.lblDeepwatchLocationMessage});
			this.gbLornenoDeepWatchLocations.Location = new System.Drawing.Point(14, 24);
			this.gbLornenoDeepWatchLocations.Name = "gbLornenoDeepWatchLocations";
			this.gbLornenoDeepWatchLocations.Size = new System.Drawing.Size(502, 120);
			this.gbLornenoDeepWatchLocations.TabIndex = 9;
			this.gbLornenoDeepWatchLocations.TabStop = false;
			this.gbLornenoDeepWatchLocations.Text = "Deep Watch Locations (Backup everything in these folders)";
			// 
			// lnkLornenoRemoveDeepLocation
			// 
			this.lnkLornenoRemoveDeepLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveDeepLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkLornenoRemoveDeepLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveDeepLocation.Location = new System.Drawing.Point(168, 24);
			this.lnkLornenoRemoveDeepLocation.Name = "lnkLornenoRemoveDeepLocation";
			this.lnkLornenoRemoveDeepLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkLornenoRemoveDeepLocation.TabIndex = 11;
			this.lnkLornenoRemoveDeepLocation.TabStop = true;
			this.lnkLornenoRemoveDeepLocation.Text = "Remove Location";
			this.lnkLornenoRemoveDeepLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoRemoveDeepLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLornenoRemoveDeepLocation_LinkClicked);
			// 
			// lnkLornenoAddDeepFolderLocation
			// 
			this.lnkLornenoAddDeepFolderLocation.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddDeepFolderLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkLornenoAddDeepFolderLocation.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddDeepFolderLocation.Location = new System.Drawing.Point(8, 24);
			this.lnkLornenoAddDeepFolderLocation.Name = "lnkLornenoAddDeepFolderLocation";
			this.lnkLornenoAddDeepFolderLocation.Size = new System.Drawing.Size(140, 16);
			this.lnkLornenoAddDeepFolderLocation.TabIndex = 10;
			this.lnkLornenoAddDeepFolderLocation.TabStop = true;
			this.lnkLornenoAddDeepFolderLocation.Text = "Add Folder";
			this.lnkLornenoAddDeepFolderLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkLornenoAddDeepFolderLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLornenoAddDeepFolder_LinkClicked);
			// 
			// lstLornenoDeep
			// 
			this.lstLornenoDeep.HorizontalScrollbar = true;
			this.lstLornenoDeep.Location = new System.Drawing.Point(10, 40);
			this.lstLornenoDeep.Name = "lstLornenoDeep";
			this.lstLornenoDeep.Size = new System.Drawing.Size(478, 69);
			this.lstLornenoDeep.TabIndex = 12;
			// 
			// lblDeepwatchLocationMessage
			// 
			this.lblDeepwatchLocationMessage.AutoSize = true;
			this.lblDeepwatchLocationMessage.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblDeepwatchLocationMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDeepwatchLocationMessage.Location = new System.Drawing.Point(3, 16);
			this.lblDeepwatchLocationMessage.Name = "lblDeepwatchLocationMessage";
			this.lblDeepwatchLocationMessage.Size = new System.Drawing.Size(0, 16);
			this.lblDeepwatchLocationMessage.TabIndex = 43;
			this.lblDeepwatchLocationMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbFileTypes
			// 
			this.gbFileTypes.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.btnRestoreDefaultFileType,
																					  this.btnLornenoAddCustomFileType,
																					  this.ctlPCEFileTypes,
																					  this.txtLornenoCustomFileType,
																					  this.lblLornenoCustomFileType});
			this.gbFileTypes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbFileTypes.Location = new System.Drawing.Point(8, 8);
			this.gbFileTypes.Name = "gbFileTypes";
			this.gbFileTypes.Size = new System.Drawing.Size(528, 482);
			this.gbFileTypes.TabIndex = 3;
			this.gbFileTypes.TabStop = false;
			this.gbFileTypes.Text = "File Types";
			this.gbFileTypes.Enter += new System.EventHandler(this.gbFileTypes_Enter);
			// 
			// btnRestoreDefaultFileType
			// 
			this.btnRestoreDefaultFileType.Active = true;
			this.btnRestoreDefaultFileType.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.ccbsRounded;
			this.btnRestoreDefaultFileType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRestoreDefaultFileType.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRestoreDefaultFileType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultFileType.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ccgsVertical;
			this.btnRestoreDefaultFileType.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnRestoreDefaultFileType.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnRestoreDefaultFileType.HoverColorB = System.Drawing.Color.White;
			this.btnRestoreDefaultFileType.HoverImage = null;
			this.btnRestoreDefaultFileType.InActiveImage = null;
			this.btnRestoreDefaultFileType.Location = new System.Drawing.Point(216, 420);
			this.btnRestoreDefaultFileType.Name = "btnRestoreDefaultFileType";
			this.btnRestoreDefaultFileType.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnRestoreDefaultFileType.NormalColorA = System.Drawing.Color.White;
			this.btnRestoreDefaultFileType.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnRestoreDefaultFileType.NormalImage = null;
			this.btnRestoreDefaultFileType.Radius = 5;
			this.btnRestoreDefaultFileType.Size = new System.Drawing.Size(228, 28);
			this.btnRestoreDefaultFileType.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.ccsqbHigh;
			this.btnRestoreDefaultFileType.TabIndex = 61;
			this.btnRestoreDefaultFileType.Text = "Restore Default";
			this.btnRestoreDefaultFileType.Click += new System.EventHandler(this.btnRestoreDefaultFileType_Click);
			// 
			// btnLornenoAddCustomFileType
			// 
			this.btnLornenoAddCustomFileType.Active = true;
			this.btnLornenoAddCustomFileType.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.ccbsRounded;
			this.btnLornenoAddCustomFileType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnLornenoAddCustomFileType.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnLornenoAddCustomFileType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLornenoAddCustomFileType.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ccgsVertical;
			this.btnLornenoAddCustomFileType.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnLornenoAddCustomFileType.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnLornenoAddCustomFileType.HoverColorB = System.Drawing.Color.White;
			this.btnLornenoAddCustomFileType.HoverImage = null;
			this.btnLornenoAddCustomFileType.InActiveImage = null;
			this.btnLornenoAddCustomFileType.Location = new System.Drawing.Point(216, 350);
			this.btnLornenoAddCustomFileType.Name = "btnLornenoAddCustomFileType";
			this.btnLornenoAddCustomFileType.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnLornenoAddCustomFileType.NormalColorA = System.Drawing.Color.White;
			this.btnLornenoAddCustomFileType.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnLornenoAddCustomFileType.NormalImage = null;
			this.btnLornenoAddCustomFileType.Radius = 5;
			this.btnLornenoAddCustomFileType.Size = new System.Drawing.Size(84, 28);
			this.btnLornenoAddCustomFileType.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.ccsqbHigh;
			this.btnLornenoAddCustomFileType.TabIndex = 60;
			this.btnLornenoAddCustomFileType.Text = "Save";
			this.btnLornenoAddCustomFileType.Click += new System.EventHandler(this.btnAddCustomFileType_Click);
			// 
			// ctlPCEFileTypes
			// 
			this.ctlPCEFileTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctlPCEFileTypes.Location = new System.Drawing.Point(12, 21);
			this.ctlPCEFileTypes.Name = "ctlPCEFileTypes";
			this.ctlPCEFileTypes.Size = new System.Drawing.Size(492, 301);
			this.ctlPCEFileTypes.TabIndex = 22;
			// 
			// txtLornenoCustomFileType
			// 
			this.txtLornenoCustomFileType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLornenoCustomFileType.Location = new System.Drawing.Point(12, 354);
			this.txtLornenoCustomFileType.MaxLength = 256;
			this.txtLornenoCustomFileType.Name = "txtLornenoCustomFileType";
			this.txtLornenoCustomFileType.Size = new System.Drawing.Size(192, 20);
			this.txtLornenoCustomFileType.TabIndex = 23;
			this.txtLornenoCustomFileType.Text = "";
			this.txtLornenoCustomFileType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLornenoCustomFileType_KeyPress);
			// 
			// lblLornenoCustomFileType
			// 
			this.lblLornenoCustomFileType.AutoSize = true;
			this.lblLornenoCustomFileType.Location = new System.Drawing.Point(12, 333);
			this.lblLornenoCustomFileType.Name = "lblLornenoCustomFileType";
			this.lblLornenoCustomFileType.Size = new System.Drawing.Size(99, 16);
			this.lblLornenoCustomFileType.TabIndex = 59;
			this.lblLornenoCustomFileType.Text = "Custom File Type :";
			this.lblLornenoCustomFileType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbLornenoSchedule
			// 
			this.gbLornenoSchedule.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.btnCalculateSpace,
																						  this.lblCurrentSpaceOccupied,
																						  this.lblSpaceOccupiedAfterSelection,
																						  this.label2,
																						  this.label5,
																						  this.pnlCalculator,
																						  this.lblCalculator,
																						  this.chkRequirePassword,
																						  this.chkAutoSignIn,
																						  this.panel5,
																						  this.panel4});
			this.gbLornenoSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbLornenoSchedule.Location = new System.Drawing.Point(8, 8);
			this.gbLornenoSchedule.Name = "gbLornenoSchedule";
			this.gbLornenoSchedule.Size = new System.Drawing.Size(528, 482);
			this.gbLornenoSchedule.TabIndex = 1;
			this.gbLornenoSchedule.TabStop = false;
			this.gbLornenoSchedule.Text = "Schedule";
			// 
			// btnCalculateSpace
			// 
			this.btnCalculateSpace.Active = true;
			this.btnCalculateSpace.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.ccbsRounded;
			this.btnCalculateSpace.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCalculateSpace.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCalculateSpace.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCalculateSpace.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ccgsVertical;
			this.btnCalculateSpace.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCalculateSpace.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCalculateSpace.HoverColorB = System.Drawing.Color.White;
			this.btnCalculateSpace.HoverImage = null;
			this.btnCalculateSpace.InActiveImage = null;
			this.btnCalculateSpace.Location = new System.Drawing.Point(132, 229);
			this.btnCalculateSpace.Name = "btnCalculateSpace";
			this.btnCalculateSpace.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCalculateSpace.NormalColorA = System.Drawing.Color.White;
			this.btnCalculateSpace.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCalculateSpace.NormalImage = null;
			this.btnCalculateSpace.Radius = 5;
			this.btnCalculateSpace.Size = new System.Drawing.Size(136, 28);
			this.btnCalculateSpace.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.ccsqbHigh;
			this.btnCalculateSpace.TabIndex = 207;
			this.btnCalculateSpace.Text = "Save";
			this.btnCalculateSpace.Click += new System.EventHandler(this.btnCalculateSpace_Click);
			// 
			// lblCurrentSpaceOccupied
			// 
			this.lblCurrentSpaceOccupied.AutoSize = true;
			this.lblCurrentSpaceOccupied.Location = new System.Drawing.Point(36, 270);
			this.lblCurrentSpaceOccupied.Name = "lblCurrentSpaceOccupied";
			this.lblCurrentSpaceOccupied.Size = new System.Drawing.Size(200, 16);
			this.lblCurrentSpaceOccupied.TabIndex = 206;
			this.lblCurrentSpaceOccupied.Text = "Space occupied after current selection.";
			// 
			// lblSpaceOccupiedAfterSelection
			// 
			this.lblSpaceOccupiedAfterSelection.AutoSize = true;
			this.lblSpaceOccupiedAfterSelection.Location = new System.Drawing.Point(36, 291);
			this.lblSpaceOccupiedAfterSelection.Name = "lblSpaceOccupiedAfterSelection";
			this.lblSpaceOccupiedAfterSelection.Size = new System.Drawing.Size(134, 16);
			this.lblSpaceOccupiedAfterSelection.TabIndex = 205;
			this.lblSpaceOccupiedAfterSelection.Text = "Space occupied currently.";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Green;
			this.label2.Location = new System.Drawing.Point(24, 274);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(8, 7);
			this.label2.TabIndex = 204;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(24, 295);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(8, 7);
			this.label5.TabIndex = 203;
			// 
			// pnlCalculator
			// 
			this.pnlCalculator.BackColor = System.Drawing.Color.Transparent;
			this.pnlCalculator.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.gbSpaceIndicator,
																						this.pgbCalculator,
																						this.lblSpaceIndicator});
			this.pnlCalculator.Location = new System.Drawing.Point(12, 198);
			this.pnlCalculator.Name = "pnlCalculator";
			this.pnlCalculator.Size = new System.Drawing.Size(264, 23);
			this.pnlCalculator.TabIndex = 202;
			// 
			// gbSpaceIndicator
			// 
			this.gbSpaceIndicator.BackColor = System.Drawing.Color.Black;
			this.gbSpaceIndicator.Location = new System.Drawing.Point(8, 10);
			this.gbSpaceIndicator.Name = "gbSpaceIndicator";
			this.gbSpaceIndicator.Size = new System.Drawing.Size(2, 2);
			this.gbSpaceIndicator.TabIndex = 209;
			this.gbSpaceIndicator.TabStop = false;
			// 
			// pgbCalculator
			// 
			this.pgbCalculator.BackImage = ((System.Drawing.Image)(resources.GetObject("pgbCalculator.BackImage")));
			this.pgbCalculator.BarImage = ((System.Drawing.Image)(resources.GetObject("pgbCalculator.BarImage")));
			this.pgbCalculator.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pgbCalculator.Location = new System.Drawing.Point(8, 3);
			this.pgbCalculator.Name = "pgbCalculator";
			this.pgbCalculator.Size = new System.Drawing.Size(249, 17);
			this.pgbCalculator.TabIndex = 203;
			this.pgbCalculator.TabStop = false;
			this.pgbCalculator.TextBegin = "";
			this.pgbCalculator.TextEnd = " Occupied";
			this.pgbCalculator.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			// 
			// lblSpaceIndicator
			// 
			this.lblSpaceIndicator.BackColor = System.Drawing.Color.Black;
			this.lblSpaceIndicator.Location = new System.Drawing.Point(8, 10);
			this.lblSpaceIndicator.Name = "lblSpaceIndicator";
			this.lblSpaceIndicator.Size = new System.Drawing.Size(1, 2);
			this.lblSpaceIndicator.TabIndex = 208;
			this.lblSpaceIndicator.Visible = false;
			// 
			// lblCalculator
			// 
			this.lblCalculator.AutoSize = true;
			this.lblCalculator.Location = new System.Drawing.Point(12, 177);
			this.lblCalculator.Name = "lblCalculator";
			this.lblCalculator.Size = new System.Drawing.Size(55, 16);
			this.lblCalculator.TabIndex = 201;
			this.lblCalculator.Text = "Calculator";
			this.lblCalculator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkRequirePassword
			// 
			this.chkRequirePassword.Location = new System.Drawing.Point(12, 125);
			this.chkRequirePassword.Name = "chkRequirePassword";
			this.chkRequirePassword.Size = new System.Drawing.Size(432, 31);
			this.chkRequirePassword.TabIndex = 7;
			this.chkRequirePassword.Text = "Don\'t ask password for customization or deletion of files.";
			this.chkRequirePassword.CheckedChanged += new System.EventHandler(this.chkRequirePassword_CheckedChanged);
			// 
			// chkAutoSignIn
			// 
			this.chkAutoSignIn.Location = new System.Drawing.Point(12, 83);
			this.chkAutoSignIn.Name = "chkAutoSignIn";
			this.chkAutoSignIn.Size = new System.Drawing.Size(432, 31);
			this.chkAutoSignIn.TabIndex = 6;
			this.chkAutoSignIn.Text = "Sign me on automatically";
			this.chkAutoSignIn.CheckedChanged += new System.EventHandler(this.chkAutoSignIn_CheckedChanged);
			// 
			// panel5
			// 
			this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cmParkingScheduler,
																				 this.lblParkingScheduler});
			this.panel5.Location = new System.Drawing.Point(12, 52);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(480, 20);
			this.panel5.TabIndex = 5;
			// 
			// cmParkingScheduler
			// 
			this.cmParkingScheduler.Dock = System.Windows.Forms.DockStyle.Right;
			this.cmParkingScheduler.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmParkingScheduler.ItemHeight = 13;
			this.cmParkingScheduler.Items.AddRange(new object[] {
																	"30 Minutes",
																	"45 Minutes",
																	"60 Minutes",
																	"90 Minutes",
																	"120 Minutes",
																	"150 Minutes",
																	"180 Minutes"});
			this.cmParkingScheduler.Location = new System.Drawing.Point(288, 0);
			this.cmParkingScheduler.MaxDropDownItems = 7;
			this.cmParkingScheduler.Name = "cmParkingScheduler";
			this.cmParkingScheduler.Size = new System.Drawing.Size(192, 21);
			this.cmParkingScheduler.TabIndex = 5;
			this.cmParkingScheduler.SelectedIndexChanged += new System.EventHandler(this.cmParkingScheduler_SelectedIndexChanged);
			// 
			// lblParkingScheduler
			// 
			this.lblParkingScheduler.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblParkingScheduler.Location = new System.Drawing.Point(0, 0);
			this.lblParkingScheduler.Name = "lblParkingScheduler";
			this.lblParkingScheduler.Size = new System.Drawing.Size(480, 20);
			this.lblParkingScheduler.TabIndex = 1000;
			this.lblParkingScheduler.Text = "Refresh missing files every ";
			this.lblParkingScheduler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel4
			// 
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cmbLornenoScheduler,
																				 this.lblLornenoScheduler});
			this.panel4.Location = new System.Drawing.Point(12, 21);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(480, 27);
			this.panel4.TabIndex = 3;
			// 
			// cmbLornenoScheduler
			// 
			this.cmbLornenoScheduler.Dock = System.Windows.Forms.DockStyle.Right;
			this.cmbLornenoScheduler.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLornenoScheduler.ItemHeight = 13;
			this.cmbLornenoScheduler.Items.AddRange(new object[] {
																   "2 Hours",
																   "3 Hours",
																   "4 Hours",
																   "6 Hours",
																   "12 Hours",
																   "24 Hours"});
			this.cmbLornenoScheduler.Location = new System.Drawing.Point(288, 0);
			this.cmbLornenoScheduler.MaxDropDownItems = 10;
			this.cmbLornenoScheduler.Name = "cmbLornenoScheduler";
			this.cmbLornenoScheduler.Size = new System.Drawing.Size(192, 21);
			this.cmbLornenoScheduler.TabIndex = 4;
			this.cmbLornenoScheduler.SelectedIndexChanged += new System.EventHandler(this.cmbLornenoScheduler_SelectedIndexChanged);
			// 
			// lblLornenoScheduler
			// 
			this.lblLornenoScheduler.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLornenoScheduler.Location = new System.Drawing.Point(0, 0);
			this.lblLornenoScheduler.Name = "lblLornenoScheduler";
			this.lblLornenoScheduler.Size = new System.Drawing.Size(480, 27);
			this.lblLornenoScheduler.TabIndex = 1000;
			this.lblLornenoScheduler.Text = "Lorneno  every ";
			this.lblLornenoScheduler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gbProxyDetails
			// 
			this.gbProxyDetails.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.btnReset,
																						 this.txtDomainName,
																						 this.lblDomainName,
																						 this.lblPassword,
																						 this.lblUserName,
																						 this.txtPassword,
																						 this.txtUserName,
																						 this.txtProxyServerName,
																						 this.lblProxyServerName,
																						 this.chkAuthentication,
																						 this.lblServerPort,
																						 this.chkProxySettings,
																						 this.txtServerPort});
			this.gbProxyDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbProxyDetails.Location = new System.Drawing.Point(8, 8);
			this.gbProxyDetails.Name = "gbProxyDetails";
			this.gbProxyDetails.Size = new System.Drawing.Size(528, 482);
			this.gbProxyDetails.TabIndex = 4;
			this.gbProxyDetails.TabStop = false;
			this.gbProxyDetails.Text = "Advanced Options";
			// 
			// btnReset
			// 
			this.btnReset.Active = true;
			this.btnReset.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.ccbsRounded;
			this.btnReset.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnReset.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnReset.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnReset.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ccgsVertical;
			this.btnReset.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnReset.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnReset.HoverColorB = System.Drawing.Color.White;
			this.btnReset.HoverImage = null;
			this.btnReset.InActiveImage = null;
			this.btnReset.Location = new System.Drawing.Point(276, 322);
			this.btnReset.Name = "btnReset";
			this.btnReset.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnReset.NormalColorA = System.Drawing.Color.White;
			this.btnReset.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnReset.NormalImage = null;
			this.btnReset.Radius = 5;
			this.btnReset.Size = new System.Drawing.Size(180, 28);
			this.btnReset.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.ccsqbHigh;
			this.btnReset.TabIndex = 93;
			this.btnReset.Text = "Clear All";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// txtDomainName
			// 
			this.txtDomainName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDomainName.Enabled = false;
			this.txtDomainName.Location = new System.Drawing.Point(12, 125);
			this.txtDomainName.Name = "txtDomainName";
			this.txtDomainName.Size = new System.Drawing.Size(276, 20);
			this.txtDomainName.TabIndex = 27;
			this.txtDomainName.Text = "";
			this.txtDomainName.TextChanged += new System.EventHandler(this.txtDomainName_TextChanged);
			// 
			// lblDomainName
			// 
			this.lblDomainName.AutoSize = true;
			this.lblDomainName.Location = new System.Drawing.Point(12, 104);
			this.lblDomainName.Name = "lblDomainName";
			this.lblDomainName.Size = new System.Drawing.Size(43, 16);
			this.lblDomainName.TabIndex = 92;
			this.lblDomainName.Text = "Domain";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(12, 302);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(54, 16);
			this.lblPassword.TabIndex = 91;
			this.lblPassword.Text = "Password";
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new System.Drawing.Point(12, 250);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(61, 16);
			this.lblUserName.TabIndex = 90;
			this.lblUserName.Text = "User Name";
			// 
			// txtPassword
			// 
			this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword.Enabled = false;
			this.txtPassword.Location = new System.Drawing.Point(12, 322);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(240, 20);
			this.txtPassword.TabIndex = 31;
			this.txtPassword.Text = "";
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// txtUserName
			// 
			this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUserName.Enabled = false;
			this.txtUserName.Location = new System.Drawing.Point(12, 270);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(240, 20);
			this.txtUserName.TabIndex = 30;
			this.txtUserName.Text = "";
			this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
			// 
			// txtProxyServerName
			// 
			this.txtProxyServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProxyServerName.Enabled = false;
			this.txtProxyServerName.Location = new System.Drawing.Point(12, 177);
			this.txtProxyServerName.Name = "txtProxyServerName";
			this.txtProxyServerName.Size = new System.Drawing.Size(276, 20);
			this.txtProxyServerName.TabIndex = 28;
			this.txtProxyServerName.Text = "";
			this.txtProxyServerName.TextChanged += new System.EventHandler(this.txtProxyServerName_TextChanged);
			// 
			// lblProxyServerName
			// 
			this.lblProxyServerName.AutoSize = true;
			this.lblProxyServerName.Location = new System.Drawing.Point(12, 156);
			this.lblProxyServerName.Name = "lblProxyServerName";
			this.lblProxyServerName.Size = new System.Drawing.Size(46, 16);
			this.lblProxyServerName.TabIndex = 89;
			this.lblProxyServerName.Text = "Address";
			// 
			// chkAuthentication
			// 
			this.chkAuthentication.Enabled = false;
			this.chkAuthentication.Location = new System.Drawing.Point(12, 208);
			this.chkAuthentication.Name = "chkAuthentication";
			this.chkAuthentication.Size = new System.Drawing.Size(408, 31);
			this.chkAuthentication.TabIndex = 29;
			this.chkAuthentication.Text = "Authentication Required";
			this.chkAuthentication.Click += new System.EventHandler(this.chkAuthentication_CheckedChanged);
			this.chkAuthentication.CheckedChanged += new System.EventHandler(this.chkAuthentication_CheckedChanged_1);
			// 
			// lblServerPort
			// 
			this.lblServerPort.AutoSize = true;
			this.lblServerPort.Location = new System.Drawing.Point(12, 52);
			this.lblServerPort.Name = "lblServerPort";
			this.lblServerPort.Size = new System.Drawing.Size(64, 16);
			this.lblServerPort.TabIndex = 88;
			this.lblServerPort.Text = "Server Port:";
			// 
			// chkProxySettings
			// 
			this.chkProxySettings.Location = new System.Drawing.Point(12, 21);
			this.chkProxySettings.Name = "chkProxySettings";
			this.chkProxySettings.Size = new System.Drawing.Size(432, 21);
			this.chkProxySettings.TabIndex = 25;
			this.chkProxySettings.Text = "Use Proxy server to connect to \'LornenoServer\'.";
			this.chkProxySettings.Click += new System.EventHandler(this.chkProxySettings_CheckedChanged);
			this.chkProxySettings.CheckedChanged += new System.EventHandler(this.chkProxySettings_CheckedChanged_1);
			// 
			// txtServerPort
			// 
			this.txtServerPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtServerPort.Enabled = false;
			this.txtServerPort.Location = new System.Drawing.Point(12, 73);
			this.txtServerPort.Name = "txtServerPort";
			this.txtServerPort.Size = new System.Drawing.Size(96, 20);
			this.txtServerPort.TabIndex = 26;
			this.txtServerPort.Text = "";
			this.txtServerPort.TextChanged += new System.EventHandler(this.txtServerPort_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.TabIndex = 0;
			// 
			// ConfigureLorneno
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(644, 550);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.barMain,
																		  this.pnlBottom,
																		  this.pnlTop});
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigureLorneno";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Lorneno";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.gbWatchLocations.ResumeLayout(false);
			this.gbLornenoExcludedWatchLocations.ResumeLayout(false);
			this.gbLornenoShallowWatchLocations.ResumeLayout(false);
			this.gbLornenoDeepWatchLocations.ResumeLayout(false);
			this.gbFileTypes.ResumeLayout(false);
			this.gbLornenoSchedule.ResumeLayout(false);
			this.pnlCalculator.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.gbProxyDetails.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
