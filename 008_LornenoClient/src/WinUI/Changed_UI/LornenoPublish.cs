/*
 * Lets the user pick files already backed up online, edit their keywords and descriptions, and
 * publish them through PublishingServiceManager. A tree built from the configured watch locations
 * filters the upper list of PROCESSED files by folder. Checking a file there copies it into the
 * lower publish list, and unchecking in either list removes it; AreListviewsLocked stops the two
 * ItemCheck handlers from feeding each other. The lower list edits one row at a time through two
 * embedded text boxes, whose text is written back to the row's LornenoFile when the selection
 * moves or before Publish or View runs. Publish marks the checked files PUBLISHED, calls
 * BeginPublish and stays busy until PublishOperationCompleted, which on success records the
 * privacy status and updates the list manager before closing with OK.
 */
namespace Lorneno.Client.WinUI.Changed_UI {
#region Using directives
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using ConfigurationManager = Lorneno.Client.BusinessObjects.ConfigurationManager;
using Lorneno.Common;
using Lorneno.Windows.Controls;
using Microsoft.ApplicationBlocks.Updater;
using Microsoft.ApplicationBlocks.Updater.Downloaders;
using System;
using System.ComponentModel;
using System.Configuration;

using System.IO;
using System.Runtime.Remoting;
using System.Security;
using System.Windows.Forms;
using XPExplorerBar;
using System.Drawing;
using System.ServiceProcess;
using MBKAlertLib;
using System.Windows;


#endregion

#region Back_Up_Now
/// <summary>
    /// Form 3
    /// Provides the complete UI for :
    ///        Publish a File
    /// </summary>
    public class LornenoPublish : Lorneno.Windows.Forms.LonghornForm
    {
        private const int NAME_SHARED_FILE = 0;
        private const int KEYWORDS_SHARED_FILE = 1;
        private const int DESCRIPTION_SHARED_FILE = 2;

        /// <summary>
        /// Applied as MaxLength to the keyword and description editors in InitListView, so the user
        /// cannot type more than 200 and 500 characters into them.
        /// </summary>
        private const int MAX_KEYWORD_LENGTH = 200;
        private const int MAX_DESCRIPTION_LENGTH = 500;

        /// <summary>
        /// Sub-item indices of lstPublishedFiles rows (name, keywords, description), matching the
        /// column order set in InitializeComponent; the row builders and the embedded editors rely
        /// on this order.
        /// </summary>
        private const int NAME_PUBLISHED_FILE = 0;
        private const int KEYWORDS_PUBLISHED_FILE = 1;
        private const int DESCRIPTION_PUBLISHED_FILE = 2;

        #region Private Data Members

        #region Controls
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.StatusBar sbrStatus;
        private System.Windows.Forms.Panel pnlActions;
        private System.Windows.Forms.LinkLabel lnkWhyPublish;
        private System.Windows.Forms.LinkLabel lnkLornenoLibrary;
        private System.Windows.Forms.Panel pnlPublishedContent;
        private System.Windows.Forms.ColumnHeader colKeywords;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.Panel pnlExplorer;
        private System.Windows.Forms.TreeView tvwExplorer;
        private Lorneno.Windows.Controls.ListViewEx lstPublishedFiles;
        private Lorneno.Windows.Controls.ExtListView lstFiles;
        private System.Windows.Forms.ImageList imlTreeview;
        private System.Windows.Forms.ImageList imlFiles;
        private System.Windows.Forms.CheckBox chkInvalidContent;
        private System.Windows.Forms.LinkLabel lnkSecure;
        private System.Windows.Forms.ColumnHeader colPublishedName;
        private System.Windows.Forms.ColumnHeader colSize;
        private System.Windows.Forms.ColumnHeader colFileName;
        private System.Windows.Forms.ToolTip ttp;
        private Lorneno.Windows.Controls.ColorButton btnPublish;
        private Lorneno.Windows.Controls.ColorButton btnCancel;
        private Lorneno.Windows.Controls.ColorButton btnView;
        private System.Windows.Forms.LinkLabel lnkTerms;
        private System.Windows.Forms.Panel pnlSelectControls;
        private System.Windows.Forms.LinkLabel lnkSelectAll;
        private System.Windows.Forms.LinkLabel lnkClearAll;
        private System.Windows.Forms.Label lblFiles;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblFilesToPublish;
        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Files for the upper list: supplied by the caller in the second constructor, or replaced
        /// by every PROCESSED file when LoadStuff runs without arguments.
        /// </summary>
        private LornenoFilesEx _FilesToPublish;
        /// <summary>
        /// Delegate through which AddNode adds tree nodes with Control.Invoke; Load must create it
        /// before LoadTreeView runs.
        /// </summary>
        AddTreeNode _dlgAddTreeNode;
        /// <summary>
        /// Sorters created in Load; lstView_ColumnClick casts each list's ListViewItemSorter back
        /// to this type, so both lists must keep one.
        /// </summary>
        ListViewColumnSorter _lvwColumnSorter;
        ListViewColumnSorter _lvwPublishedColumnSorter;

        /// <summary>
        /// True only when the caller supplied files, which makes Load pre-fill both lists with them
        /// instead of reading every PROCESSED file.
        /// </summary>
        private bool bSelectedFiles = false;

        /// <summary>
        /// Managers created in Load by the Init methods; DisposePublishManager sets objPublishMgr
        /// to null on Cancel.
        /// </summary>
        LornenoListManager objLornenoListMgr = null;
        ConfigurationManager objConfigurationMgr = null;
        private PublishingServiceManager objPublishMgr = null;

        /// <summary>
        /// Shared icon list whose ImageList is given to both list views in Load and detached again
        /// on Closing and in Dispose.
        /// </summary>
        IconList icl = IconList.GetIconList();
        /// <summary>
        /// Editors laid over the keywords and description cells of the selected lower row; created
        /// once in InitListView and moved between rows.
        /// </summary>
        TextBox txtKeywords;
        TextBox txtDescription;
        /// <summary>
        /// Index of the lower-list row that currently holds the embedded editors, or -1 when no row
        /// does; ReleaseEditorRow keeps it in step when rows are removed.
        /// </summary>
        int previousIndex = -1;
        /// <summary>
        /// Set while code changes one list, so that ItemCheck events raised by that change return
        /// without acting.
        /// </summary>
        bool AreListviewsLocked = false;

        /// <summary>
        /// Files sent by the last Publish; UpdateLornenoFiles reads them back when that publish
        /// succeeds.
        /// </summary>
        private LornenoFile[] arrFilesToPublish;
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public LornenoPublish()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Only this constructor applies the configured button font.
            SetCOntrolFont();
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="objFilesToPublish"></param>
        public LornenoPublish(LornenoFilesEx objFilesToPublish) : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The files are only stored here; Load turns them into rows once the controls and
            // managers exist.
            _FilesToPublish = objFilesToPublish;
            bSelectedFiles = true;
        }
        #region Methods
        /// <summary>
        /// This method set the control fonts
        /// </summary>
        private void SetCOntrolFont()
        {
            // Both values come from appSettings. The size is parsed with the invariant culture, so
            // "9.75" reads as 9.75 whatever the user's decimal separator is; a missing size
            // converts to 0, which the Font constructor rejects.
            string sFontName = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            string sFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
            float fnt = (float)Convert.ToDouble(sFontSize, System.Globalization.CultureInfo.InvariantCulture);
            Font fntToBeApplied = new Font(sFontName, fnt, FontStyle.Regular);
            btnPublish.Font = fntToBeApplied;
            btnCancel.Font = fntToBeApplied;
            btnView.Font = fntToBeApplied;
            btnPublish.TextAlignment = TextAlign.Far;
            btnCancel.TextAlignment = TextAlign.Far;
            btnView.TextAlignment = TextAlign.Far;
        }
        #endregion

        /// <summary>
        /// Called when the form loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LornenoPublish_Load(object sender, System.EventArgs e)
        {
            // Order matters: strings first, then the delegate AddNode needs, then the managers
            // that LoadTreeView and LoadStuff read from, then the editors that row selection uses.
            LoadString();
            // Initialize our delegate instance            
            _dlgAddTreeNode = new AddTreeNode(AddTreeNode);       

            // Initialize the image list
            imlFiles = icl.GetImageList();
            // Both lists share one image list, so an ImageIndex from icl.Get shows the same icon
            // in either list.
            lstPublishedFiles.SmallImageList = imlFiles;
            lstFiles.SmallImageList = imlFiles;

            // Initialize the column sorter                        
            _lvwColumnSorter = new ListViewColumnSorter(0, new int[] {1});
            _lvwPublishedColumnSorter = new ListViewColumnSorter(0, new int[] { });
            lstFiles.ListViewItemSorter = _lvwColumnSorter;
            lstPublishedFiles.ListViewItemSorter = _lvwPublishedColumnSorter;

            InitLornenoListManager();
            InitConfiguartionManager();
            InitPublishManager();
            InitListView();           

            LoadTreeView();

            // The lower list is filled first because LoadStuff checks an upper row whenever
            // IsPresent finds its file in the lower list, so the supplied files appear checked in
            // both.
            if (bSelectedFiles)
            {
                LoadFinalPublishedFiles(_FilesToPublish);
                LoadStuff(_FilesToPublish, true);
            }
            else
            {
                // Without supplied files, the upper list shows every PROCESSED file from the list
                // manager and the lower list starts empty.
                _FilesToPublish = new LornenoFilesEx();
                LoadStuff();
            }
            if (Globals.IsLoggedIn)
            {
            }            
        }

        /// <summary>
        /// Replaces the designer text with localized resource strings, including the message
        /// lstFiles shows when it has no items.
        /// </summary>
        private void LoadString()
        {
            this.lnkTerms.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_lnkTermsOfUse;
            this.lnkSecure.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_lnkSecure;
            this.lnkClearAll.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_lnkClearAll;
            this.colDescription.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_colDescription;
            this.btnCancel.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_btnCancel;
            this.btnView.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_btnView;
            this.chkInvalidContent.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_chkInvalidContent;
            this.lnkSelectAll.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_lnkSelectAll;
            this.colSize.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_colSize;
            this.lnkLornenoLibrary.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_lnkLornenoLibrary;
            this.btnPublish.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_btnPublish;
            this.colFileName.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_colFileName;
            this.lnkWhyPublish.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_lnkWhyPublish;
            this.colKeywords.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_colKeywords;
            this.colPublishedName.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_colPublishedName;
            this.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_Text;
            lstFiles._msg = Lorneno.Client.Resources.UserMessages.GLOBALS_NO_FILES;
            this.lblFiles.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_lblFiles;
            this.lblFilesToPublish.Text = Lorneno.Client.Resources.FormStrings.LornenoPublish_lblFilesToPublish;
        }

        #region dispose()
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The image list belongs to the shared IconList, so the list views drop it before the
            // form's own components are disposed.
            lstPublishedFiles.SmallImageList = null;
            lstFiles.SmallImageList = null;
          
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {            
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LornenoPublish));
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.sbrStatus = new System.Windows.Forms.StatusBar();
            this.pnlActions = new System.Windows.Forms.Panel();
            this.lnkTerms = new System.Windows.Forms.LinkLabel();
            this.btnView = new Lorneno.Windows.Controls.ColorButton();
            this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
            this.btnPublish = new Lorneno.Windows.Controls.ColorButton();
            this.chkInvalidContent = new System.Windows.Forms.CheckBox();
            this.lnkLornenoLibrary = new System.Windows.Forms.LinkLabel();
            this.lnkSecure = new System.Windows.Forms.LinkLabel();
            this.lnkWhyPublish = new System.Windows.Forms.LinkLabel();
            this.pnlPublishedContent = new System.Windows.Forms.Panel();
            this.lstPublishedFiles = new Lorneno.Windows.Controls.ListViewEx();
            this.colPublishedName = new System.Windows.Forms.ColumnHeader();
            this.colKeywords = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.imlFiles = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblFilesToPublish = new System.Windows.Forms.Label();
            this.pnlExplorer = new System.Windows.Forms.Panel();
            this.lstFiles = new Lorneno.Windows.Controls.ExtListView();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.tvwExplorer = new System.Windows.Forms.TreeView();
            this.imlTreeview = new System.Windows.Forms.ImageList(this.components);
            this.pnlSelectControls = new System.Windows.Forms.Panel();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lnkClearAll = new System.Windows.Forms.LinkLabel();
            this.lblFiles = new System.Windows.Forms.Label();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.pnlStatus.SuspendLayout();
            this.pnlActions.SuspendLayout();
            this.pnlPublishedContent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlExplorer.SuspendLayout();
            this.pnlSelectControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.sbrStatus);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Location = new System.Drawing.Point(0, 571);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(554, 21);
            this.pnlStatus.TabIndex = 1;
            // 
            // sbrStatus
            // 
            this.sbrStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sbrStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbrStatus.Location = new System.Drawing.Point(0, 0);
            this.sbrStatus.Name = "sbrStatus";
            this.sbrStatus.SizingGrip = false;
            this.sbrStatus.Size = new System.Drawing.Size(554, 21);
            this.sbrStatus.TabIndex = 0;
            // 
            // pnlActions
            // 
            this.pnlActions.Controls.Add(this.lnkTerms);
            this.pnlActions.Controls.Add(this.btnView);
            this.pnlActions.Controls.Add(this.btnCancel);
            this.pnlActions.Controls.Add(this.btnPublish);
            this.pnlActions.Controls.Add(this.chkInvalidContent);
            this.pnlActions.Controls.Add(this.lnkLornenoLibrary);
            this.pnlActions.Controls.Add(this.lnkSecure);
            this.pnlActions.Controls.Add(this.lnkWhyPublish);
            this.pnlActions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActions.Location = new System.Drawing.Point(0, 483);
            this.pnlActions.Name = "pnlActions";
            this.pnlActions.Size = new System.Drawing.Size(554, 88);
            this.pnlActions.TabIndex = 2;
            // 
            // lnkTerms
            // 
            this.lnkTerms.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkTerms.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTerms.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkTerms.Location = new System.Drawing.Point(16, 14);
            this.lnkTerms.Name = "lnkTerms";
            this.lnkTerms.Size = new System.Drawing.Size(224, 20);
            this.lnkTerms.TabIndex = 36;
            this.lnkTerms.TabStop = true;
            this.lnkTerms.Text = "Terms Of Use";
            this.lnkTerms.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkTerms.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lnkTerms_MouseDown);
            // 
            // btnView
            // 
            this.btnView.Active = true;
            this.btnView.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rectangular;
            this.btnView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnView.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnView.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnView.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnView.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnView.HoverColorB = System.Drawing.Color.White;
            this.btnView.HoverImage = null;
            this.btnView.InActiveImage = null;
            this.btnView.Location = new System.Drawing.Point(16, 40);
            this.btnView.Name = "btnView";
            this.btnView.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnView.NormalColorA = System.Drawing.Color.White;
            this.btnView.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnView.NormalImage = null;
            this.btnView.Radius = 5;
            this.btnView.Size = new System.Drawing.Size(240, 27);
            this.btnView.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
            this.btnView.TabIndex = 35;
            this.btnView.Text = "View My Published Contents";
            this.btnView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnView_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rectangular;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnCancel.HoverColorB = System.Drawing.Color.White;
            this.btnCancel.HoverImage = null;
            this.btnCancel.InActiveImage = null;
            this.btnCancel.Location = new System.Drawing.Point(412, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnCancel.NormalImage = null;
            this.btnCancel.Radius = 5;
            this.btnCancel.Size = new System.Drawing.Size(136, 28);
            this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
            // 
            // btnPublish
            // 
            this.btnPublish.Active = true;
            this.btnPublish.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rectangular;
            this.btnPublish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPublish.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPublish.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPublish.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnPublish.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnPublish.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnPublish.HoverColorB = System.Drawing.Color.White;
            this.btnPublish.HoverImage = null;
            this.btnPublish.InActiveImage = null;
            this.btnPublish.Location = new System.Drawing.Point(268, 40);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnPublish.NormalColorA = System.Drawing.Color.White;
            this.btnPublish.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnPublish.NormalImage = null;
            this.btnPublish.Radius = 5;
            this.btnPublish.Size = new System.Drawing.Size(136, 28);
            this.btnPublish.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
            this.btnPublish.TabIndex = 33;
            this.btnPublish.Text = "Publish";
            this.btnPublish.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPublish_MouseDown);
            // 
            // chkInvalidContent
            // 
            this.chkInvalidContent.Checked = true;
            this.chkInvalidContent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInvalidContent.Location = new System.Drawing.Point(24, 7);
            this.chkInvalidContent.Name = "chkInvalidContent";
            this.chkInvalidContent.Size = new System.Drawing.Size(648, 35);
            this.chkInvalidContent.TabIndex = 9;
            this.chkInvalidContent.Text = "I agree that the content I am publishing does not contain pornographic material";
            this.chkInvalidContent.Visible = false;
            // 
            // lnkLornenoLibrary
            // 
            this.lnkLornenoLibrary.Location = new System.Drawing.Point(280, 28);
            this.lnkLornenoLibrary.Name = "lnkLornenoLibrary";
            this.lnkLornenoLibrary.Size = new System.Drawing.Size(256, 20);
            this.lnkLornenoLibrary.TabIndex = 8;
            this.lnkLornenoLibrary.TabStop = true;
            this.lnkLornenoLibrary.Text = "What is Lorneno Library?";
            this.lnkLornenoLibrary.Visible = false;
            // 
            // lnkSecure
            // 
            this.lnkSecure.Location = new System.Drawing.Point(24, 32);
            this.lnkSecure.Name = "lnkSecure";
            this.lnkSecure.Size = new System.Drawing.Size(256, 20);
            this.lnkSecure.TabIndex = 7;
            this.lnkSecure.TabStop = true;
            this.lnkSecure.Text = "How secure is my content on the Lorneno Library?";
            this.lnkSecure.Visible = false;
            // 
            // lnkWhyPublish
            // 
            this.lnkWhyPublish.Location = new System.Drawing.Point(24, 28);
            this.lnkWhyPublish.Name = "lnkWhyPublish";
            this.lnkWhyPublish.Size = new System.Drawing.Size(256, 20);
            this.lnkWhyPublish.TabIndex = 6;
            this.lnkWhyPublish.TabStop = true;
            this.lnkWhyPublish.Text = "Why should i publish my content on the internet?";
            this.lnkWhyPublish.Visible = false;
            // 
            // pnlPublishedContent
            // 
            this.pnlPublishedContent.Controls.Add(this.lstPublishedFiles);
            this.pnlPublishedContent.Controls.Add(this.panel1);
            this.pnlPublishedContent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPublishedContent.DockPadding.Bottom = 10;
            this.pnlPublishedContent.DockPadding.Left = 10;
            this.pnlPublishedContent.DockPadding.Right = 10;
            this.pnlPublishedContent.DockPadding.Top = 5;
            this.pnlPublishedContent.Location = new System.Drawing.Point(0, 307);
            this.pnlPublishedContent.Name = "pnlPublishedContent";
            this.pnlPublishedContent.Size = new System.Drawing.Size(554, 176);
            this.pnlPublishedContent.TabIndex = 3;
            // 
            // lstPublishedFiles
            // 
            this.lstPublishedFiles.CheckBoxes = true;
            this.lstPublishedFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.colPublishedName,
                this.colKeywords,
                this.colDescription});
            this.lstPublishedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPublishedFiles.FullRowSelect = true;
            this.lstPublishedFiles.LargeImageList = this.imlFiles;
            this.lstPublishedFiles.Location = new System.Drawing.Point(10, 33);
            this.lstPublishedFiles.MultiSelect = false;
            this.lstPublishedFiles.Name = "lstPublishedFiles";
            this.lstPublishedFiles.Size = new System.Drawing.Size(534, 133);
            this.lstPublishedFiles.TabIndex = 12;
            this.lstPublishedFiles.View = System.Windows.Forms.View.Details;
            this.lstPublishedFiles.SelectedIndexChanged += new System.EventHandler(this.lstPublishedFiles_SelectedIndexChanged);
            this.lstPublishedFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstView_ColumnClick);
            this.lstPublishedFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstPublishedFiles_ItemCheck);
            // 
            // colPublishedName
            // 
            this.colPublishedName.Text = "Name";
            this.colPublishedName.Width = 215;
            // 
            // colKeywords
            // 
            this.colKeywords.Text = "Keywords";
            this.colKeywords.Width = 150;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 150;
            // 
            // imlFiles
            // 
            this.imlFiles.ImageSize = new System.Drawing.Size(16, 16);
            this.imlFiles.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblFilesToPublish);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(534, 28);
            this.panel1.TabIndex = 13;
            // 
            // lblFilesToPublish
            // 
            this.lblFilesToPublish.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFilesToPublish.Location = new System.Drawing.Point(0, 0);
            this.lblFilesToPublish.Name = "lblFilesToPublish";
            this.lblFilesToPublish.Size = new System.Drawing.Size(400, 28);
            this.lblFilesToPublish.TabIndex = 11;
            this.lblFilesToPublish.Text = "Files to publish:";
            this.lblFilesToPublish.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlExplorer
            // 
            this.pnlExplorer.Controls.Add(this.lstFiles);
            this.pnlExplorer.Controls.Add(this.tvwExplorer);
            this.pnlExplorer.Controls.Add(this.pnlSelectControls);
            this.pnlExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExplorer.DockPadding.Bottom = 5;
            this.pnlExplorer.DockPadding.Left = 10;
            this.pnlExplorer.DockPadding.Right = 10;
            this.pnlExplorer.DockPadding.Top = 10;
            this.pnlExplorer.Location = new System.Drawing.Point(0, 0);
            this.pnlExplorer.Name = "pnlExplorer";
            this.pnlExplorer.Size = new System.Drawing.Size(554, 307);
            this.pnlExplorer.TabIndex = 7;
            // 
            // lstFiles
            // 
            this.lstFiles.CheckBoxes = true;
            this.lstFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.colFileName,
                this.colSize});
            this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFiles.ForeColor = System.Drawing.Color.Green;
            this.lstFiles.FullRowSelect = true;
            this.lstFiles.LargeImageList = this.imlFiles;
            this.lstFiles.Location = new System.Drawing.Point(210, 48);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(334, 254);
            this.lstFiles.TabIndex = 10;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            this.lstFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstView_ColumnClick);
            this.lstFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstFiles_ItemCheck);
            // 
            // colFileName
            // 
            this.colFileName.Text = "Name";
            this.colFileName.Width = 259;
            // 
            // colSize
            // 
            this.colSize.Text = "Size (KB)";
            // 
            // tvwExplorer
            // 
            this.tvwExplorer.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvwExplorer.ImageList = this.imlTreeview;
            this.tvwExplorer.Location = new System.Drawing.Point(10, 48);
            this.tvwExplorer.Name = "tvwExplorer";
            this.tvwExplorer.Size = new System.Drawing.Size(200, 254);
            this.tvwExplorer.TabIndex = 0;
            this.tvwExplorer.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvwExplorer_AfterExpand);
            this.tvwExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwExplorer_AfterSelect);
            // 
            // imlTreeview
            // 
            this.imlTreeview.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imlTreeview.ImageSize = new System.Drawing.Size(16, 16);
            this.imlTreeview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeview.ImageStream")));
            this.imlTreeview.TransparentColor = System.Drawing.Color.Empty;
            // 
            // pnlSelectControls
            // 
            this.pnlSelectControls.Controls.Add(this.lnkSelectAll);
            this.pnlSelectControls.Controls.Add(this.lnkClearAll);
            this.pnlSelectControls.Controls.Add(this.lblFiles);
          
            this.pnlSelectControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelectControls.Location = new System.Drawing.Point(10, 10);
            this.pnlSelectControls.Name = "pnlSelectControls";
            this.pnlSelectControls.Size = new System.Drawing.Size(534, 38);
            this.pnlSelectControls.TabIndex = 11;
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkSelectAll.Dock = System.Windows.Forms.DockStyle.Right;
            this.lnkSelectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkSelectAll.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkSelectAll.Location = new System.Drawing.Point(342, 0);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(96, 38);
            this.lnkSelectAll.TabIndex = 0;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "Select All";
            this.lnkSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkSelectAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkSelectAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lnkSelectAll_MouseDown);
            // 
            // lnkClearAll
            // 
            this.lnkClearAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkClearAll.Dock = System.Windows.Forms.DockStyle.Right;
            this.lnkClearAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkClearAll.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkClearAll.Location = new System.Drawing.Point(438, 0);
            this.lnkClearAll.Name = "lnkClearAll";
            this.lnkClearAll.Size = new System.Drawing.Size(96, 38);
            this.lnkClearAll.TabIndex = 1;
            this.lnkClearAll.TabStop = true;
            this.lnkClearAll.Text = "Clear All";
            this.lnkClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkClearAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkClearAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lnkClearAll_MouseDown);
            // 
            // lblFiles
            // 
            this.lblFiles.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFiles.Location = new System.Drawing.Point(0, 0);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(400, 38);
            this.lblFiles.TabIndex = 11;
            this.lblFiles.Text = "Files backed up online, ready to publish:";
            this.lblFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LornenoPublish
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(554, 592);
            this.Controls.Add(this.pnlExplorer);
            this.Controls.Add(this.pnlPublishedContent);
            this.Controls.Add(this.pnlActions);
            this.Controls.Add(this.pnlStatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LornenoPublish";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Publish Content";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LornenoPublish_Closing);
            this.Load += new System.EventHandler(this.LornenoPublish_Load);
            this.pnlStatus.ResumeLayout(false);
            this.pnlActions.ResumeLayout(false);
            this.pnlPublishedContent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlExplorer.ResumeLayout(false);
            this.pnlSelectControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region UI specific Methods
        /// <summary>
        /// Creates the list manager that supplies PROCESSED files and stores edited metadata.
        /// </summary>
        private void InitLornenoListManager()
        {
            objLornenoListMgr = LornenoListManager.CreateLornenoListManager();
        }

        /// <summary>
        /// Creates the configuration manager that supplies watch locations and membership data.
        /// </summary>
        private void InitConfiguartionManager()
        {
            objConfigurationMgr = ConfigurationManager.CreateConfiguration();
        }

        /// <summary>
        /// Builds a title from the operation text and, for a BaseApplicationException, appends the
        /// UserMessages property whose name equals the exception's ErrorCode, read through
        /// reflection.
        /// </summary>
        private void CreateErrorMessage(String sOperationError, System.Exception exCause)
        {
            string stitle;

            stitle = String.Empty;

            if (sOperationError != null && sOperationError != String.Empty)
            {
                stitle += sOperationError;
            }

            if (exCause as BaseApplicationException != null)
            {
                Lorneno.Client.Resources.UserMessages sMsgs = new Lorneno.Client.Resources.UserMessages();

                stitle += Environment.NewLine + sMsgs.GetType().GetProperty(((BaseApplicationException)exCause).ErrorCode).GetValue(sMsgs, null);
            }
        }

        /// <summary>
        /// Returns the configured locations that include subdirectories; GetShallowWatchLocations
        /// returns the others, so each configured location falls into exactly one of the two.
        /// </summary>
        private WatchLocations GetDeepWatchLocations()
        {
            ConfigWatchLocation[] objWLs =  objConfigurationMgr.GetWatchLocationsConfiguration();
            WatchLocations objLocs;

            objLocs = new WatchLocations();

            for (int i = 0; i < objWLs.Length; i++)
            {
                if (objWLs[i].IncludeSubDirectories)
                {
                    WatchLocation objWL = new WatchLocation(objWLs[i].Path);

                    objWL.IncludeSubDirectories = objWLs[i].IncludeSubDirectories;

                    objLocs.Add(objWL);
                }

            }

            return objLocs;
        }

        private WatchLocations GetShallowWatchLocations()
        {
            ConfigWatchLocation[] objWLs = objConfigurationMgr.GetWatchLocationsConfiguration();
            WatchLocations objLocs;

            objLocs = new WatchLocations();

            for (int i = 0; i < objWLs.Length; i++)
            {
                if (objWLs[i].IncludeSubDirectories == false)
                {
                    WatchLocation objWL = new WatchLocation(objWLs[i].Path);

                    objWL.IncludeSubDirectories = objWLs[i].IncludeSubDirectories;

                    objLocs.Add(objWL);
                }

            }

            return objLocs;
        }

        /// <summary>
        /// Builds the Member passed to BeginPublish from the stored membership configuration;
        /// FirstName is filled from MemberName.
        /// </summary>
        private Member GetMember()
        {
            Member objMember = new Member();
            ConfigMemberShip objMS = objConfigurationMgr.GetMemberShipConfiguration();

            objMember.MemberID = objMS.MemberID;
            objMember.LoginID = objMS.LoginID;
            objMember.FirstName = objMS.MemberName;

            objMS = null;

            return objMember;
        }

        private LornenoFile[] GetLornenoFilesToPublish()
        {
            // Only checked rows of lstPublishedFiles are published. Each file's Reserved3 is first
            // reset to an empty state when it is null, empty or fails ValidateStateString, and is
            // then marked PUBLISHED. This mutates the same LornenoFile objects held in the rows'
            // Tag.
            int iItems = lstPublishedFiles.CheckedItems.Count;
            // This local shares its name with the field; btnPublish_MouseDown stores the returned
            // array in the field.
            LornenoFile[] arrFilesToPublish = new LornenoFile[iItems];

            for (int i = 0; i < iItems; i++)
            {
                arrFilesToPublish[i] = (LornenoFile)lstPublishedFiles.CheckedItems[i].Tag;

                if ((arrFilesToPublish[i].Reserved3 == null) ||
                    (arrFilesToPublish[i].Reserved3 == String.Empty) ||
                    (!(Lorneno.Client.BusinessObjects.LornenoFileStateParser.ValidateStateString(arrFilesToPublish[i].Reserved3))))
                {
                    arrFilesToPublish[i].Reserved3 = Lorneno.Client.BusinessObjects.LornenoFileStateParser.GetEmptyState();
                }

                arrFilesToPublish[i].Reserved3 = Lorneno.Client.BusinessObjects.LornenoFileStateParser.SetState(arrFilesToPublish[i].Reserved3, FileStatus.PUBLISHED);
            }

            return arrFilesToPublish;
        }

        /// <summary>
        /// Undoes ShowMeBusy and clears the status text set when publishing started.
        /// </summary>
        private void ShowMeIdle()
        {
            btnPublish.Enabled = true;
            btnCancel.Enabled = true;
            this.sbrStatus.Text = String.Empty;
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Disables both buttons while a publish runs; Enter then no longer triggers Publish, since
        /// ProcessCmdKey checks btnPublish.Enabled, but Escape still cancels.
        /// </summary>
        private void ShowMeBusy()
        {
            btnPublish.Enabled = false;
            btnCancel.Enabled = false;
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Called in Load, so the completion handler is attached before any BeginPublish call.
        /// </summary>
        private void InitPublishManager()
        {
            objPublishMgr = new PublishingServiceManager();

            AttachPublishManagerEventHandler();

        }

        /// <summary>
        /// Called on Cancel; detaches the completion handler and drops the manager, and the
        /// handler's null check then returns right after restoring the idle state.
        /// </summary>
        private void DisposePublishManager()
        {
            if (objPublishMgr != null)
            {
                DetachPublishManagerEventHandler();
                objPublishMgr = null;
            }
        }

        private void AttachPublishManagerEventHandler()
        {
            objPublishMgr.PublishOperationCompleted += new PublishOperationCompletedDelegate(objPublishMgr_PublishOperationCompleted);
        }

        private void DetachPublishManagerEventHandler()
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in AttachPublishManagerEventHandler.
            objPublishMgr.PublishOperationCompleted -= new PublishOperationCompletedDelegate(objPublishMgr_PublishOperationCompleted);
        }

        private void objPublishMgr_PublishOperationCompleted(PublishEventArgs args)
        {
            // The buttons are restored before anything else, so even an ignored result leaves the
            // form usable.
            ShowMeIdle();

            if (objPublishMgr == null)
            {
                return;
            }

            switch (args.OperationState)
            {
                // Only success updates the stored files and closes the form; on error the form
                // stays open with its rows, so Publish can be pressed again.
                case PublishOperationState.SUCCESS:
                    UpdateLornenoFiles();                  
                  
                    Notifier.ShowInfoMessage(this, Client.Resources.UserMessages.LornenoPublish_PublishComplete,
                    Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
                    // Setting DialogResult before Close lets the code that opened this form read
                    // OK.
                    this.DialogResult = DialogResult.OK;
                    this.Close();                    
                    break;
                case PublishOperationState.ERROR:
                    Notifier.ShowInfoMessage(this, Client.Resources.UserMessages.LornenoPublish_PublishError,
                    Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
                                        
                    this.DialogResult = DialogResult.None;
                    break;
            }
        }

        /// <summary>
        /// Runs after a successful publish. It records every sent file's ID as published with the
        /// privacy status provider, then writes the same files back through the list manager so
        /// their PUBLISHED state is stored; the caught exception types are published and the method
        /// carries on.
        /// </summary>
        private void UpdateLornenoFiles()
        {
            if (arrFilesToPublish != null)
            {
                string[] arrLornenoFileIDs = new string[arrFilesToPublish.Length];

                for (int i = 0; i < arrFilesToPublish.Length; i++)
                {
                    arrLornenoFileIDs[i] = arrFilesToPublish[i].LornenoFileID;
                }

               // Update the privacy status file.
                Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider client;
                try 
                {
                    client=Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
                    client.SetStatusPublished(arrLornenoFileIDs);
                }
                catch (Lorneno.Client.BusinessObjects.FilePrivacyStatusProviderException PrivacyException)
                {
                    Lorneno.Common.ExceptionPublisher.Publish(PrivacyException);
                }
                catch (ArgumentException e)
                {
                    Lorneno.Common.ExceptionPublisher.Publish(e);
                }

                LornenoFilesEx arrAFs = new LornenoFilesEx();

                for (int i = 0; i < arrFilesToPublish.Length; i++)
                {
                    LornenoFile objAF = arrFilesToPublish[i];

                    // Null entries are left out of the collection handed to the list manager.
                    if (objAF != null)
                    {
                        arrAFs.Add(objAF);
                    }
                }

                try
                {
                    objLornenoListMgr.UpdateLornenoFiles(arrAFs);
                }
                catch (LornenoFileUpdateException exAFU)
                {
                    Lorneno.Common.ExceptionPublisher.Publish(exAFU);
                }
            }
        }

       

        /// <summary>
        /// Creates the two borderless editors once; AddEmbeddedControl and RemoveEmbeddedControl
        /// move them between rows rather than recreating them.
        /// </summary>
        private void InitListView()
        {
            #region TextBoxes that will be embedded in listview to make it editable
            txtKeywords = new TextBox();
            txtKeywords.BorderStyle = BorderStyle.None;
            txtKeywords.ForeColor = Color.Gray;
            txtKeywords.AcceptsReturn = true;
            txtKeywords.AcceptsTab = true;
            txtKeywords.MaxLength = MAX_KEYWORD_LENGTH;

            txtDescription = new TextBox();
            txtDescription.BorderStyle = BorderStyle.None;
            txtDescription.ForeColor = Color.Gray;
            txtDescription.AcceptsReturn = true;
            txtDescription.AcceptsTab = true;
            txtDescription.MaxLength = MAX_DESCRIPTION_LENGTH;
            #endregion
        }

        /// <summary>
        /// Commits the editors' text to the row that held them, then moves the editors onto the
        /// newly selected row. When the selection is cleared, nothing happens and the editors stay
        /// where they are.
        /// </summary>
        private void lstPublishedFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstPublishedFiles.SelectedItems.Count > 0)
            {
                if (previousIndex != -1)
                {
                    lstPublishedFiles.Focus();
                }
                if (previousIndex != -1 && previousIndex < lstPublishedFiles.Items.Count)
                {
                    bool bToUpdate = false;
                    // The row's Tag is the same LornenoFile that GetLornenoFilesToPublish later
                    // returns, so these edits go out with the publish.
                    LornenoFile objAF = (LornenoFile)(lstPublishedFiles.Items[previousIndex].Tag);
                    //Update the row if user has changed Kewords
                    if (lstPublishedFiles.Items[previousIndex].SubItems[KEYWORDS_PUBLISHED_FILE].Text != txtKeywords.Text)
                    {
                        lstPublishedFiles.Items[previousIndex].SubItems[KEYWORDS_PUBLISHED_FILE].Text = txtKeywords.Text;

                        objAF.Keywords = txtKeywords.Text;
                        bToUpdate = true;
                    }
                    //Updated the row if user has changed Description
                    if (lstPublishedFiles.Items[previousIndex].SubItems[DESCRIPTION_PUBLISHED_FILE].Text != txtDescription.Text)
                    {
                        lstPublishedFiles.Items[previousIndex].SubItems[DESCRIPTION_PUBLISHED_FILE].Text = txtDescription.Text;

                        objAF.Description = txtDescription.Text;
                        bToUpdate = true;
                    }

                    if (bToUpdate)
                    {
                        // Changes are stored in the list manager and then synchronized only when a
                        // field actually changed. An unchanged selection costs no store write.
                        // Failures in UpdateLornenoFile are swallowed.
                        UpdateLornenoFile(objAF);

                        //raise a synchonziation event so that LornenoAoS is aware of the metadata

                        Synchronizer Synchronizer = Synchronizer.CreateSynchronizer();
                        Synchronizer.Synchronize(objAF);
                    }
                    // The editors are detached from the old row whether or not anything changed,
                    // before being attached to the new row below.
                    lstPublishedFiles.RemoveEmbeddedControl(this.txtKeywords);
                    lstPublishedFiles.RemoveEmbeddedControl(this.txtDescription);

                }

                previousIndex = -1;
                // Example: moving from row 2 to row 0 commits row 2 above, then sets previousIndex
                // to 0 and fills the editors from row 0's keyword and description cells.
                previousIndex = lstPublishedFiles.SelectedIndices[0];
                txtKeywords.Text = lstPublishedFiles.SelectedItems[0].SubItems[KEYWORDS_PUBLISHED_FILE].Text;
                txtDescription.Text = lstPublishedFiles.SelectedItems[0].SubItems[DESCRIPTION_PUBLISHED_FILE].Text;
                lstPublishedFiles.AddEmbeddedControl(this.txtKeywords, KEYWORDS_PUBLISHED_FILE, previousIndex, DockStyle.Fill);
                lstPublishedFiles.AddEmbeddedControl(this.txtDescription, DESCRIPTION_PUBLISHED_FILE, previousIndex, DockStyle.Fill);
            }
        }

        /// <summary>
        /// Must run before a lower-list row is removed. Removing the edited row takes the editors
        /// off it; removing a row above it shifts the edited row up, so editing row 3 and removing
        /// row 1 leaves previousIndex at 2. Rows below change nothing.
        /// </summary>
        private void ReleaseEditorRow(int iIndex)
        {
            if (iIndex == previousIndex)
            {
                lstPublishedFiles.RemoveEmbeddedControl(this.txtKeywords);
                lstPublishedFiles.RemoveEmbeddedControl(this.txtDescription);
                previousIndex = -1;
            }
            else if (iIndex < previousIndex)
            {
                previousIndex--;
            }
        }

        /// <summary>
        /// Saves one file's metadata through the list manager; every exception is swallowed, so a
        /// failed save gives no message.
        /// </summary>
        private void UpdateLornenoFile(LornenoFile objAF)
        {
            try
            {
                objLornenoListMgr.UpdateLornenoFile(objAF);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Used to Load the listview with All files fetched from object store
        /// </summary>
        private void LoadStuff()
        {
            // Rebuilds the upper list from all PROCESSED files and replaces _FilesToPublish with
            // them.
            lstFiles.Items.Clear();

            _FilesToPublish = objLornenoListMgr.GetLornenoFiles(LornenoFileState.PROCESSED);

            lock (_FilesToPublish)
            {
                foreach (LornenoFile objAF in _FilesToPublish)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = objAF.Name;
                    // Shown in the Size (KB) column as Size divided by 1024, so 2048 is shown as
                    // 2.
                    item.SubItems.Add(Convert.ToString(objAF.Size / 1024));
                    item.Tag = objAF;

                    // The icon is looked up by the extension without its dot, so "report.doc"
                    // gives "doc"; an extension with no icon leaves the default ImageIndex.
                    string sType = Path.GetExtension(objAF.Name);
                    sType = sType.TrimStart('.');
                    if (icl.IsIconPresent(sType))
                    {
                        item.ImageIndex = icl.Get(sType);
                    }

                    bool IsPublished = IsAlreadyPublished(objAF);
                    // Published files are shown gray and the others green; lstFiles_ItemCheck
                    // refuses a check on a published file.
                    item.ForeColor = GetColor(IsPublished);

                    lstFiles.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Asks a newly created privacy status provider whether the file's ID is published. An
        /// ArgumentException is published and counts as not published; other exceptions reach the
        /// caller.
        /// </summary>
        public bool IsAlreadyPublished(LornenoFile objAF)
        {
            Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider myFilePrivacyStatusProvider;

            try
            {
                myFilePrivacyStatusProvider = Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();

                if (myFilePrivacyStatusProvider.IsPublished(objAF.LornenoFileID))
                {
                    // return file published status.
                    return true;
                }
                else
                {
                   // return file unpublishing status
                    return false;
                }
            }
            catch (ArgumentException e)
            {
                Lorneno.Common.ExceptionPublisher.Publish(e);
                return false;
            }
        }

        private Color GetColor(bool IsPublished)
        {
            if (!IsPublished)
            {
                return Color.Green;

            }
            else
            {
                return Color.Gray;

            }
        }

        /// <summary>
        /// Preloads the published file list with published files
        /// </summary>
        private void LoadFinalPublishedFiles(LornenoFilesEx objAFEx)
        {
            // Files already published are left out, so a supplied file that is already published
            // never reaches the lower list.
            foreach (LornenoFile objAF in objAFEx)
            {
                if (!IsAlreadyPublished(objAF))
                {
                    if (IsPresent(lstPublishedFiles, objAF) != -1)
                    {
                        return;
                    }

                    // The row starts checked; unchecking it later removes it through
                    // lstPublishedFiles_ItemCheck.
                    ListViewItem item = new ListViewItem();
                    item.Checked = true;
                    item.Tag = objAF;
                    //Add the name
                    item.SubItems.Insert(NAME_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, objAF.Name));
                    //Add keywords
                    item.SubItems.Insert(KEYWORDS_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, objAF.Keywords));
                    //Add description
                    item.SubItems.Insert(DESCRIPTION_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, objAF.Description));

                    string sType = Path.GetExtension(objAF.Name);
                    sType = sType.TrimStart('.');
                    if (icl.IsIconPresent(sType))
                    {
                        item.ImageIndex = icl.Get(sType);
                    }
                    lstPublishedFiles.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Rebuilds the upper list from the given files, one row per LornenoFileID, checking a row
        /// when its file is already in the lower list. The lock flag makes the ItemCheck handlers
        /// ignore rows added here and is cleared on both success and failure.
        /// </summary>
        private void LoadStuff(LornenoFilesEx objAFs, bool Check)
        {
            try
            {
                AreListviewsLocked = true;

                lstFiles.Items.Clear();

                lock (lstFiles)
                {
                    //cycle the lorneno file loaded and populate list view
                    foreach (LornenoFile objAF in objAFs)
                    {
                        // When an ID repeats in objAFs, only its first occurrence gets a row.
                        int iIndex = IsPresent(lstFiles, objAF);
                        if (iIndex == -1)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Tag = objAF;
                            item.Text = objAF.Name;
                            item.SubItems.Add(Convert.ToString(objAF.Size / 1024));

                            bool IsPublished = IsAlreadyPublished(objAF);
                            item.ForeColor = GetColor(IsPublished);

                            // Mirrors the lower list, so both lists agree after the tree refilters
                            // the upper one.
                            int iCheck = IsPresent(lstPublishedFiles, objAF);
                            if (iCheck == -1)
                            {
                                item.Checked = false;
                            }
                            else
                            {
                                item.Checked = true;
                            }
                            string sType = Path.GetExtension(objAF.Name);
                            sType = sType.TrimStart('.');
                            if (icl.IsIconPresent(sType))
                            {
                                item.ImageIndex = icl.Get(sType);
                            }
                            lstFiles.Items.Add(item);
                        }
                    }
                }

                AreListviewsLocked = false;
            }
            catch (Exception e)
            {
                Lorneno.Common.ExceptionPublisher.Publish(e);
                AreListviewsLocked = false;
            }
        }

        private int IsPresent(ListView lvw, LornenoFile objAF)
        {
            int iIndex;
            foreach (ListViewItem objTmp in lvw.Items)
            {
                if (((LornenoFile)objTmp.Tag).LornenoFileID == objAF.LornenoFileID)
                {
                    iIndex = lvw.Items.IndexOf(objTmp);
                    return iIndex;
                }
            }
            // Matching uses LornenoFileID only. Returns -1 when the file is absent. Every item's
            // Tag must be a LornenoFile or the cast throws.
            return -1;
        }

        /// <summary>
        /// Adds tree nodes for a path given relative to the parent of its watch location, such as
        /// strFileName Docs\Work with WatchLocation C:\Data\Docs. A root node comes first unless an
        /// existing root's Tag is a prefix of CompletePath, then one node per further segment under
        /// its parent. An exception is published and ends the remaining segments.
        /// </summary>
        private void AddFile(string strFileName, string CompletePath, string WatchLocation)
        {

            try
            {
                // Both arrays start with the same segments; only strFilePathArr is rewritten
                // below, and strFileNameArr keeps the single names used as node text.
                string[] strFilePathArr = strFileName.Split(Path.DirectorySeparatorChar);
                string[] strFileNameArr = strFileName.Split(Path.DirectorySeparatorChar);
                string[] strCompletePath = CompletePath.Split(Path.DirectorySeparatorChar);

                // Turns each entry into the path up to that segment, so Docs, Work and a become
                // Docs, Docs\Work and Docs\Work\a.
                for (int i = strFilePathArr.Length - 1; i > 0; i--)
                {
                    strFilePathArr[i] = string.Join(Path.DirectorySeparatorChar.ToString(), strFilePathArr, 0, i + 1);
                }

                for (int i = strCompletePath.Length - 1; i > 0; i--)
                {
                    strCompletePath[i] = string.Join(Path.DirectorySeparatorChar.ToString(), strCompletePath, 0, i + 1);
                }

                bool bFound = false;
                foreach (TreeNode tn in tvwExplorer.Nodes)
                {
                    // A trailing separator makes the prefix match whole folder names: a root
                    // tagged C:\Data\Docs\ matches C:\Data\Docs\ but not C:\Data\Docsx\.
                    string sPath = CompletePath;
                    if (!CompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        sPath = CompletePath + Path.DirectorySeparatorChar;
                    }
                    if (sPath.StartsWith(tn.Tag.ToString()))
                    {
                        bFound = true;
                        break;
                    }

                }

                // No root covers this path yet, so the first segment becomes a root tagged with
                // CompletePath.
                if (!bFound)
                {
                    AddNode(null, strFilePathArr[0], CompletePath);
                }

                for (int i = 1; i < strFilePathArr.Length; i++)
                {
                    // Each segment's full path is the watch location's parent joined with the
                    // cumulative name: C:\Data plus Docs\Work gives C:\Data\Docs\Work\, which
                    // becomes the node's Tag.
                    string strDir = new DirectoryInfo(WatchLocation).Parent.FullName;
                    string sCurPath = System.IO.Path.Combine(strDir, strFilePathArr[i]);
                    if (!sCurPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        sCurPath = sCurPath + Path.DirectorySeparatorChar;
                    }

                    AddNode(strFilePathArr[i - 1].ToString(), strFileNameArr[i].ToString(), sCurPath);
                }
            }
            catch (Exception e)
            {
                Lorneno.Common.ExceptionPublisher.Publish(e);
            }
        }

        /// <summary>
        /// Adds one tree node through _dlgAddTreeNode. With no parent it adds a root, whose Tag
        /// gets a trailing separator unless it names an existing file; otherwise SetParentReference
        /// first stores the parent in refParentNode, and the node, whose Tag always ends in a
        /// separator, goes under it.
        /// </summary>
        private void AddNode(string strParent, string Name, string CompletePath)
        {
            try
            {
                if (strParent == null)
                {
                    bool bFound2 = false;

                    foreach (TreeNode tn in tvwExplorer.Nodes)
                    {
                        if (tn.FullPath == strParent)
                        {
                            bFound2 = true;
                        }
                    }
                    if (!bFound2)
                    {
                        TreeNode tn2 = new TreeNode(Name);
                        if (!CompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !File.Exists(CompletePath))
                        {
                            CompletePath = CompletePath + Path.DirectorySeparatorChar;
                        }
                        tn2.Tag = CompletePath;

                        AddTreeNode dlgAddTreeNode2 = _dlgAddTreeNode;
                        object[] args2 = { tvwExplorer.Nodes, tn2, CompletePath };
                        // Control.Invoke runs AddTreeNode on the thread that owns the form and
                        // waits for it to finish.
                        Invoke(dlgAddTreeNode2, args2);
                    }
                    return;
                }

                // Find the parent node..
                SetParentReference(strParent, CompletePath, tvwExplorer.Nodes);

                // The node is skipped when refParentNode already has a child whose FullPath is the
                // parent path plus this name.
                bool bFound = false;

                foreach (TreeNode tn in refParentNode.Nodes)
                {
                    if (tn.FullPath == strParent + tvwExplorer.PathSeparator.ToString() + Name)
                    {
                        bFound = true;

                    }
                }
                if (!bFound)
                {
                    TreeNode tn1 = new TreeNode(Name);
                    if (!CompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        CompletePath = CompletePath + Path.DirectorySeparatorChar;
                    }
                    tn1.Tag = CompletePath;

                    AddTreeNode dlgAddTreeNode = _dlgAddTreeNode;

                    object[] args = { refParentNode.Nodes, tn1, CompletePath };
                    Invoke(dlgAddTreeNode, args);
                }
            }
            catch (Exception e)
            {
                Lorneno.Common.ExceptionPublisher.Publish(e);
            }
        }

        /// <summary>
        /// Result of SetParentReference, read by AddNode right after the search; being static, it
        /// is shared by every instance of this form.
        /// </summary>
        private static TreeNode refParentNode = null;
        /// <summary>
        /// Searches depth-first for the node whose Tag plus the last folder name of CompletePath
        /// equals CompletePath. Example: a node tagged C:\Data\Docs\ with CompletePath
        /// C:\Data\Docs\Work gives C:\Data\Docs\Work\ on both sides, so that node becomes
        /// refParentNode.
        /// </summary>
        private void SetParentReference(string strParent, string CompletePath, TreeNodeCollection tnc)
        {
            try
            {
                foreach (TreeNode tn in tnc)
                {
                    string sCompletePath = CompletePath;

                    if (!CompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        sCompletePath = CompletePath + Path.DirectorySeparatorChar;
                    }

                    string sTNTag = tn.Tag.ToString() +
                                    new DirectoryInfo(sCompletePath).Name + Path.DirectorySeparatorChar;

                    // Case is ignored here, unlike the exact path comparisons in
                    // tvwExplorer_AfterSelect.
                    if (sCompletePath.ToLower() == sTNTag.ToLower())
                    {
                        refParentNode = tn;
                        return;
                    }
                    else
                    {
                        if (tn.Nodes.Count > 0)
                        {
                            SetParentReference(strParent, CompletePath, tn.Nodes);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Lorneno.Common.ExceptionPublisher.Publish(e);
                Console.WriteLine("SetParentReference: " + e.Message);
            }
        }

        /// <summary>
        /// Runs through the delegate under a lock on the tree view. It returns without adding when
        /// a node in the collection has a Tag equal to the new node's text, or when a root's text
        /// has a colon after its first character, as a drive name such as C: does.
        /// </summary>
        private void AddTreeNode(TreeNodeCollection tnc, TreeNode tn, string CompletePath)
        {
            lock (tvwExplorer)
            {
                foreach (TreeNode node in tnc)
                {
                    if (node.Tag.ToString() == tn.Text.ToString())
                    {
                        return;
                    }
                }

                if (tn.Parent == null && tn.Text.IndexOf(":") > 0)
                {
                    return;
                }

                // Image 2 for a node whose Tag is an existing file, image 0 otherwise; only the
                // file case also sets the selected image.
                if (File.Exists(tn.Tag.ToString()))
                {
                    tn.ImageIndex = 2;
                    tn.SelectedImageIndex = 2;
                }
                else
                {
                    tn.ImageIndex = 0;
                }

                tnc.Add(tn);

                // Add a Dummy Node..
                TreeNode tnNew = new TreeNode("#DUMMYNODE#");
                // The placeholder child gives the node an expand button before its folders are
                // read; tvwExplorer_AfterExpand clears it and adds the real children.
                tnNew.Tag = "#DUMMYNODE#";

                tn.Nodes.Add(tnNew);

                //if it is the root node expand it.
                if (tn.Parent == null)
                {
                    // Expanding a new root raises AfterExpand at once, so its first level of
                    // subfolders loads while the tree is built.
                    tn.Expand();
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from configuration. Shallow locations may be files or folders and get
        /// a single node; deep locations must be folders and are filled further by AfterExpand.
        /// </summary>
        private void LoadTreeView()
        {
            tvwExplorer.Nodes.Clear();

            WatchLocations objWLsDeep = GetDeepWatchLocations();
            WatchLocations objWLsShallow = GetShallowWatchLocations();

            lock (objWLsShallow)
            {
                foreach (WatchLocation objLoc in objWLsShallow)
                {
                    if (File.Exists(objLoc.Path))
                    {
                        string strFileName = (string)objLoc;
                        // Replacing the whole path with its last segment leaves only that name, so
                        // C:\Data\report.doc is passed as report.doc.
                        strFileName = strFileName.Replace((string)objLoc, new DirectoryInfo((string)objLoc).Name);

                        AddFile(strFileName, (string)objLoc, (string)objLoc);
                    }
                    if (Directory.Exists((string)objLoc))
                    {
                        string strFileName = (string)objLoc;
                        strFileName = strFileName.Replace((string)objLoc, new DirectoryInfo((string)objLoc).Name);

                        AddFile(strFileName, (string)objLoc, (string)objLoc);
                    }
                }
            }

            lock (objWLsDeep)
            {
                foreach (WatchLocation objLoc in objWLsDeep)
                {
                    if (Directory.Exists((string)objLoc))
                    {
                        string strFileName = (string)objLoc;
                        strFileName = strFileName.Replace((string)objLoc, new DirectoryInfo((string)objLoc).Name);

                        AddFile(strFileName, (string)objLoc, (string)objLoc);
                    }
                }
            }
        }

        /// <summary>
        /// Refills the upper list with the PROCESSED files inside the selected folder, or with the
        /// one file a file node stands for. The list is cleared first, so a node with no matches
        /// leaves it empty.
        /// </summary>
        private void tvwExplorer_AfterSelect(object sender, TreeViewEventArgs e)
        {

            lstFiles.Items.Clear();

            string sCompletePath;

            sCompletePath = e.Node.Tag.ToString();

            // Folder paths get a trailing separator so they can equal the parent paths built
            // below.
            if (!File.Exists(sCompletePath))
            {
                if (!sCompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sCompletePath += Path.DirectorySeparatorChar;
                }
            }


            bool bMatch = false;
            LornenoFilesEx lsAFs = new LornenoFilesEx();

            foreach (LornenoFile objAF in objLornenoListMgr.GetLornenoFiles(LornenoFileState.PROCESSED))
            {
                // Example: node C:\Data\Docs\ matches a file at C:\Data\Docs\a.txt, whose parent
                // C:\Data\Docs plus a separator is equal; files in deeper subfolders do not match,
                // and case must agree.
                string sParent = System.IO.Directory.GetParent(objAF.ClientLocation).FullName;

                if (!sParent.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sParent = sParent + Path.DirectorySeparatorChar;
                }


                if (sParent == sCompletePath)
                {
                    bMatch = true;
                    lsAFs.Add(objAF);
                }
                else if (objAF.ClientLocation == sCompletePath)
                {
                    bMatch = true;
                    lsAFs.Add(objAF);
                }
            }

            if (bMatch)
            {
                lstFiles.BringToFront();
                LornenoFilesEx objAFs = new LornenoFilesEx();
                // go through Lorneno Files. and find ones that matched
               

                foreach (LornenoFile objAF in lsAFs)
                {
                   objAFs.Add(objAF);
                }

                if (objAFs.Count > 0)
                {
                    // Going through LoadStuff keeps rows checked for files already in the lower
                    // list.
                    LoadStuff(objAFs, false);
                }
            }
        }

        /// <summary>
        /// Loads a node's children on demand: it removes the existing children and, when the node's
        /// Tag is a folder, adds each subfolder that lies under a deep watch location, through
        /// AddFile with a path relative to that location's parent.
        /// </summary>
        private void tvwExplorer_AfterExpand(object sender, TreeViewEventArgs e)
        {
            e.Node.Nodes.Clear();

            bool bAddNode = true;

            foreach (TreeNode tnTMP in e.Node.Nodes)
            {
                if (tnTMP.Text == "#DUMMYNODE#" && tnTMP.Tag.ToString() == "#DUMMYNODE#")
                {
                    tnTMP.Remove();
                }
            }

            if (!Directory.Exists(e.Node.Tag.ToString()))
            {
                return;
            }

            if (bAddNode)
            {
                DirectoryInfo objDir = new DirectoryInfo(e.Node.Tag.ToString());
                DirectoryInfo[] objDirs = objDir.GetDirectories();

                foreach (DirectoryInfo objTMP in objDirs)
                {
                    foreach (WatchLocation objLoc in GetDeepWatchLocations())
                    {
                        if (objTMP.FullName.StartsWith((string)objLoc))
                        {
                            string strFileName = objTMP.FullName;
                            string strPath = (string)objLoc;

                            if (strPath.EndsWith(Path.DirectorySeparatorChar.ToString()) || strPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                            {
                                strPath = strPath.Substring(0, strPath.Length - 1);
                            }

                            // Example: location C:\Data\Docs\ is trimmed to C:\Data\Docs, and
                            // subfolder C:\Data\Docs\Work becomes Docs\Work, the same form of name
                            // AddFile builds from the tree root.
                            strFileName = strFileName.Replace(strPath, new DirectoryInfo((string)objLoc).Name);
                            AddFile(strFileName, objTMP.FullName, strPath);
                        }
                    }
                }
            }

            // Children whose folder has no subfolders are expanded, which runs this handler for
            // each of them in turn.
            foreach (TreeNode objTN in e.Node.Nodes)
            {
                DirectoryInfo objDI = new DirectoryInfo(objTN.Tag.ToString());

                if (objDI.GetDirectories().Length == 0)
                {
                    objTN.Expand();
                }
            }

        }

        /// <summary>
        /// Mirrors a check change in the upper list into the lower list. Checking adds a checked
        /// row unless the file is published or already listed, in which case NewValue is set back
        /// to Unchecked; unchecking releases the editors and removes the file's row. The flag stops
        /// lstPublishedFiles_ItemCheck from acting on these changes.
        /// </summary>
        private void lstFiles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!AreListviewsLocked)
            {
                AreListviewsLocked = true;
                LornenoFile objAF = (LornenoFile)lstFiles.Items[e.Index].Tag;
                if (e.NewValue == CheckState.Checked)
                {
                    //Check if it is already published, then the user cannot select it
                    if (IsAlreadyPublished(objAF) || IsPresent(lstPublishedFiles, objAF) != -1)
                    {
                        AreListviewsLocked = false;
                        // The flag is cleared here because this early return skips the reset at
                        // the end.
                        e.NewValue = CheckState.Unchecked;
                        return;
                    }
                    ListViewItem item = new ListViewItem();
                    item.Checked = true;
                    item.Tag = objAF;
                    //Add the name
                    item.SubItems.Insert(NAME_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, objAF.Name));
                    //Add keywords
                    item.SubItems.Insert(KEYWORDS_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, objAF.Keywords));
                    //Add description
                    item.SubItems.Insert(DESCRIPTION_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, objAF.Description));

                    string sType = Path.GetExtension(objAF.Name);
                    sType = sType.TrimStart('.');
                    if (icl.IsIconPresent(sType))
                    {
                        item.ImageIndex = icl.Get(sType);
                    }
                    lstPublishedFiles.Items.Add(item);
                }
                else
                {
                    //find the position of file in published files and delete it
                    int sRecord = IsPresent(lstPublishedFiles, objAF);
                    if (sRecord != -1 && sRecord < lstPublishedFiles.Items.Count)
                    {
                        ReleaseEditorRow(sRecord);
                        lstPublishedFiles.Items[sRecord].Remove();
                    }
                }
                AreListviewsLocked = false;
            }
        }

        /// <summary>
        /// Only unchecking acts: the matching upper row is unchecked while the flag is set, so
        /// lstFiles_ItemCheck does not try to remove the row again, then the editors are released
        /// and the row deleted.
        /// </summary>
        private void lstPublishedFiles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!AreListviewsLocked)
            {
                if (e.NewValue == CheckState.Unchecked)
                {
                    AreListviewsLocked = true;
                    LornenoFile objAF = (LornenoFile)lstPublishedFiles.Items[e.Index].Tag;

                    int sRecord = IsPresent(lstFiles, objAF);
                    if (sRecord != -1 && sRecord < lstFiles.Items.Count)
                    {
                        lstFiles.Items[sRecord].Checked = false;

                    }
                    ReleaseEditorRow(e.Index);
                    lstPublishedFiles.Items[e.Index].Remove();
                    AreListviewsLocked = false;
                }
            }
        }

   
        /// <summary>
        /// Validate input for verification before publish
        /// </summary>
        /// <returns></returns>
        private bool ValidateInput()
        {
            // Publishing needs at least one row in the lower list and chkInvalidContent checked;
            // each failure shows its own warning and returns false.
            bool bFiles = false;

            if (lstPublishedFiles.Items.Count > 0)
            {
                bFiles = true;
            }
            else
            {
                Notifier.ShowWarningMessage(this, Client.Resources.UserMessages.LornenoPublish_NoFileSelected,
                 Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);

                return false;
            }

            if (chkInvalidContent.Checked)
            {
                if (bFiles)
                {
                    return true;
                }
            }
           
            Notifier.ShowWarningMessage(this, Client.Resources.UserMessages.LornenoPublish_InvalidContentLorneno,
               Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
            
            return false;
        }

        #endregion

        #region Event Handling
        /// <summary>
        /// Called when Listview column header is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Get the new sorting column.
            System.Windows.Forms.ListView lst;

            // Shared by both lists, each with its own sorter from Load. Example: with column 0
            // ascending, clicking column 1 sorts by it ascending, and clicking column 1 again
            // makes it descending.
            lst = (System.Windows.Forms.ListView)sender;
            ListViewColumnSorter cs = ((ListViewColumnSorter)lst.ListViewItemSorter);

            if (e.Column == cs.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (cs.Order == SortOrder.Ascending)
                {
                    cs.Order = SortOrder.Descending;
                }
                else
                {
                    cs.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the sort column to the new column.
                cs.SortColumn = e.Column;
                cs.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            lst.Sort();
        }

        /// <summary>
        /// Enter acts as a left click on Publish while the button is enabled and is still passed to
        /// the base class; Escape cancels and is consumed by returning true.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {            
            if (keyData == (Keys.Enter) && btnPublish.Enabled)
            {
                btnPublish_MouseDown(this, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            else if (keyData == (Keys.Escape))
            {
                CancelClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Setting Checked raises lstFiles_ItemCheck for each row, so Select All adds every
        /// unpublished file to the lower list while published rows stay unchecked.
        /// </summary>
        private void lnkSelectAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (((MouseButtons)e.Button) == MouseButtons.Left)
            {
                for (int i = 0; i < lstFiles.Items.Count; i++)
                {
                    if (!lstFiles.Items[i].Checked)
                    {
                        lstFiles.Items[i].Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Each uncheck removes the matching lower row through lstFiles_ItemCheck; lower rows for
        /// files not shown in the upper list remain.
        /// </summary>
        private void lnkClearAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (((MouseButtons)e.Button) == MouseButtons.Left)
            {
                for (int i = 0; i < lstFiles.Items.Count; i++)
                {
                    if (lstFiles.Items[i].Checked)
                    {
                        lstFiles.Items[i].Checked = false;
                    }
                }
            }
        }

        private void lnkTerms_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (((MouseButtons)e.Button) == MouseButtons.Left)
            {
                EULA eula = new EULA();
                eula.ShowDialog(this);
            }
        }

        private void btnPublish_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (((MouseButtons)e.Button) == MouseButtons.Left)
            {
                // Calling the selection handler with previousIndex set to the selected row writes
                // any pending editor text into that row's file before the files are gathered;
                // previousIndex is then restored.
                if (lstPublishedFiles.SelectedItems.Count > 0)
                {
                    int iSelectedIndex = lstPublishedFiles.SelectedIndices[0];
                    if (iSelectedIndex != -1)
                    {
                        int iPreviousIndex = previousIndex;
                        previousIndex = iSelectedIndex;
                        this.lstPublishedFiles_SelectedIndexChanged(lstPublishedFiles, EventArgs.Empty);
                        previousIndex = iPreviousIndex;
                    }
                }
                // Both a login and a connection are required; otherwise an error is shown and
                // nothing is sent.
                if (Globals.IsLoggedIn == false ||
                    Globals.IsConnected == false)
                {
                    Notifier.ShowErrorMessage(this, string.Format(Client.Resources.UserMessages.WARN_NOT_LOGGEDIN, Client.Resources.UserMessages.APPLICATIONNAME),
                       Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);

                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (this.ValidateInput())
                {
                    Member objMember = this.GetMember();

                    // Kept in the field so the completion handler updates exactly the files that
                    // were sent.
                    arrFilesToPublish = this.GetLornenoFilesToPublish();

                    objPublishMgr.BeginPublish(objMember, arrFilesToPublish);

                    sbrStatus.Text = Client.Resources.UserMessages.LornenoPublish_Publishing;

                    // The form stays busy until PublishOperationCompleted calls ShowMeIdle.
                    this.ShowMeBusy();
                }
            }
        }

        private void btnCancel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (((MouseButtons)e.Button) == MouseButtons.Left)
            {
                CancelClick();
            }
        }

        /// <summary>
        /// Shared by the Cancel button and Escape; the manager is detached first, so a later
        /// completion no longer reaches this form's handler.
        /// </summary>
        private void CancelClick()
        {
            this.DisposePublishManager();

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Commits pending edits the same way Publish does, then shows PublishedContent modally;
        /// DialogResult is set to None so this form stays open.
        /// </summary>
        private void btnView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (((MouseButtons)e.Button) == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.None;
                if (lstPublishedFiles.SelectedItems.Count > 0)
                {
                    int iSelectedIndex = lstPublishedFiles.SelectedIndices[0];
                    if (iSelectedIndex != -1)
                    {
                        int iPreviousIndex = previousIndex;
                        previousIndex = iSelectedIndex;
                        this.lstPublishedFiles_SelectedIndexChanged(lstPublishedFiles, EventArgs.Empty);
                        previousIndex = iPreviousIndex;
                    }
                }

                PublishedContent objpublishForm = new PublishedContent();
                objpublishForm.ShowDialog();
                objpublishForm = null;
            }
        }
        #endregion

        /// <summary>
        /// Detaches the shared image list on closing, as Dispose does.
        /// </summary>
        private void LornenoPublish_Closing(object sender, CancelEventArgs e)
        {
            lstFiles.SmallImageList = null;
            lstPublishedFiles.SmallImageList = null;
        }
    }
#endregion       
}
