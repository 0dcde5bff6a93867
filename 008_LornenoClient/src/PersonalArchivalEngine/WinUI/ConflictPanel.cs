/*
 * Shows a modal dialog listing archival files whose restore target already exists on this
 * computer, and lets the user set each checked row to Skip, Overwrite or Save As. A constructor
 * loads one row per file: the first defaults every row to Overwrite, the second defaults every row
 * to Save As. The hidden fifth column holds the ArchivalFileID, which every handler uses to look
 * the file up again in _OriginalLornenoFiles. The toolbar, context menu, Select All and Clear All
 * change each row's Tag and its action and location text. When Done is clicked, the action text of
 * each checked row decides whether the file goes into OverWritableFiles or WritableFiles. Callers
 * read DialogResultOK and those two collections after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using Lorneno.Common;
using Lorneno.Common.Win32Interop;
using Lorneno.Windows.Forms;
using Lorneno.Windows.Controls;
using Lorneno.Client.WinUI;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using System.Security.Principal;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// Lets the user resolve conflicts between restored files and files present on this computer.
	/// </summary>
	public class ConflictPanel : Lorneno.Windows.Forms.LonghornForm
	{
		#region Constants

		/// <summary>
		/// Subitem positions in each row: name, extension, target location, action text, and the
		/// archival file ID. The ID column is the key back into _OriginalLornenoFiles, and its
		/// header is created with width 0.
		/// </summary>
		private const int NAME_FILECONFLICT_INDEX = 0;
		private const int TYPE_FILECONFLICT_INDEX = 1;
		private const int CLIENTLOCATION_FILECONFLICT_INDEX = 2;
		private const int ACTION_FILECONFLICT_INDEX = 3;
		/// <summary>
		/// Rows are built and read with literal subitem numbers 0 to 4 in this same order, so a
		/// change here must be matched in those places.
		/// </summary>
		private const int ARCHIVALFILEID_FILECONFLICT_INDEX = 4;

		#endregion Constants

		#region Instance variables

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ContextMenu cmnuListView;
		private System.Windows.Forms.MenuItem mnuSkip;
		private System.Windows.Forms.MenuItem mnuOverwrite;
		private System.Windows.Forms.MenuItem mnuSaveAs;
   
		#endregion Instance variables

        #region Windows Form Designer generated code

		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.FolderBrowserDialog dlgFolder;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imlIcons;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;		
		/// <summary>
		/// The caller's collection, kept as given. Each row is mapped back to its file through the
		/// indexer, using the ID text in subitem 4.
		/// </summary>
		private Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles _OriginalLornenoFiles = null;
		/// <summary>
		/// Empty until btnDone_Click adds the checked rows whose action text is the Overwrite
		/// string.
		/// </summary>
		private Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles _OverwritableFiles = null;
		/// <summary>
		/// Empty until btnDone_Click adds the checked rows whose action text is the Save As string,
		/// after their location fields have been rewritten.
		/// </summary>
		private Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles _WritableFiles = null;
		private System.Windows.Forms.Panel pnlMain;
		/// <summary>
		/// Check boxes are on, and every row starts checked. The Skip, Overwrite and Save As
		/// handlers act only on the checked rows.
		/// </summary>
		private Lorneno.Windows.Controls.ExtListView lvwFileConflict;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ToolBar tbrActions;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton tbtnSkip;
		private System.Windows.Forms.ToolBarButton tbtnOverwrite;
		private System.Windows.Forms.ToolBarButton tbtnSaveAs;
		private System.Windows.Forms.ToolBarButton tbtnSelectAll;
		private System.Windows.Forms.ToolTip ttp;
        /// <summary>
        /// Created in both constructors. lvwFileConflict_ColumnClick changes its column and order
        /// before each re-sort.
        /// </summary>
        private ListViewColumnSorter _lvwColumnSorter;
        private Label lblDescription;
        private ToolBarButton tbtnClearAll;
        private ColorButton btnDone;
        private ColorButton btnCancel;
        private Label lblHeader;
		#endregion

		#region Nested Structures
		/// <summary>
		/// Stored in each row's Tag, but btnDone_Click decides from the action column text, so both
		/// must be updated together.
		/// </summary>
		enum RetrievalOperation:int
		{
			Skip = 0,
			Overwrite = 1,
			SaveAs = 2,
		}
		#endregion Nested Structures

		#region Instance Variable
		
		/// <summary>
		/// Set to true only by btnDone_Click, just before Close. This is the flag that still
		/// records Done after the Closing and Closed handlers reset DialogResult.
		/// </summary>
		private bool _IsDialogResultOk = false;				
        /// <summary>
        /// Sync turns off Save As in the first constructor and keeps tbtnSaveAs off in
        /// EnableButtons.
        /// </summary>
        private RetrievalType _RetrievalType = RetrievalType.None;        
		/// <summary>
		/// Can become false only through the second constructor. It gates the Overwrite menu item
		/// and the toolbar state set in ConflictPanel_Load.
		/// </summary>
		private bool _bCanOverwrite =true;
		/// <summary>
		/// Row index of the tooltip last built by lvwFileConflict_MouseMove. -1 means the pointer
		/// is not over a row, so the next row entered gets a new tooltip.
		/// </summary>
		private int iPreviousConflictPanel = -1;
		/// <summary>
		/// Created on first hover and then reused; its text is cleared with RemoveAll whenever the
		/// row changes.
		/// </summary>
		System.Windows.Forms.ToolTip ttpExplorer = null;
		/// <summary>
		/// Records whether DisableButtons has run, so each of DisableButtons and EnableButtons
		/// changes the buttons only on a real state change.
		/// </summary>
		bool bIsUserActionDisabled = false;
		/// <summary>
		/// True while Select All or Clear All checks or unchecks rows, so lvwFileConflict_ItemCheck
		/// skips per-row button updates.
		/// </summary>
		bool bIsCollectiveActionProcessing = false;
		#endregion

		#region Private Methods
		/// <summary>
		/// Runs after LoadString, so these read-only texts replace the default title and
		/// description.
		/// </summary>
		private void ReadOnlyForm()
		{
			this.Text = FormStrings.PAEConflictPanel_Text_ReadOnly;
            lblDescription.Text = FormStrings.PAEConflictPanel_lblDescription_ReadOnly;
		}
		/// <summary>
		/// Called by the second constructor after LoadString, so its title and description override
		/// the defaults.
		/// </summary>
		private void ChangeSelectionForm()
		{
			this.Text = FormStrings.PAEConflictPanel_Text_ChangeSelection;
            lblDescription.Text = FormStrings.PAEConflictPanel_lblDescription_ChangeSelection;
		}

		#endregion
        #region Public Properties


		/// <summary>
		/// Dialog Result OK clicked
		/// </summary>
		public bool DialogResultOK 
		{
			// Prefer this over DialogResult, which ConflictPanel_Closing and ConflictPanel_Closed
			// set back to None.
			get{return _IsDialogResultOk;}			
		}
		
		/// <summary>
		/// Holds nothing until Done has run.
		/// </summary>
		public Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles OverWritableFiles
		{
			get{return _OverwritableFiles;}
		}
		
		public Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles WritableFiles
		{
			get{return _WritableFiles;}
		}
        #endregion
        #region Constructors
		/// <summary>
		/// Controls must exist before LoadString and SetCOntrolFont set their text and fonts.
		/// ReadOnlyForm runs after LoadString so its strings win. Every row is loaded checked with
		/// Overwrite as its action.
		/// </summary>
		public ConflictPanel(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles objAFs,ConflictOption enConflictOption, RetrievalType objRetrievalType)
		{
			InitializeComponent();
			LoadString();
			SetCOntrolFont();
            _RetrievalType = objRetrievalType;

            // Sync restores cannot save to another folder, so both Save As entry points start
            // disabled.
            if (_RetrievalType == RetrievalType.Sync)
            {
                tbtnSaveAs.Enabled = false;
                mnuSaveAs.Enabled = false;
            }
            if (enConflictOption == ConflictOption.ReadOnly)
			{
				ReadOnlyForm();
			}
			// The handlers look rows up in this collection by ID, so it must be set before
			// LoadStuff adds the rows.
			_OriginalLornenoFiles =objAFs;
			_OverwritableFiles = new Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles();
			_WritableFiles = new Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles();
            _lvwColumnSorter = new ListViewColumnSorter(0, new int[0]);
			
			lvwFileConflict.ListViewItemSorter = _lvwColumnSorter;

			LoadStuff(_OriginalLornenoFiles);
		}

		/// <summary>
		/// _bCanOverwrite is stored first, because ConflictPanel_Load and the menu popup read it
		/// later. This constructor always shows the change-selection texts and loads every row with
		/// Save As as its action.
		/// </summary>
		public ConflictPanel(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles objAFs,ConflictOption enConflictOption, RetrievalType objRetrievalType,bool bCanOverwrite)
		{
			_bCanOverwrite = bCanOverwrite;
			InitializeComponent();
			
			LoadString();
			SetCOntrolFont();
			_RetrievalType = objRetrievalType;
			ChangeSelectionForm();
			
			_OriginalLornenoFiles =objAFs;
			_OverwritableFiles = new Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles();
			_WritableFiles = new Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles();
            _lvwColumnSorter = new ListViewColumnSorter(0, new int[0]);
			lvwFileConflict.ListViewItemSorter = _lvwColumnSorter;

			LoadChangeSelectionStuff(_OriginalLornenoFiles);
		}
		#endregion
		#region Set Control Font
		/// <summary>
		/// Reads the font name and size from application settings. The size is parsed with the
		/// invariant culture, so a value such as "9.75" reads the same under every locale. A
		/// missing size setting converts to 0, and creating a Font of size 0 throws
		/// ArgumentException.
		/// </summary>
		private void SetCOntrolFont()
		{
			string strFontName = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			float fontSize = (float)Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture);
			System.Drawing.Font controlfont = new System.Drawing.Font(strFontName, fontSize, System.Drawing.FontStyle.Regular);


            btnDone.Font = controlfont;
            btnCancel.Font = controlfont;

            btnDone.TextAlignment = Lorneno.Windows.Controls.TextAlign.NearTop;

            btnCancel.TextAlignment = Lorneno.Windows.Controls.TextAlign.NearTop;

            // The header uses the same face and size as the buttons, but bold.
            lblHeader.Font = new System.Drawing.Font(strFontName, fontSize, System.Drawing.FontStyle.Bold);
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed cleanup: components owns the image list and tooltip that were created
			// with it in InitializeComponent.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private static void Main()
		{
			Application.EnableVisualStyles();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is called by the Microsoft Forms designer
		/// to set the design time contents of the form.
		/// Note: if you change it manually, you could break it!
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConflictPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmnuListView = new System.Windows.Forms.ContextMenu();
            this.mnuSkip = new System.Windows.Forms.MenuItem();
            this.mnuOverwrite = new System.Windows.Forms.MenuItem();
            this.mnuSaveAs = new System.Windows.Forms.MenuItem();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
            this.btnDone = new Lorneno.Windows.Controls.ColorButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lvwFileConflict = new Lorneno.Windows.Controls.ExtListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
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
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDescription);
            this.panel1.Controls.Add(this.lblHeader);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 155);
            this.panel1.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Location = new System.Drawing.Point(0, 21);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(584, 134);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "The files listed below will be restored from the selected media, but they are als" +
                "o currently present on this computer.";
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(584, 21);
            this.lblHeader.TabIndex = 7;
            this.lblHeader.Text = "Warning";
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
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.panel5.Controls.Add(this.btnCancel);
            this.panel5.Controls.Add(this.btnDone);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(5, 369);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(584, 48);
            this.panel5.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Flat;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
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
            this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.High;
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDone
            // 
            this.btnDone.Active = true;
            this.btnDone.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Flat;
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnDone.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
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
            this.btnDone.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.High;
            this.btnDone.TabIndex = 36;
            this.btnDone.Text = "Restore";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lvwFileConflict);
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(5, 160);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(584, 209);
            this.pnlMain.TabIndex = 4;
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // lvwFileConflict
            // 
            this.lvwFileConflict.CheckBoxes = true;
            this.lvwFileConflict.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader9,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.lvwFileConflict.ContextMenu = this.cmnuListView;
            this.lvwFileConflict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwFileConflict.FullRowSelect = true;
            this.lvwFileConflict.Location = new System.Drawing.Point(0, 24);
            this.lvwFileConflict.MultiSelect = false;
            this.lvwFileConflict.Name = "lvwFileConflict";
            this.lvwFileConflict.Size = new System.Drawing.Size(584, 185);
            this.lvwFileConflict.TabIndex = 4;
            this.lvwFileConflict.View = System.Windows.Forms.View.Details;
            this.lvwFileConflict.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwFileConflict_ColumnClick);
            this.lvwFileConflict.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwFileConflict_MouseMove);
            this.lvwFileConflict.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwFileConflict_ItemCheck);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "File Name";
            this.columnHeader5.Width = 145;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Type";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Retrieval Location";
            this.columnHeader6.Width = 261;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Action";
            this.columnHeader7.Width = 113;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "LornenoFileID";
            this.columnHeader8.Width = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tbrActions);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(584, 24);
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
            // ConflictPanel
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(594, 422);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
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
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Context MEnu and Related

		/// <summary>
		/// Enables the menu items only when at least one row is checked, and clears all check marks
		/// each time the menu opens.
		/// </summary>
		private void cmnuListView_Popup(object sender, EventArgs e)
		{
			if(lvwFileConflict.CheckedItems.Count > 0)
			{
				EnableDisableContextMenu(true);
			RestoreMenuCheckStatus();
				return;
			}
		EnableDisableContextMenu(false);
		RestoreMenuCheckStatus();
		}

		/// <summary>
		/// The Save As item ends up disabled on both branches, so the popup never offers it; the
		/// toolbar button calls the same handler. Overwrite needs both Status and _bCanOverwrite.
		/// </summary>
		private void EnableDisableContextMenu(bool Status)
		{
			mnuSkip.Enabled = Status;
			if(_RetrievalType == RetrievalType.Sync)
			{
				mnuSaveAs.Enabled = false;	
			}
			else
			{
				mnuSaveAs.Enabled = false;	
			}
			
			mnuOverwrite.Enabled = Status && _bCanOverwrite;
		}

		/// <summary>
		/// Resets text, enabled state and check marks through RestoreDefaultContextMenu, then marks
		/// the item for op. The final reset runs only for a value that is none of the three
		/// members.
		/// </summary>
		private void CheckMenu(RetrievalOperation op, string Path)
		{
			RestoreDefaultContextMenu();
			if(op == RetrievalOperation.Overwrite)
			{
				mnuOverwrite.Checked = true;
				return;
			}

			if(op == RetrievalOperation.SaveAs)
			{
				mnuSaveAs.Checked = false;
				return;
			}
			
			if((int)op == (int)RetrievalOperation.Skip)
			{
				mnuSkip.Checked = true;
				return ;
			}
		RestoreMenuCheckStatus();
		
		}
		private void RestoreMenuCheckStatus()
		{
			mnuSkip.Checked = false;
			mnuOverwrite.Checked = false;
			mnuSaveAs.Checked = false;
		}

		/// <summary>
		/// Sets the item texts from the enum names, Save As plus the ellipsis string, in place of
		/// the localized texts set by LoadString.
		/// </summary>
		private void RestoreDefaultContextMenu()
		{
			mnuSkip.Text = RetrievalOperation.Skip.ToString();
			mnuSaveAs.Text = RetrievalOperation.SaveAs.ToString() + UserMessages.GLOBALS_ELLIPSES;
			mnuOverwrite.Text = RetrievalOperation.Overwrite.ToString();
			EnableDisableContextMenu(true);
			RestoreMenuCheckStatus();
		}

		/// <summary>
		/// Marks every checked row Skip and clears Reserved3, which drops any destination chosen by
		/// an earlier Save As. The name and location cells are reset. btnDone_Click adds Skip rows
		/// to neither list.
		/// </summary>
		private void mnuSkip_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem lvwItem in lvwFileConflict.CheckedItems)
			{
				// The key is the ID text in the hidden fifth subitem.
				ArchivalFile objArchivalFile = _OriginalLornenoFiles[lvwItem.SubItems[4].Text];
				lvwItem.Tag = RetrievalOperation.Skip;
				if(objArchivalFile.Reserved3 != null)
				{
					objArchivalFile.Reserved3 = null;						
				}
				lvwItem.SubItems[0].Text = objArchivalFile.Name;
				lvwItem.SubItems[3].Text = GetRetrievalOperationString(RetrievalOperation.Skip);
				// A blank location cell also keeps this row from matching a Save As path in the
				// collision check.
				lvwItem.SubItems[2].Text = string.Empty ;
                
			}
			lvwFileConflict.Update();
		}

		/// <summary>
		/// Marks every checked row Overwrite and clears Reserved3. mnuSaveAs_Click never changes
		/// ClientLocation, so writing it back restores the original target after an earlier Save
		/// As.
		/// </summary>
		private void mnuOverwrite_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem lvwItem in lvwFileConflict.CheckedItems)
			{
				lvwItem.Tag = RetrievalOperation.Overwrite;
				ArchivalFile objArchivalFile = _OriginalLornenoFiles[lvwItem.SubItems[4].Text];
				if(objArchivalFile.Reserved3 != null)
				{
					objArchivalFile.Reserved3 = null;						
				}
				lvwItem.SubItems[0].Text = objArchivalFile.Name;
				lvwItem.SubItems[2].Text = objArchivalFile.ClientLocation;
				lvwItem.SubItems[3].Text = GetRetrievalOperationString(RetrievalOperation.Overwrite);
			}
		}
		private bool IsValidPath(string sVolumeLetter)
		{
          return DriveManagement.IsValidDriveType(sVolumeLetter);
		}
		/// <summary>
		/// Splits on the volume separator and keeps the first piece: "C:\Data" gives "C" plus ":"
		/// which is "C:". A path with no colon comes back whole with ":" added, and a null path
		/// throws.
		/// </summary>
		public string GetVolumeLetter(string sPath)
		{
			string[] arrDrives = sPath.Split(Path.VolumeSeparatorChar);
			if(arrDrives != null && arrDrives.Length > 0)
			{
				return arrDrives[0] + Path.VolumeSeparatorChar.ToString();
			}
			return string.Empty;
		}
		/// <summary>
		/// Asks for a folder, checks its drive type and the user's read and write rights, then
		/// computes a new target for each checked row. Any row whose new path equals another
		/// checked row's location cell is listed in one message and left unchanged. Every other row
		/// becomes Save As.
		/// </summary>
		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{
			try	
			{
                
				string mesgString = string.Empty;
				dlgFolder.Description = FormStrings.ConflictPanel_dlgFolderDescription;
				DialogResult result = dlgFolder.ShowDialog(this);
				// A cancelled dialog or an empty selection skips all row updates and goes straight
				// to the message check, where mesgString is still empty.
				if(result == DialogResult.OK && dlgFolder.SelectedPath.Length != 0)
				{
                    String sVolumeLetter = GetVolumeLetter(dlgFolder.SelectedPath);
                    if (!IsValidPath(sVolumeLetter))
                    {
                        System.Windows.Forms.MessageBox.Show(UserMessages.GLOBALS_RETRIEVAL_NOTVALIDPATH, UserMessages.APPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    try
                    {
                        // Both read and write rights are needed for the selected folder. A Win32
                        // or other failure while checking is shown to the user and stops the
                        // operation, just like a denial.
                        if (!AccessRightsHelper.HasRights(dlgFolder.SelectedPath, WindowsIdentity.GetCurrent(), RIGHTS.GENERIC_READ | RIGHTS.GENERIC_WRITE, true))
                        {
                            MessageBox.Show(UserMessages.ARCHIVALAGENT_ERR_ARCHIVAL_DESTINATION_ACCESS_DENIED, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    catch (System.ComponentModel.Win32Exception wex)
                    {
                        MessageBox.Show(wex.Message, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            
                        return;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

					foreach(ListViewItem lvwItem in lvwFileConflict.CheckedItems)
					{
						// Ensures a trailing separator, so "D:\Out" becomes "D:\Out\" before it is
						// used to replace a prefix or in Path.Combine.
						string strParentFolderLocation = dlgFolder.SelectedPath;
						if (strParentFolderLocation.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
						{
							strParentFolderLocation += Path.DirectorySeparatorChar.ToString();
						}

						ArchivalFile objArchivalFile =_OriginalLornenoFiles[lvwItem.SubItems[4].Text];
                        bool bIsWatchTypeFile = GetWatchType(objArchivalFile);
                        string sWatchLocation = GetWatchLocation(objArchivalFile);
                        string sClientLocation = objArchivalFile.ClientLocation;

                        sWatchLocation = NormalizePath(sWatchLocation);
                        // A watched-location file keeps its path below the watch root. With
                        // ClientLocation "C:\Docs\Sub\a.txt" and Reserved0 "8;True", the watch
                        // root is "C:\Docs\", and the result is "D:\Out\Sub\a.txt". Reserved3 then
                        // keeps the folder.
                        if (bIsWatchTypeFile == true)
                        {

                            sClientLocation = sClientLocation.Replace(sWatchLocation, strParentFolderLocation);
                            objArchivalFile.Reserved3 = strParentFolderLocation;
                        }
                        else
                        {
                            // A file not marked as watched is placed directly in the folder:
                            // "D:\Out\" plus "a.txt" gives "D:\Out\a.txt". Reserved3 keeps that
                            // full path.
                            sClientLocation = Path.Combine(strParentFolderLocation, objArchivalFile.Name);
                            objArchivalFile.Reserved3 = sClientLocation;
                        }
						
						// Compares with the location cell of every other checked row, including
						// rows later in this loop that still show their old path. If two unwatched
						// checked rows are both named a.txt, the first gets "D:\Out\a.txt" and the
						// second then collides with it and is listed in the message.
						bool bIsCollision = false;
						foreach(ListViewItem leftLvwItem in lvwFileConflict.CheckedItems)
						{
                            if (sClientLocation == leftLvwItem.SubItems[2].Text && (objArchivalFile.ArchivalFileID != leftLvwItem.SubItems[4].Text))
							{
								bIsCollision = true;
							}
						}
						if (bIsCollision)
						{
								mesgString = mesgString + lvwItem.SubItems[0].Text + Environment.NewLine;
						}
						else
						{
                                

								lvwItem.Tag = RetrievalOperation.SaveAs;
								lvwItem.SubItems[3].Text = GetRetrievalOperationString(RetrievalOperation.SaveAs);
                                lvwItem.SubItems[2].Text = sClientLocation;
						}
					}


				}
				
				// All colliding names are shown in one message, between the start and end warning
				// strings.
				if(mesgString != string.Empty)
				{
					Notifier.ShowErrorMessage(this,UserMessages.WARN_SAME_RETRIEVAL_LOC_START+Environment.NewLine+mesgString+UserMessages.WARN_SAME_RETRIEVAL_LOC_END,UserMessages.MSG_MSGBOX_CAPTION);
			
				}
				else
				{
					lvwFileConflict.Update();
				}
			}
			catch{}
			
		}

		/// <summary>
		/// Reserved0 holds "length;flag". The flag part is parsed as a bool, so "8;True" gives true
		/// and "8;" gives false.
		/// </summary>
		private bool GetWatchType(ArchivalFile objAF)
		{
			String strReserved0 = objAF.Reserved0.ToString();
			string[] arrReserved0 = strReserved0.Split(Convert.ToChar(";"));
			if(arrReserved0.Length == 0)
			{
				throw new InvalidArchivalFileException("Error: Not valid tag as this location is not the special location of system.");		
			}

			return arrReserved0[1] != string.Empty && bool.Parse(arrReserved0[1]);
		}
		/// <summary>
		/// Routes each checked row by its action text. Overwrite rows go to _OverwritableFiles with
		/// their location cell as ClientLocation. Save As rows get the new ClientLocation,
		/// rewritten location fields and a fresh Tag, then go to _WritableFiles. Skip rows and
		/// unchecked rows go to neither list.
		/// </summary>
		private void btnDone_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem lvwItem in lvwFileConflict.CheckedItems)
			{
                
				if(lvwItem.SubItems[3].Text == GetRetrievalOperationString(RetrievalOperation.Overwrite))
				{
					//OverWrite
                    ArchivalFile objArchivalFileOW = _OriginalLornenoFiles[lvwItem.SubItems[4].Text];
					objArchivalFileOW.ClientLocation = lvwItem.SubItems[2].Text;
					_OverwritableFiles.Add(objArchivalFileOW);
				}
				else if(lvwItem.SubItems[3].Text == GetRetrievalOperationString(RetrievalOperation.SaveAs))
				{
					//WriteAsNew
					ArchivalFile objArchivalFile = _OriginalLornenoFiles[lvwItem.SubItems[4].Text];

					objArchivalFile.ClientLocation = lvwItem.SubItems[2].Text;


					if(objArchivalFile.Reserved3 != null)
					{
						// GetWatchType reads the old Reserved0 before the new value is assigned. A
						// Reserved3 of "D:\Out\" with an old value of "8;True" becomes "7;True",
						// so GetWatchLocation will take the first 7 characters as the new root.
						objArchivalFile.Reserved0 = Convert.ToString(objArchivalFile.Reserved3).Length+";"+GetWatchType(objArchivalFile);
						// Reserved3 is then set to 0 instead of null, so a later pass through this
						// branch would still see it as set.
						objArchivalFile.Reserved3 = 0;
	
					}
                        objArchivalFile.Reserved4 = "false";
					
					
					try
					{
						// Recomputes Tag and Reserved0 from the new ClientLocation. An exception
						// from either call is swallowed, and the file is still added below.
						SetTag(objArchivalFile);
						SetWatchLocation(objArchivalFile);
					}
					catch{}
					
					_WritableFiles.Add(objArchivalFile);
				}
			}
			// The flag is set along with DialogResult because the Closing handler resets
			// DialogResult to None.
			DialogResult = DialogResult.OK;							
			_IsDialogResultOk = true;
			this.Close();
		}

		/// <summary>
		/// Closes without touching either list, so both stay empty and DialogResultOK stays false.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void ConflictPanel_Load(object sender, System.EventArgs e)
		{
			LoadCustomControlFontInfo();
			// Applies the disabled Overwrite state once at load. The menu part is redone by
			// EnableDisableContextMenu each time the popup opens.
			if(_bCanOverwrite== false)
			{
				tbtnSkip.Enabled = true;
				tbtnOverwrite.Enabled = false;
				tbtnSaveAs.Enabled = true;
				mnuSkip.Enabled = true;				
				mnuOverwrite.Enabled = false;
				mnuSaveAs.Enabled = true;
			}
		}
		private void LoadCustomControlFontInfo()
		{
			tbrActions.Font = this.Font;
		}

		#endregion
		/// <summary>
		/// Replaces the designer's literal texts and tooltips with localized strings. The
		/// constructors call it before ReadOnlyForm or ChangeSelectionForm so those can override
		/// the title and description.
		/// </summary>
		private void LoadString()
		{
			this.Text = FormStrings.PAEConflictPanel_Text;
			tbtnOverwrite.Text = FormStrings.PAEConflictPanel_tbtnOverwrite;
			mnuOverwrite.Text = FormStrings.PAEConflictPanel_mnuOverwrite;
			columnHeader3.Text = FormStrings.PAEConflictPanel_columnHeader3;
			lblDescription.Text = FormStrings.PAEConflictPanel_lblDescription;
			columnHeader1.Text = FormStrings.PAEConflictPanel_columnHeader1;
			columnHeader2.Text = FormStrings.PAEConflictPanel_columnHeader2;
			columnHeader6.Text = FormStrings.PAEConflictPanel_columnHeader6;
			columnHeader5.Text = FormStrings.PAEConflictPanel_columnHeader5;
			columnHeader7.Text = FormStrings.PAEConflictPanel_columnHeader7;
			columnHeader4.Text = FormStrings.PAEConflictPanel_columnHeader4;
			mnuSkip.Text = FormStrings.PAEConflictPanel_mnuSkip;
			columnHeader9.Text = FormStrings.PAEConflictPanel_columnHeader9;
			columnHeader8.Text = FormStrings.PAEConflictPanel_columnHeader8;
			mnuSaveAs.Text = FormStrings.PAEConflictPanel_mnuSaveAs;
			tbtnSelectAll.Text = FormStrings.PAEConflictPanel_tbtnSelectAll;
			tbtnSkip.Text = FormStrings.PAEConflictPanel_tbtnSkip;
			btnCancel.Text = FormStrings.PAEConflictPanel_btnCancel;
			btnDone.Text = FormStrings.PAEConflictPanel_btnDone;
			tbtnClearAll.Text = FormStrings.PAEConflictPanel_tbtnClearAll;
			tbtnSaveAs.Text = FormStrings.PAEConflictPanel_tbtnSaveAs;
            lblHeader.Text = FormStrings.ConflictPanel_lblHeader;
			tbtnOverwrite.ToolTipText = Tooltips.PAEConflictPanel_tbtnOverwrite;
			tbtnSelectAll.ToolTipText = Tooltips.PAEConflictPanel_tbtnSelectAll;
			tbtnClearAll.ToolTipText = Tooltips.PAEConflictPanel_tbtnClearAll;
			tbtnSaveAs.ToolTipText = Tooltips.PAEConflictPanel_tbtnSaveAs;
			tbtnSkip.ToolTipText = Tooltips.PAEConflictPanel_tbtnSkip;
		}

		private void pnlMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}


		/// <summary>
		/// Fills a rectangle from (0,0) to ctrl's Width and Height on e's Graphics with a linear
		/// gradient from StartColor to EndColor in the direction GradientMode gives.
		/// </summary>
		private void FillGradient(Control ctrl, PaintEventArgs e, Color StartColor, Color EndColor, System.Drawing.Drawing2D.LinearGradientMode GradientMode)
		{
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.Rectangle r = new Rectangle(0, 0, ctrl.Width, ctrl.Height);
			System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(r, StartColor, EndColor, GradientMode);
			g.FillRectangle(brush, r);
		}

		private void ConflictPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
		/// <summary>
		/// Clicking the current sort column flips between ascending and descending order. Clicking
		/// a different column sorts it ascending. Sort then reorders the rows using
		/// _lvwColumnSorter.
		/// </summary>
		private void lvwFileConflict_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if(e.Column == _lvwColumnSorter.SortColumn)
			{
				if(_lvwColumnSorter.Order == SortOrder.Ascending)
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
				_lvwColumnSorter.SortColumn = e.Column;
				_lvwColumnSorter.Order = SortOrder.Ascending;
			}

			lvwFileConflict.Sort();
		}

		/// <summary>
		/// Dispatches on the Tag strings set in InitializeComponent. The separator has no Tag and
		/// returns early. The three action buttons focus the list and call the menu handlers with
		/// null arguments, which those handlers never read.
		/// </summary>
		private void tbrActions_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button.Tag == null)
			{
				return;
			}
			string action = e.Button.Tag.ToString();
			
			switch(action)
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
					// The flag stops ItemCheck from toggling buttons once per row. The buttons are
					// set a single time after the loop instead.
					bIsCollectiveActionProcessing = true;					
					foreach (ListViewItem lvi in lvwFileConflict.Items)
					{
						lvi.Checked = true;
					}
					bIsCollectiveActionProcessing = false;
					EnableButtons();
					((Control)lvwFileConflict).Focus();
					break;
				case "tbtnClearAll":
					bIsCollectiveActionProcessing = true;										
					foreach (ListViewItem lvi in lvwFileConflict.Items)
					{
						lvi.Checked = false;
					}
					bIsCollectiveActionProcessing = false;
					DisableButtons();
					((Control)lvwFileConflict).Focus();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Sequential layout matching the Win32 RECT, so SendMessage can fill it in place.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
			private struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
		//Get the size of the item as it is physically drawn
		[System.Runtime.InteropServices.DllImport("User32.dll")] private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref RECT lParam);
		/// <summary>
		/// Overload for messages that fill an int array, used here to read the column display
		/// order.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32.dll")] private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int[] lParam);

		/// <summary>
		/// Maps a point to a row index and a column index. It returns false, with both set to -1,
		/// when no item is under the point or the list has one column. LVM_GETSUBITEMRECT takes the
		/// subitem index in top and the rectangle kind in left, where 0 means full bounds.
		/// </summary>
		private bool HitTest(System.Windows.Forms.ListView lvwExplorer, System.Drawing.Point hitPoint, out int row, out int column) 
		{
			bool returnValue = false;
			row = column = -1;
			RECT rect;
			//Get the Listview item at the mouse position
              
			ListViewItem item = lvwExplorer.GetItemAt(hitPoint.X, hitPoint.Y);
			if (item != null && lvwExplorer.Columns.Count > 1) //If more then one column
			{                
				int columns = lvwExplorer.Columns.Count;
				if (lvwExplorer.AllowColumnReorder == true) 
				{
					int[] order = new int[lvwExplorer.Columns.Count]; //Create array that is able to store the values of the columns
					// Reached only when columns can be reordered. It reads the display order so
					// that rectangles and the returned column can be matched to real column
					// indexes.
					if (SendMessage(lvwExplorer.Handle, /*LVM_GETCOLUMNORDERARRAY*/0x1000 + 59, lvwExplorer.Columns.Count, order) != 0) 
					{
						//Create a rectangle array that is able to store the dimensions of each column
						RECT[] rects = new RECT[lvwExplorer.Columns.Count];
						int i;
						for(i = 1; i < lvwExplorer.Columns.Count; i++) //Subitem.Bounds doesn't work with first column so we have to skip it
						{
							rects[order[i]].top = i; //Specifies the desired information, in or out, represented by a value
							rects[order[i]].left = 0; //Specifies the desired portion of the item, when retrieving item information
							SendMessage(lvwExplorer.Handle, /*LVM_GETSUBITEMRECT*/0x1000 + 56, item.Index, ref rects[order[i]]);
						}
						for(i =0; i< order.Length; i++) 
						{
							if (order[i] == 0) break;
						}
						// The first column's rectangle is built from a neighbour's edge and
						// Columns[0].Width.
						if (i > 0) //Avoid index -1 if first column is selected
						{
							rects[i].left = rects[i - 1].right; //Left position is retrieved from right position of previous column
							rects[i].right = rects[i].left + lvwExplorer.Columns[0].Width; //Right position is retrieved from left + width
						} 
						else 
						{
							rects[0].left = rects[1].left - lvwExplorer.Columns[0].Width;
							rects[0].right = rects[1].left;
						}
						for(int j =0; j< rects.Length; j++) 
						{
							if (hitPoint.X >= rects[j].left & hitPoint.X <= rects[j].right) //Is the mouse in the coordinates specified
							{
								row = item.Index;
								column = order[j];
								returnValue = true;
								break;
							}
						}
					}
				}
					//Use this code if AllowColumnReorder = false
				else 
				{
					// The branch used by this form's list, which does not set AllowColumnReorder.
					// It asks for the bounds of columns 1 and up, in order, and stops at the first
					// that contains X.
					for(int i = 1; i <= lvwExplorer.Columns.Count -1; i++) 
					{
						rect = new RECT();
						rect.top = i; //Specifies the desired information, in or out, represented by a value
						rect.left = 0; //Specifies the desired portion of the item, when retrieving item information

						if(SendMessage(lvwExplorer.Handle, /*LVM_GETSUBITEMRECT*/0x1000 + 56, item.Index, ref rect) != 0) //0 == false == error
						{
							// Column 0 has no usable subitem rectangle, so any X left of column
							// 1's rectangle counts as column 0. With column 0 145 wide and column
							// 1 at 145 to 205, X=100 gives column 0 and X=150 gives column 1.
							if (hitPoint.X < rect.left) 
							{
								row = item.Index;
								column = 0; //Return first column as value in the "out" parameter
								returnValue = true;
								break;
							}
							else if(hitPoint.X >= rect.left & hitPoint.X <= rect.right)  //Is the mouse in the coordinates specified
							{
								row = item.Index;
								column = i;
								returnValue = true;
								break;
							}
						}
					}
				}
			}
			return returnValue;
		}

        /// <summary>
        /// Appends the file name to Constants.ApplicationPath directly, with no separator added.
        /// </summary>
        private string GetResourceFilePath()
        {
            string strResourceFilePath = Constants.ApplicationPath + "resource.resources";
            return strResourceFilePath;

        }
		/// <summary>
		/// Builds a two-line tooltip from the headers and cells of columns 0 and 2, such as "File
		/// Name: a.txt" then the location line. It is rebuilt only when the pointer enters a
		/// different row, not on every mouse move.
		/// </summary>
		private void lvwFileConflict_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Point inspectPoint = new System.Drawing.Point(e.X, e.Y);
			int row, column; //Values returned by the HitTest function
			if (HitTest(lvwFileConflict, inspectPoint, out row, out column)) //If user is inside listview items area
			{
				ListViewItem lviItem = lvwFileConflict.Items[row];
				string strRowData = lvwFileConflict.Columns[0].Text.ToString() + ": ";
				string strColumnData = lvwFileConflict.Columns[2].Text.ToString() + ": ";
				string strMessage = strRowData + lviItem.SubItems[0].Text + Environment.NewLine + strColumnData + lviItem.SubItems[2].Text;
				if (row!= iPreviousConflictPanel)
				{
					if (ttpExplorer!= null)
					{
						ttpExplorer.RemoveAll();
					}
					else
					{
						//Create a new ToolTip Component instance.
						ttpExplorer = new System.Windows.Forms.ToolTip();
						//Set automatic delay time.
						ttpExplorer.AutomaticDelay = 300;
					}
					ttpExplorer.SetToolTip(lvwFileConflict,strMessage);
					iPreviousConflictPanel = row;
				}
			}
			else
			{
				// Clearing the row means moving back onto the same row later rebuilds its tooltip.
				iPreviousConflictPanel = -1;
				
			}
		}

		/// <summary>
		/// True when the job's source locations, looked up through a new ArchivalJobManager, return
		/// a non-null result for this folder path.
		/// </summary>
		private bool IsWatched(String strSpecialFolderPath,String sArchivalJobID)
		{
			ArchivalJobManager objManager = new ArchivalJobManager();

			if (objManager.ContainsSourceLocations(strSpecialFolderPath,sArchivalJobID) != null)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Turns forward slashes into backslashes and adds a trailing separator to existing folders
		/// and paths with no extension, so folder paths compare and join the same way. For example,
		/// "C:/Docs" becomes "C:\Docs\", while "C:/a.txt" becomes "C:\a.txt" with no separator added.
		/// </summary>
		protected string NormalizePath(string Path)
		{
			Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());
							
			// Paths with no extension, and folders that exist even with a dot in their name, get
			// the separator. A file path with an extension that is not a folder is left as it is.
			if (System.IO.Path.HasExtension(Path) == false || System.IO.Directory.Exists(Path))
			{
				if (Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false)
				{
					Path += System.IO.Path.DirectorySeparatorChar.ToString();
				}
			}
			return Path;
		}
		/// <summary>
		/// Only two special folders are considered: the enum member with value 0 and Personal. If
		/// ClientLocation starts with that folder's path and the folder is a source location of the
		/// file's job, Tag becomes "name;length", such as "Personal;7" for "C:\Docs". Otherwise Tag
		/// ends up null.
		/// </summary>
		public void SetTag(ArchivalFile objAF)
		{
			bool bIsFound = false;
			foreach (Environment.SpecialFolder val in Enum.GetValues(typeof(System.Environment.SpecialFolder)))
			{
				if ((int)val == 0 || val == Environment.SpecialFolder.Personal)
				{
					string spl = Environment.GetFolderPath(val);
					if (objAF.ClientLocation.StartsWith(spl) == true)
					{
						if (IsWatched(spl,objAF.ArchivalJobID) == true)
						{
							bIsFound = true;
							objAF.Tag = val.ToString() + ";" +spl.Length ;
							break;
						}
						else
						{
							objAF.Tag = null;
						}
					}
				}
			}
			if(bIsFound == false)
			{
				objAF.Tag = null;
			}
		}
		/// <summary>
		/// Writes Reserved0 as "root length;IncludeSubDirectories" for the job's source location
		/// that covers ClientLocation. It throws SourceLocationNotFoundException when the job has
		/// no locations.
		/// </summary>
		public void SetWatchLocation(ArchivalFile objAF)
		{
            ArchivalJobManager objAPEBO = new ArchivalJobManager();
			SourceLocation[] locations = (SourceLocation[])objAPEBO.GetSourceLocations(objAF.ArchivalJobID);
			if(locations == null || locations.Length == 0)
			{
				throw new SourceLocationNotFoundException();
			}
			for(int index = 0;index<locations.Length ; index ++)
			{
				//If this file is directly under watch location or
				//this file is directly under archival then set that path.
				if(NormalizePath(objAF.ClientLocation) == NormalizePath(locations[index].Path))
				{
					// An exact match after normalizing ends the search at once. A location
					// "C:\Docs" with subfolders included gives "7;True".
					objAF.Reserved0 = locations[index].Path.Length.ToString() + ";" + locations[index].IncludeSubDirectories.ToString();
					return;
				}
				//We are interested in only sort path as we want to know
				//how far deep in the hiarchy we are.
				else if(objAF.ClientLocation.StartsWith(locations[index].Path))
				{
					// Prefix matches do not stop the loop, so the last matching location in array
					// order sets Reserved0 unless an exact match comes first.
					objAF.Reserved0 = locations[index].Path.Length.ToString() + ";" + locations[index].IncludeSubDirectories.ToString();
				}
			}
		}
		/// <summary>
		/// Used by the first constructor: clears the list, then adds one checked Overwrite row per
		/// file in collection order.
		/// </summary>
		private void LoadStuff(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles objAFs)
		{
			lvwFileConflict.Items.Clear();
			foreach(ArchivalFile objArchivalFile  in objAFs)
			{
				AddLornenoFileInFileConflict(objArchivalFile);
			}
		}
		/// <summary>
		/// Used by the second constructor, doing the same with every row defaulting to Save As.
		/// </summary>
		private void LoadChangeSelectionStuff(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFiles objAFs)
		{
			lvwFileConflict.Items.Clear();
			foreach(ArchivalFile objArchivalFile  in objAFs)
			{
				AddChangeSelectionLornenoFileInFileConflict(objArchivalFile);
			}
		}
		/// <summary>
		/// Builds one checked row with subitems in the order of the index constants. A new
		/// ListViewItem already holds one empty subitem, so inserting at 0 makes Name the item text
		/// and pushes the empty one behind the five inserted values.
		/// </summary>
		private void AddLornenoFileInFileConflict(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFile objAF)
		{
			lock(lvwFileConflict.Items)
			{
				ListViewItem lvwItemFileConflict= new ListViewItem();
				lvwItemFileConflict.Checked = true;
				lvwItemFileConflict.SubItems.Insert(0,new ListViewItem.ListViewSubItem(lvwItemFileConflict,objAF.Name));                
                // Extension without its dot: "report.pdf" gives "pdf", and a name with no
                // extension gives an empty cell.
                string strExtension = Path.GetExtension(objAF.Name);
                strExtension = strExtension.TrimStart('.');
                lvwItemFileConflict.SubItems.Insert(1, new ListViewItem.ListViewSubItem(lvwItemFileConflict, strExtension));
                lvwItemFileConflict.SubItems.Insert(2, new ListViewItem.ListViewSubItem(lvwItemFileConflict, objAF.ClientLocation));
				lvwItemFileConflict.Tag = RetrievalOperation.Overwrite;
				lvwItemFileConflict.SubItems.Insert(3,new ListViewItem.ListViewSubItem(lvwItemFileConflict,GetRetrievalOperationString(RetrievalOperation.Overwrite)));
				lvwItemFileConflict.SubItems.Insert(4,new ListViewItem.ListViewSubItem(lvwItemFileConflict,objAF.ArchivalFileID));
				lvwItemFileConflict.ForeColor = GetColor(objAF.FileState);
				lvwFileConflict.Items.Add(lvwItemFileConflict);
			}
		}
		/// <summary>
		/// Same layout as AddLornenoFileInFileConflict, but the action starts as Save As. Reserved3
		/// is not touched, so btnDone_Click keeps Reserved0 for rows the user never sends through
		/// Save As.
		/// </summary>
		private void AddChangeSelectionLornenoFileInFileConflict(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFile objAF)
		{
			lock(lvwFileConflict.Items)
			{
				ListViewItem lvwItemFileConflict= new ListViewItem();
				lvwItemFileConflict.Checked = true;
				lvwItemFileConflict.SubItems.Insert(0,new ListViewItem.ListViewSubItem(lvwItemFileConflict,objAF.Name));
                string strExtension = Path.GetExtension(objAF.Name);
                strExtension = strExtension.TrimStart('.');
                lvwItemFileConflict.SubItems.Insert(1, new ListViewItem.ListViewSubItem(lvwItemFileConflict, strExtension));
                lvwItemFileConflict.SubItems.Insert(2, new ListViewItem.ListViewSubItem(lvwItemFileConflict, objAF.ClientLocation));
				lvwItemFileConflict.Tag = RetrievalOperation.SaveAs;
				lvwItemFileConflict.SubItems.Insert(3,new ListViewItem.ListViewSubItem(lvwItemFileConflict,GetRetrievalOperationString(RetrievalOperation.SaveAs)));
				lvwItemFileConflict.SubItems.Insert(4,new ListViewItem.ListViewSubItem(lvwItemFileConflict,objAF.ArchivalFileID));
				lvwItemFileConflict.ForeColor = GetColor(objAF.FileState);
				lvwFileConflict.Items.Add(lvwItemFileConflict);
			}
		}

		/// <summary>
		/// Returns the leading part of ClientLocation whose length is the first field of Reserved0.
		/// "8;True" with "C:\Docs\Sub\a.txt" gives "C:\Docs\". An empty first field gives an empty
		/// string, and a length longer than the path throws.
		/// </summary>
		private string GetWatchLocation(ArchivalFile objAF)
		{
			String strReserved0 = objAF.Reserved0.ToString();
			string[] arrReserved0 = strReserved0.Split(';');

			if(arrReserved0[0] != string.Empty)
			{
				return objAF.ClientLocation.Substring(0, Convert.ToInt32(arrReserved0[0]));
			}
			return string.Empty;
		}
		/// <summary>
		/// Text colour by file state. ExistsSame and OpenFileModified share green, and any other
		/// state is black.
		/// </summary>
		private Color GetColor(Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFileState objLornenoFileState)
		{
			if(objLornenoFileState == Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFileState.ExistsSame)
			{
				return Color.Green;
			}
			if(objLornenoFileState == Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFileState.ExistsDifferent)
			{
				return Color.Red;
			}
			if(objLornenoFileState == Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFileState.SystemFile)
			{
				return Color.Orange;
			}
			if(objLornenoFileState == Lorneno.Client.PersonalArchivalEngine.Base.ArchivalFileState.OpenFileModified)
			{
				return Color.Green;
			}
		
			return Color.Black;
		}
		private void ConflictPanel_Closed(object sender, System.EventArgs e)
		{
			// Both this handler and ConflictPanel_Closing set DialogResult to None after Done or
			// Cancel has set it, so DialogResultOK is the value that records Done.
			DialogResult = DialogResult.None;
			this.Hide();
		}

		private void ConflictPanel_Closing(object sender, CancelEventArgs e)
		{
			DialogResult = DialogResult.None;
			this.Hide();
		}

		/// <summary>
		/// btnDone_Click matches the action column against these strings, so the three localized
		/// strings must differ. An unknown value falls back to the Overwrite text.
		/// </summary>
		private string GetRetrievalOperationString(RetrievalOperation enRetrievalOperation)
		{
            switch (enRetrievalOperation)
			{
				case RetrievalOperation.Overwrite:
					return UserMessages.PAEConflictPanel_Overwrite;
				case RetrievalOperation.SaveAs:
					return UserMessages.PAEConflictPanel_SaveAs;
				case RetrievalOperation.Skip:
					return UserMessages.PAEConflictPanel_Skip;
				default:
					return UserMessages.PAEConflictPanel_Overwrite;
			}
		}
		/// <summary>
		/// Runs its body only once per disabled state. Disabling Done means nothing can be
		/// confirmed while no rows are checked.
		/// </summary>
		private void DisableButtons()
		{
			if(!bIsUserActionDisabled)
			{
				tbtnSaveAs.Enabled = false;
				tbtnOverwrite.Enabled = false;
				tbtnSkip.Enabled = false;
				btnDone.Enabled = false;
				bIsUserActionDisabled = true;
			}
		}

		private void EnableButtons()
		{
			if(bIsUserActionDisabled)
			{
				// Save As comes back only for non-Sync retrievals.
				tbtnSaveAs.Enabled = _RetrievalType != RetrievalType.Sync;
				tbtnOverwrite.Enabled = true;
				tbtnSkip.Enabled = true;
				btnDone.Enabled = true;
				bIsUserActionDisabled = false;
			}
		}
		/// <summary>
		/// ItemCheck fires before the state changes, so CheckedItems still counts the row being
		/// toggled. A count of 1 with NewValue Unchecked means the last checked row is being
		/// cleared, and any other change re-enables the buttons.
		/// </summary>
		private void lvwFileConflict_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(!bIsCollectiveActionProcessing)
			{
				if(lvwFileConflict.CheckedItems.Count ==1 && e.NewValue == CheckState.Unchecked)
				{
					DisableButtons();
				}
				else
				{
					EnableButtons();
				}
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{ 
			// Escape acts like Cancel and is consumed. Enter gets no special handling and goes to
			// base processing like any other key.
			switch (keyData)
			{
				case Keys.Enter:
					break;
				case Keys.Escape:
					this.btnCancel_Click(this, (EventArgs) null);
					return true;
				default:
					break;		
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
