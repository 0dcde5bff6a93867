/*
 * Searches for files through one or both list managers, chosen by the ApplicationMode given to the
 * constructor, and shows the matches in a details list view. Results from the two managers are
 * keyed by ClientLocation and merged, so a file found by both appears once in a combined row. The
 * constructors fix the mode first, because the managers, the sorter, the date-combo mapping and
 * the column layout are all built from it. On Load the form may run a name-only search for a path
 * it was given. After that, Search or Enter runs SearchByAdvanceOptions, which turns the radio
 * buttons, combo boxes and text into size and date filters. Double-clicking a row opens that file
 * through the shell, and Cancel or Escape runs the closing handler, which detaches handlers and
 * disposes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Windows.Forms.ComponentModel.Com2Interop;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

using Lorneno.Client;
using Lorneno.Client.Log;
using Lorneno.Client.Base;
using Lorneno.Common;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Windows.Forms;
using Lorneno.Windows.Controls;


namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for FindFiles.
	/// </summary>
	public class FindFiles : Lorneno.Windows.Forms.LonghornForm
	{
		#region Private Variables 
		/// <summary>
		/// Stays empty unless a path-taking constructor sets it; when it is non-empty, Load copies
		/// it into the file name box and runs a name-only search with it.
		/// </summary>
		private string _path = string.Empty;

		/// <summary>
		/// The icon cache shared by all rows, keyed by file extension; the list view's
		/// SmallImageList comes from it, so an icon stored with Set can be shown through the index
		/// that Get returns.
		/// </summary>
		private IconList icl = IconList.GetIconList();
		/// <summary>
		/// Cell texts for timestamps that were never set and for a column that does not apply to a
		/// row's source, read once when the form is created.
		/// </summary>
		private string NEVERARBUSSED = UserMessages.GLOBALS_NEVER_ARBUSSED;
		private string NEVERARCHIVED = UserMessages.GLOBALS_NEVER_ARCHIVED;
		private string NEVERMODIFIED = UserMessages.GLOBALS_NEVER_MODIFIED;
		private string NOTAPPLICABLE = UserMessages.GLOBALS_NOT_APPLICABLE;

        /// <summary>
        /// Logical positions in the full eight-column layout; the row builders never use these
        /// directly and always pass them through arrColumnMapper first.
        /// </summary>
        const int NAME_EXPLORER_INDEX  = 0;
        const int TYPE_EXPLORER_INDEX  = 1;
        const int SIZE_EXPLORER_INDEX  = 2;
        const int LASTARBUSSED_EXPLORER_INDEX = 3;
        const int LASTARCHIVED_EXPLORER_INDEX = 4;
        const int MODIFIED_EXPLORER_INDEX = 5;
        const int CLIENTLOCATION_EXPLORER_INDEX = 6;
		const int FILESTATE_EXPLORER_INDEX = 7;

		/// <summary>
		/// Decides which file date the Modified column and the third Tag slot show.
		/// SearchByAdvanceOptions resets both fields to MODIFIED each time and changes them only
		/// for Specify Dates with Created, Modified or Accessed.
		/// </summary>
		DateType enShowDateType = DateType.MODIFIED;
		PAEDateType enPAEShowDateType = PAEDateType.MODIFIED ;

		public const uint SW_NORMAL = 1;

		/// <summary>
		/// The row whose tooltip is currently set, or -1 for none; the tooltip is rebuilt only when
		/// the pointer reaches a different row.
		/// </summary>
		private int iPreviousExplorerRow = -1;
		private System.Windows.Forms.ToolTip ttpExplorer = new System.Windows.Forms.ToolTip();
		/// <summary>
		/// A second online manager reference that Load assigns; every search in this form goes
		/// through objLornenoListManager instead.
		/// </summary>
		private LornenoListManager oLornenoListManager = null;

		#endregion

		#region Controls Declaration
		private Lorneno.Windows.Controls.SimpleTabPage simpleTabPage2;
		private Lorneno.Windows.Controls.SimpleTabPage simpleTabPage3;
		private System.Windows.Forms.StatusBarPanel spnlAction;
		private System.Windows.Forms.StatusBarPanel spnlSubAction;
		private System.Windows.Forms.StatusBarPanel spnlStatus;
		private System.Windows.Forms.StatusBarPanel ConnectionStatus;
		private Lorneno.Windows.Controls.ExtListView lvwExplorer;
		private System.ComponentModel.IContainer components;
		private LornenoListManager objLornenoListManager;
		private ArchivalListManager objArchivalListManager;
		private ApplicationMode objApplicationMode;

		/// <summary>
		/// Maps the visible index of the date combo to the full five-option numbering used by
		/// SearchByAdvanceOptions: 0 Arbussed, 1 Archived, 2 Created, 3 Modified, 4 Accessed.
		/// </summary>
		private int[] arrDateComboIndexMapping;
		/// <summary>
		/// Maps each logical column constant to the index where its subitem is inserted and to the
		/// header it labels, after HideUnwantedColumnHeaders has removed a column.
		/// </summary>
		private int[] arrColumnMapper;
		private ListViewColumnSorter _lvwColumnSorter;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DateTimePicker dtToDate;
		private System.Windows.Forms.DateTimePicker dtFromDate;
		private System.Windows.Forms.ComboBox cmbDateOption;
		private System.Windows.Forms.RadioButton rdbLornenoTime4;
		private System.Windows.Forms.RadioButton rdbLornenoTime3;
		private System.Windows.Forms.RadioButton rdbLornenoTime2;
		private System.Windows.Forms.RadioButton rdbLornenoTime1;
		private System.Windows.Forms.RadioButton rdbLornenoTime0;
		private System.Windows.Forms.ComboBox cmbSizeOption;
		private System.Windows.Forms.RadioButton rdbSize4;
		private System.Windows.Forms.RadioButton rdbSize3;
		private System.Windows.Forms.RadioButton rdbSize2;
		private System.Windows.Forms.RadioButton rdbSize1;
		private System.Windows.Forms.RadioButton rdbSize0;
		private System.Windows.Forms.TextBox txtSize;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.StatusBar sbrResults;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ColumnHeader colSize;
		private System.Windows.Forms.ColumnHeader colLastArbussed;
		private System.Windows.Forms.ColumnHeader colLastArchived;
		private System.Windows.Forms.ColumnHeader colModified;
		private System.Windows.Forms.ColumnHeader colPath;
		private System.Windows.Forms.ColumnHeader colFileState;
		private System.Windows.Forms.Label lblSize;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblNamePath;
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.ToolTip ttp;
		private System.Windows.Forms.ErrorProvider err;
		private Lorneno.Windows.Controls.ColorButton btnSearch;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private System.Windows.Forms.Panel panel3;

		/// <summary>
		/// Overload for LVM_GETSUBITEMRECT: the RECT is passed by reference so Windows can fill in
		/// the bounds of one subitem.
		/// </summary>
		[DllImport("User32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref RECT lParam);
		/// <summary>
		/// Overload for LVM_GETCOLUMNORDERARRAY: Windows fills the int array with column indexes in
		/// their display order.
		/// </summary>
		[DllImport("User32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int[] lParam);

		#endregion

		#region Initialization
		/// <summary>
		/// Every constructor sets objApplicationMode, and _path where one is given, before the init
		/// calls. Initialization, HideUnwantedColumnHeaders and later LoadString all branch on that
		/// mode.
		/// </summary>
		public FindFiles(string path, ApplicationMode applicationMode)
		{
			objApplicationMode = applicationMode;
			_path = path;

			InitializeComponent();
			Initialization();
			SetControlFont();
			HideUnwantedColumnHeaders();
		}
		public FindFiles(ApplicationMode applicationMode)
		{
			objApplicationMode = applicationMode;

			InitializeComponent();
			Initialization();
			SetControlFont();
			HideUnwantedColumnHeaders();
		}
		/// <summary>
		/// Without a mode argument the form searches with both managers, like the parameterless
		/// constructor.
		/// </summary>
		public FindFiles(string path)
		{
			objApplicationMode = ApplicationMode.BOTH;
			_path = path;

			InitializeComponent();
			Initialization();
			SetControlFont();
			HideUnwantedColumnHeaders();
		}
		public FindFiles()
		{
			objApplicationMode = ApplicationMode.BOTH;

			InitializeComponent();
			Initialization();
			SetControlFont();
			HideUnwantedColumnHeaders();
		}
		private void SetControlFont()
		{
			string strFontName = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strHeadingSize = System.Configuration.ConfigurationSettings.AppSettings["HeadingFontSize"];
			float sizeHeadingFontSize = (float)Convert.ToDouble(strHeadingSize, System.Globalization.CultureInfo.InvariantCulture);
			Font fntHeading = new Font(strFontName , sizeHeadingFontSize, FontStyle.Bold);

			this.lblHeader.Font = fntHeading;
			this.lblTime.Font = fntHeading;
			this.lblSize.Font = fntHeading;

			string strDefaultSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			float sizeDefaultAppFontSize = (float)Convert.ToDouble(strDefaultSize, System.Globalization.CultureInfo.InvariantCulture);
			Font fntRegular = new Font(strFontName, sizeDefaultAppFontSize, FontStyle.Regular);
			this.btnSearch.Font = fntRegular;
			this.btnCancel.Font = fntRegular;

			this.btnSearch.TextAlignment = TextAlign.MiddleCenter;
			this.btnCancel.TextAlignment = TextAlign.MiddleCenter;
		}
		/// <summary>
		/// Only the managers that the mode needs are created, so a search must never reach a
		/// manager the mode left null; the bIsOnline and bIsOffline checks elsewhere keep to this.
		/// </summary>
		private void Initialization()
		{
			InitImageList();
			if(objApplicationMode == ApplicationMode.ONLINE_ONLY || objApplicationMode == ApplicationMode.BOTH)
			{
				InitLornenoListManager();
			}
			if(objApplicationMode == ApplicationMode.OFFLINE_ONLY || objApplicationMode == ApplicationMode.BOTH)
			{
				InitArchivalListManager();
			}
			if(objApplicationMode == ApplicationMode.BOTH)
			{
				// Column 0 is sorted first. Column 2 is the size column, and 3, 4 and 5 are the
				// date columns in the full layout. With one date column removed, Modified moves
				// from 5 to 4, so the single-mode sorter lists only 3 and 4.
				_lvwColumnSorter = new ListViewColumnSorter(0, new int[] { 2}, new int[] { 3, 4, 5 });
			}
			else
				_lvwColumnSorter = new ListViewColumnSorter(0, new int[] { 2}, new int[] { 3, 4 });

			/// Attach the sorter object to
			/// the ListView.
			this.lvwExplorer.ListViewItemSorter = _lvwColumnSorter;

			// These indexes apply to the designer items; LoadString later replaces both item lists
			// and selects index 0 again.
			cmbSizeOption.SelectedIndex = 0;
			cmbDateOption.SelectedIndex = 0;
		}
		/// <summary>
		/// Removes the date column that the mode cannot fill and builds arrColumnMapper to match.
		/// The mapper values work because each ListViewItem is built by inserting subitems in
		/// logical order.
		/// </summary>
		private void HideUnwantedColumnHeaders()
		{
			if(objApplicationMode == ApplicationMode.BOTH)
			{
				// The full layout, so each logical index is its own position.
				arrColumnMapper = new int[] {0, 1, 2, 3, 4, 5, 6, 7};
				return;
			}
			else if(objApplicationMode == ApplicationMode.ONLINE_ONLY)
			{
				// Online only: no archive dates, so the LastArchived header goes.
				this.lvwExplorer.Columns.Remove(this.colLastArchived);

				// Trace of the inserts in online-only mode: name, type, size and LastArbussed go
				// to 0 through 3. LastArchived goes in at 4, then Modified is also inserted at 4
				// and pushes it to 5. Path at 5 and state at 6 push it further right. The seven
				// visible columns end up as name, type, size, LastArbussed, Modified, Path,
				// FileState, and the LastArchived text sits past the last header.
				arrColumnMapper = new int[] {0, 1, 2, 3, 4, 4, 5, 6};
			}
			else
			{
				// Offline only: no Arbussed dates, so the LastArbussed header goes.
				this.lvwExplorer.Columns.Remove(this.colLastArbussed);

				// Same trick as online-only: LastArbussed is inserted at 3, and LastArchived
				// inserted at 3 pushes it right. Modified, Path and state then fill 4 to 6, which
				// leaves the LastArbussed text past the visible columns.
				arrColumnMapper = new int[] {0, 1, 2, 3, 3, 4,5, 6};
			}
		}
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FindFiles));
            this.simpleTabPage2 = new Lorneno.Windows.Controls.SimpleTabPage();
            this.simpleTabPage3 = new Lorneno.Windows.Controls.SimpleTabPage();
            this.sbrResults = new System.Windows.Forms.StatusBar();
            this.spnlAction = new System.Windows.Forms.StatusBarPanel();
            this.spnlSubAction = new System.Windows.Forms.StatusBarPanel();
            this.spnlStatus = new System.Windows.Forms.StatusBarPanel();
            this.ConnectionStatus = new System.Windows.Forms.StatusBarPanel();
            this.lvwExplorer = new Lorneno.Windows.Controls.ExtListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colLastArbussed = new System.Windows.Forms.ColumnHeader();
            this.colLastArchived = new System.Windows.Forms.ColumnHeader();
            this.colModified = new System.Windows.Forms.ColumnHeader();
            this.colPath = new System.Windows.Forms.ColumnHeader();
            this.colFileState = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdbSize3 = new System.Windows.Forms.RadioButton();
            this.rdbSize2 = new System.Windows.Forms.RadioButton();
            this.rdbSize1 = new System.Windows.Forms.RadioButton();
            this.rdbSize0 = new System.Windows.Forms.RadioButton();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.lblSize = new System.Windows.Forms.Label();
            this.cmbSizeOption = new System.Windows.Forms.ComboBox();
            this.rdbSize4 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtToDate = new System.Windows.Forms.DateTimePicker();
            this.dtFromDate = new System.Windows.Forms.DateTimePicker();
            this.cmbDateOption = new System.Windows.Forms.ComboBox();
            this.rdbLornenoTime4 = new System.Windows.Forms.RadioButton();
            this.rdbLornenoTime3 = new System.Windows.Forms.RadioButton();
            this.rdbLornenoTime2 = new System.Windows.Forms.RadioButton();
            this.rdbLornenoTime1 = new System.Windows.Forms.RadioButton();
            this.rdbLornenoTime0 = new System.Windows.Forms.RadioButton();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblNamePath = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSearch = new Lorneno.Windows.Controls.ColorButton();
            this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.err = new System.Windows.Forms.ErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.spnlAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnlSubAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnlStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionStatus)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleTabPage2
            // 
            this.simpleTabPage2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleTabPage2.BackColor = System.Drawing.Color.Transparent;
            this.simpleTabPage2.Location = new System.Drawing.Point(0, 0);
            this.simpleTabPage2.Name = "simpleTabPage2";
            this.simpleTabPage2.SelectedTabGradientColor = System.Drawing.Color.Gray;
            this.simpleTabPage2.Size = new System.Drawing.Size(590, 285);
            this.simpleTabPage2.TabIndex = 1;
            this.simpleTabPage2.Text = "Whats size is it?";
            // 
            // simpleTabPage3
            // 
            this.simpleTabPage3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleTabPage3.BackColor = System.Drawing.Color.Transparent;
            this.simpleTabPage3.Location = new System.Drawing.Point(0, 0);
            this.simpleTabPage3.Name = "simpleTabPage3";
            this.simpleTabPage3.SelectedTabGradientColor = System.Drawing.Color.Gray;
            this.simpleTabPage3.Size = new System.Drawing.Size(590, 285);
            this.simpleTabPage3.TabIndex = 2;
            this.simpleTabPage3.Text = "When was it Arbussed?";
            // 
            // sbrResults
            // 
            this.sbrResults.Location = new System.Drawing.Point(0, 506);
            this.sbrResults.Name = "sbrResults";
            this.sbrResults.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.spnlAction,
            this.spnlSubAction,
            this.spnlStatus,
            this.ConnectionStatus});
            this.sbrResults.ShowPanels = true;
            this.sbrResults.Size = new System.Drawing.Size(650, 18);
            this.sbrResults.SizingGrip = false;
            this.sbrResults.TabIndex = 77;
            // 
            // spnlAction
            // 
            this.spnlAction.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.spnlAction.Width = 10;
            // 
            // spnlSubAction
            // 
            this.spnlSubAction.Width = 300;
            // 
            // spnlStatus
            // 
            this.spnlStatus.Width = 200;
            // 
            // lvwExplorer
            // 
            this.lvwExplorer.BackColor = System.Drawing.Color.White;
            this.lvwExplorer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colType,
            this.colSize,
            this.colLastArbussed,
            this.colLastArchived,
            this.colModified,
            this.colPath,
            this.colFileState});
            this.lvwExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwExplorer.FullRowSelect = true;
            this.lvwExplorer.Location = new System.Drawing.Point(0, 344);
            this.lvwExplorer.Name = "lvwExplorer";
            this.lvwExplorer.Size = new System.Drawing.Size(650, 162);
            this.lvwExplorer.TabIndex = 21;
            this.lvwExplorer.View = System.Windows.Forms.View.Details;
            this.lvwExplorer.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwExplorer_ColumnClick);
            this.lvwExplorer.DoubleClick += new System.EventHandler(this.lvwExplorer_DoubleClick);
            this.lvwExplorer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwExplorer_MouseMove);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 99;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 49;
            // 
            // colSize
            // 
            this.colSize.Text = "Size (KB)";
            this.colSize.Width = 62;
            // 
            // colLastArbussed
            // 
            this.colLastArbussed.Text = "Last Arbussed";
            this.colLastArbussed.Width = 87;
            // 
            // colLastArchived
            // 
            this.colLastArchived.Text = "LastArchived";
            this.colLastArchived.Width = 76;
            // 
            // colModified
            // 
            this.colModified.Text = "Modified";
            this.colModified.Width = 87;
            // 
            // colPath
            // 
            this.colPath.Text = "Path";
            this.colPath.Width = 94;
            // 
            // colFileState
            // 
            this.colFileState.Text = "FileState";
            this.colFileState.Width = 125;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.lblNamePath);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lblHeader);
            this.panel2.Controls.Add(this.lblPath);
            this.panel2.Controls.Add(this.lblName);
            this.panel2.Controls.Add(this.txtFileName);
            this.panel2.Controls.Add(this.txtFilePath);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(650, 344);
            this.panel2.TabIndex = 83;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdbSize3);
            this.panel3.Controls.Add(this.rdbSize2);
            this.panel3.Controls.Add(this.rdbSize1);
            this.panel3.Controls.Add(this.rdbSize0);
            this.panel3.Controls.Add(this.txtSize);
            this.panel3.Controls.Add(this.lblSize);
            this.panel3.Controls.Add(this.cmbSizeOption);
            this.panel3.Controls.Add(this.rdbSize4);
            this.panel3.Location = new System.Drawing.Point(13, 96);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(627, 70);
            this.panel3.TabIndex = 2;
            // 
            // rdbSize3
            // 
            this.rdbSize3.BackColor = System.Drawing.Color.Transparent;
            this.rdbSize3.Location = new System.Drawing.Point(8, 48);
            this.rdbSize3.Name = "rdbSize3";
            this.rdbSize3.Size = new System.Drawing.Size(200, 20);
            this.rdbSize3.TabIndex = 6;
            this.rdbSize3.Text = "> 1 MB";
            // 
            // rdbSize2
            // 
            this.rdbSize2.BackColor = System.Drawing.Color.Transparent;
            this.rdbSize2.Location = new System.Drawing.Point(416, 24);
            this.rdbSize2.Name = "rdbSize2";
            this.rdbSize2.Size = new System.Drawing.Size(200, 20);
            this.rdbSize2.TabIndex = 5;
            this.rdbSize2.Text = "< 1 MB";
            // 
            // rdbSize1
            // 
            this.rdbSize1.BackColor = System.Drawing.Color.Transparent;
            this.rdbSize1.Location = new System.Drawing.Point(216, 24);
            this.rdbSize1.Name = "rdbSize1";
            this.rdbSize1.Size = new System.Drawing.Size(192, 20);
            this.rdbSize1.TabIndex = 4;
            this.rdbSize1.Text = "< 100 KB";
            // 
            // rdbSize0
            // 
            this.rdbSize0.BackColor = System.Drawing.Color.Transparent;
            this.rdbSize0.Checked = true;
            this.rdbSize0.Location = new System.Drawing.Point(8, 24);
            this.rdbSize0.Name = "rdbSize0";
            this.rdbSize0.Size = new System.Drawing.Size(200, 20);
            this.rdbSize0.TabIndex = 3;
            this.rdbSize0.TabStop = true;
            this.rdbSize0.Text = "Don\'t Remember";
            // 
            // txtSize
            // 
            this.txtSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSize.Enabled = false;
            this.txtSize.Location = new System.Drawing.Point(552, 48);
            this.txtSize.MaxLength = 7;
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(56, 20);
            this.txtSize.TabIndex = 9;
            this.txtSize.Text = "";
            this.txtSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSize_KeyPress);
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(8, 6);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(608, 16);
            this.lblSize.TabIndex = 87;
            this.lblSize.Text = "What size is it?";
            // 
            // cmbSizeOption
            // 
            this.cmbSizeOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSizeOption.Enabled = false;
            this.cmbSizeOption.Items.AddRange(new object[] {
            "atleast",
            "atmost",
            "exact"});
            this.cmbSizeOption.Location = new System.Drawing.Point(416, 48);
            this.cmbSizeOption.Name = "cmbSizeOption";
            this.cmbSizeOption.Size = new System.Drawing.Size(128, 21);
            this.cmbSizeOption.TabIndex = 8;
            // 
            // rdbSize4
            // 
            this.rdbSize4.BackColor = System.Drawing.Color.Transparent;
            this.rdbSize4.Location = new System.Drawing.Point(216, 48);
            this.rdbSize4.Name = "rdbSize4";
            this.rdbSize4.Size = new System.Drawing.Size(192, 20);
            this.rdbSize4.TabIndex = 7;
            this.rdbSize4.Text = "Specify size (in KB)";
            this.rdbSize4.CheckedChanged += new System.EventHandler(this.rdbSize4_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTo);
            this.panel1.Controls.Add(this.lblFrom);
            this.panel1.Controls.Add(this.dtToDate);
            this.panel1.Controls.Add(this.dtFromDate);
            this.panel1.Controls.Add(this.cmbDateOption);
            this.panel1.Controls.Add(this.rdbLornenoTime4);
            this.panel1.Controls.Add(this.rdbLornenoTime3);
            this.panel1.Controls.Add(this.rdbLornenoTime2);
            this.panel1.Controls.Add(this.rdbLornenoTime1);
            this.panel1.Controls.Add(this.rdbLornenoTime0);
            this.panel1.Controls.Add(this.lblTime);
            this.panel1.Location = new System.Drawing.Point(13, 184);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(627, 120);
            this.panel1.TabIndex = 10;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.BackColor = System.Drawing.Color.Transparent;
            this.lblTo.Location = new System.Drawing.Point(416, 91);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(14, 16);
            this.lblTo.TabIndex = 98;
            this.lblTo.Text = "to";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom.Location = new System.Drawing.Point(208, 91);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(27, 16);
            this.lblFrom.TabIndex = 97;
            this.lblFrom.Text = "from";
            // 
            // dtToDate
            // 
            this.dtToDate.CalendarFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dtToDate.Enabled = false;
            this.dtToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtToDate.Location = new System.Drawing.Point(512, 91);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Size = new System.Drawing.Size(96, 20);
            this.dtToDate.TabIndex = 18;
            // 
            // dtFromDate
            // 
            this.dtFromDate.CalendarFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dtFromDate.Enabled = false;
            this.dtFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFromDate.Location = new System.Drawing.Point(312, 91);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.Size = new System.Drawing.Size(96, 20);
            this.dtFromDate.TabIndex = 17;
            // 
            // cmbDateOption
            // 
            this.cmbDateOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateOption.DropDownWidth = 152;
            this.cmbDateOption.Enabled = false;
            this.cmbDateOption.Items.AddRange(new object[] {
            "Arbussed",
            "Archived",
            "Created",
            "Modified",
            "Accessed"});
            this.cmbDateOption.Location = new System.Drawing.Point(24, 91);
            this.cmbDateOption.Name = "cmbDateOption";
            this.cmbDateOption.Size = new System.Drawing.Size(176, 21);
            this.cmbDateOption.TabIndex = 16;
            // 
            // rdbLornenoTime4
            // 
            this.rdbLornenoTime4.BackColor = System.Drawing.Color.Transparent;
            this.rdbLornenoTime4.Location = new System.Drawing.Point(8, 66);
            this.rdbLornenoTime4.Name = "rdbLornenoTime4";
            this.rdbLornenoTime4.Size = new System.Drawing.Size(296, 17);
            this.rdbLornenoTime4.TabIndex = 15;
            this.rdbLornenoTime4.Text = "Specify Dates";
            this.rdbLornenoTime4.CheckedChanged += new System.EventHandler(this.rdbLornenoTime4_CheckedChanged);
            // 
            // rdbLornenoTime3
            // 
            this.rdbLornenoTime3.BackColor = System.Drawing.Color.Transparent;
            this.rdbLornenoTime3.Location = new System.Drawing.Point(312, 45);
            this.rdbLornenoTime3.Name = "rdbLornenoTime3";
            this.rdbLornenoTime3.Size = new System.Drawing.Size(304, 20);
            this.rdbLornenoTime3.TabIndex = 14;
            this.rdbLornenoTime3.Text = "Within the past year";
            // 
            // rdbLornenoTime2
            // 
            this.rdbLornenoTime2.BackColor = System.Drawing.Color.Transparent;
            this.rdbLornenoTime2.Location = new System.Drawing.Point(8, 45);
            this.rdbLornenoTime2.Name = "rdbLornenoTime2";
            this.rdbLornenoTime2.Size = new System.Drawing.Size(296, 19);
            this.rdbLornenoTime2.TabIndex = 13;
            this.rdbLornenoTime2.Text = "Past month";
            // 
            // rdbLornenoTime1
            // 
            this.rdbLornenoTime1.BackColor = System.Drawing.Color.Transparent;
            this.rdbLornenoTime1.Location = new System.Drawing.Point(312, 24);
            this.rdbLornenoTime1.Name = "rdbLornenoTime1";
            this.rdbLornenoTime1.Size = new System.Drawing.Size(304, 20);
            this.rdbLornenoTime1.TabIndex = 12;
            this.rdbLornenoTime1.Text = "Within the past week";
            // 
            // rdbLornenoTime0
            // 
            this.rdbLornenoTime0.BackColor = System.Drawing.Color.Transparent;
            this.rdbLornenoTime0.Checked = true;
            this.rdbLornenoTime0.Location = new System.Drawing.Point(8, 24);
            this.rdbLornenoTime0.Name = "rdbLornenoTime0";
            this.rdbLornenoTime0.Size = new System.Drawing.Size(296, 19);
            this.rdbLornenoTime0.TabIndex = 11;
            this.rdbLornenoTime0.TabStop = true;
            this.rdbLornenoTime0.Text = "Don\'t Remember";
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Location = new System.Drawing.Point(8, 5);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(608, 16);
            this.lblTime.TabIndex = 96;
            this.lblTime.Text = "Search by File History";
            // 
            // lblNamePath
            // 
            this.lblNamePath.AutoSize = true;
            this.lblNamePath.Location = new System.Drawing.Point(117, 32);
            this.lblNamePath.Name = "lblNamePath";
            this.lblNamePath.Size = new System.Drawing.Size(0, 16);
            this.lblNamePath.TabIndex = 107;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.DarkKhaki;
            this.label3.Location = new System.Drawing.Point(21, 304);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(616, 1);
            this.label3.TabIndex = 106;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.DarkKhaki;
            this.label2.Location = new System.Drawing.Point(21, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(616, 1);
            this.label2.TabIndex = 103;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkKhaki;
            this.label1.Location = new System.Drawing.Point(21, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(616, 1);
            this.label1.TabIndex = 102;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(96, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(248, 16);
            this.lblHeader.TabIndex = 99;
            this.lblHeader.Text = "Search";
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.BackColor = System.Drawing.Color.Transparent;
            this.lblPath.Location = new System.Drawing.Point(96, 55);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(109, 16);
            this.lblPath.TabIndex = 79;
            this.lblPath.Text = "All or part of the path";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Location = new System.Drawing.Point(96, 35);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(133, 16);
            this.lblName.TabIndex = 78;
            this.lblName.Text = "All or part of the file name";
            // 
            // txtFileName
            // 
            this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFileName.Location = new System.Drawing.Point(360, 35);
            this.txtFileName.MaxLength = 256;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(280, 20);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.Text = "";
            this.txtFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFileName_KeyPress);
            // 
            // txtFilePath
            // 
            this.txtFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilePath.Location = new System.Drawing.Point(360, 55);
            this.txtFilePath.MaxLength = 256;
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(280, 20);
            this.txtFilePath.TabIndex = 1;
            this.txtFilePath.Text = "";
            this.txtFilePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtFilePath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilePath_KeyPress);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(13, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(72, 56);
            this.pictureBox1.TabIndex = 101;
            this.pictureBox1.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Active = true;
            this.btnSearch.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Elliptical;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnSearch.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnSearch.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnSearch.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnSearch.HoverColorB = System.Drawing.Color.White;
            this.btnSearch.HoverImage = null;
            this.btnSearch.InActiveImage = null;
            this.btnSearch.Location = new System.Drawing.Point(352, 312);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnSearch.NormalColorA = System.Drawing.Color.White;
            this.btnSearch.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnSearch.NormalImage = null;
            this.btnSearch.Radius = 5;
            this.btnSearch.Size = new System.Drawing.Size(136, 24);
            this.btnSearch.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.High;
            this.btnSearch.TabIndex = 88;
            this.btnSearch.Text = "Search";
            this.btnSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSearch_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Elliptical;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnCancel.HoverColorB = System.Drawing.Color.White;
            this.btnCancel.HoverImage = null;
            this.btnCancel.InActiveImage = null;
            this.btnCancel.Location = new System.Drawing.Point(496, 312);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnCancel.NormalImage = null;
            this.btnCancel.Radius = 5;
            this.btnCancel.Size = new System.Drawing.Size(136, 24);
            this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.High;
            this.btnCancel.TabIndex = 88;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // FindFiles
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(650, 524);
            this.Controls.Add(this.lvwExplorer);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.sbrResults);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindFiles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search Files";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FindFiles_Closing);
            this.Load += new System.EventHandler(this.FindFiles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spnlAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnlSubAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnlStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionStatus)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Form Level Events
		/// <summary>
		/// LoadString runs first, so the resource texts, the combo items and
		/// arrDateComboIndexMapping exist before any search. It also overwrites txtFileName, and
		/// the _path branch below then replaces that text.
		/// </summary>
		private void FindFiles_Load(object sender, EventArgs e)
		{
			LoadString();
			bool bIsOnline = false;
			bool bIsOffline = false;

			if(objApplicationMode == ApplicationMode.ONLINE_ONLY || objApplicationMode == ApplicationMode.BOTH)
			{
				bIsOnline = true;
			}
			if(objApplicationMode == ApplicationMode.OFFLINE_ONLY || objApplicationMode == ApplicationMode.BOTH)
			{
				bIsOffline = true;
			}

			// The initial search matches only the name against _path, with an empty path filter,
			// and shows the results the same way an advanced search does.
			if (_path != string.Empty)
			{
				this.txtFileName.Text = _path;
				ClearPreviousSearch();

				// Both collections are created even if the mode skips one source.
				// AddFilesInExplorer then gets an empty collection to look up in rather than null.
				ArchivalFiles PAESearchResult = new ArchivalFiles();
				LornenoFilesEx PCESearchResult = new LornenoFilesEx();
				LornenoFilesEx searchResult;

				if(bIsOnline)
					{
						searchResult = Search(string.Empty, _path);

						// The index name matches the "ClientLocation" key that AddFilesInExplorer
						// uses for its cross-lookups; each result is re-added under its
						// ClientLocation.
						PCESearchResult.AddIndexer("ClientLocation");
						if (searchResult != null)
						{
							foreach (LornenoFile info in searchResult)
							{
								PCESearchResult.Add(info.ClientLocation, info);
							}
						}
					}
				if(bIsOffline)
				{
					ArchivalFiles paeSearchResult = PAESearch(string.Empty, _path);
					PAESearchResult.AddIndexer("ClientLocation");
					if (paeSearchResult != null)
					{
						foreach (ArchivalFile info in paeSearchResult)
						{
							PAESearchResult.Add(info.ClientLocation, info);
						}
					}
				}

				AddFilesInExplorer(PCESearchResult, PAESearchResult);
			}
			this.txtFileName.BringToFront();
			this.txtFileName.SelectAll();
			this.txtFileName.Focus();

			// Creates a second manager reference (oLornenoListManager) besides the one
			// Initialization made. The Attach methods below have empty bodies.
			if(bIsOnline)
			{
				InitializeLornenoListManager();

				AttachLornenoListManagerEvents();
			}
			if(bIsOffline)
			{
				// Assigns objArchivalListManager again from the factory, after Initialization
				// already assigned it once.
				InitArchivalListManager();
				AttachArchivalListManagerEvents();
			}
		}

		/// <summary>
		/// Called when the form is closing.
		/// Disposes all resource declared in this form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FindFiles_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Tooltips are emptied, disposed and set to null. lvwExplorer_MouseMove checks for
			// null and builds a new ttpExplorer if the pointer moves again.
			this.ttpExplorer.RemoveAll();
			this.ttpExplorer.Dispose();
			this.ttpExplorer = null;

			this.ttp.RemoveAll();
			this.ttp.Dispose();
			this.ttp = null;

			// Handlers are removed while the controls still exist; the list view is disposed only
			// after that.
			DetachLornenoListManagerEvents();
			DetachArchivalListManagerEvents();

			//Remove all event handle here
			DetachEvents();

			this.lvwExplorer.SmallImageList = null;

			this.lvwExplorer.Dispose();
			this.lvwExplorer = null;

			// Disposes the whole form. The handler never reads sender or e, so CancelClick can
			// call it with nulls.
			base.Dispose();
		}

 

		/// <summary>
		/// Replaces every designer caption and header with localised resource text, then fills the
		/// combos and sets the tooltips.
		/// </summary>
		private void LoadString()
		{
			this.Text = FormStrings.FindFiles_Text;
			btnSearch.Text = FormStrings.FindFiles_btnSearch;
			btnCancel.Text = FormStrings.FindFiles_btnCancel;
			lblFrom.Text = FormStrings.FindFiles_lblFrom;
			txtFilePath.Text = FormStrings.FindFiles_txtFilePath;
			lblNamePath.Text = FormStrings.FindFiles_lblNamePath;
			colPath.Text = FormStrings.FindFiles_colPath;
			rdbSize0.Text = FormStrings.FindFiles_rdbSize0;
			colType.Text = FormStrings.FindFiles_colType;
			simpleTabPage2.Text = FormStrings.FindFiles_simpleTabPage2;
			simpleTabPage3.Text = FormStrings.FindFiles_simpleTabPage3;
			txtSize.Text = FormStrings.FindFiles_txtSize;
			colLastArbussed.Text = FormStrings.FindFiles_colLastArbussed;
			colName.Text = FormStrings.FindFiles_colName;
			lblTo.Text = FormStrings.FindFiles_lblTo;
			lblPath.Text = FormStrings.FindFiles_lblPath;
			colSize.Text = FormStrings.FindFiles_colSize;
			colModified.Text = FormStrings.FindFiles_colModified;
			rdbSize4.Text = FormStrings.FindFiles_rdbSize4;
			lblSize.Text = FormStrings.FindFiles_lblSize;
			txtFileName.Text = FormStrings.FindFiles_txtFileName;
			rdbLornenoTime4.Text = FormStrings.FindFiles_rdbLornenoTime4;
			colFileState.Text = FormStrings.FindFiles_colFileState;
			rdbLornenoTime0.Text = FormStrings.FindFiles_rdbLornenoTime0;
			rdbLornenoTime1.Text = FormStrings.FindFiles_rdbLornenoTime1;
			rdbLornenoTime2.Text = FormStrings.FindFiles_rdbLornenoTime2;
			rdbLornenoTime3.Text = FormStrings.FindFiles_rdbLornenoTime3;
			lblHeader.Text = FormStrings.FindFiles_lblHeader;
			colLastArchived.Text = FormStrings.FindFiles_colLastArchived;
			lblName.Text = FormStrings.FindFiles_lblName;
			rdbSize3.Text = FormStrings.FindFiles_rdbSize3;
			rdbSize2.Text = FormStrings.FindFiles_rdbSize2;
			rdbSize1.Text = FormStrings.FindFiles_rdbSize1;
			lblTime.Text = FormStrings.FindFiles_lblTime;

			lvwExplorer._msg =  FormStrings.MainPanel_NoItemMessage;

			// Each mode has its own combo filler, because the date choices and their index mapping
			// depend on which sources exist.
			if(objApplicationMode == ApplicationMode.BOTH)
			{
				LoadCombo();
			}
			else if(objApplicationMode == ApplicationMode.ONLINE_ONLY)
			{
				LoadComboForOnlineOnly();
			}
			else
			{
				LoadComboForOfflineOnly();
			}

			ttp.SetToolTip(this.btnSearch , Tooltips.FindFiles_btnSearch);
			ttp.SetToolTip(this.btnCancel , Tooltips.FindFiles_btnCancel);
			ttp.SetToolTip(this.lblFrom , Tooltips.FindFiles_lblFrom);
			ttp.SetToolTip(this.txtFilePath , Tooltips.FindFiles_txtFilePath);
			ttp.SetToolTip(this.lblNamePath , Tooltips.FindFiles_lblNamePath);
			ttp.SetToolTip(this.rdbSize0 , Tooltips.FindFiles_rdbSize0);
			ttp.SetToolTip(this.simpleTabPage2 , Tooltips.FindFiles_simpleTabPage2);
			ttp.SetToolTip(this.simpleTabPage3 , Tooltips.FindFiles_simpleTabPage3);
			ttp.SetToolTip(this.txtSize , Tooltips.FindFiles_txtSize);
			ttp.SetToolTip(this.lblTo , Tooltips.FindFiles_lblTo);
			ttp.SetToolTip(this.lblPath , Tooltips.FindFiles_lblPath);
			ttp.SetToolTip(this.rdbSize4 , Tooltips.FindFiles_rdbSize4);
			ttp.SetToolTip(this.lblSize , Tooltips.FindFiles_lblSize);
			ttp.SetToolTip(this.txtFileName , Tooltips.FindFiles_txtFileName);
			ttp.SetToolTip(this.rdbLornenoTime4 , Tooltips.FindFiles_rdbLornenoTime4);
			ttp.SetToolTip(this.rdbLornenoTime0 , Tooltips.FindFiles_rdbLornenoTime0);
			ttp.SetToolTip(this.rdbLornenoTime1 , Tooltips.FindFiles_rdbLornenoTime1);
			ttp.SetToolTip(this.rdbLornenoTime2 , Tooltips.FindFiles_rdbLornenoTime2);
			ttp.SetToolTip(this.rdbLornenoTime3 , Tooltips.FindFiles_rdbLornenoTime3);
			ttp.SetToolTip(this.lblHeader , Tooltips.FindFiles_lblHeader);
			ttp.SetToolTip(this.lblName , Tooltips.FindFiles_lblName);
			ttp.SetToolTip(this.rdbSize3 , Tooltips.FindFiles_rdbSize3);
			ttp.SetToolTip(this.rdbSize2 , Tooltips.FindFiles_rdbSize2);
			ttp.SetToolTip(this.rdbSize1 , Tooltips.FindFiles_rdbSize1);
			ttp.SetToolTip(this.lblTime , Tooltips.FindFiles_lblTime);
		}

		/// <summary>
		/// Both sources are present, so all five date options are listed and each visible index
		/// maps to itself.
		/// </summary>
		private void LoadCombo()
		{
			if(this.cmbSizeOption != null)
			{
				cmbSizeOption.Items.Clear();
				cmbSizeOption.Items.Add(FormStrings.FindFiles_cmbSizeOptions_Item0);
				cmbSizeOption.Items.Add(FormStrings.FindFiles_cmbSizeOptions_Item1);
				cmbSizeOption.Items.Add(FormStrings.FindFiles_cmbSizeOptions_Item2);
				cmbSizeOption.SelectedIndex = 0;
			}

			if(this.cmbDateOption != null)
			{
				cmbDateOption.Items.Clear();
				cmbDateOption.Items.Add(FormStrings.FindFiles_cmbDateOptions_Item0);
				cmbDateOption.Items.Add(FormStrings.FindFiles_cmbDateOptions_Item1);
				cmbDateOption.Items.Add(FormStrings.FindFiles_cmbDateOptions_Item2);
				cmbDateOption.Items.Add(FormStrings.FindFiles_cmbDateOptions_Item3);
				cmbDateOption.Items.Add(FormStrings.FindFiles_cmbDateOptions_Item4);
				cmbDateOption.SelectedIndex = 0;
			}
			arrDateComboIndexMapping = new int[] {0, 1, 2, 3, 4};
		}
		/// <summary>
		/// Online only leaves out the Archived date option (Item1). Visible index 1 therefore maps
		/// to 2 (Created), and so on up to 3 to 4.
		/// </summary>
		private void LoadComboForOnlineOnly()
		{
			if(this.cmbSizeOption != null)
			{
				cmbSizeOption.Items.Clear();
				cmbSizeOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbSizeOptions_Item0);
				cmbSizeOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbSizeOptions_Item1);
				cmbSizeOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbSizeOptions_Item2);
				cmbSizeOption.SelectedIndex = 0;
			}

			if(this.cmbDateOption != null)
			{
				cmbDateOption.Items.Clear();
				cmbDateOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbDateOptions_Item0);
				cmbDateOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbDateOptions_Item2);
				cmbDateOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbDateOptions_Item3);
				cmbDateOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbDateOptions_Item4);
				cmbDateOption.SelectedIndex = 0;
			}
			arrDateComboIndexMapping =new int[]{0, 2, 3, 4} ;
		}
		/// <summary>
		/// Offline only leaves out the Arbussed option (Item0), so each visible index maps one
		/// higher: visible 0 means option 1 (Archived).
		/// </summary>
		private void LoadComboForOfflineOnly()
		{
			if(this.cmbSizeOption != null)
			{
				cmbSizeOption.Items.Clear();
				cmbSizeOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbSizeOptions_Item0);
				cmbSizeOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbSizeOptions_Item1);
				cmbSizeOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbSizeOptions_Item2);
				cmbSizeOption.SelectedIndex = 0;
			}

			if(this.cmbDateOption != null)
			{
				cmbDateOption.Items.Clear();
				cmbDateOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbDateOptions_Item1);
				cmbDateOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbDateOptions_Item2);
				cmbDateOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbDateOptions_Item3);
				cmbDateOption.Items.Add(Lorneno.Client.Resources.FormStrings.FindFiles_cmbDateOptions_Item4);
				cmbDateOption.SelectedIndex = 0;
			}
			arrDateComboIndexMapping =new int[]{1, 2, 3, 4} ;

		}
		#endregion		

		#region PCE manager interface
		/// <summary>
		/// Used by Initialization; this is the manager that Search and SearchByAdvanceOptions call.
		/// </summary>
		private void InitLornenoListManager()
		{
			objLornenoListManager = LornenoListManager.CreateLornenoListManager();
		}
		#endregion

		#region PAE manager interface
		private void InitArchivalListManager()
		{
			objArchivalListManager = ArchivalListManager.CreateArchivalListManager();
		}
		#endregion

		private void InitImageList()
		{
			this.lvwExplorer.SmallImageList = icl.GetImageList();
		}

		#region PCE Interface Methods For Searching 
		/// <summary>
		/// Name-only online search: no date or size comparison, MinValue dates and zero bounds. The
		/// second argument is true here, while the advanced search passes false.
		/// </summary>
		private LornenoFilesEx Search(string FilePath, string FileName)
		{
			LornenoFilesEx objResult = null;
			objResult = objLornenoListManager.Search(FilePath, true, FileName, ComparisonType.NONE, DateType.NONE, System.DateTime.MinValue, System.DateTime.MinValue, ComparisonType.NONE, 0, 0, null, false); 
			return objResult;
		}
		#endregion

		#region PAE Interface Methods For Searching
		/// <summary>
		/// The archival counterpart of Search, with the same arguments in the PAE enum types.
		/// </summary>
		private ArchivalFiles PAESearch(string FilePath, string FileName)
		{
			ArchivalFiles objResult = null;
			objResult = objArchivalListManager.Search(FilePath, true, FileName, PAEComparisonType.NONE, PAEDateType.NONE, System.DateTime.MinValue, System.DateTime.MinValue, PAEComparisonType.NONE, 0, 0, null, false); 
			return objResult;
		}
		#endregion

		#region Window Events
		/// <summary>
		/// Size combo and text are usable only while "Specify size" is checked. Unchecking clears
		/// the text, so choosing it again starts empty.
		/// </summary>
		private void rdbSize4_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rdb =(RadioButton) sender;
			cmbSizeOption.Enabled = rdb.Checked ? true : false;
			txtSize.Enabled = rdb.Checked ? true : false;
			if(rdb.Checked )
				txtSize.Focus();
			else 
				txtSize.Clear();
		}

		/// <summary>
		/// The date combo and both pickers follow the Specify Dates radio. The pickers keep their
		/// values while they are disabled.
		/// </summary>
		private void rdbLornenoTime4_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rdb = (RadioButton)sender;
			cmbDateOption.Enabled = rdb.Checked ? true : false;
			dtFromDate.Enabled = rdb.Checked ? true : false;
			dtToDate.Enabled = rdb.Checked ? true : false;
		}
		#endregion

		#region Sorting algo
		/// <summary>
		/// e.Column is the header index that was clicked. A click on the current sort column flips
		/// its direction; any other column starts ascending.
		/// </summary>
		private void lvwExplorer_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is 
			// being sorted.
			if ( e.Column == this._lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (this._lvwColumnSorter.Order == SortOrder.Ascending)
				{
					this._lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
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
			this.lvwExplorer.Sort();

		}
		#endregion

		#region Helper functions

		/// <summary>
		/// Returns 0 to 4 for the checked size radio button. The checks run in order, and if none
		/// is checked the result is 0, the no-filter choice.
		/// </summary>
		private int GetSizeSelectedIndex()
		{
			int iIndex = 0;
			if(rdbSize0.Checked)
				return iIndex = 0;
			if(rdbSize1.Checked)
				return iIndex = 1;
			if(rdbSize2.Checked)
				return iIndex = 2;
			if(rdbSize3.Checked)
				return iIndex = 3;
			if(rdbSize4.Checked)
				return iIndex = 4;
			return iIndex;
		}

		/// <summary>
		/// Same scheme for the date radio buttons: 0 means no date filter and 4 means Specify
		/// Dates.
		/// </summary>
		private int GetDateSelectedIndex()
		{
			int iIndex = 0;
			if(rdbLornenoTime0.Checked)
				return iIndex = 0;
			if(rdbLornenoTime1.Checked)
				return iIndex = 1;
			if(rdbLornenoTime2.Checked)
				return iIndex = 2;
			if(rdbLornenoTime3.Checked)
				return iIndex = 3;
			if(rdbLornenoTime4.Checked)
				return iIndex = 4;
			return iIndex;
		}

		/// <summary>
		/// Reads the size and date choices, calls each manager that the mode and the date choice
		/// allow, and passes the merged results to AddFilesInExplorer. A validation message returns
		/// early, and the list stays empty because SearchClick already cleared it.
		/// </summary>
		private void SearchByAdvanceOptions()
		{
			bool bIsOnline = false;
			bool bIsOffline = false;

			if(objApplicationMode == ApplicationMode.ONLINE_ONLY || objApplicationMode == ApplicationMode.BOTH)
			{
				bIsOnline = true;
			}
			if(objApplicationMode == ApplicationMode.OFFLINE_ONLY || objApplicationMode == ApplicationMode.BOTH)
			{
				bIsOffline = true;
			}
			// Defaults used until a size case overrides them. lMin and lMax are sizes in KB,
			// matching the "Size (KB)" column, and a bound that a comparison does not use stays 0.
			ComparisonType enSizeComparisonType = ComparisonType.GREATERTHAN;
			PAEComparisonType enPAESizeComparisonType = PAEComparisonType.GREATERTHAN;
			long lMin	=0;
			long lMax	= 0;
						
			//Size
			int iSizeOption = GetSizeSelectedIndex();
			// The fixed size choices: 1 is LESSTHAN 100, 2 is LESSTHAN 1024, 3 is GREATERTHAN
			// 1024. Only lMax is set for LESSTHAN and only lMin for GREATERTHAN.
			switch(iSizeOption)
			{
				case 0 :
					enSizeComparisonType = ComparisonType.NONE;
					enPAESizeComparisonType  = PAEComparisonType.NONE;
					break;
				case 1 :
					enSizeComparisonType = ComparisonType.LESSTHAN;
					enPAESizeComparisonType = PAEComparisonType.LESSTHAN;
					lMax	= 100;
					break;
				case 2 :
					enSizeComparisonType = ComparisonType.LESSTHAN;
					enPAESizeComparisonType = PAEComparisonType.LESSTHAN;
					lMax	= 1024;
					break;
				case 3 :
					enSizeComparisonType = ComparisonType.GREATERTHAN;
					enPAESizeComparisonType = PAEComparisonType.GREATERTHAN;
					lMin	= 1024;
					break;
				case 4 :
					// An empty or non-digit custom size stops the search with a message. A
					// non-digit value is also erased, so the same text cannot be sent again.
					if ( txtSize.Text.Trim() == string.Empty )
					{						
						Notifier.ShowExclamationMessage(this, UserMessages.FINDFILES_ERR_SIZE_EMPTY, UserMessages.MSG_MSGBOX_CAPTION);
						return;
					}
					else if (!IsValid(txtSize.Text.Trim()))
					{
						Notifier.ShowExclamationMessage(this, UserMessages.FINDFILES_ERR_SIZE_INT, UserMessages.MSG_MSGBOX_CAPTION);
						txtSize.Text = string.Empty;
						return;
					}
					else
					{
						// Size combo: 0 is at least (GREATERTHAN lMin), 1 is at most (LESSTHAN
						// lMax), 2 is exact (EQUALS with lMin = lMax). For example, exact 250
						// sends lMin = lMax = 250. MaxLength 7 keeps the value at or below
						// 9999999, well inside Int64.
						if(cmbSizeOption.SelectedIndex == 0)
						{
							enSizeComparisonType = ComparisonType.GREATERTHAN;
							enPAESizeComparisonType = PAEComparisonType.GREATERTHAN;
							lMin = System.Convert.ToInt64(txtSize.Text.Trim());
						}
						if(cmbSizeOption.SelectedIndex == 1)
						{
							enSizeComparisonType = ComparisonType.LESSTHAN;
							enPAESizeComparisonType = PAEComparisonType.LESSTHAN;
							lMax = System.Convert.ToInt64(txtSize.Text.Trim());
						}
						if(cmbSizeOption.SelectedIndex == 2)
						{
							enSizeComparisonType = ComparisonType.EQUALS;
							enPAESizeComparisonType = PAEComparisonType.EQUALS;
							lMin = System.Convert.ToInt64(txtSize.Text.Trim());
							lMax = lMin;
						}
					}
					break;
		}


		//Date
			DateType enDateTimeType = DateType.ARBUSSED;
		PAEDateType enPAEDateTimeType = PAEDateType.ARBUSSED;
			ComparisonType enDateOptionType = ComparisonType.GREATERTHAN;
			PAEComparisonType enPAEDateOptionType = PAEComparisonType.GREATERTHAN;
		DateTime dtFrom=DateTime.MinValue , dtTill=DateTime.MinValue;

		// Reset on every search so a Created or Accessed choice from an earlier search does not
		// carry over.
		enShowDateType = DateType.MODIFIED;
		enPAEShowDateType = PAEDateType.MODIFIED;

		int iDateOption = GetDateSelectedIndex();
		switch(iDateOption)
		{
		case 0:
			enDateTimeType = DateType.NONE;
			enDateOptionType = ComparisonType.NONE;
			enPAEDateTimeType = PAEDateType.NONE;
			enPAEDateOptionType = PAEComparisonType.NONE;
			break;
		case 1://weekly
			enDateTimeType = DateType.ARBUSSED;
			enDateOptionType = ComparisonType.BETWEEN;
			enPAEDateTimeType = PAEDateType.ARBUSSED;
			enPAEDateOptionType = PAEComparisonType.BETWEEN;
			// The DayOfWeek value runs from Sunday = 0 to Saturday = 6 and is used as a day count.
			// On a Wednesday (3) the range is from 00:00 on the preceding Sunday until now.
			int iDaysToSubtract=(int)System.Enum.Parse(typeof(System.DayOfWeek) , DateTime.Now.DayOfWeek.ToString());
			
			DateTime dtTempFrom1 = System.DateTime.Now.Subtract(System.TimeSpan.FromDays(iDaysToSubtract));
			dtFrom=new DateTime(dtTempFrom1.Year , dtTempFrom1.Month , dtTempFrom1.Day , 0,0,0);
			dtTill=System.DateTime.Now;
            
			break;
		case 2://Month
			enDateTimeType = DateType.ARBUSSED;
			enDateOptionType = ComparisonType.BETWEEN;
			enPAEDateTimeType = PAEDateType.ARBUSSED;
			enPAEDateOptionType = PAEComparisonType.BETWEEN;
			DateTime dtTempFrom2  = System.DateTime.Now;
			// Past month means from midnight on the first day of the current month until now, with
			// ARBUSSED as the date type for both sources.
			dtFrom=new DateTime(dtTempFrom2.Year, dtTempFrom2.Month, 1,0,0,0);
			dtTill=dtTempFrom2;
			break;
		case 3:
			enDateTimeType = DateType.ARBUSSED;
			enDateOptionType = ComparisonType.BETWEEN;
			enPAEDateTimeType = PAEDateType.ARBUSSED;
			enPAEDateOptionType = PAEComparisonType.BETWEEN;
			DateTime dtTempFrom3 = System.DateTime.Now;
			// Past year means from 1 January of the current year at midnight until now.
			dtFrom = new DateTime(dtTempFrom3.Year, 1, 1,0,0,0);
			dtTill = dtTempFrom3;
			break;
		case(4):
			// The combo choice is first mapped to the five-option numbering. Arbussed dates exist
			// only online, so the archival date type is NONE, and Archived is the reverse.
			// Created, Modified and Accessed filter both sources and also set the date shown in
			// the Modified column.
			switch(arrDateComboIndexMapping[cmbDateOption.SelectedIndex])
			{
				case 0 :
					enDateTimeType = DateType.ARBUSSED;
					enPAEDateTimeType = PAEDateType.NONE;
					break;
				case 1 :
					enDateTimeType = DateType.NONE;
					enPAEDateTimeType = PAEDateType.ARBUSSED;
					break;
				case 2 :
					enDateTimeType = DateType.CREATED;
					enPAEDateTimeType = PAEDateType.CREATED;
					enShowDateType = DateType.CREATED;
					enPAEShowDateType = PAEDateType.CREATED;
					break;
				case 3 :
					enDateTimeType = DateType.MODIFIED;
					enPAEDateTimeType = PAEDateType.MODIFIED;
					enShowDateType = DateType.MODIFIED;
					enPAEShowDateType = PAEDateType.MODIFIED;
					break;
				case 4 :
					enDateTimeType = DateType.ACCESSED;
					enPAEDateTimeType = PAEDateType.ACCESSED;
					enShowDateType = DateType.ACCESSED;
					enPAEShowDateType = PAEDateType.ACCESSED;
					break;
			}
			enDateOptionType = ComparisonType.BETWEEN;
			enPAEDateOptionType = PAEComparisonType.BETWEEN;
			dtFrom = dtFromDate.Value;
			dtTill = dtToDate.Value;
			// A start after the end is rejected only when they are on different days. For example,
			// 10:00 to 09:00 on the same date still searches.
			if(dtFrom > dtTill)
			{
				if (dtFrom.Date != dtTill.Date)
				{
					MessageBox.Show(UserMessages.FINDFILES_ERR_INVALID_DATE , UserMessages.GLOBALS_APPLICATION_NAME , MessageBoxButtons.OK , MessageBoxIcon.Warning);
					return;
				}
			}
			break;
		}

		// Each result is re-added under its ClientLocation so that AddFilesInExplorer can find a
		// file's match in the other source.
		LornenoFilesEx lornenoFiles = new LornenoFilesEx();
		lornenoFiles.AddIndexer("ClientLocation");
		LornenoFilesEx lornenoResult = null;
		// With Specify Dates, the online manager is skipped when the choice is Archived (mapped
		// 1), because it has no such date.
		if(iDateOption == 4)
		{
			if(bIsOnline && arrDateComboIndexMapping[cmbDateOption.SelectedIndex] != 1)
				lornenoResult = objLornenoListManager.Search(txtFilePath.Text.Trim() , false, txtFileName.Text.Trim() , enDateOptionType , enDateTimeType , dtFrom , dtTill , enSizeComparisonType , lMin , lMax , null , false);
		}
		else if(bIsOnline)
			lornenoResult = objLornenoListManager.Search(txtFilePath.Text.Trim() , false, txtFileName.Text.Trim() , enDateOptionType , enDateTimeType , dtFrom , dtTill , enSizeComparisonType , lMin , lMax , null , false);

		if(lornenoResult != null)
		{
			foreach(LornenoFile info in lornenoResult)
			{
				lornenoFiles.Add(info.ClientLocation, info);
			}
		}

		ArchivalFiles archivalfiles = new ArchivalFiles();
		archivalfiles.AddIndexer("ClientLocation");
		ArchivalFiles archivalResult = null;

		// With Specify Dates, the archival manager is skipped when the choice is Arbussed (mapped
		// 0).
		if(iDateOption == 4)
		{
			if(bIsOffline && arrDateComboIndexMapping[cmbDateOption.SelectedIndex] != 0)
				archivalResult = objArchivalListManager.Search(txtFilePath.Text.Trim() , false, txtFileName.Text.Trim() , enPAEDateOptionType , enPAEDateTimeType , dtFrom , dtTill , enPAESizeComparisonType , lMin , lMax , null , false);
		}
		else if(bIsOffline)
			archivalResult = objArchivalListManager.Search(txtFilePath.Text.Trim() , false, txtFileName.Text.Trim() , enPAEDateOptionType , enPAEDateTimeType , dtFrom , dtTill , enPAESizeComparisonType , lMin , lMax , null , false);

		if(archivalResult != null)
		{
			foreach(ArchivalFile info in archivalResult)
			{
				archivalfiles.Add(info.ClientLocation, info);
			}
		}

		AddFilesInExplorer(lornenoFiles, archivalfiles);
		}
		/// <summary>
		/// Builds one row per ClientLocation. Online files with no archival match get online-only
		/// rows; each archival file gets a combined row when a match exists and an archival-only
		/// row otherwise. For example, online {a, b} and archival {b, c} give rows a, b (combined)
		/// and c, so Count is 3.
		/// </summary>
		private void AddFilesInExplorer(LornenoFilesEx PCESearchResult, ArchivalFiles PAESearchResult)
		{
			int Count = 0;

			ArchivalFile objArchivalFile;

			if( objApplicationMode == ApplicationMode.ONLINE_ONLY || objApplicationMode == ApplicationMode.BOTH)
			{
				foreach(LornenoFile objAF in PCESearchResult)
				{
					// A null result means no archival entry at this location; matched files are
					// left for the archival loop so they are not added twice.
					objArchivalFile = (ArchivalFile)PAESearchResult["ClientLocation", objAF.ClientLocation];
					if(objArchivalFile == null)
					{
						AddLornenoFileInExplorer(objAF);
						Count++;
					}
				}
			}
			if( objApplicationMode == ApplicationMode.OFFLINE_ONLY || objApplicationMode == ApplicationMode.BOTH)
			{
				foreach(ArchivalFile objArchivalFile1 in PAESearchResult)
				{
					ArchivalFileState objArchivalFileState1 = objArchivalFile1.FileState;
					LornenoFile objAF = (LornenoFile)PCESearchResult["ClientLocation", objArchivalFile1.ClientLocation];
					if(objAF == null )
					{
						AddArchivalFileInExplorer(objArchivalFile1);
					}
					else
					{
						AddFileInExplorer(objAF, objArchivalFile1);
					}
					// Counted for both archival-only and combined rows, so Count equals the number
					// of rows added.
					Count++;
				}
			}
			// Status bar panel 2 gets the label and panel 3 the row count; both panels come from
			// the designer's four-panel list.
			sbrResults.Panels[2].Text = UserMessages.FINDFILES_SEARCH_RESULT;
			sbrResults.Panels[3].Text = System.Convert.ToString(Count);
		}

		/// <summary>
		/// Tests run in priority order, and the first match wins. For example, UNARBUSSED with
		/// ARCHIVING fails the first test, fails the second because ARCHIVING is not UNARCHIVED,
		/// and gives Orange.
		/// </summary>
		private System.Drawing.Color GetColor(LornenoFileState objLornenoFileState , ArchivalFileState objArchivalFileState)
		{
			if(objLornenoFileState == LornenoFileState.ARBUSSED || objArchivalFileState == ArchivalFileState.ARCHIVED)
			{
				return Color.Green;
			}
			else if(objLornenoFileState == LornenoFileState.UNARBUSSED && objArchivalFileState == ArchivalFileState.UNARCHIVED)
			{
				return Color.Red;
			}
			else if(objLornenoFileState == LornenoFileState.ARBUSSING ||objArchivalFileState == ArchivalFileState.ARCHIVING)
			{
				return Color.Orange;
			}
			else if(objLornenoFileState == LornenoFileState.MODIFIED || objArchivalFileState == ArchivalFileState.MODIFIED)
			{
				return Color.Green;
			}
			else 
				return Color.Black;
		}

		/// <summary>
		/// Single-source colours: done and modified are Green, not done is Red, in progress is
		/// Orange, and any other state is Black.
		/// </summary>
		private System.Drawing.Color GetColor(LornenoFileState objLornenoFileState)
		{
			if(objLornenoFileState == LornenoFileState.ARBUSSED)
			{
				return Color.Green;
			}
			else if(objLornenoFileState == LornenoFileState.UNARBUSSED)
			{
				return Color.Red;
			}
			else if(objLornenoFileState == LornenoFileState.ARBUSSING)
			{
				return Color.Orange;
			}
			else if(objLornenoFileState == LornenoFileState.MODIFIED)
			{
				return Color.Green;
			}
			else 
				return Color.Black;
		}
		private System.Drawing.Color GetColor(ArchivalFileState objArchivalFileState)
		{
			if(objArchivalFileState == ArchivalFileState.ARCHIVED)
			{
				return Color.Green;
			}
			else if(objArchivalFileState == ArchivalFileState.UNARCHIVED)
			{
				return Color.Red;
			}
			else if(objArchivalFileState == ArchivalFileState.ARCHIVING)
			{
				return Color.Orange;
			}
			else if(objArchivalFileState == ArchivalFileState.MODIFIED)
			{
				return Color.Green;
			}
			else 
				return Color.Black;
		}


		/// <summary>
		/// Builds an online-only row. Tag holds the raw timestamps: slot 0 is LastArbussed, slot 1
		/// is MinValue because there is no archive date, and slot 2 is the date chosen by
		/// enShowDateType.
		/// </summary>
		private void AddLornenoFileInExplorer(LornenoFile objAF)
		{

			lock(lvwExplorer.Items)
			{
				ListViewItem objLVItem   = new ListViewItem();
                DateTime[] timeStampTags = new DateTime[3];
                timeStampTags[0]         = objAF.LastArbussed;
                timeStampTags[1]         = DateTime.MinValue;
                switch (enShowDateType)
                {
                    case DateType.ACCESSED:
                        timeStampTags[2] = objAF.Accessed;
                        break;
                    case DateType.CREATED:
                        timeStampTags[2] = objAF.Created;
                        break;
                    case DateType.MODIFIED:
                        timeStampTags[2] = objAF.Modified;
                        break;
                    default:
                        timeStampTags[2] = objAF.Modified;
                        break;
                }
                objLVItem.Tag            = timeStampTags;
                
                // GetExtension returns the dot with the extension, such as ".txt", or an empty
                // string if there is none. Trimming leaves the bare key used for the icon cache.
                string strExtn = System.IO.Path.GetExtension(objAF.ClientLocation);
                strExtn        = strExtn.TrimStart('.');
             
				// Each subitem is inserted at its mapped index in logical order; the column
				// layouts in HideUnwantedColumnHeaders depend on this order.
				objLVItem.SubItems.Insert(arrColumnMapper[NAME_EXPLORER_INDEX]		   , new ListViewItem.ListViewSubItem(objLVItem, objAF.Name));
				objLVItem.SubItems.Insert(arrColumnMapper[TYPE_EXPLORER_INDEX]		   , new ListViewItem.ListViewSubItem(objLVItem, strExtn));
				// Integer division truncates, so 1536 shows as 1, and any size under 1024 shows as
				// 0.
				objLVItem.SubItems.Insert(arrColumnMapper[SIZE_EXPLORER_INDEX]		   , new ListViewItem.ListViewSubItem(objLVItem, System.Convert.ToString(objAF.Size/1024)));

				// DateTime.MinValue marks a file that was never processed, and the cell shows the
				// matching message instead of a date.
				if(objAF.LastArbussed == DateTime.MinValue)
					objLVItem.SubItems.Insert(arrColumnMapper[LASTARBUSSED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, NEVERARBUSSED));
				else 
					objLVItem.SubItems.Insert(arrColumnMapper[LASTARBUSSED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, Lorneno.Common.I18nHelper.GetLongDateString(objAF.LastArbussed) + "  " + Lorneno.Common.I18nHelper.GetShortTimeString(objAF.LastArbussed)));
				objLVItem.SubItems.Insert(arrColumnMapper[LASTARCHIVED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, NOTAPPLICABLE));

				DateTime dtTemp = new DateTime(0);
				// Online dates are converted with ToLocalTime before display. The Modified header
				// is renamed for each row to match the date type being shown.
				switch (enShowDateType)
				{
				case DateType.CREATED:
					dtTemp = objAF.Created.ToLocalTime();
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Created;
					break;
				case DateType.MODIFIED:
					dtTemp = objAF.Modified.ToLocalTime();
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Modified;
					break;
				case DateType.ACCESSED:
					dtTemp = objAF.Accessed.ToLocalTime();
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Accessed;
					break;
				default:
					break;
				}

				objLVItem.SubItems.Insert(arrColumnMapper[MODIFIED_EXPLORER_INDEX]		   , new ListViewItem.ListViewSubItem(objLVItem, Lorneno.Common.I18nHelper.GetLongDateString(dtTemp) + "  " + Lorneno.Common.I18nHelper.GetShortTimeString(dtTemp)));
				objLVItem.SubItems.Insert(arrColumnMapper[CLIENTLOCATION_EXPLORER_INDEX], new ListViewItem.ListViewSubItem(objLVItem, objAF.ClientLocation));
				objLVItem.SubItems.Insert(arrColumnMapper[FILESTATE_EXPLORER_INDEX]		   , new ListViewItem.ListViewSubItem(objLVItem, GetFileStateString(objAF)));
				

				objLVItem.ForeColor = GetColor(objAF.FileState);
				// A cached icon is reused by extension. Otherwise the shell icon is read from the
				// file's path and cached for later rows; if none comes back, the row has no image.
				if(icl.IsIconPresent(strExtn))
				{
					objLVItem.ImageIndex = icl.Get(strExtn);
				}
				else
				{
					FileIcon FICO = new FileIcon(objLVItem.SubItems[arrColumnMapper[CLIENTLOCATION_EXPLORER_INDEX]].Text, FileIcon.SHGetFileInfoConstants.SHGFI_ICON | FileIcon.SHGetFileInfoConstants.SHGFI_SMALLICON);
	
					if(FICO.ShellIcon != null)
					{
						icl.Set( strExtn, FICO.ShellIcon );
						objLVItem.ImageIndex = icl.Get(strExtn);
					}
				}
				this.lvwExplorer.Items.Add(objLVItem);
			}
		}

		/// <summary>
		/// Reads a DateTime property by name through reflection, and returns tick 0 when the object
		/// or the name is null. A name with no matching property leaves pi null, so GetValue
		/// throws.
		/// </summary>
		private DateTime GetTime(object o, string strPropertyName)
		{
			if( o != null && strPropertyName != null)
			{
				System.Reflection.PropertyInfo pi = o.GetType().GetProperty(strPropertyName);
				return (DateTime) pi.GetValue(o, null);
			}
			return new DateTime(0);
		}

		/// <summary>
		/// Builds an archival-only row: the LastArbussed cell shows the not-applicable text, and
		/// Tag slot 0 holds MinValue.
		/// </summary>
		private void AddArchivalFileInExplorer(ArchivalFile objAF)
		{
			ListViewItem objLVItem   = new ListViewItem();

			lock(lvwExplorer.Items)
			{
                DateTime[] timeStampTags = new DateTime[3];
                timeStampTags[0]         = DateTime.MinValue;
                timeStampTags[1]         = objAF.LastArchived;
                switch (enShowDateType)
                {
                    case DateType.ACCESSED:
                        timeStampTags[2] = objAF.Accessed;
                        break;
                    case DateType.CREATED:
                        timeStampTags[2] = objAF.Created;
                        break;
                    case DateType.MODIFIED:
                        timeStampTags[2] = objAF.Modified;
                        break;
                    default:
                        timeStampTags[2] = objAF.Modified;
                        break;
                }
                objLVItem.Tag            = timeStampTags;
                string strExtn = System.IO.Path.GetExtension(objAF.ClientLocation);
                strExtn        = strExtn.TrimStart('.');

				objLVItem.SubItems.Insert(arrColumnMapper[NAME_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, objAF.Name));
				objLVItem.SubItems.Insert(arrColumnMapper[TYPE_EXPLORER_INDEX]		   , new ListViewItem.ListViewSubItem(objLVItem, strExtn));
				objLVItem.SubItems.Insert(arrColumnMapper[SIZE_EXPLORER_INDEX]		   , new ListViewItem.ListViewSubItem(objLVItem, System.Convert.ToString(objAF.FileSize/1024)));
				objLVItem.SubItems.Insert(arrColumnMapper[LASTARBUSSED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, NOTAPPLICABLE));
				if(objAF.LastArchived == DateTime.MinValue)
					objLVItem.SubItems.Insert(arrColumnMapper[LASTARCHIVED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, NEVERARCHIVED));
				else 
					objLVItem.SubItems.Insert(arrColumnMapper[LASTARCHIVED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, Lorneno.Common.I18nHelper.GetLongDateString(objAF.LastArchived) + "  " + Lorneno.Common.I18nHelper.GetShortTimeString(objAF.LastArchived)));

				DateTime dtTemp = new DateTime(0);
				// The displayed date follows enPAEShowDateType, which SearchByAdvanceOptions
				// always sets together with enShowDateType. These archival dates are shown without
				// a ToLocalTime call.
				switch (enPAEShowDateType)
				{
				case PAEDateType.CREATED:
					dtTemp = objAF.Created;
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Created;
					break;
				case PAEDateType.MODIFIED:
					dtTemp = objAF.Modified;
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Modified;
					break;
				case PAEDateType.ACCESSED:
					dtTemp = objAF.Accessed;
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Accessed;
					break;
				default:
					break;
				}

				objLVItem.SubItems.Insert(arrColumnMapper[MODIFIED_EXPLORER_INDEX]            , new ListViewItem.ListViewSubItem(objLVItem, Lorneno.Common.I18nHelper.GetLongDateString(dtTemp) + "  " + Lorneno.Common.I18nHelper.GetShortTimeString(dtTemp)));
				objLVItem.SubItems.Insert(arrColumnMapper[CLIENTLOCATION_EXPLORER_INDEX], new ListViewItem.ListViewSubItem(objLVItem, objAF.ClientLocation));
				objLVItem.SubItems.Insert(arrColumnMapper[FILESTATE_EXPLORER_INDEX]		   , new ListViewItem.ListViewSubItem(objLVItem, GetFileStateString(objAF)));

				objLVItem.ForeColor = GetColor(objAF.FileState);

				if(icl.IsIconPresent(strExtn))
				{
					objLVItem.ImageIndex = icl.Get(strExtn);
				}
				else
				{
					FileIcon FICO = new FileIcon(objLVItem.SubItems[arrColumnMapper[CLIENTLOCATION_EXPLORER_INDEX]].Text, FileIcon.SHGetFileInfoConstants.SHGFI_ICON | FileIcon.SHGetFileInfoConstants.SHGFI_SMALLICON);
	
					if(FICO.ShellIcon != null)
					{
						icl.Set( strExtn, FICO.ShellIcon );
						objLVItem.ImageIndex = icl.Get(strExtn);

					}
				}
				this.lvwExplorer.Items.Add(objLVItem);
			}
		}
		/// <summary>
		/// Builds a row for a file found by both managers. Name, type, size and the shown date come
		/// from the online file; the archive date comes from the archival one.
		/// </summary>
		private void AddFileInExplorer(LornenoFile objAF , ArchivalFile objArchivalFile)
		{
			ListViewItem objLVItem   = new ListViewItem();

			lock(lvwExplorer.Items)
			{
                DateTime[] timeStampTags = new DateTime[3];
                timeStampTags[0]         = objAF.LastArbussed;
                timeStampTags[1]         = objArchivalFile.LastArchived;
                switch (enShowDateType)
                {
                    case DateType.ACCESSED:
                        timeStampTags[2] = objAF.Accessed;
                        break;
                    case DateType.CREATED:
                        timeStampTags[2] = objAF.Created;
                        break;
                    case DateType.MODIFIED:
                        timeStampTags[2] = objAF.Modified;
                        break;
                    default:
                        timeStampTags[2] = objAF.Modified;
                        break;
                }
				objLVItem.Tag            = timeStampTags;
				
                string strExtn = System.IO.Path.GetExtension(objAF.ClientLocation);
                strExtn        = strExtn.TrimStart('.');

				objLVItem.SubItems.Insert(arrColumnMapper[NAME_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, objAF.Name));
				objLVItem.SubItems.Insert(arrColumnMapper[TYPE_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, strExtn));
				objLVItem.SubItems.Insert(arrColumnMapper[SIZE_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, System.Convert.ToString(objAF.Size/1024)));

				if(objAF.LastArbussed == DateTime.MinValue)
					objLVItem.SubItems.Insert(arrColumnMapper[LASTARBUSSED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, NEVERARBUSSED));
				else 
					objLVItem.SubItems.Insert(arrColumnMapper[LASTARBUSSED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, Lorneno.Common.I18nHelper.GetLongDateString(objAF.LastArbussed) + "  " + Lorneno.Common.I18nHelper.GetShortTimeString(objAF.LastArbussed)));

				if(objArchivalFile.LastArchived == DateTime.MinValue)
					objLVItem.SubItems.Insert(arrColumnMapper[LASTARCHIVED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, NEVERARCHIVED));
				else 
					objLVItem.SubItems.Insert(arrColumnMapper[LASTARCHIVED_EXPLORER_INDEX] , new ListViewItem.ListViewSubItem(objLVItem, Lorneno.Common.I18nHelper.GetLongDateString(objArchivalFile.LastArchived) + "  " + Lorneno.Common.I18nHelper.GetShortTimeString(objArchivalFile.LastArchived)));

				DateTime dtTemp = new DateTime(0);
				switch (enShowDateType)
				{
				case DateType.CREATED:
					dtTemp = objAF.Created.ToLocalTime();
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Created;
					break;
				case DateType.MODIFIED:
					dtTemp = objAF.Modified.ToLocalTime();
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Modified;
					break;
				case DateType.ACCESSED:
					dtTemp = objAF.Accessed.ToLocalTime();
					this.lvwExplorer.Columns[arrColumnMapper[MODIFIED_EXPLORER_INDEX]].Text = FormStrings.Accessed;
					break;
				default:
					break;
				}


				objLVItem.SubItems.Insert(arrColumnMapper[MODIFIED_EXPLORER_INDEX]            , new ListViewItem.ListViewSubItem(objLVItem, Lorneno.Common.I18nHelper.GetLongDateString(dtTemp) + "  " + Lorneno.Common.I18nHelper.GetShortTimeString(dtTemp)));
				objLVItem.SubItems.Insert(arrColumnMapper[CLIENTLOCATION_EXPLORER_INDEX], new ListViewItem.ListViewSubItem(objLVItem, objAF.ClientLocation));
				// The state cell joins both state texts with the localised comma and a space,
				// online first.
				objLVItem.SubItems.Insert(arrColumnMapper[FILESTATE_EXPLORER_INDEX], new ListViewItem.ListViewSubItem(objLVItem, GetFileStateString(objAF) + UserMessages.GLOBALS_COMMA + " " + GetFileStateString(objArchivalFile)));

				// The two-argument GetColor ranks both states together, so one finished source is
				// enough for Green.
				objLVItem.ForeColor = this.GetColor(objAF.FileState, objArchivalFile.FileState);

				if( icl.IsIconPresent(strExtn) )
				{
					objLVItem.ImageIndex = icl.Get(strExtn);
				}
				else
				{
					FileIcon FICO = new FileIcon(objLVItem.SubItems[arrColumnMapper[CLIENTLOCATION_EXPLORER_INDEX]].Text, FileIcon.SHGetFileInfoConstants.SHGFI_ICON | FileIcon.SHGetFileInfoConstants.SHGFI_SMALLICON);
	
					if(FICO.ShellIcon != null)
					{
						icl.Set( strExtn, FICO.ShellIcon );
						objLVItem.ImageIndex = icl.Get(strExtn);
					}
				}
				this.lvwExplorer.Items.Add(objLVItem);
			}
		}

			
		/// <summary>
		/// Empties the rows and the result panels before each search. A failure while setting the
		/// panels is published instead of stopping the search.
		/// </summary>
		private void ClearPreviousSearch()
		{
			this.lvwExplorer.Items.Clear();
			try
			{
				sbrResults.Panels[2].Text = string.Empty;
				sbrResults.Panels[3].Text = string.Empty	;
			}
			catch(System.Exception e)
			{
				ExceptionPublisher.Publish(e);
			}
		}

		#region
		/// <summary>
		/// True only when every character is a digit, so an empty string passes. The caller tests
		/// for empty text first.
		/// </summary>
		private bool IsValid(string sFileSize)
		{
			for( int i=0; i < sFileSize.Length; i++ )
			{
				if( !System.Char.IsDigit(sFileSize[i]) )
					return false;	
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Maps the state to its localised text; a null file or a state not listed returns an empty
		/// string.
		/// </summary>
		private string GetFileStateString(LornenoFile objAF)
		{
			if( objAF != null )
			{
				switch( objAF.FileState )
				{
					case LornenoFileState.ARBUSSED :
						return UserMessages.Globals_LornenoFileState_Arbussed;
					case LornenoFileState.ARBUSSING :
						return UserMessages.Globals_LornenoFileState_Arbussing;
					case LornenoFileState.DELETED :
						return UserMessages.Globals_LornenoFileState_Deleted;
					case LornenoFileState.ISDIRTY :
						return UserMessages.Globals_LornenoFileState_IsDirty;
					case LornenoFileState.MODIFIED :
						return UserMessages.Globals_LornenoFileState_Modified;
					case LornenoFileState.UNARBUSSED :
						return UserMessages.Globals_LornenoFileState_UnArbussed;
				}
			}
			return String.Empty;
		}
		private string GetFileStateString(ArchivalFile objAF)
		{
			if( objAF != null )
			{
				switch( objAF.FileState )
				{
					case ArchivalFileState.ARCHIVED:
						return UserMessages.Globals_ArchivalFileState_Archived;
					case ArchivalFileState.ARCHIVING:	
						return UserMessages.Globals_ArchivalFileState_Archiving;
					case ArchivalFileState.DELETED:
						return UserMessages.Globals_ArchivalFileState_Deleted;
					case ArchivalFileState.ISDIRTY:
						return UserMessages.Globals_ArchivalFileState_IsDirty;
					case ArchivalFileState.MODIFIED:	
						return UserMessages.Globals_ArchivalFileState_Modified;
					case ArchivalFileState.NONE:
						return UserMessages.Globals_ArchivalFileState_None;
					case ArchivalFileState.UNARCHIVED:
						return UserMessages.Globals_ArchivalFileState_UnArchived;
				}
			}
			return String.Empty;
		}

		/// <summary>
		/// Mirrors the native SHELLEXECUTEINFO layout. Sequential order and Unicode strings are
		/// needed so the fields line up with what ShellExecuteEx reads, including the trailing
		/// fields that OpenAs leaves at zero.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		struct ShellExecuteInfo
		{
			public int Size;
			public uint Mask;
			public IntPtr hwnd;
			public string Verb;
			public string File;
			public string Parameters;
			public string Directory;
			public uint Show;

			#region Unused fields

			public IntPtr InstApp;
			public IntPtr IDList;
			public string Class;
			public IntPtr hkeyClass;
			public uint HotKey;
			public IntPtr Icon;
			public IntPtr Monitor;
			#endregion
		}

		[DllImport("Shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecuteInfo);

		/// <summary>
		/// Finds the row and column under a point. Returns false, with row and column set to -1,
		/// when no item is there or the view has fewer than two columns. Subitem bounds come from
		/// LVM_GETSUBITEMRECT, where top carries the subitem index and left the LVIR_BOUNDS flag on
		/// input.
		/// </summary>
		private bool HitTest(ListView lvwExplorer, Point hitPoint, out int row, out int column)
		{
			bool bHitTest = false;
			row = column = -1;

			RECT bounds;
			ListViewItem item = lvwExplorer.GetItemAt(hitPoint.X, hitPoint.Y);
			if(item != null && lvwExplorer.Columns.Count >1)
			{
				if(lvwExplorer.AllowColumnReorder)
				{
					// Get the column order array and build the header rectangles.
					int[] order = new int[lvwExplorer.Columns.Count];
					// In reorder mode the header's display order is fetched first, so rectangles
					// can be matched to the columns as they appear on screen.
					if(SendMessage(lvwExplorer.Handle, LVM_GETCOLUMNORDERARRAY, lvwExplorer.Columns.Count, order) != 0)
					{
						RECT[] headerRects = new RECT[lvwExplorer.Columns.Count];
						int i;
						// Starts at 1 because for subitem 0 LVM_GETSUBITEMRECT returns the whole
						// row, not the first column; that rectangle is computed from the column
						// width below.
						for(i = 1; i < lvwExplorer.Columns.Count; i++)
						{
							headerRects[order[i]].top = i;
							headerRects[order[i]].left = LVIR_BOUNDS;
							SendMessage(lvwExplorer.Handle, LVM_GETSUBITEMRECT, item.Index, ref headerRects[order[i]]);
						}

						for(i = 0; i < order.Length; i++)
						{
							if(order[i] == 0)
								break; // We've found the leftmost column.
						}

						if(i > 0)
						{
							// The leftmost column is not really the leftmost column.
							// It's the column that was moved to the first position.
							headerRects[i].left = headerRects[i - 1].right;
							headerRects[i].right = headerRects[i].left + lvwExplorer.Columns[0].Width; 
						}
						else
						{
							// The actual leftmost column was moved from its first position.
							// Its rectangle is undefined, so we generate it.
							headerRects[0].left = headerRects[1].left - lvwExplorer.Columns[0].Width;
							headerRects[0].right = headerRects[1].left;
						}

						for(i = 0; i < headerRects.Length; i++)
						{
							if(hitPoint.X >= headerRects[i].left & hitPoint.X <= headerRects[i].right)
							{
								row = item.Index;
								column = order[i];
								bHitTest = true;
								break;
							}
						}
					}
				}
				else
				{
					// Walks columns 1 to Count - 1 from left to right. A point left of column 1's
					// left edge is in column 0. For example, with column 1 starting at X 99, X 50
					// gives column 0 and X 120 gives column 1.
					for(int i = 1; i <= lvwExplorer.Columns.Count - 1; i++)
					{
						bounds = new RECT();
						bounds.top = i;
						bounds.left = LVIR_BOUNDS;
						if(SendMessage(lvwExplorer.Handle, LVM_GETSUBITEMRECT, item.Index, ref bounds) != 0)
						{
							if(hitPoint.X < bounds.left)
							{
								row = item.Index;
								column = 0;
								bHitTest = true;
								break;
							}
							else if(hitPoint.X >= bounds.left & hitPoint.X <= bounds.right)
							{
								row = item.Index;
								column = i;
								bHitTest = true;
								break;
							}
						}
					}
				}
			}
			return bHitTest;
		}
		// Win32
		private const int LVM_GETSUBITEMRECT            = 0x1000 + 56;
		private const int LVM_GETCOLUMNORDERARRAY       = 0x1000 + 59;
		private const int LVIR_BOUNDS                   = 0;
		// Internal struct for rectangles in ListViews.
		struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		/// <summary>
		/// Shows the name and location of the row under the pointer as the list view's tooltip.
		/// Leaving all rows resets iPreviousExplorerRow, so returning to the same row sets the
		/// tooltip again.
		/// </summary>
		private void lvwExplorer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point hitPoint = new Point(e.X, e.Y);
			int row, column;

			if(HitTest(lvwExplorer, hitPoint, out row, out column))
			{
				// The tooltip text uses the headers of columns 0 and 6 and the subitems at the raw
				// logical indexes 0 and 6, without going through arrColumnMapper.
				ListViewItem item = this.lvwExplorer.Items[row];
				string strTt1 = this.lvwExplorer.Columns[0].Text.ToString() + ": ";
				string strTt3 = this.lvwExplorer.Columns[6].Text.ToString() + ": ";
				string strItemTooltip = strTt1 + item.SubItems[NAME_EXPLORER_INDEX].Text + System.Environment.NewLine + 
					strTt3 + item.SubItems[CLIENTLOCATION_EXPLORER_INDEX].Text ;

				if(row != iPreviousExplorerRow)
				{
					if(ttpExplorer!=null)
					{
						ttpExplorer.RemoveAll();
					}
					else
					{
						// ttpExplorer is null after the closing handler runs, so a new one is made
						// with a 300 ms AutomaticDelay.
						ttpExplorer = new System.Windows.Forms.ToolTip();
						ttpExplorer.AutomaticDelay=300;
					}

					ttpExplorer.SetToolTip( lvwExplorer, strItemTooltip );

					this.iPreviousExplorerRow = row;
				}
			}
			else
			{
				iPreviousExplorerRow = -1;
			}
		}

		/// <summary>
		/// Opens the file of the first selected row; does nothing when no row is selected.
		/// </summary>
		private void lvwExplorer_DoubleClick(object sender, System.EventArgs e)
		{
			ListViewItem objLVItem  = lvwExplorer.SelectedItems.Count > 0 ? lvwExplorer.SelectedItems[0] : null;
			if (null != objLVItem)
			{
				// The location cell is found through arrColumnMapper, so the right column is read
				// in every mode.
				OpenFile(objLVItem.SubItems[arrColumnMapper[CLIENTLOCATION_EXPLORER_INDEX]].Text);
			}
		}
		/// <summary>
		/// Opens the file with its associated program through the shell. If that throws, the Open
		/// With dialog is tried, and a failure there is published, not rethrown.
		/// </summary>
		private void OpenFile(string FileName)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo proc= new System.Diagnostics.ProcessStartInfo(FileName);
				proc.UseShellExecute = true;
				System.Diagnostics.Process.Start(proc);
			}
			catch(System.Exception)
			{
				try
				{
					OpenAs(FileName);
				}
				catch(System.Exception e2)
				{
					ExceptionPublisher.Publish(e2);
				}
			}
		}

        /// <summary>
        /// Calls ShellExecuteEx with the "openas" verb, which shows the Windows Open With dialog
        /// for the file. Show is 1 (SW_SHOWNORMAL).
        /// </summary>
        private static void OpenAs(string file)
		{
			ShellExecuteInfo info = new ShellExecuteInfo();
			uint SW_SHOWNORMAL = 1;

			// ShellExecuteEx needs the structure size set first; Marshal.SizeOf gives the size of
			// the marshalled layout.
			info.Size = Marshal.SizeOf(info);
			info.Verb = "openas";
			info.File = file;
			info.Show = SW_SHOWNORMAL;

			// With SetLastError = true, the parameterless Win32Exception picks up the error code
			// that the failed call left.
			if (!ShellExecuteEx(ref info))
				throw new Win32Exception();
		}

		#endregion

		#region PCE manager interface
		private void InitializeLornenoListManager()
		{
			oLornenoListManager = LornenoListManager.CreateLornenoListManager();
		}
		private void AttachLornenoListManagerEvents()
		{
		}
		private void DetachLornenoListManagerEvents()
		{
		}
		/// <summary>
		/// Called from the closing handler. Removing a new delegate built from the same method and
		/// target drops the handler that was attached earlier, because delegates compare by target
		/// and method.
		/// </summary>
		private void DetachEvents()
		{
            this.Closing -= new CancelEventHandler(FindFiles_Closing);
            this.err.Dispose();
            this.lvwExplorer.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.lvwExplorer_MouseMove);
								 			   					   
			this.txtSize.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.txtSize_KeyPress);			
			this.txtFilePath.KeyDown -= new KeyEventHandler(this.txt_KeyDown);	
			this.txtFileName.KeyDown -= new KeyEventHandler(this.txt_KeyDown);
			this.txtFileName.KeyPress -= new KeyPressEventHandler(this.txtFileName_KeyPress);
			this.lvwExplorer.ColumnClick -= new ColumnClickEventHandler(this.lvwExplorer_ColumnClick);
			this.btnCancel.MouseDown +=new MouseEventHandler(this.btnCancel_MouseDown);
			this.txtFilePath.KeyPress -= new KeyPressEventHandler(this.txtFilePath_KeyPress);
			this.btnSearch.MouseDown -= new MouseEventHandler(this.btnSearch_MouseDown);
			this.rdbSize4.CheckedChanged -= new System.EventHandler(this.rdbSize4_CheckedChanged);
			this.rdbLornenoTime4.CheckedChanged -= new System.EventHandler(this.rdbLornenoTime4_CheckedChanged);
			this.Load -= new System.EventHandler(this.FindFiles_Load);
			this.lvwExplorer.DoubleClick -= new System.EventHandler(this.lvwExplorer_DoubleClick);
		}
		private void oLornenoListManager_OnLastArbussedTimeChange(object sender, DateTime dtLastArbussed)
		{
			
		}
		private void oLornenoListManager_OnSizeChange(object sender, long TotalSize, long ArbussedSize, long UnarbussedData, long ModifiedData)
		{
			
		}
		#endregion

		/// <summary>
		/// Builds the path by appending the file name directly to ApplicationPath, with no
		/// separator added.
		/// </summary>
		private string GetResourceFilePath()
		{
			string strPath = Lorneno.Common.Constants.ApplicationPath + "resource.resources";
			return strPath;
		}

		#region  PAE manager interface
		private void AttachArchivalListManagerEvents()
		{
		}
		private void DetachArchivalListManagerEvents()
		{
		}
		private void ArchivalListManager_OnBulkUpdateArchiveFile(ArchivalFiles objOlsAFs, ArchivalFiles objNewAfs)
		{
		}
		private void ArchivalListManager_OnUpdateArchiveFile(object sender, ArchivalListEventArgs e)
		{
		}
		#endregion

		#region Numeric Validation routine for the Find File Control
		/// <summary>
		/// Codes 48 to 57 are the ASCII digits '0' to '9'.
		/// </summary>
		private bool IsNumeric(int asciiCode)
		{
			if( asciiCode > 47 && asciiCode < 58 )
				return true;
			else 
				return false;
		}

		/// <summary>
		/// Code 8 is Backspace, which must stay allowed so the user can correct the size box.
		/// </summary>
		private bool IsErase(int asciiCode)
		{
			if( asciiCode == 8 )
				return true;
			else 
				return false;
		}

		/// <summary>
		/// The nine characters Windows does not allow in file names.
		/// </summary>
		private bool IsNotAllowedChar(char keyChar)
		{
			switch(keyChar)
			{
				case '/' :
				case '\\' :
				case '<' :
				case '>' :
				case ':' :
				case '*' :
				case '?' :
				case '"' :
				case '|' :
					return true;
				default :
					return false;
			}
		}
		#endregion

		#region Key press for advance search
		/// <summary>
		/// Only digits and Backspace reach the size box when typed; IsValid checks the final text
		/// again when the search runs.
		/// </summary>
		private void txtSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( !IsNumeric(e.KeyChar) && !IsErase(e.KeyChar) )
				e.Handled = true;
		}

		/// <summary>
		/// Blocks the same characters as the file name box except '\\' and ':', which are needed to
		/// type a path such as a drive and folders.
		/// </summary>
		private void txtFilePath_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( (e.KeyChar == '/' || e.KeyChar == '<' || e.KeyChar == '>' 
				|| e.KeyChar == '*' || e.KeyChar == '?' || e.KeyChar == '"' || e.KeyChar == '|') )
				e.Handled = true;
		}

		private void txtFileName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( IsNotAllowedChar(e.KeyChar) )
				e.Handled = true;
		}
		#endregion

		/// <summary>
		/// Enter anywhere in the form runs the search and Escape closes it. Returning true keeps
		/// the key from reaching the focused control, and because keyData is compared exactly,
		/// Shift+Enter still passes through.
		/// </summary>
		protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
		{
			if( keyData == Keys.Enter )
			{
				this.SearchClick();
				return true;
			}
			if( keyData == Keys.Escape )
			{
				this.CancelClick();
				return true;
			}
			return base.ProcessCmdKey(ref msg,keyData);
		}

		/// <summary>
		/// Acts on the left-button press itself, not on a full click, and ignores other buttons.
		/// </summary>
		private void btnSearch_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseButtons mbClicked = e.Button;
			if(mbClicked == MouseButtons.Left)
			{
				this.SearchClick();
			}
		}
		/// <summary>
		/// Clearing always comes first, so a search stopped by validation leaves an empty list and
		/// empty result panels.
		/// </summary>
		private void SearchClick()
		{
			ClearPreviousSearch();
			SearchByAdvanceOptions();
		}

		private void btnCancel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseButtons mbClicked = e.Button;
			if(mbClicked == MouseButtons.Left)
			{
				this.CancelClick();
			}
		}
		/// <summary>
		/// Runs the closing handler directly, and that ends by disposing the form.
		/// </summary>
		private void CancelClick()
		{
			FindFiles_Closing(null, null);
		}

		/// <summary>
		/// Shared by the name and path boxes: Ctrl+A selects the whole text. The as cast leaves any
		/// sender that is not a TextBox alone.
		/// </summary>
		private void txt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TextBox txt = sender as TextBox ;
			if(null != txt)
			{
				if(e.Control && e.KeyCode == Keys.A)
				{
					txt.SelectAll();
				}
			}
		}

	}
}
