/*
 * Shows a modal dialog that lists server files already present on this computer and lets the user
 * skip, overwrite or save each one to another folder. The constructor fills a checkbox list from
 * the passed file collection, one row per file, with the file ID in a narrow last column that
 * serves as the lookup key. Toolbar buttons and the context menu act on every checked row and
 * rewrite its action and location columns. Save As moves a file's client location from its
 * watch-location prefix, stored in Reserved0 as "length;flag", to the chosen folder and keeps that
 * folder in Reserved3. Retrieve reads the action text of checked rows and sorts the files into
 * OverWritableFiles and WritableFiles, which callers read after checking DialogResultOK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.Windows.Forms;

using Lorneno.Windows.Controls;
using Lorneno.Common;
using Win32Interop = Lorneno.Common.Win32Interop;

using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for ConflictPanel.
	/// </summary>
	public class ConflictPanel : Lorneno.Windows.Forms.LonghornForm
	{

		#region Private Enum
		/// <summary>
		/// Per-row choice, stored in each row's Tag; btnDone_Click decides by the action column
		/// text, not by this Tag.
		/// </summary>
		private enum RetrievalOperation
		{
			Skip = 0,
			Overwrite = 1,
			SaveAs = 2
		} 
		#endregion

        #region Private Struct

        /// <summary>
        /// Same field order as the Win32 RECT, so it can be passed by reference to SendMessage and
        /// filled in place.
        /// </summary>
        private struct RECT
        {
            public int left;   
            public int top;     
            public int right;  
            public int bottom;
        }

        #endregion

        #region Win32 API Functions
        /// <summary>
        /// Used by HitTest to ask the list control for one subitem's bounds; the RECT carries input
        /// values in top and left and comes back filled.
        /// </summary>
        [DllImport("User32.dll")]
        static private extern int SendMessage(IntPtr hWnd, int msg,
            int wParam, ref RECT lParam);
        /// <summary>
        /// Used by HitTest to read the display order of the columns into the array.
        /// </summary>
        [DllImport("User32.dll")]
        static private extern int SendMessage(IntPtr hWnd,
            int msg, int wParam, int[] lParam);

        #endregion Win32 API Functions

        #region Member Variables

		private ContextMenu cmnuListView;
		private MenuItem mnuSkip;
		private MenuItem mnuOverwrite;
		private MenuItem mnuSaveAs;
		private Panel panel5;
		private Panel panel3;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private FolderBrowserDialog dlgFolder;
		private System.ComponentModel.IContainer components;
		private ImageList imlIcons;
		private ColumnHeader columnHeader4;
		/// <summary>
		/// Files passed in by the caller, indexed by the file ID text kept in column
		/// ARBUSFILEID_FILECONFLICT_INDEX of each row.
		/// </summary>
		private LornenoFilesEx _OriginalLornenoFiles;
		private LornenoFilesEx _OverwritableFiles;
		private LornenoFilesEx _WritableFiles;
		/// <summary>
		/// Set only by btnDone_Click, because the Closing and Closed handlers reset DialogResult to
		/// None and callers need another way to learn that Retrieve was pressed.
		/// </summary>
		private bool _IsDialogResultOk = false; // USED ONLY WHEN DIALOG RESULT OK
		private RetrievalType _RetrievalType = RetrievalType.None;
		private IconList icl = IconList.GetIconList();

		private Panel pnlMain;
		private ExtListView lvwFileConflict;
		private ToolBar tbrActions;
		private ToolBarButton toolBarButton10;
		private ToolBarButton tbtnSkip;
		private ToolBarButton tbtnOverwrite;
		private ToolBarButton tbtnSaveAs;
		private ToolBarButton tbtnSelectAll;
		private ToolTip ttpMainPanel;
		private ListViewColumnSorter _lvwColumnSorter;
		/// <summary>
		/// Row whose tooltip is showing, or -1 when the pointer is off every row; lets MouseMove
		/// rebuild the tooltip only when the row changes.
		/// </summary>
		private int iPreviousConflictPanel = -1;
		private ConfigurationManager objConfigMgr;
		private Panel panel1;
		private Label lblDescription;
		private ToolBarButton tbtnClearAll;
		private ToolTip ttpExplorer = null; // Tool tip in except_col
		private ColumnHeader colFileName;
		private ColumnHeader colType;
		private ColumnHeader colRetrievalLocation;
		private ColumnHeader colAction;
		private ColumnHeader colLornenoFileID;
		private ToolTip ttp;
		private ColorButton btnDone;
		private ColorButton btnCancel;
		private Label lblHeader;

        #endregion

        #region Constants
        /// <summary>
        /// Subitem positions in each row, matching both the column order in InitializeComponent and
        /// the insertion order in AddLornenoFileInFileConflict; changing one means changing all
        /// three.
        /// </summary>
        private new const int NAME_FILECONFLICT_INDEX = 0;
		private new const int TYPE_FILECONFLICT_INDEX = 1;
		private new const int CLIENTLOCATION_FILECONFLICT_INDEX = 2;
		private new const int ACTION_FILECONFLICT_INDEX = 3;
		private new const int ARBUSFILEID_FILECONFLICT_INDEX = 4;
		#endregion

		#region Constructors
		/// <summary>
		/// Order matters: resource strings from LoadString overwrite the designer text, and
		/// ReadOnlyForm and the FutureOverWritable description then overwrite the LoadString text,
		/// so the last matching option decides the title and description. The rows are loaded last,
		/// after the sorter is attached.
		/// </summary>
		public ConflictPanel(LornenoFilesEx objAFs, ConflictOption enConflictOption, RetrievalType objRetrievalType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// LOAD THE STRINGS INTO CONTROLS AS RESOURCE STRINGS
			LoadString();
			
            SetCOntrolFont();

			_RetrievalType = objRetrievalType;
			if(_RetrievalType == RetrievalType.Sync)
			{
				tbtnSaveAs.Enabled	= true;
				mnuSaveAs.Enabled		= true;
			}

			if(enConflictOption == ConflictOption.ReadOnly)
			{
				// READ ONLY , CHANGE TITLE AND DESCRIPTION
				ReadOnlyForm();
			}

			_OriginalLornenoFiles = objAFs;
			_OverwritableFiles	= new LornenoFilesEx();
			_WritableFiles		= new LornenoFilesEx();

			objConfigMgr        = ConfigurationManager.CreateConfiguration();

			// CHANGE DECSRIPTION FOR FUTURE OVERWRITABLE FEATURE						
			if(enConflictOption == ConflictOption.FutureOverWritable)
			{
				lblDescription.Text	= UserMessages.CONFLICTPANEL_INFO_FUTUREOVERITABLE;
			}

			// Starts sorted on the file name column; the sorter is attached before LoadStuff so
			// rows go in sorted.
			_lvwColumnSorter = new ListViewColumnSorter(0, new int[0]);
			lvwFileConflict.ListViewItemSorter = _lvwColumnSorter;

			LoadStuff(_OriginalLornenoFiles);
		}  

        private void SetCOntrolFont()
	    {
            string sFont = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"]; 
            string sFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];

            float iFontSize = (float)Convert.ToDouble(sFontSize, System.Globalization.CultureInfo.InvariantCulture);

		    Font font = new Font(sFont,iFontSize,FontStyle.Regular);
		    this.btnDone.Font = font;
		    this.btnCancel.Font = font;
		    this.btnDone.TextAlignment = TextAlign.TopCenter;
		    this.btnCancel.TextAlignment = TextAlign.TopCenter;
		    // Only the header label is bold; the two buttons use the regular face and are
		    // top-aligned.
		    this.lblHeader.Font = new Font(sFont,iFontSize,FontStyle.Bold);
	    }
	    #endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//  We still need to clear the image lists.
			lvwFileConflict.SmallImageList = null;

			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region InitializeComponent

		/// <summary>
		/// Layout: panel1 docked at the top holds the header and description, panel5 docked at the
		/// bottom holds Retrieve and Cancel, and pnlMain fills the rest with the toolbar above the
		/// checkbox list. pnlMain is added first, so it is docked last and takes the space left
		/// between the two other panels. The toolbar button Tag strings set here are the keys that
		/// tbrActions_ButtonClick switches on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConflictPanel));
			this.cmnuListView = new System.Windows.Forms.ContextMenu();
			this.mnuSkip = new System.Windows.Forms.MenuItem();
			this.mnuOverwrite = new System.Windows.Forms.MenuItem();
			this.mnuSaveAs = new System.Windows.Forms.MenuItem();
			this.panel5 = new System.Windows.Forms.Panel();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnDone = new Lorneno.Windows.Controls.ColorButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lvwFileConflict = new Lorneno.Windows.Controls.ExtListView();
			this.colFileName = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.colRetrievalLocation = new System.Windows.Forms.ColumnHeader();
			this.colAction = new System.Windows.Forms.ColumnHeader();
			this.colLornenoFileID = new System.Windows.Forms.ColumnHeader();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tbrActions = new System.Windows.Forms.ToolBar();
			this.tbtnSkip = new System.Windows.Forms.ToolBarButton();
			this.tbtnOverwrite = new System.Windows.Forms.ToolBarButton();
			this.tbtnSaveAs = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.tbtnSelectAll = new System.Windows.Forms.ToolBarButton();
			this.tbtnClearAll = new System.Windows.Forms.ToolBarButton();
			this.imlIcons = new System.Windows.Forms.ImageList(this.components);
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.ttpMainPanel = new System.Windows.Forms.ToolTip(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.panel5.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmnuListView
			// 
			this.cmnuListView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuSkip,
																						 this.mnuOverwrite,
																						 this.mnuSaveAs});
			this.cmnuListView.Popup += new System.EventHandler(this.cmnuListView_Popup);
			// 
			// mnuSkip
			// 
			this.mnuSkip.Index = 0;
			this.mnuSkip.Text = "Skip";
			this.mnuSkip.Click += new System.EventHandler(this.mnuSkip_Click);
			// 
			// mnuOverwrite
			// 
			this.mnuOverwrite.Index = 1;
			this.mnuOverwrite.Text = "Overwrite";
			this.mnuOverwrite.Click += new System.EventHandler(this.mnuOverwrite_Click);
			// 
			// mnuSaveAs
			// 
			this.mnuSaveAs.Index = 2;
			this.mnuSaveAs.Text = "Save As...";
			this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(240, 240, 213);
			this.panel5.Controls.Add(this.btnCancel);
			this.panel5.Controls.Add(this.btnDone);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel5.Location = new System.Drawing.Point(5, 351);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(584, 48);
			this.panel5.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rectangle;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.BackwardDiagonal;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(432, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
			this.btnCancel.TabIndex = 37;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDone
			// 
			this.btnDone.Active = true;
			this.btnDone.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rectangle;
			this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDone.GradientStyle = Lorneno.Windows.Controls.GradientStyles.BackwardDiagonal;
			this.btnDone.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnDone.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnDone.HoverColorB = System.Drawing.Color.White;
			this.btnDone.HoverImage = null;
			this.btnDone.InActiveImage = null;
			this.btnDone.Location = new System.Drawing.Point(288, 8);
			this.btnDone.Name = "btnDone";
			this.btnDone.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnDone.NormalColorA = System.Drawing.Color.White;
			this.btnDone.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnDone.NormalImage = null;
			this.btnDone.Radius = 5;
			this.btnDone.Size = new System.Drawing.Size(136, 28);
			this.btnDone.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
			this.btnDone.TabIndex = 36;
			this.btnDone.Text = "Retrieve";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.lvwFileConflict);
			this.pnlMain.Controls.Add(this.panel3);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(5, 160);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(584, 191);
			this.pnlMain.TabIndex = 4;
			this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
			// 
			// lvwFileConflict
			// 
			this.lvwFileConflict.CheckBoxes = true;
			this.lvwFileConflict.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.colFileName,
																							   this.colType,
																							   this.colRetrievalLocation,
																							   this.colAction,
																							   this.colLornenoFileID});
			this.lvwFileConflict.ContextMenu = this.cmnuListView;
			this.lvwFileConflict.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwFileConflict.FullRowSelect = true;
			this.lvwFileConflict.Location = new System.Drawing.Point(0, 22);
			this.lvwFileConflict.MultiSelect = false;
			this.lvwFileConflict.Name = "lvwFileConflict";
			this.lvwFileConflict.Size = new System.Drawing.Size(584, 169);
			this.lvwFileConflict.TabIndex = 4;
			this.lvwFileConflict.View = System.Windows.Forms.View.Details;
			this.lvwFileConflict.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwFileConflict_ColumnClick);
			this.lvwFileConflict.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwFileConflict_MouseMove);
			// 
			// colFileName
			// 
			this.colFileName.Text = "File Name";
			this.colFileName.Width = 167;
			// 
			// colType
			// 
			this.colType.Text = "Type";
			// 
			// colRetrievalLocation
			// 
			this.colRetrievalLocation.Text = "Retrieval Location";
			this.colRetrievalLocation.Width = 243;
			// 
			// colAction
			// 
			this.colAction.Text = "Action";
			this.colAction.Width = 108;
			// 
			// colLornenoFileID
			// 
			this.colLornenoFileID.Text = "LornenoFileID";
			this.colLornenoFileID.Width = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.tbrActions);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(584, 22);
			this.panel3.TabIndex = 3;
			// 
			// tbrActions
			// 
			this.tbrActions.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbrActions.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						  this.tbtnSkip,
																						  this.tbtnOverwrite,
																						  this.tbtnSaveAs,
																						  this.toolBarButton10,
																						  this.tbtnSelectAll,
																						  this.tbtnClearAll});
			this.tbrActions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbrActions.DropDownArrows = true;
			this.tbrActions.ImageList = this.imlIcons;
			this.tbrActions.Location = new System.Drawing.Point(0, 0);
			this.tbrActions.Name = "tbrActions";
			this.tbrActions.ShowToolTips = true;
			this.tbrActions.Size = new System.Drawing.Size(584, 28);
			this.tbrActions.TabIndex = 103;
			this.tbrActions.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.tbrActions.Wrappable = false;
			this.tbrActions.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbrActions_ButtonClick);
			// 
			// tbtnSkip
			// 
			this.tbtnSkip.Tag = "tbtnSkip";
			this.tbtnSkip.Text = "Skip";
			this.tbtnSkip.ToolTipText = "Skips the file";
			// 
			// tbtnOverwrite
			// 
			this.tbtnOverwrite.Tag = "tbtnOverwrite";
			this.tbtnOverwrite.Text = "Overwrite";
			this.tbtnOverwrite.ToolTipText = "Replaces the file on this computer";
			// 
			// tbtnSaveAs
			// 
			this.tbtnSaveAs.Tag = "tbtnSaveAs";
			this.tbtnSaveAs.Text = "Save As";
			this.tbtnSaveAs.ToolTipText = "Saves the file to an alternate location";
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnSelectAll
			// 
			this.tbtnSelectAll.Tag = "tbtnSelectAll";
			this.tbtnSelectAll.Text = "Select All";
			this.tbtnSelectAll.ToolTipText = "Selects all the files below";
			// 
			// tbtnClearAll
			// 
			this.tbtnClearAll.Tag = "tbtnClearAll";
			this.tbtnClearAll.Text = "Clear All";
			this.tbtnClearAll.ToolTipText = "Deselects all the files below";
			// 
			// imlIcons
			// 
			this.imlIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imlIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlIcons.ImageStream")));
			this.imlIcons.TransparentColor = System.Drawing.Color.Black;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "FileName";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Retrieval Location";
			this.columnHeader2.Width = 400;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Action";
			this.columnHeader3.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "LornenoFileID";
			this.columnHeader4.Width = 0;
			// 
			// dlgFolder
			// 
			this.dlgFolder.Description = "Please select the folder where you want to retrieve the file";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblDescription);
			this.panel1.Controls.Add(this.lblHeader);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(5, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(584, 155);
			this.panel1.TabIndex = 5;
			// 
			// lblDescription
			// 
			this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDescription.Location = new System.Drawing.Point(0, 21);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(584, 134);
			this.lblDescription.TabIndex = 5;
			this.lblDescription.Text = "The files listed below will be retrieved from the server, but they are also curre" +
				"ntly present on this computer.";
			// 
			// lblHeader
			// 
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Location = new System.Drawing.Point(0, 0);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(584, 21);
			this.lblHeader.TabIndex = 6;
			this.lblHeader.Text = "Warning";
			// 
			// ConflictPanel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(240, 240, 213);
			this.ClientSize = new System.Drawing.Size(594, 404);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel5);
			this.DockPadding.All = 5;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConflictPanel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Resolve File Conflict";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ConflictPanel_Closing);
			this.Load += new System.EventHandler(this.ConflictPanel_Load);
			this.Closed += new System.EventHandler(this.ConflictPanel_Closed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ConflictPanel_Paint);
			this.panel5.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Loading
		/// <summary>
		/// Load String From Resource File
		/// </summary>
		private void LoadString()
		{
			
			// Replaces every designer caption with a resource string, so the designer text only
			// matters when a resource is missing.
			this.Text							= FormStrings.ConflictPanel_Text;

			tbtnOverwrite.Text					= FormStrings.ConflictPanel_tbtnOverwrite;
			columnHeader3.Text					= FormStrings.ConflictPanel_columnHeader3;
			columnHeader2.Text					= FormStrings.ConflictPanel_columnHeader2;
			columnHeader1.Text					= FormStrings.ConflictPanel_columnHeader1;
			columnHeader4.Text					= FormStrings.ConflictPanel_columnHeader4;
			mnuSkip.Text						= FormStrings.ConflictPanel_mnuSkip;
			mnuOverwrite.Text					= FormStrings.ConflictPanel_mnuOverwrite;
			lblDescription.Text					= FormStrings.ConflictPanel_lblDescription;
			colRetrievalLocation.Text			= FormStrings.ConflictPanel_colRetrievalLocation;
			mnuSaveAs.Text						= FormStrings.ConflictPanel_mnuSaveAs;
			tbtnSelectAll.Text					= FormStrings.ConflictPanel_tbtnSelectAll;
			colType.Text						= FormStrings.ConflictPanel_colType;
			tbtnSkip.Text						= FormStrings.ConflictPanel_tbtnSkip;
			btnCancel.Text						= FormStrings.ConflictPanel_btnCancel;
			colAction.Text						= FormStrings.ConflictPanel_colAction;
			btnDone.Text						= FormStrings.ConflictPanel_btnDone;
			colLornenoFileID.Text					= FormStrings.ConflictPanel_colLornenoFileID;
			tbtnClearAll.Text					= FormStrings.ConflictPanel_tbtnClearAll;
			colFileName.Text					= FormStrings.ConflictPanel_colFileName;
			tbtnSaveAs.Text						= FormStrings.ConflictPanel_tbtnSaveAs;
			lblHeader.Text						= FormStrings.ConflictPanel_lblHeader;
			dlgFolder.Description				= FormStrings.ConflictPanel_dlgFolderDescription;

			//Set Tool tip for controls======================================================

			tbtnOverwrite.ToolTipText			= Tooltips.ConflictPanel_tbtnOverwrite;
			this.ttp.SetToolTip(this.lblDescription, Tooltips.ConflictPanel_lblDescription);
			tbtnSkip.ToolTipText				= Tooltips.ConflictPanel_tbtnSkip;
			ttp.SetToolTip(this.btnCancel,		Tooltips.ConflictPanel_btnCancel);
			ttp.SetToolTip(this.btnDone,			Tooltips.ConflictPanel_btnDone);
			tbtnSaveAs.ToolTipText				= Tooltips.ConflictPanel_tbtnSaveAs;
			tbtnClearAll.ToolTipText			= Tooltips.ConflictPanel_tbtnClearAll;
			tbtnSaveAs.ToolTipText				= Tooltips.ConflictPanel_tbtnSaveAs;
			tbtnOverwrite.ToolTipText			= Tooltips.ConflictPanel_tbtnOverwrite;
			tbtnSkip.ToolTipText				= Tooltips.ConflictPanel_tbtnSkip;
		}

		private void ReadOnlyForm()
		{
			this.Text							= FormStrings.ConflictPanel_Text_ReadOnly;
			lblDescription.Text					= FormStrings.ConflictPanel_lblDescription_ReadOnly;
		}
		#endregion

		#region Menu handling
		/// <summary>
		/// Check marks are cleared each time the menu opens, so none of them reflects a row's
		/// current action.
		/// </summary>
		private void cmnuListView_Popup(object sender, System.EventArgs e)
		{
			// If some item checked , enable context menu else disable it
			if(lvwFileConflict.CheckedItems.Count > 0)
			{
				EnableDisableContextMenu(true);
				RestoreMenuCheckStatus();
			}
			else
			{
				EnableDisableContextMenu(false);
				RestoreMenuCheckStatus();
			}
		}

		/// <summary>
		/// Skip and Overwrite follow Status, while Save As is enabled in both branches whatever
		/// Status is.
		/// </summary>
		private void EnableDisableContextMenu(bool Status)
		{
			mnuSkip.Enabled							= Status;
			if(_RetrievalType == RetrievalType.Sync)
			{
				// RETRIEVE AND SYNC BOTH PRESENT IN SYNCHRONIZATION
				mnuSaveAs.Enabled						= true;
			}
			else
			{
				// JUST RETRIEVE PRESENT NO SYNCHRONIZATION
				mnuSaveAs.Enabled						= true;
			}
			mnuOverwrite.Enabled					= Status;
		}

		/// <summary>
		/// Resets menu text, enabling and checks first, then marks only the menu item for op; Path
		/// is not read.
		/// </summary>
		private void CheckMenu(RetrievalOperation op, string Path)
		{
			RestoreDefaultContextMenu();
			if(op == RetrievalOperation.Overwrite)
			{
				mnuOverwrite.Checked		= true;
			}
			else if(op == RetrievalOperation.SaveAs)
			{
				mnuSaveAs.Checked		= true;
			}
			else if (op == RetrievalOperation.Skip)
			{
				mnuSkip.Checked			= true;
			}
			else
			{
				RestoreMenuCheckStatus();
			}
		}

		private void RestoreMenuCheckStatus()
		{
			mnuSkip.Checked				= false;
			mnuOverwrite.Checked		= false;
			mnuSaveAs.Checked			= false;
		}

		/// <summary>
		/// Sets the menu captions to the enum names, such as "SaveAs" plus the ellipsis resource,
		/// in place of the resource strings set by LoadString.
		/// </summary>
		private void RestoreDefaultContextMenu()
		{
			mnuSkip.Text								= RetrievalOperation.Skip.ToString();
			mnuSaveAs.Text								= RetrievalOperation.SaveAs.ToString() + UserMessages.GLOBALS_ELLIPSES;
			mnuOverwrite.Text							= RetrievalOperation.Overwrite.ToString();
			EnableDisableContextMenu(true);
			RestoreMenuCheckStatus();
		}

		/// <summary>
		/// Marks every checked row as Skip. Clearing Reserved3 drops any folder picked by Save As,
		/// and blanking the location column makes the row match neither branch in btnDone_Click, so
		/// a skipped file goes into neither result list.
		/// </summary>
		private void mnuSkip_Click(object sender, System.EventArgs e)
		{
			LornenoFile objAF;

			foreach (ListViewItem lvi in lvwFileConflict.CheckedItems)
			{	
				objAF									= _OriginalLornenoFiles[lvi.SubItems[ARBUSFILEID_FILECONFLICT_INDEX].Text];

				lvi.Tag									= RetrievalOperation.Skip;

				if(objAF.Reserved3 != null)
				{
					objAF.Reserved3						= null;
				}
				lvi.SubItems[NAME_FILECONFLICT_INDEX].Text		= objAF.Name;

				lvi.SubItems[ACTION_FILECONFLICT_INDEX].Text	= GetRetrievalOperationString(RetrievalOperation.Skip);
				lvi.SubItems[CLIENTLOCATION_FILECONFLICT_INDEX].Text= string.Empty;
			}

			lvwFileConflict.Update();
		}

		/// <summary>
		/// Marks every checked row as Overwrite and puts back the file's own ClientLocation,
		/// undoing any path shown by an earlier Save As on that row.
		/// </summary>
		private void mnuOverwrite_Click(object sender, System.EventArgs e)
		{
			LornenoFile objAF;

			foreach (ListViewItem lvi in lvwFileConflict.CheckedItems)
			{
				lvi.Tag								= RetrievalOperation.Overwrite;
				
				objAF								= _OriginalLornenoFiles[lvi.SubItems[ARBUSFILEID_FILECONFLICT_INDEX].Text];
				
				if(objAF.Reserved3 != null)
				{
					objAF.Reserved3						= null;
				}

				lvi.SubItems[NAME_FILECONFLICT_INDEX].Text		= objAF.Name;

				lvi.SubItems[CLIENTLOCATION_FILECONFLICT_INDEX].Text= objAF.ClientLocation;
				lvi.SubItems[ACTION_FILECONFLICT_INDEX].Text	= GetRetrievalOperationString(RetrievalOperation.Overwrite);
			}
		}

		private bool IsValidPath(string sVolumeLetter)
		{
			return DriveManagement.IsValidDriveType(sVolumeLetter);
		}

		//get the volume part of the path
		//e.g. C:\path\path -> C:
		public string GetVolumeLetter(string sPath)
		{
			string sPath1 = sPath ;
			string[] sPaths = sPath1.Split(Path.VolumeSeparatorChar);
			if ( sPaths != null && sPaths.Length > 0)
				return sPaths[0] + Path.VolumeSeparatorChar;
			else
				return string.Empty;
		}

		/// <summary>
		/// Asks for one folder and applies it to every checked row. A bad drive type, missing read
		/// and write rights for the current Windows user, or any error during the rights check
		/// shows a message and returns before any row changes. An empty selection or a cancelled
		/// dialog changes nothing.
		/// </summary>
		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{
			string sDuplicateLocations = string.Empty;

			DialogResult result = dlgFolder.ShowDialog(this);

			if(result == DialogResult.OK)
			{
				if(dlgFolder.SelectedPath.Length != 0)
				{
					// CHECK THE VALIDITY OF THE PATH
					string sVolumeLetter = GetVolumeLetter(dlgFolder.SelectedPath);

					if(!IsValidPath(sVolumeLetter))
					{
						MessageBox.Show(UserMessages.GLOBALS_RETRIEVAL_NOTVALIDPATH,UserMessages.APPLICATIONNAME,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						
						return;
					}

					try
					{
						if(!AccessRightsHelper.HasRights(dlgFolder.SelectedPath,WindowsIdentity.GetCurrent(), Win32Interop.RIGHTS.GENERIC_READ | Win32Interop.RIGHTS.GENERIC_WRITE, true ))
						{
							MessageBox.Show(UserMessages.ARCHIVALAGENT_ERR_ARCHIVAL_DESTINATION_ACCESS_DENIED,UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Warning);			
							
							return;
						}						
					}
					catch(Win32Exception we)
					{
						MessageBox.Show(we.Message,UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}
					catch(Exception orEx)
					{
						MessageBox.Show(orEx.Message,UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}

					foreach (ListViewItem lvi in lvwFileConflict.CheckedItems)
					{
						// Each new location swaps the file's watch-location prefix for the chosen
						// folder. With Reserved0 "8;True", ClientLocation "C:\Docs\a\b.txt" and
						// folder "D:\Out", the prefix is "C:\Docs\", the folder becomes "D:\Out\",
						// and the result is "D:\Out\a\b.txt".
						string newWatchLoc			= dlgFolder.SelectedPath;
						newWatchLoc					= MendYourWays(newWatchLoc);
				
						LornenoFile objAF				= _OriginalLornenoFiles[lvi.SubItems[ARBUSFILEID_FILECONFLICT_INDEX].Text];
				
						string oldWatchLoc			= GetWatchLocation(objAF);
                
						string newFullRetLoc		= objAF.ClientLocation;

						oldWatchLoc					= MendYourWays(oldWatchLoc);
        
						newFullRetLoc				= newFullRetLoc.Replace(oldWatchLoc, newWatchLoc); 
				
						bool bClash = false;
						foreach (ListViewItem temp in lvwFileConflict.CheckedItems)
						{
							// A clash with any other row's current location adds this file's name
							// to the warning list, once per clashing row, and leaves the row as it
							// was.
							if(newFullRetLoc == temp.SubItems[CLIENTLOCATION_FILECONFLICT_INDEX].Text && objAF.LornenoFileID != temp.SubItems[ARBUSFILEID_FILECONFLICT_INDEX].Text)
							{
								sDuplicateLocations += lvi.SubItems[NAME_FILECONFLICT_INDEX].Text + Environment.NewLine;
								bClash = true;
							}
						}
						if(!bClash)
						{
							// Reserved3 keeps the new folder for btnDone_Click, which uses its
							// length to rewrite Reserved0.
							objAF.Reserved3				= newWatchLoc;
							lvi.Tag									= RetrievalOperation.SaveAs;
							lvi.SubItems[ACTION_FILECONFLICT_INDEX].Text	= GetRetrievalOperationString(RetrievalOperation.SaveAs);
							lvi.SubItems[CLIENTLOCATION_FILECONFLICT_INDEX].Text= newFullRetLoc;
						}
					}                  
				}
			}            

			// All clashing names are gathered first and shown in one message after the loop; rows
			// that did not clash have already been updated.
			if(sDuplicateLocations != string.Empty)
			{
				Notifier.ShowErrorMessage(this, UserMessages.WARN_SAME_RETRIEVAL_LOC_START + Environment.NewLine + sDuplicateLocations + UserMessages.WARN_SAME_RETRIEVAL_LOC_END , UserMessages.MSG_MSGBOX_CAPTION);
				return;
			}

			lvwFileConflict.Update();
		}

		/// <summary>
		/// Reads the flag after the ';' in Reserved0, as written by SetWatchLocation. Text with no
		/// ';' makes splitTag[1] throw IndexOutOfRangeException, and a flag that is not "True" or
		/// "False" makes bool.Parse throw FormatException.
		/// </summary>
		private bool GetWatchType(LornenoFile objAF)
		{
			string[] splitTag		= objAF.Reserved0.ToString().Split(Convert.ToChar(";"));
			
			if(splitTag.Length == 0)
			{
				throw new InvalidLornenoFileException("Error: Not valid tag as this location is not the special location of system."); 
			}

			if(splitTag[1] != string.Empty)
			{
				return bool.Parse(splitTag[1]);
			}
			return false;
		}

		/// <summary>
		/// Sorts checked rows by their action column text into the two result lists and writes the
		/// shown location back into each file. Unchecked rows and rows marked Skip go into neither
		/// list.
		/// </summary>
		private void btnDone_Click(object sender, System.EventArgs e)
		{
			LornenoFile objAF;
						
			foreach (ListViewItem lvi in lvwFileConflict.CheckedItems)
			{
				if(lvi.SubItems[ACTION_FILECONFLICT_INDEX].Text == GetRetrievalOperationString(RetrievalOperation.Overwrite))
				{
					objAF						= _OriginalLornenoFiles[lvi.SubItems[ARBUSFILEID_FILECONFLICT_INDEX].Text];
					objAF.ClientLocation		= lvi.SubItems[CLIENTLOCATION_FILECONFLICT_INDEX].Text;
					_OverwritableFiles.Add(objAF);
				}
				else if(lvi.SubItems[ACTION_FILECONFLICT_INDEX].Text == GetRetrievalOperationString(RetrievalOperation.SaveAs))
				{
					objAF						= _OriginalLornenoFiles[lvi.SubItems[ARBUSFILEID_FILECONFLICT_INDEX].Text];
					objAF.ClientLocation		= lvi.SubItems[CLIENTLOCATION_FILECONFLICT_INDEX].Text;
					
					// CHANGE OF WATCH LOCATION
					// IF THE LOCATION OF RETRIEVAL IS CHANGED
					if(objAF.Reserved3 != null)
					{
						// GetWatchType is evaluated before Reserved0 is assigned, so it still
						// reads the old flag. With Reserved3 "D:\Out\" and old flag True,
						// Reserved0 becomes "7;True", and GetWatchLocation will later cut a
						// 7-character prefix from the new ClientLocation.
						objAF.Reserved0="" + Convert.ToString(objAF.Reserved3).Length + ";" + GetWatchType(objAF);
						// Reserved3 is left non-null, so a later call here on the same file would
						// treat "0" as a one-character folder.
						objAF.Reserved3		= "0";
					}
					objAF.Reserved4				= "false";
					// Tag is computed from the new ClientLocation, so it must come after
					// ClientLocation is set above.
					SetTag(objAF);
					_WritableFiles.Add(objAF);				
				}
			}
			
			DialogResult				= DialogResult.OK;
			_IsDialogResultOk			= true;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult				= DialogResult.Cancel;
			Close();
		}

		public bool DialogResultOK
		{
			get 
			{
				return _IsDialogResultOk;
			}
		}

		/// <summary>
		/// The row ImageIndex values set in AddLornenoFileInFileConflict during construction only
		/// show once this image list is attached here.
		/// </summary>
		private void ConflictPanel_Load(object sender, System.EventArgs e)
		{
			// GET THE IMAGELIST FOR CONFLICT LISTVIEW
			lvwFileConflict.SmallImageList		= icl.GetImageList();

			tbtnSaveAs.Enabled					= true;
		}

		#endregion

		#region Customizations
		public LornenoFilesEx OverWritableFiles
		{
			get
			{
				return _OverwritableFiles;
			}
		}

		public LornenoFilesEx WritableFiles
		{
			get
			{
				return _WritableFiles;
			}
		}

		private void pnlMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Paints a linear gradient over the whole control, from (0,0) to its width and height, on
		/// the Graphics of the paint event.
		/// </summary>
		private void FillGradient(Control ctrl, System.Windows.Forms.PaintEventArgs e, Color StartColor,Color EndColor, LinearGradientMode GradientMode)
		{
			Graphics g;

			g = e.Graphics;
			Rectangle objRect = new Rectangle(0, 0, ctrl.Width, ctrl.Height);
			LinearGradientBrush objLinearGradientBrush = new LinearGradientBrush(objRect, StartColor, EndColor, GradientMode);
			
			g.FillRectangle(objLinearGradientBrush, objRect); 
		}

		private void ConflictPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		#endregion

		#region Listview Column Sort Implementation
		private void lvwFileConflict_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if (e.Column == _lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (_lvwColumnSorter.Order ==  SortOrder.Ascending)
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
			lvwFileConflict.Sort();
		}
		#endregion

		#region additional menuhandlings
		/// <summary>
		/// Dispatches on the Tag strings set in InitializeComponent; the separator has no Tag and
		/// returns at once. The action handlers ignore their arguments, so null is passed. Select
		/// All and Clear All only change check boxes, which decide the rows the other actions
		/// touch.
		/// </summary>
		private void tbrActions_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button.Tag == null) 
				return;

			switch (e.Button.Tag.ToString()) 
			{
				case "tbtnSkip":
					lvwFileConflict.Focus();
					mnuSkip_Click(null,null);
					break;
				case "tbtnOverwrite":
					lvwFileConflict.Focus();
					mnuOverwrite_Click(null,null);
					break;
				case "tbtnSaveAs":
					lvwFileConflict.Focus();
					mnuSaveAs_Click(null,null);
					break;
				case "tbtnSelectAll":
					foreach (ListViewItem lvi in lvwFileConflict.Items)
					{
						lvi.Checked							= true;
					}
					lvwFileConflict.Focus();
					break;
				case "tbtnClearAll":
					foreach (ListViewItem lvi in lvwFileConflict.Items)
					{
						lvi.Checked							= false;
					}
					lvwFileConflict.Focus();
					break;
			}
		}
		#endregion

		#region Code for column-wise tooltip in lvw_except
		/// <summary>
		/// Specifies the Row and Column of the mouse down event.
		/// HitTest Source from KB article
		/// </summary>
		private bool HitTest(ListView lvwExplorer, Point hitPoint, out int row, out int column)
		{
			bool functionReturnValue = false;
			row = column = -1;
			ListViewItem item = lvwExplorer.GetItemAt(hitPoint.X, hitPoint.Y);

			if (item != null && lvwExplorer.Columns.Count > 1)
			{
				if (lvwExplorer.AllowColumnReorder)
				{
					// With reordering, newColumnPos maps display position to column index, and the
					// rectangles are stored by column index; column 0's rectangle is then built
					// from its display neighbour and its header width.
					int[] newColumnPos = new int[lvwExplorer.Columns.Count];
					int ret = (int) SendMessage(lvwExplorer.Handle, 0x1000 + 59,
						lvwExplorer.Columns.Count,
						newColumnPos);
					//if success
					if (ret != 0)
					{
						RECT[] rectBds = new RECT[lvwExplorer.Columns.Count];
						//subitem columns start with 1, so start here
						for (int i = 1; i < lvwExplorer.Columns.Count; i++)
						{
							rectBds[newColumnPos[i]].top = i;
							rectBds[newColumnPos[i]].left = 0; // LVIR_BOUNDS
							SendMessage(lvwExplorer.Handle, 
								0x1000 + 56,
								item.Index,
								ref rectBds[newColumnPos[i]]);
						}

						//find index of 0 based column;
						int nIndex = 0;
						for (nIndex = 0; nIndex < newColumnPos.Length; nIndex++)
						{
							if (newColumnPos[nIndex] == 0)
								break;
						}
						//calculate the bounds of the first style 
						//column
						if (nIndex > 0)
						{
							rectBds[nIndex].left = rectBds[nIndex - 
								1].right;
							rectBds[nIndex].right = rectBds[nIndex].left
								+ lvwExplorer.Columns[0].Width;
						}
						else //0 based col was first so....
						{
							rectBds[0].left = rectBds[1].left - 
								lvwExplorer.Columns[0].Width;
							rectBds[0].right = rectBds[1].left;
						}

						//loop all columns to find the 
						//Row/Col for mouse down
						for (int i = 0; i < rectBds.Length; i++)
						{
							if (hitPoint.X >= rectBds[i].left & 
								hitPoint.X <= rectBds[i].right)
							{
								row = item.Index;
								column = newColumnPos[i];
								functionReturnValue = true;
								break;
							}
						}
					}
				}
				else //columns can't be reordered...
				{
					//find the rectangle where this point lives
					//1st column is the "real" column and it 
					//lives outside the bounds of the rect.
					//to get the column boundaries.
					//hit point is < TopLeft of the column rect.

					for (int i = 1; i <= lvwExplorer.Columns.Count - 1; i++)
					{
						RECT SubItemRect = new RECT();
						SubItemRect.top = i;
						SubItemRect.left = 0; // LVIR_BOUNDS
						if (SendMessage(lvwExplorer.Handle, 0x1000 + 56,
							item.Index, ref SubItemRect) != 0)
						{
							if (hitPoint.X < SubItemRect.left)
							{
								row = item.Index;
								column = 0;
								functionReturnValue = true;
								break;
							}
							else if (hitPoint.X >= SubItemRect.left && 
								hitPoint.X <= SubItemRect.right)
							{
								row = item.Index;
								column = i; 
								functionReturnValue = true;
								break;
							}
						}
					}
				}
			}

			return functionReturnValue;
		}

		private string GetResourceFilePath()
		{
			string appPath		= Lorneno.Common.Constants.ApplicationPath + "resource.resources";
			return appPath;
		}

		/// <summary>
		/// The tooltip shows the file name and retrieval location of the row under the pointer,
		/// labelled by the column headers. A new ToolTip is made, and the old one disposed, only
		/// when the row changes; leaving all rows resets the remembered row, so coming back to the
		/// same row builds it again.
		/// </summary>
		private void lvwFileConflict_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point hitPoint = new Point(e.X, e.Y);
			
			int nRow, nColumn;
			
			if (HitTest(lvwFileConflict, hitPoint, out nRow, out nColumn))
			{
				ListViewItem itemOvered = 
					lvwFileConflict.Items[nRow];

				string sColumn0Text	= lvwFileConflict.Columns[0].Text.ToString() + ": ";
					
				string sColumn2Text	= lvwFileConflict.Columns[2].Text.ToString() + ": ";
					
				string strToolTip	= sColumn0Text + itemOvered.SubItems[0].Text + 
					Environment.NewLine + sColumn2Text + itemOvered.SubItems[2].Text ;

				if(nRow != iPreviousConflictPanel)
				{
					if(ttpExplorer != null)
					{
						ttpExplorer.Dispose();
					}
					ttpExplorer = new ToolTip();
					ttpExplorer.AutomaticDelay	= 300;
					ttpExplorer.SetToolTip(lvwFileConflict, strToolTip);
					iPreviousConflictPanel = nRow;
				}
			}
			else
			{
				iPreviousConflictPanel = -1;
			}
		}
		#endregion

		#region Private Methods

		#region Watched Folder Status Verification
		/// <summary>
		/// Normalizes both sides with MendYourWays and returns true only on an exact match with a
		/// configured watch location, so a subfolder of a watch location does not count. A null
		/// configuration throws ConfigWLNotFoundException.
		/// </summary>
		private bool IsWatched(string strSpecialFolderPath)
		{
			ConfigWatchLocation[] WLs = objConfigMgr.GetWatchLocationsConfiguration();

			if(WLs == null)
			{
				throw new ConfigWLNotFoundException(UserMessages.CONFLICTPANEL_ERR_WATCHER_INIT);
			}

			for(int i=0; i<WLs.Length; i++)
			{
				string strWL	= WLs[i].Path;

				strWL			= MendYourWays(strWL);
			
				strSpecialFolderPath	= MendYourWays(strSpecialFolderPath);

				if(strWL == strSpecialFolderPath)
				{
					return true;
				}
			}
			return false;
		}
		
		protected string MendYourWays(string Path)
		{
			// Both separators are mapped to one so that paths compare as plain strings. A trailing
			// separator is added to an existing folder or a name with no extension, so "C:\dir"
			// and "C:\dir\" compare equal, while any other name with an extension is left as it is.
			Path					= Path.Replace(""+System.IO.Path.AltDirectorySeparatorChar,""+System.IO.Path.DirectorySeparatorChar);
		    

			// Directory.Exists reads the disk, so a folder named "v1.2" gets a trailing separator
			// only if it exists at call time.
			if(!(System.IO.Path.HasExtension(Path)) || System.IO.Directory.Exists(Path))
			{
				if(!(Path.EndsWith(""+System.IO.Path.DirectorySeparatorChar)))
				{
					Path			= Path + System.IO.Path.DirectorySeparatorChar;
				}
			}
			
			return Path;
		}
		#endregion

		#region Tag Value Computation

		/// <summary>
		/// Only Desktop and Personal are tested. When ClientLocation starts with that folder and
		/// the folder itself is a configured watch location, Tag becomes the folder name and path
		/// length, such as "Desktop;19" for "C:\Users\me\Desktop"; every other case leaves Tag
		/// null.
		/// </summary>
		public void SetTag(LornenoFile objAF)
		{
			bool bIsWatched		= false;

			foreach(Environment.SpecialFolder sf in Enum.GetValues(typeof(Environment.SpecialFolder)))
			{
				if(sf == Environment.SpecialFolder.Desktop
					|| sf == Environment.SpecialFolder.Personal)
				{
					string CommonDocumentsPath	= Environment.GetFolderPath(sf);
			
					if(objAF.ClientLocation.StartsWith(CommonDocumentsPath))
					{
						if(!IsWatched(CommonDocumentsPath))
						{
							continue;
						}

						bIsWatched			= true;

						objAF.Tag			= sf.ToString() + ";" + CommonDocumentsPath.Length;

						break;
					}
					else
					{
						objAF.Tag = null;
					}
				}
			}

			if(!bIsWatched)
			{
				objAF.Tag				= null;
			}
		}
		
		/// <summary>
		/// Writes Reserved0 as "&lt;path length&gt;;&lt;IncludeSubDirectories&gt;", the format
		/// GetWatchLocation and GetWatchType read. An exact match returns at once; otherwise each
		/// configured path that prefixes ClientLocation overwrites Reserved0, so the last match in
		/// configuration order wins, and no match leaves Reserved0 unchanged. A null or empty
		/// configuration throws.
		/// </summary>
		public void SetWatchLocation(LornenoFile objAF)
		{
			ConfigWatchLocation[]	objWatchLocations = objConfigMgr.GetWatchLocationsConfiguration();

			if(objWatchLocations == null        ||
				objWatchLocations.Length == 0)
			{
				throw new ConfigWLNotFoundException();
			}

			for(int i=0; i<objWatchLocations.Length; i++)
			{
				if(MendYourWays(objAF.ClientLocation) 
					== MendYourWays(objWatchLocations[i].Path))
				{
					objAF.Reserved0		= objWatchLocations[i].Path.Length + ";" 
										+  objWatchLocations[i].IncludeSubDirectories;
					
					return;
				}
				else if(objAF.ClientLocation.StartsWith(objWatchLocations[i].Path))
				{
					objAF.Reserved0		= objWatchLocations[i].Path.Length + ";"
										+  objWatchLocations[i].IncludeSubDirectories;
				}
			}
		}
		#endregion

		#region Load Listview, Foldertree, Icon
		private void LoadStuff(LornenoFilesEx objAFs)
		{
			// First the conflict listview
			lvwFileConflict.Items.Clear();
			
			foreach(LornenoFile objAF in objAFs)
			{
				AddLornenoFileInFileConflict(objAF);
			}
		}
		#endregion

		#region Add value into listview and foldertreeview
		/// <summary>
		/// New rows start checked and marked Overwrite, so pressing Retrieve at once overwrites
		/// every file.
		/// </summary>
		private void AddLornenoFileInFileConflict(LornenoFile objAF)
		{
			lock(lvwFileConflict.Items)
			{
				// A new item already holds one empty subitem; each Insert pushes it right, so
				// after the five inserts indices 0 to 4 match the constants and the empty one ends
				// last.
				ListViewItem comItem		= new ListViewItem();
				comItem.Checked				= true;
				comItem.SubItems.Insert(NAME_FILECONFLICT_INDEX, new ListViewItem.ListViewSubItem(comItem, objAF.Name));
				
				// "report.final.docx" gives ".docx" and then "docx", which is both the Type column
				// text and the icon key.
				String strExtension			= Path.GetExtension(objAF.Name);
				strExtension				= strExtension.TrimStart('.');
				comItem.SubItems.Insert(TYPE_FILECONFLICT_INDEX, new ListViewItem.ListViewSubItem(comItem, strExtension));
								
				comItem.SubItems.Insert(CLIENTLOCATION_FILECONFLICT_INDEX, new ListViewItem.ListViewSubItem(comItem, objAF.ClientLocation));
				comItem.Tag=RetrievalOperation.Overwrite;
				comItem.SubItems.Insert(ACTION_FILECONFLICT_INDEX, new ListViewItem.ListViewSubItem(comItem, GetRetrievalOperationString(RetrievalOperation.Overwrite)));
				comItem.SubItems.Insert(ARBUSFILEID_FILECONFLICT_INDEX, new ListViewItem.ListViewSubItem(comItem, objAF.LornenoFileID));
				comItem.ForeColor						= GetColor(objAF.FileState);

				// An icon lookup failure is published and the row is still added, without an icon.
				try
				{
					if(icl.IsIconPresent(strExtension))
					{
						comItem.ImageIndex = icl.Get(strExtension);
					}
				}
				catch (Exception orEx)
				{
					ExceptionPublisher.Publish(orEx);
				}
				lvwFileConflict.Items.Add(comItem);
			}
		}

		// gets the watch detail from the tag field of LornenoFile
		// returns the watch location part of the client location
		private string GetWatchLocation(LornenoFile objAF)
		{
			string[] splitTag	= objAF.Reserved0.ToString().Split(';');

			if(splitTag[0] != string.Empty)
			{
				return objAF.ClientLocation.Substring(0 , Convert.ToInt32(splitTag[0]));
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Row text colour by file state; Deleted and Unknown share green, and states not listed
		/// are black.
		/// </summary>
		private Color GetColor(LornenoFileState objLornenoFileState)
		{
			if(objLornenoFileState == LornenoFileState.Deleted)
			{
				return Color.Green;
			}
			else if(objLornenoFileState == LornenoFileState.New)
			{
				return Color.Red;
			}
			else if(objLornenoFileState == LornenoFileState.Modified)
			{
				return Color.Orange;				
			}
			else if(objLornenoFileState == LornenoFileState.Unknown)
			{
				return Color.Green;
			}
			else
			{
				return Color.Black;
			}
		}
		#endregion

		private void ConflictPanel_Closed(object sender, System.EventArgs e)
		{
			DialogResult				= DialogResult.None;
			Hide();
		}

		private void ConflictPanel_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DialogResult				= DialogResult.None;
			Hide();
		}

		/// <summary>
		/// Escape goes through the Cancel handler; returning true stops the key from being
		/// processed further.
		/// </summary>
		protected override bool ProcessCmdKey( ref System.Windows.Forms.Message msg, Keys keyData )
		{
			if(keyData == Keys.Escape)
			{
				btnCancel_Click(this, null);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#endregion

		#region Additional methods

		/// <summary>
		/// These localized strings are what the action column shows and what btnDone_Click compares
		/// against, so the column text, not the row Tag, decides each file's outcome. Any other
		/// value gives an empty string.
		/// </summary>
		private string GetRetrievalOperationString(RetrievalOperation enRetrievalOperation)
		{
			switch (enRetrievalOperation)
			{
				case RetrievalOperation.Overwrite:
					return UserMessages.ConflictPanel_Overwrite;
				case RetrievalOperation.SaveAs:
					return UserMessages.ConflictPanel_SaveAs;
				case RetrievalOperation.Skip:
					return UserMessages.ConflictPanel_Skip;
				default : 
					return string.Empty ;
			}			
		}
		#endregion
	}
}
