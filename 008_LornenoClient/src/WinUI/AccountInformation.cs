/*
 * Shows an account summary dialog for one of two modes: backup data (the PCE tab) or archive data
 * (the PAE tab). A constructor picks the mode, removes the other tab page, sets the shouldLoad
 * flags, loads localized strings and subscribes to one change event. On Load, the flags decide
 * which loaders run. Those loaders read totals from the list managers, membership configuration,
 * the archival job manager and the scheduler, then fill the labels, progress bars and pie chart.
 * Change events re-run the same loaders. Every close path calls DetachEvents so the subscriptions
 * are dropped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.Runtime.Remoting;


using Lorneno.Windows;
using Lorneno.Windows.Forms;
using Lorneno.Windows.Controls;
using Lorneno.Windows.Controls.PieChart;

using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;

using Lorneno.Client.Resources;
using Lorneno.Utility.Compression;

using Microsoft.ApplicationBlocks.Updater;
using Microsoft.Win32;
using System.Diagnostics;

namespace Lorneno.Client.WinUI
{
    public class AccountInformation : LonghornForm
    {
        #region Fields

        /// <summary>
        /// The designer adds both pages, backup first and archive second. Each constructor removes
        /// one of them, so at run time it always holds a single page.
        /// </summary>
        private Lorneno.Windows.Controls.SimpleTabControl tabAccountInformation;
        private Lorneno.Windows.Controls.SimpleTabPage tpgLornenoInformation;
        private Lorneno.Windows.Controls.SimpleTabPage tpgArchiveInformation;
        private XPExplorerBar.Expando expLornenoAccountInfo;
        private System.Windows.Forms.Panel pnlAccountInfo;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblValidUpto;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblSpaceLeft;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblSpaceOccupied;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private XPExplorerBar.Expando expLornenoStatus;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblOverAllProgress;
        private System.Windows.Forms.Label label35;
        private GotXtraCC.XtraProgressBar pgStatus;
        private System.Windows.Forms.Label lblAction;
        private Lorneno.Windows.Controls.TrimLabel lblActionDetails;
        private System.Windows.Forms.Label lblNextLornenoTime;
        private System.Windows.Forms.Label lblNextLorneno;
        private System.Windows.Forms.Label lblLastLornenoTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private Lorneno.Windows.Controls.SimpleTabPage simpleTabPage1;
        private Lorneno.Windows.Controls.SimpleTabPage simpleTabPage2;
        private System.Windows.Forms.ToolTip ttp;
        private Lorneno.Windows.Controls.ColorButton btnClose;
        private System.Windows.Forms.Label lblLorneno_Index;
        private GotXtraCC.XtraProgressBar pgbLornenoIndex;
        private System.Windows.Forms.Label lblArbusssedData;
        private System.Windows.Forms.Label lblUnarbussedData;
        private System.Windows.Forms.Label lblLornenoWatchedData;
        private System.Windows.Forms.Label lblLorneno_UnArbussedData;
        private System.Windows.Forms.Label lblLorneno_ArbussedData;
        private System.Windows.Forms.Label lblLorneno_WatchedData;
        private System.Windows.Forms.Label lblLornenoIndex;
        private System.Windows.Forms.Label lblValidityDate;
        private System.Windows.Forms.Label lblLorneno_ValidUntil;
        private System.Windows.Forms.Label lblUsedSpace;
        private System.Windows.Forms.Label lblUnusedSpace;
        private System.Windows.Forms.Label lblTotalSpace;
        private System.Windows.Forms.Label lblLorneno_UnusedSpace;
        private System.Windows.Forms.Label lblLorneno_UsedSpace;
        private System.Windows.Forms.Label lblLorneno_TotalSpace;
        private System.Windows.Forms.Label lblLorneno_StorageIndex;
        private Lorneno.Windows.Controls.PieChart.PieChartControl pieStorage;
        private System.Windows.Forms.Label lblServiceStatus;
        private System.Windows.Forms.Panel pnlArchiveIndex;
        private System.Windows.Forms.Label lblArchive_WatchedData;
        private System.Windows.Forms.Label lblArchivedData;
        private System.Windows.Forms.Label lblUnarchivedData;
        private System.Windows.Forms.Label lblArchiveWatchedData;
        private GotXtraCC.XtraProgressBar pgbArchiveIndex;
        private System.Windows.Forms.Label lblArchive_Index;
        private System.Windows.Forms.Label lblArchive_UnArchivedData;
        private System.Windows.Forms.Label lblArchive_ArchivedData;
        private System.Windows.Forms.Label lblArchiveIndex;
        private System.Windows.Forms.Panel pnlArchiveStatus;
        private System.Windows.Forms.Label lblArchive_NextScheduledFullArchive;
        private System.Windows.Forms.Label lblArchive_LastIncrementalArchive;
        private System.Windows.Forms.Label lblArchive_LastFullArchive;
        private System.Windows.Forms.Label lblNextIncArchive;
        private System.Windows.Forms.Label lblArchive_NextScheduleIncrementalArchive;
        private System.Windows.Forms.Label lblLastIncrementalArchive;
        private System.Windows.Forms.Label lblNextScheduledArchive;
        private System.Windows.Forms.Label lblLastFullArchive;
        private System.Windows.Forms.Label lblArchiveStatus;
        private System.Windows.Forms.Panel pnlServiceStatus;
        private System.Windows.Forms.Panel pnlLornenoIndex;
        private System.Windows.Forms.Label lblArchive_TotalFiles;
        private System.Windows.Forms.Label lblArchiveTotalFiles;
        private System.Windows.Forms.Label lblPCEFiles;
        private System.Windows.Forms.Label lblDisplayPCEFiles;
        private System.Windows.Forms.Panel pnlBuyMoreSpace;
        private System.Windows.Forms.LinkLabel btnBuyMoreSpace;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblPowered;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Exactly one of these two flags is true after either constructor runs. LoadAccountInfo
        /// and AccountInformation_Load read them to decide which loaders run.
        /// </summary>
        private bool shouldLoadPCESettings;
        private bool shouldLoadPAESettings;
        /// <summary>
        /// This is assigned only when the backup tab is kept. It stays null for archive-only
        /// instances, and DetachEvents checks for that.
        /// </summary>
        private LornenoListManager objLornenoListMgr;
        private ApplicationMode _ApplicationMode = 0;
        private int _selectedTab = 0;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the dialog for a given ApplicationMode. PCE keeps the backup page; every other
        /// mode value keeps the archive page. InitializeComponent must run first, because
        /// SetControlFont, LoadStrings and the tab removal all work on the controls it creates. The
        /// event subscription made here is what lets the open dialog refresh itself when the
        /// underlying totals change.
        /// </summary>
        public AccountInformation(ApplicationMode objApplicationMode)
        {
            InitializeComponent();
            SetControlFont();

            _ApplicationMode = objApplicationMode;
            if (objApplicationMode == ApplicationMode.PCE)
            {
                // The page is selected before the other one is removed, so the control never has a
                // removed page as its selection. The final assignment after the if/else settles
                // the real selection.
                tabAccountInformation.SelectedIndex = 0;
                tabAccountInformation.Tabs.RemoveAt(1);
                shouldLoadPCESettings = true;
                shouldLoadPAESettings = false;
                LoadStrings(false, true);

                // PCE mode listens on a per-instance list manager. That subscription is removed in
                // DetachEvents through the objLornenoListMgr field, so the field must keep
                // pointing at the same instance.
                objLornenoListMgr = LornenoListManager.CreateLornenoListManager();
                objLornenoListMgr.OnSizeChange += new OnSizeChangeHandler(objLornenoListMgr_OnSizeChange);
            }
            else
            {
                tabAccountInformation.SelectedIndex = 1;
                tabAccountInformation.Tabs.RemoveAt(0);
                shouldLoadPCESettings = false;
                shouldLoadPAESettings = true;
                LoadStrings(true, false);

                // This subscribes through the ArchivalListManager type rather than an instance.
                // The event source therefore holds a reference to this form until DetachEvents
                // removes the handler.
                ArchivalListManager.OnDataChange += new
                                                      Lorneno.Client.PersonalArchivalEngine.Base.OnDataChangeHandler(
                                                      ArchivalListManager_OnSizeChange);
            }

            // After RemoveAt, the page that stays sits at index 0 in both branches, so this
            // selects it.
            tabAccountInformation.SelectedIndex = 0;
        }

        /// <summary>
        /// This overload takes a tab index instead of a mode. It records the mode as PCEPAE. A
        /// SelectedTab of 0 keeps the backup page; any other value, negatives included, keeps the
        /// archive page. Apart from calling LoadStrings before setting the flags, the steps match
        /// the other constructor.
        /// </summary>
        public AccountInformation(int SelectedTab)
        {
            InitializeComponent();
            SetControlFont();
            _ApplicationMode =  ApplicationMode.PCEPAE;
            _selectedTab = SelectedTab;


            if (SelectedTab == 0)
            {
                tabAccountInformation.SelectedIndex = 0;
                tabAccountInformation.Tabs.RemoveAt(1);
                LoadStrings(false, true);
                shouldLoadPCESettings = true;
                shouldLoadPAESettings = false;
                objLornenoListMgr = LornenoListManager.CreateLornenoListManager();
                objLornenoListMgr.OnSizeChange += new OnSizeChangeHandler(objLornenoListMgr_OnSizeChange);
            }
            else
            {
                tabAccountInformation.SelectedIndex = 1;
                tabAccountInformation.Tabs.RemoveAt(0);
                LoadStrings(true, false);
                shouldLoadPCESettings = false;
                shouldLoadPAESettings = true;

                ArchivalListManager.OnDataChange += new
                                                      Lorneno.Client.PersonalArchivalEngine.Base.OnDataChangeHandler(
                                                      ArchivalListManager_OnSizeChange);

            }
            tabAccountInformation.SelectedIndex = 0;
        }

        /// <summary>
        /// Font names and sizes come from app settings and are parsed with the invariant culture. A
        /// missing size key gives 0, and creating a Font with size 0 throws, so the form cannot be
        /// built without these keys.
        /// </summary>
        private void SetControlFont()
        {
            string strFontName = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            string strHeadingFontSize = ConfigurationSettings.AppSettings["HeadingFontSize"];
            string strFontSize = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
            float fHeadingFontSize = (float)Convert.ToDouble(strHeadingFontSize, System.Globalization.CultureInfo.InvariantCulture);
            float fFontSize = (float)Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture);

            Font HeadingFont = new Font(strFontName, fHeadingFontSize, FontStyle.Bold);
            Font NormalFont = new Font(strFontName, fFontSize, FontStyle.Regular);

            this.tabAccountInformation.SelectedTabFont = HeadingFont;

            this.btnClose.TextAlignment = TextAlign.Center;
            this.btnClose.Font = NormalFont;
            this.btnBuyMoreSpace.Font = NormalFont;
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// LoadAccountInfo runs before LoadSpaceMeter. As a result, the pie Texts assigned in
        /// LoadSpaceMeter replace those set by LoadServiceMeter and are the ones shown when the
        /// chart first appears. The font copy comes last, after all label text is in place.
        /// </summary>
        private void AccountInformation_Load(object sender, EventArgs e)
        {
            LoadAccountInfo();

            if (shouldLoadPCESettings)
            {
                LoadSpaceMeter();
            }

            LoadCustomControlFontInfo();
        }

        /// <summary>
        /// Copies the form's own Font, which InitializeComponent sets, onto the tab strip and both
        /// progress bars. The heading font chosen in SetControlFont goes to SelectedTabFont and is
        /// not touched here.
        /// </summary>
        private void LoadCustomControlFontInfo()
        {
            this.tabAccountInformation.Font = this.Font;
            this.pgbLornenoIndex.TextFont = this.Font;
            this.pgbArchiveIndex.TextFont = this.Font;
        }

        /// <summary>
        /// Removing a delegate that was never added, or was already removed, does nothing in C#.
        /// This can therefore be called from several close paths and for either mode. It does run
        /// twice when the Close button is used, because Close then raises Closing.
        /// </summary>
        private void DetachEvents()
        {

            ArchivalListManager.OnDataChange -= new
                                                    Lorneno.Client.PersonalArchivalEngine.Base.OnDataChangeHandler(
                                                    ArchivalListManager_OnSizeChange);
            // objLornenoListMgr is only set in the PCE branch, so it is null for archive-only
            // instances.
            if (objLornenoListMgr != null)
                objLornenoListMgr.OnSizeChange -= new OnSizeChangeHandler(objLornenoListMgr_OnSizeChange);
        }

        /// <summary>
        /// The window title and the Close button text are always set. Each flag then fills only its
        /// own page's headings and tooltips, so the removed page's controls keep their designer
        /// text. The progress bar TextEnd gets a leading space so the word sits apart from the
        /// percentage the bar draws.
        /// </summary>
        private void LoadStrings(bool shouldshowPAEStrings, bool shouldShowPCEStrings)
        {
            this.Text = FormStrings.AccountSummary_Text;

            this.btnClose.Text = FormStrings.AccountSummary_Close;


            if (shouldShowPCEStrings)
            {
                // HeaderString
                this.tpgLornenoInformation.Text = FormStrings.AccountSummary_tpgLornenoInformation;

                // Lorneno Index

                pgbLornenoIndex.TextEnd = " " + FormStrings.Arbussed;
                this.lblLornenoIndex.Text = FormStrings.AccountSummary_Lorneno_IndexGroupHeader;
                this.lblLorneno_Index.Text = FormStrings.AccountSummary_Lorneno_Index;
                this.lblLorneno_WatchedData.Text = FormStrings.AccountSummary_Lorneno_WatchedData;
                this.lblLorneno_ArbussedData.Text = FormStrings.AccountSummary_Lorneno_ArbussedData;
                this.lblLorneno_UnArbussedData.Text = FormStrings.AccountSummary_Lorneno_UnArbussedData;


                this.lblServiceStatus.Text = FormStrings.AccountSummary_Lorneno_ServiceStatusHeader;
                this.lblLorneno_StorageIndex.Text = FormStrings.AccountSummary_Lorneno_StorageIndex;
                this.lblLorneno_TotalSpace.Text = FormStrings.AccountSummary_Lorneno_TotalSpace;
                this.lblLorneno_UsedSpace.Text = FormStrings.AccountSummary_Lorneno_UsedSpace;
                this.lblLorneno_UnusedSpace.Text = FormStrings.AccountSummary_Lorneno_UnusedSpace;
                this.lblLorneno_ValidUntil.Text = FormStrings.AccountSummary_Lorneno_ValidUntil;
                this.lblDisplayPCEFiles.Text = FormStrings.AccountInformation_lblDisplayPCEFiles;
                 this.btnBuyMoreSpace.Text = FormStrings.AccountInformation_btnBuymoreSpace;

                //Tooltips
                this.ttp.SetToolTip(this.lblLornenoIndex, Tooltips.AccountSummary_Lorneno_IndexGroupHeader);
                this.ttp.SetToolTip(this.lblLorneno_Index, Tooltips.AccountSummary_Lorneno_Index);
                this.ttp.SetToolTip(this.lblDisplayPCEFiles,Tooltips.AccountSummary_lblDisplayPCEFiles);
                this.ttp.SetToolTip(this.lblLorneno_WatchedData, Tooltips.AccountSummary_Lorneno_WatchedData);
                this.ttp.SetToolTip(this.lblLorneno_ArbussedData, Tooltips.AccountSummary_Lorneno_ArbussedData);
                this.ttp.SetToolTip(this.lblLorneno_UnArbussedData, Tooltips.AccountSummary_Lorneno_UnArbussedData);
  
                this.ttp.SetToolTip(this.lblLorneno_StorageIndex, Tooltips.AccountSummary_Lorneno_StorageIndex);
                this.ttp.SetToolTip(this.lblLorneno_TotalSpace, Tooltips.AccountSummary_Lorneno_TotalSpace);
                this.ttp.SetToolTip(this.lblLorneno_UsedSpace, Tooltips.AccountSummary_Lorneno_UsedSpace);
                this.ttp.SetToolTip(this.lblLorneno_UnusedSpace, Tooltips.AccountSummary_Lorneno_UnusedSpace);
                this.ttp.SetToolTip(this.lblLorneno_ValidUntil, Tooltips.AccountSummary_Lorneno_ValidUntil);
    
            }

            if (shouldshowPAEStrings)
            {
                this.tpgArchiveInformation.Text = FormStrings.AccountSummary_tpgArchiveInformation;
                //Archive Index

                pgbArchiveIndex.TextEnd = " " + FormStrings.Archived;
                this.lblArchiveIndex.Text = FormStrings.AccountSummary_Archive_IndexGroupHeader;
                this.lblArchive_Index.Text = FormStrings.AccountSummary_Archive_Index;
                this.lblArchive_WatchedData.Text = FormStrings.AccountSummary_Archive_WatchedData;
                this.lblArchive_ArchivedData.Text = FormStrings.AccountSummary_Archive_ArchivedData;
                this.lblArchive_UnArchivedData.Text = FormStrings.AccountSummary_Archive_UnArchivedData;

                //Archive Status
                this.lblArchiveStatus.Text = FormStrings.AccountSummary_Archive_StatusHeader;
                this.lblArchive_TotalFiles.Text = FormStrings.AccountSummary_Archival_TotalFiles;
                this.lblArchive_LastFullArchive.Text = FormStrings.AccountSummary_Archive_LastFullArchive;
                this.lblArchive_LastIncrementalArchive.Text = FormStrings.AccountSummary_Archive_LastIncrementalArchive;
                this.lblArchive_NextScheduledFullArchive.Text = FormStrings.AccountSummary_Archive_NextScheduledFullArchive;
                this.lblArchive_NextScheduleIncrementalArchive.Text = FormStrings.AccountSummary_Archive_NextScheduledIncrementalArchive;
                // lblPowered is set only in this branch, so in backup-only use it keeps the empty
                // text it has from the designer.
                this.lblPowered.Text = FormStrings.AccountSummary_lblPowered;
  
                //Tooltips
                this.ttp.SetToolTip(this.lblArchiveIndex, Tooltips.AccountSummary_ArchiveIndex);
                this.ttp.SetToolTip(this.lblArchive_Index, Tooltips.AccountSummary_Archive_Index);
                this.ttp.SetToolTip(this.lblArchive_WatchedData, Tooltips.AccountSummary_Archive_WatchedData);
                this.ttp.SetToolTip(this.lblArchive_ArchivedData, Tooltips.AccountSummary_Archive_ArchivedData);
                this.ttp.SetToolTip(this.lblArchive_UnArchivedData, Tooltips.AccountSummary_Archive_UnArchivedData);
                this.ttp.SetToolTip(this.lblArchive_TotalFiles, Tooltips.AccountSummary_lblArchive_TotalFiles);
                this.ttp.SetToolTip(this.lblPowered, Tooltips.AccountSummary_lblPowered);
  
            }
            
        }
        /// <summary>
        /// Slices are matched by array position. Index 0 is unused space (red) and index 1 is used
        /// space (green). This matches the Values order {left, used} set in LoadServiceMeter, so
        /// any reordering must change all four arrays together. Alpha 100 out of 255 makes both
        /// colors partly transparent.
        /// </summary>
        private void LoadSpaceMeter()
        {
            pieStorage.Colors = new Color[]{ Color.FromArgb(100, Color.Red),
                                             Color.FromArgb(100, Color.Green)};
            pieStorage.Texts = new string[]{FormStrings.AccountSummary_Lorneno_UnusedSpace, FormStrings.AccountSummary_Lorneno_UsedSpace};
            pieStorage.ToolTips = new string[]{ Tooltips.AccountSummary_Lorneno_UnusedSpace, Tooltips.AccountSummary_Lorneno_UsedSpace };

            pieStorage.FitChart = false;
            pieStorage.BottomMargin = 10.0F;
            pieStorage.TopMargin = 10.0F;
            pieStorage.LeftMargin = 10.0F;
            pieStorage.RightMargin = 10.0F;
            pieStorage.SliceRelativeHeight = .2F;
            pieStorage.InitialAngle = 70.0F;
            pieStorage.EdgeLineWidth = 1.0F;
            pieStorage.EdgeColorType = EdgeColorType.FantasySliceColor;

        }

        #endregion Methods

        #region Controls Handling
        /// <summary>
        /// Creates and lays out every control and wires the event handlers: tab change, the
        /// buy-more-space MouseDown, the Close button, form Closing and form Load. The literal
        /// texts here are only defaults; LoadStrings replaces them on the page that is kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AccountInformation));
            this.tabAccountInformation = new Lorneno.Windows.Controls.SimpleTabControl();
            this.tpgLornenoInformation = new Lorneno.Windows.Controls.SimpleTabPage();
            this.lblServiceStatus = new System.Windows.Forms.Label();
            this.pnlServiceStatus = new System.Windows.Forms.Panel();
            this.pnlBuyMoreSpace = new System.Windows.Forms.Panel();
            this.btnBuyMoreSpace = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblValidityDate = new System.Windows.Forms.Label();
            this.lblLorneno_ValidUntil = new System.Windows.Forms.Label();
            this.lblUsedSpace = new System.Windows.Forms.Label();
            this.lblUnusedSpace = new System.Windows.Forms.Label();
            this.lblTotalSpace = new System.Windows.Forms.Label();
            this.lblLorneno_UnusedSpace = new System.Windows.Forms.Label();
            this.lblLorneno_UsedSpace = new System.Windows.Forms.Label();
            this.lblLorneno_TotalSpace = new System.Windows.Forms.Label();
            this.lblLorneno_StorageIndex = new System.Windows.Forms.Label();
            this.pieStorage = new Lorneno.Windows.Controls.PieChart.PieChartControl();
            this.lblLornenoIndex = new System.Windows.Forms.Label();
            this.pnlLornenoIndex = new System.Windows.Forms.Panel();
            this.lblPCEFiles = new System.Windows.Forms.Label();
            this.lblDisplayPCEFiles = new System.Windows.Forms.Label();
            this.lblLorneno_Index = new System.Windows.Forms.Label();
            this.pgbLornenoIndex = new GotXtraCC.XtraProgressBar();
            this.lblArbusssedData = new System.Windows.Forms.Label();
            this.lblUnarbussedData = new System.Windows.Forms.Label();
            this.lblLornenoWatchedData = new System.Windows.Forms.Label();
            this.lblLorneno_UnArbussedData = new System.Windows.Forms.Label();
            this.lblLorneno_ArbussedData = new System.Windows.Forms.Label();
            this.lblLorneno_WatchedData = new System.Windows.Forms.Label();
            this.tpgArchiveInformation = new Lorneno.Windows.Controls.SimpleTabPage();
            this.lblArchiveStatus = new System.Windows.Forms.Label();
            this.pnlArchiveStatus = new System.Windows.Forms.Panel();
            this.lblArchive_NextScheduledFullArchive = new System.Windows.Forms.Label();
            this.lblArchive_LastIncrementalArchive = new System.Windows.Forms.Label();
            this.lblArchive_LastFullArchive = new System.Windows.Forms.Label();
            this.lblNextIncArchive = new System.Windows.Forms.Label();
            this.lblArchive_NextScheduleIncrementalArchive = new System.Windows.Forms.Label();
            this.lblLastIncrementalArchive = new System.Windows.Forms.Label();
            this.lblNextScheduledArchive = new System.Windows.Forms.Label();
            this.lblLastFullArchive = new System.Windows.Forms.Label();
            this.lblArchiveIndex = new System.Windows.Forms.Label();
            this.pnlArchiveIndex = new System.Windows.Forms.Panel();
            this.lblArchiveTotalFiles = new System.Windows.Forms.Label();
            this.lblArchive_TotalFiles = new System.Windows.Forms.Label();
            this.lblArchive_WatchedData = new System.Windows.Forms.Label();
            this.lblArchivedData = new System.Windows.Forms.Label();
            this.lblUnarchivedData = new System.Windows.Forms.Label();
            this.lblArchiveWatchedData = new System.Windows.Forms.Label();
            this.pgbArchiveIndex = new GotXtraCC.XtraProgressBar();
            this.lblArchive_Index = new System.Windows.Forms.Label();
            this.lblArchive_UnArchivedData = new System.Windows.Forms.Label();
            this.lblArchive_ArchivedData = new System.Windows.Forms.Label();
            this.simpleTabPage2 = new Lorneno.Windows.Controls.SimpleTabPage();
            this.expLornenoAccountInfo = new XPExplorerBar.Expando();
            this.pnlAccountInfo = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblValidUpto = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblSpaceLeft = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblSpaceOccupied = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.expLornenoStatus = new XPExplorerBar.Expando();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.lblOverAllProgress = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.pgStatus = new GotXtraCC.XtraProgressBar();
            this.lblAction = new System.Windows.Forms.Label();
            this.lblActionDetails = new Lorneno.Windows.Controls.TrimLabel();
            this.lblNextLornenoTime = new System.Windows.Forms.Label();
            this.lblNextLorneno = new System.Windows.Forms.Label();
            this.lblLastLornenoTime = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.simpleTabPage1 = new Lorneno.Windows.Controls.SimpleTabPage();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.btnClose = new Lorneno.Windows.Controls.ColorButton();
            this.lblPowered = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabAccountInformation)).BeginInit();
            this.tpgLornenoInformation.SuspendLayout();
            this.pnlServiceStatus.SuspendLayout();
            this.pnlBuyMoreSpace.SuspendLayout();
            this.pnlLornenoIndex.SuspendLayout();
            this.tpgArchiveInformation.SuspendLayout();
            this.pnlArchiveStatus.SuspendLayout();
            this.pnlArchiveIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expLornenoAccountInfo)).BeginInit();
            this.expLornenoAccountInfo.SuspendLayout();
            this.pnlAccountInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expLornenoStatus)).BeginInit();
            this.expLornenoStatus.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            this.simpleTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAccountInformation
            // 
            this.tabAccountInformation.BackColor = System.Drawing.Color.Transparent;
            this.tabAccountInformation.BorderColor = System.Drawing.Color.Black;
            this.tabAccountInformation.DrawMode = Lorneno.Windows.Controls.TabDrawMode.OwnerDrawFixed;
            this.tabAccountInformation.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tabAccountInformation.Location = new System.Drawing.Point(8, 6);
            this.tabAccountInformation.Name = "tabAccountInformation";
            this.tabAccountInformation.SelectedIndex = 1;
            this.tabAccountInformation.SelectedTabColor = System.Drawing.Color.White;
            this.tabAccountInformation.SelectedTabFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tabAccountInformation.Size = new System.Drawing.Size(480, 405);
            this.tabAccountInformation.TabColor = System.Drawing.Color.WhiteSmoke;
            this.tabAccountInformation.TabGradientColor = System.Drawing.Color.White;
            this.tabAccountInformation.TabHeight = 20;
            this.tabAccountInformation.TabIndex = 0;
            this.tabAccountInformation.Tabs.AddRange(new Lorneno.Windows.Controls.SimpleTabPage[] {
                                                                                                    this.tpgLornenoInformation,
                                                                                                    this.tpgArchiveInformation});
            this.tabAccountInformation.TabsBackColor = System.Drawing.Color.Aquamarine;
            this.tabAccountInformation.TabsLayout = Lorneno.Windows.Controls.TabsLayout.Horizontal;
            this.tabAccountInformation.SelectedIndexChanged += new System.EventHandler(this.tabAccountInformation_SelectedIndexChanged);
            // 
            // tpgLornenoInformation
            // 
            this.tpgLornenoInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tpgLornenoInformation.BackColor = System.Drawing.Color.Transparent;
            this.tpgLornenoInformation.Controls.Add(this.lblServiceStatus);
            this.tpgLornenoInformation.Controls.Add(this.pnlServiceStatus);
            this.tpgLornenoInformation.Controls.Add(this.lblLornenoIndex);
            this.tpgLornenoInformation.Controls.Add(this.pnlLornenoIndex);
            this.tpgLornenoInformation.Location = new System.Drawing.Point(0, 0);
            this.tpgLornenoInformation.Name = "tpgLornenoInformation";
            this.tpgLornenoInformation.SelectedTabGradientColor = System.Drawing.Color.White;
            this.tpgLornenoInformation.Size = new System.Drawing.Size(478, 378);
            this.tpgLornenoInformation.TabIndex = 0;
            this.tpgLornenoInformation.Text = "Lorneno Information";
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.Location = new System.Drawing.Point(8, 166);
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Size = new System.Drawing.Size(408, 20);
            this.lblServiceStatus.TabIndex = 24;
            this.lblServiceStatus.Text = "Online Storage Index: All my devices";
            // 
            // pnlServiceStatus
            // 
            this.pnlServiceStatus.BackColor = System.Drawing.Color.White;
            this.pnlServiceStatus.Controls.Add(this.pnlBuyMoreSpace);
            this.pnlServiceStatus.Controls.Add(this.lblValidityDate);
            this.pnlServiceStatus.Controls.Add(this.lblLorneno_ValidUntil);
            this.pnlServiceStatus.Controls.Add(this.lblUsedSpace);
            this.pnlServiceStatus.Controls.Add(this.lblUnusedSpace);
            this.pnlServiceStatus.Controls.Add(this.lblTotalSpace);
            this.pnlServiceStatus.Controls.Add(this.lblLorneno_UnusedSpace);
            this.pnlServiceStatus.Controls.Add(this.lblLorneno_UsedSpace);
            this.pnlServiceStatus.Controls.Add(this.lblLorneno_TotalSpace);
            this.pnlServiceStatus.Controls.Add(this.lblLorneno_StorageIndex);
            this.pnlServiceStatus.Controls.Add(this.pieStorage);
            this.pnlServiceStatus.Location = new System.Drawing.Point(8, 180);
            this.pnlServiceStatus.Name = "pnlServiceStatus";
            this.pnlServiceStatus.Size = new System.Drawing.Size(464, 194);
            this.pnlServiceStatus.TabIndex = 23;
            // 
            // pnlBuyMoreSpace
            // 
            this.pnlBuyMoreSpace.Controls.Add(this.btnBuyMoreSpace);
            this.pnlBuyMoreSpace.Controls.Add(this.pictureBox1);
            this.pnlBuyMoreSpace.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBuyMoreSpace.DockPadding.All = 3;
            this.pnlBuyMoreSpace.Location = new System.Drawing.Point(0, 172);
            this.pnlBuyMoreSpace.Name = "pnlBuyMoreSpace";
            this.pnlBuyMoreSpace.Size = new System.Drawing.Size(464, 22);
            this.pnlBuyMoreSpace.TabIndex = 212;
            // 
            // btnBuyMoreSpace
            // 
            this.btnBuyMoreSpace.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.btnBuyMoreSpace.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.btnBuyMoreSpace.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.btnBuyMoreSpace.Location = new System.Drawing.Point(24, 3);
            this.btnBuyMoreSpace.Name = "btnBuyMoreSpace";
            this.btnBuyMoreSpace.Size = new System.Drawing.Size(192, 14);
            this.btnBuyMoreSpace.TabIndex = 16;
            this.btnBuyMoreSpace.TabStop = true;
            this.btnBuyMoreSpace.Text = "Get more storage";
            this.btnBuyMoreSpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuyMoreSpace.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.btnBuyMoreSpace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBuyMoreSpace_MouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // lblValidityDate
            // 
            this.lblValidityDate.BackColor = System.Drawing.Color.White;
            this.lblValidityDate.Location = new System.Drawing.Point(224, 146);
            this.lblValidityDate.Name = "lblValidityDate";
            this.lblValidityDate.Size = new System.Drawing.Size(232, 18);
            this.lblValidityDate.TabIndex = 210;
            this.lblValidityDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLorneno_ValidUntil
            // 
            this.lblLorneno_ValidUntil.BackColor = System.Drawing.Color.White;
            this.lblLorneno_ValidUntil.Location = new System.Drawing.Point(8, 146);
            this.lblLorneno_ValidUntil.Name = "lblLorneno_ValidUntil";
            this.lblLorneno_ValidUntil.Size = new System.Drawing.Size(208, 18);
            this.lblLorneno_ValidUntil.TabIndex = 209;
            this.lblLorneno_ValidUntil.Text = "Valid Until";
            // 
            // lblUsedSpace
            // 
            this.lblUsedSpace.BackColor = System.Drawing.Color.White;
            this.lblUsedSpace.Location = new System.Drawing.Point(224, 104);
            this.lblUsedSpace.Name = "lblUsedSpace";
            this.lblUsedSpace.Size = new System.Drawing.Size(232, 18);
            this.lblUsedSpace.TabIndex = 208;
            this.lblUsedSpace.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUnusedSpace
            // 
            this.lblUnusedSpace.BackColor = System.Drawing.Color.White;
            this.lblUnusedSpace.Location = new System.Drawing.Point(224, 125);
            this.lblUnusedSpace.Name = "lblUnusedSpace";
            this.lblUnusedSpace.Size = new System.Drawing.Size(232, 19);
            this.lblUnusedSpace.TabIndex = 207;
            this.lblUnusedSpace.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTotalSpace
            // 
            this.lblTotalSpace.BackColor = System.Drawing.Color.White;
            this.lblTotalSpace.Location = new System.Drawing.Point(224, 83);
            this.lblTotalSpace.Name = "lblTotalSpace";
            this.lblTotalSpace.Size = new System.Drawing.Size(232, 18);
            this.lblTotalSpace.TabIndex = 206;
            this.lblTotalSpace.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLorneno_UnusedSpace
            // 
            this.lblLorneno_UnusedSpace.BackColor = System.Drawing.Color.White;
            this.lblLorneno_UnusedSpace.Location = new System.Drawing.Point(8, 125);
            this.lblLorneno_UnusedSpace.Name = "lblLorneno_UnusedSpace";
            this.lblLorneno_UnusedSpace.Size = new System.Drawing.Size(208, 19);
            this.lblLorneno_UnusedSpace.TabIndex = 204;
            this.lblLorneno_UnusedSpace.Text = "Unused Space";
            // 
            // lblLorneno_UsedSpace
            // 
            this.lblLorneno_UsedSpace.BackColor = System.Drawing.Color.White;
            this.lblLorneno_UsedSpace.Location = new System.Drawing.Point(8, 104);
            this.lblLorneno_UsedSpace.Name = "lblLorneno_UsedSpace";
            this.lblLorneno_UsedSpace.Size = new System.Drawing.Size(208, 18);
            this.lblLorneno_UsedSpace.TabIndex = 203;
            this.lblLorneno_UsedSpace.Text = "Used Space";
            // 
            // lblLorneno_TotalSpace
            // 
            this.lblLorneno_TotalSpace.BackColor = System.Drawing.Color.White;
            this.lblLorneno_TotalSpace.Location = new System.Drawing.Point(8, 83);
            this.lblLorneno_TotalSpace.Name = "lblLorneno_TotalSpace";
            this.lblLorneno_TotalSpace.Size = new System.Drawing.Size(208, 18);
            this.lblLorneno_TotalSpace.TabIndex = 202;
            this.lblLorneno_TotalSpace.Text = "Total Space";
            // 
            // lblLorneno_StorageIndex
            // 
            this.lblLorneno_StorageIndex.BackColor = System.Drawing.Color.White;
            this.lblLorneno_StorageIndex.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblLorneno_StorageIndex.Location = new System.Drawing.Point(336, 42);
            this.lblLorneno_StorageIndex.Name = "lblLorneno_StorageIndex";
            this.lblLorneno_StorageIndex.Size = new System.Drawing.Size(128, 19);
            this.lblLorneno_StorageIndex.TabIndex = 201;
            this.lblLorneno_StorageIndex.Text = "Storage Index";
            // 
            // pieStorage
            // 
            this.pieStorage.BackColor = System.Drawing.Color.Transparent;
            this.pieStorage.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pieStorage.Location = new System.Drawing.Point(96, 7);
            this.pieStorage.Name = "pieStorage";
            this.pieStorage.Size = new System.Drawing.Size(224, 69);
            this.pieStorage.TabIndex = 205;
            this.pieStorage.ToolTips = null;
            // 
            // lblLornenoIndex
            // 
            this.lblLornenoIndex.Location = new System.Drawing.Point(8, 14);
            this.lblLornenoIndex.Name = "lblLornenoIndex";
            this.lblLornenoIndex.Size = new System.Drawing.Size(280, 20);
            this.lblLornenoIndex.TabIndex = 22;
            this.lblLornenoIndex.Text = "Backup Index: This Computer";
            // 
            // pnlLornenoIndex
            // 
            this.pnlLornenoIndex.Controls.Add(this.lblPCEFiles);
            this.pnlLornenoIndex.Controls.Add(this.lblDisplayPCEFiles);
            this.pnlLornenoIndex.Controls.Add(this.lblLorneno_Index);
            this.pnlLornenoIndex.Controls.Add(this.pgbLornenoIndex);
            this.pnlLornenoIndex.Controls.Add(this.lblArbusssedData);
            this.pnlLornenoIndex.Controls.Add(this.lblUnarbussedData);
            this.pnlLornenoIndex.Controls.Add(this.lblLornenoWatchedData);
            this.pnlLornenoIndex.Controls.Add(this.lblLorneno_UnArbussedData);
            this.pnlLornenoIndex.Controls.Add(this.lblLorneno_ArbussedData);
            this.pnlLornenoIndex.Controls.Add(this.lblLorneno_WatchedData);
            this.pnlLornenoIndex.Location = new System.Drawing.Point(8, 35);
            this.pnlLornenoIndex.Name = "pnlLornenoIndex";
            this.pnlLornenoIndex.Size = new System.Drawing.Size(464, 124);
            this.pnlLornenoIndex.TabIndex = 21;
            // 
            // lblPCEFiles
            // 
            this.lblPCEFiles.ForeColor = System.Drawing.Color.Black;
            this.lblPCEFiles.Location = new System.Drawing.Point(224, 35);
            this.lblPCEFiles.Name = "lblPCEFiles";
            this.lblPCEFiles.Size = new System.Drawing.Size(232, 18);
            this.lblPCEFiles.TabIndex = 196;
            this.lblPCEFiles.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDisplayPCEFiles
            // 
            this.lblDisplayPCEFiles.Location = new System.Drawing.Point(12, 35);
            this.lblDisplayPCEFiles.Name = "lblDisplayPCEFiles";
            this.lblDisplayPCEFiles.Size = new System.Drawing.Size(204, 18);
            this.lblDisplayPCEFiles.TabIndex = 195;
            this.lblDisplayPCEFiles.Text = "Watched Files";
            // 
            // lblLorneno_Index
            // 
            this.lblLorneno_Index.Location = new System.Drawing.Point(12, 8);
            this.lblLorneno_Index.Name = "lblLorneno_Index";
            this.lblLorneno_Index.Size = new System.Drawing.Size(196, 18);
            this.lblLorneno_Index.TabIndex = 194;
            this.lblLorneno_Index.Text = "Lorneno Index";
            // 
            // pgbLornenoIndex
            // 
            this.pgbLornenoIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pgbLornenoIndex.BackImage = ((System.Drawing.Image)(resources.GetObject("pgbLornenoIndex.BackImage")));
            this.pgbLornenoIndex.BarImage = ((System.Drawing.Image)(resources.GetObject("pgbLornenoIndex.BarImage")));
            this.pgbLornenoIndex.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pgbLornenoIndex.Location = new System.Drawing.Point(216, 11);
            this.pgbLornenoIndex.Name = "pgbLornenoIndex";
            this.pgbLornenoIndex.Size = new System.Drawing.Size(240, 16);
            this.pgbLornenoIndex.TabIndex = 193;
            this.pgbLornenoIndex.TextBegin = "";
            this.pgbLornenoIndex.TextEnd = " Arbussed";
            this.pgbLornenoIndex.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // 
            // lblArbusssedData
            // 
            this.lblArbusssedData.ForeColor = System.Drawing.Color.Green;
            this.lblArbusssedData.Location = new System.Drawing.Point(224, 76);
            this.lblArbusssedData.Name = "lblArbusssedData";
            this.lblArbusssedData.Size = new System.Drawing.Size(232, 18);
            this.lblArbusssedData.TabIndex = 192;
            this.lblArbusssedData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUnarbussedData
            // 
            this.lblUnarbussedData.ForeColor = System.Drawing.Color.Red;
            this.lblUnarbussedData.Location = new System.Drawing.Point(224, 97);
            this.lblUnarbussedData.Name = "lblUnarbussedData";
            this.lblUnarbussedData.Size = new System.Drawing.Size(232, 19);
            this.lblUnarbussedData.TabIndex = 191;
            this.lblUnarbussedData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLornenoWatchedData
            // 
            this.lblLornenoWatchedData.ForeColor = System.Drawing.Color.Black;
            this.lblLornenoWatchedData.Location = new System.Drawing.Point(224, 55);
            this.lblLornenoWatchedData.Name = "lblLornenoWatchedData";
            this.lblLornenoWatchedData.Size = new System.Drawing.Size(232, 19);
            this.lblLornenoWatchedData.TabIndex = 190;
            this.lblLornenoWatchedData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLorneno_UnArbussedData
            // 
            this.lblLorneno_UnArbussedData.ForeColor = System.Drawing.Color.Red;
            this.lblLorneno_UnArbussedData.Location = new System.Drawing.Point(12, 97);
            this.lblLorneno_UnArbussedData.Name = "lblLorneno_UnArbussedData";
            this.lblLorneno_UnArbussedData.Size = new System.Drawing.Size(204, 19);
            this.lblLorneno_UnArbussedData.TabIndex = 189;
            this.lblLorneno_UnArbussedData.Text = "Unarbussed Data";
            // 
            // lblLorneno_ArbussedData
            // 
            this.lblLorneno_ArbussedData.ForeColor = System.Drawing.Color.Green;
            this.lblLorneno_ArbussedData.Location = new System.Drawing.Point(12, 76);
            this.lblLorneno_ArbussedData.Name = "lblLorneno_ArbussedData";
            this.lblLorneno_ArbussedData.Size = new System.Drawing.Size(204, 18);
            this.lblLorneno_ArbussedData.TabIndex = 188;
            this.lblLorneno_ArbussedData.Text = "Arbussed Data";
            // 
            // lblLorneno_WatchedData
            // 
            this.lblLorneno_WatchedData.Location = new System.Drawing.Point(12, 55);
            this.lblLorneno_WatchedData.Name = "lblLorneno_WatchedData";
            this.lblLorneno_WatchedData.Size = new System.Drawing.Size(204, 19);
            this.lblLorneno_WatchedData.TabIndex = 187;
            this.lblLorneno_WatchedData.Text = "Watched Data";
            // 
            // tpgArchiveInformation
            // 
            this.tpgArchiveInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tpgArchiveInformation.BackColor = System.Drawing.Color.Transparent;
            this.tpgArchiveInformation.Controls.Add(this.lblArchiveStatus);
            this.tpgArchiveInformation.Controls.Add(this.pnlArchiveStatus);
            this.tpgArchiveInformation.Controls.Add(this.lblArchiveIndex);
            this.tpgArchiveInformation.Controls.Add(this.pnlArchiveIndex);
            this.tpgArchiveInformation.Location = new System.Drawing.Point(0, 0);
            this.tpgArchiveInformation.Name = "tpgArchiveInformation";
            this.tpgArchiveInformation.SelectedTabGradientColor = System.Drawing.Color.White;
            this.tpgArchiveInformation.Size = new System.Drawing.Size(478, 378);
            this.tpgArchiveInformation.TabIndex = 1;
            this.tpgArchiveInformation.Text = "Archive Information";
            // 
            // lblArchiveStatus
            // 
            this.lblArchiveStatus.Location = new System.Drawing.Point(8, 166);
            this.lblArchiveStatus.Name = "lblArchiveStatus";
            this.lblArchiveStatus.Size = new System.Drawing.Size(408, 20);
            this.lblArchiveStatus.TabIndex = 202;
            this.lblArchiveStatus.Text = "Archive Status";
            // 
            // pnlArchiveStatus
            // 
            this.pnlArchiveStatus.Controls.Add(this.lblArchive_NextScheduledFullArchive);
            this.pnlArchiveStatus.Controls.Add(this.lblArchive_LastIncrementalArchive);
            this.pnlArchiveStatus.Controls.Add(this.lblArchive_LastFullArchive);
            this.pnlArchiveStatus.Controls.Add(this.lblNextIncArchive);
            this.pnlArchiveStatus.Controls.Add(this.lblArchive_NextScheduleIncrementalArchive);
            this.pnlArchiveStatus.Controls.Add(this.lblLastIncrementalArchive);
            this.pnlArchiveStatus.Controls.Add(this.lblNextScheduledArchive);
            this.pnlArchiveStatus.Controls.Add(this.lblLastFullArchive);
            this.pnlArchiveStatus.Location = new System.Drawing.Point(8, 180);
            this.pnlArchiveStatus.Name = "pnlArchiveStatus";
            this.pnlArchiveStatus.Size = new System.Drawing.Size(464, 104);
            this.pnlArchiveStatus.TabIndex = 201;
            // 
            // lblArchive_NextScheduledFullArchive
            // 
            this.lblArchive_NextScheduledFullArchive.Location = new System.Drawing.Point(8, 55);
            this.lblArchive_NextScheduledFullArchive.Name = "lblArchive_NextScheduledFullArchive";
            this.lblArchive_NextScheduledFullArchive.Size = new System.Drawing.Size(216, 19);
            this.lblArchive_NextScheduledFullArchive.TabIndex = 221;
            this.lblArchive_NextScheduledFullArchive.Text = "Next scheduled archive";
            // 
            // lblArchive_LastIncrementalArchive
            // 
            this.lblArchive_LastIncrementalArchive.Location = new System.Drawing.Point(8, 35);
            this.lblArchive_LastIncrementalArchive.Name = "lblArchive_LastIncrementalArchive";
            this.lblArchive_LastIncrementalArchive.Size = new System.Drawing.Size(216, 18);
            this.lblArchive_LastIncrementalArchive.TabIndex = 220;
            this.lblArchive_LastIncrementalArchive.Text = "Last Incremental Archive";
            // 
            // lblArchive_LastFullArchive
            // 
            this.lblArchive_LastFullArchive.Location = new System.Drawing.Point(8, 14);
            this.lblArchive_LastFullArchive.Name = "lblArchive_LastFullArchive";
            this.lblArchive_LastFullArchive.Size = new System.Drawing.Size(216, 19);
            this.lblArchive_LastFullArchive.TabIndex = 219;
            this.lblArchive_LastFullArchive.Text = "Last Full Archive";
            // 
            // lblNextIncArchive
            // 
            this.lblNextIncArchive.ForeColor = System.Drawing.Color.Black;
            this.lblNextIncArchive.Location = new System.Drawing.Point(232, 76);
            this.lblNextIncArchive.Name = "lblNextIncArchive";
            this.lblNextIncArchive.Size = new System.Drawing.Size(224, 19);
            this.lblNextIncArchive.TabIndex = 226;
            this.lblNextIncArchive.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblArchive_NextScheduleIncrementalArchive
            // 
            this.lblArchive_NextScheduleIncrementalArchive.Location = new System.Drawing.Point(8, 76);
            this.lblArchive_NextScheduleIncrementalArchive.Name = "lblArchive_NextScheduleIncrementalArchive";
            this.lblArchive_NextScheduleIncrementalArchive.Size = new System.Drawing.Size(216, 19);
            this.lblArchive_NextScheduleIncrementalArchive.TabIndex = 225;
            this.lblArchive_NextScheduleIncrementalArchive.Text = "Next incremental archive";
            // 
            // lblLastIncrementalArchive
            // 
            this.lblLastIncrementalArchive.ForeColor = System.Drawing.Color.Black;
            this.lblLastIncrementalArchive.Location = new System.Drawing.Point(232, 35);
            this.lblLastIncrementalArchive.Name = "lblLastIncrementalArchive";
            this.lblLastIncrementalArchive.Size = new System.Drawing.Size(224, 18);
            this.lblLastIncrementalArchive.TabIndex = 224;
            this.lblLastIncrementalArchive.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNextScheduledArchive
            // 
            this.lblNextScheduledArchive.ForeColor = System.Drawing.Color.Black;
            this.lblNextScheduledArchive.Location = new System.Drawing.Point(232, 55);
            this.lblNextScheduledArchive.Name = "lblNextScheduledArchive";
            this.lblNextScheduledArchive.Size = new System.Drawing.Size(224, 19);
            this.lblNextScheduledArchive.TabIndex = 223;
            this.lblNextScheduledArchive.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLastFullArchive
            // 
            this.lblLastFullArchive.ForeColor = System.Drawing.Color.Black;
            this.lblLastFullArchive.Location = new System.Drawing.Point(232, 14);
            this.lblLastFullArchive.Name = "lblLastFullArchive";
            this.lblLastFullArchive.Size = new System.Drawing.Size(224, 19);
            this.lblLastFullArchive.TabIndex = 222;
            this.lblLastFullArchive.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblArchiveIndex
            // 
            this.lblArchiveIndex.Location = new System.Drawing.Point(8, 14);
            this.lblArchiveIndex.Name = "lblArchiveIndex";
            this.lblArchiveIndex.Size = new System.Drawing.Size(224, 20);
            this.lblArchiveIndex.TabIndex = 200;
            this.lblArchiveIndex.Text = "Archive Index";
            // 
            // pnlArchiveIndex
            // 
            this.pnlArchiveIndex.Controls.Add(this.lblArchiveTotalFiles);
            this.pnlArchiveIndex.Controls.Add(this.lblArchive_TotalFiles);
            this.pnlArchiveIndex.Controls.Add(this.lblArchive_WatchedData);
            this.pnlArchiveIndex.Controls.Add(this.lblArchivedData);
            this.pnlArchiveIndex.Controls.Add(this.lblUnarchivedData);
            this.pnlArchiveIndex.Controls.Add(this.lblArchiveWatchedData);
            this.pnlArchiveIndex.Controls.Add(this.pgbArchiveIndex);
            this.pnlArchiveIndex.Controls.Add(this.lblArchive_Index);
            this.pnlArchiveIndex.Controls.Add(this.lblArchive_UnArchivedData);
            this.pnlArchiveIndex.Controls.Add(this.lblArchive_ArchivedData);
            this.pnlArchiveIndex.Location = new System.Drawing.Point(8, 28);
            this.pnlArchiveIndex.Name = "pnlArchiveIndex";
            this.pnlArchiveIndex.Size = new System.Drawing.Size(464, 125);
            this.pnlArchiveIndex.TabIndex = 199;
            // 
            // lblArchiveTotalFiles
            // 
            this.lblArchiveTotalFiles.ForeColor = System.Drawing.Color.Black;
            this.lblArchiveTotalFiles.Location = new System.Drawing.Point(232, 35);
            this.lblArchiveTotalFiles.Name = "lblArchiveTotalFiles";
            this.lblArchiveTotalFiles.Size = new System.Drawing.Size(224, 18);
            this.lblArchiveTotalFiles.TabIndex = 224;
            this.lblArchiveTotalFiles.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblArchive_TotalFiles
            // 
            this.lblArchive_TotalFiles.Location = new System.Drawing.Point(8, 35);
            this.lblArchive_TotalFiles.Name = "lblArchive_TotalFiles";
            this.lblArchive_TotalFiles.Size = new System.Drawing.Size(216, 18);
            this.lblArchive_TotalFiles.TabIndex = 223;
            this.lblArchive_TotalFiles.Text = "Watched Files";
            // 
            // lblArchive_WatchedData
            // 
            this.lblArchive_WatchedData.Location = new System.Drawing.Point(8, 55);
            this.lblArchive_WatchedData.Name = "lblArchive_WatchedData";
            this.lblArchive_WatchedData.Size = new System.Drawing.Size(216, 19);
            this.lblArchive_WatchedData.TabIndex = 215;
            this.lblArchive_WatchedData.Text = "Watched Data";
            // 
            // lblArchivedData
            // 
            this.lblArchivedData.ForeColor = System.Drawing.Color.Green;
            this.lblArchivedData.Location = new System.Drawing.Point(232, 76);
            this.lblArchivedData.Name = "lblArchivedData";
            this.lblArchivedData.Size = new System.Drawing.Size(224, 18);
            this.lblArchivedData.TabIndex = 220;
            this.lblArchivedData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUnarchivedData
            // 
            this.lblUnarchivedData.ForeColor = System.Drawing.Color.Red;
            this.lblUnarchivedData.Location = new System.Drawing.Point(232, 97);
            this.lblUnarchivedData.Name = "lblUnarchivedData";
            this.lblUnarchivedData.Size = new System.Drawing.Size(224, 18);
            this.lblUnarchivedData.TabIndex = 219;
            this.lblUnarchivedData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblArchiveWatchedData
            // 
            this.lblArchiveWatchedData.ForeColor = System.Drawing.Color.Black;
            this.lblArchiveWatchedData.Location = new System.Drawing.Point(232, 55);
            this.lblArchiveWatchedData.Name = "lblArchiveWatchedData";
            this.lblArchiveWatchedData.Size = new System.Drawing.Size(224, 19);
            this.lblArchiveWatchedData.TabIndex = 218;
            this.lblArchiveWatchedData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pgbArchiveIndex
            // 
            this.pgbArchiveIndex.BackImage = ((System.Drawing.Image)(resources.GetObject("pgbArchiveIndex.BackImage")));
            this.pgbArchiveIndex.BarImage = ((System.Drawing.Image)(resources.GetObject("pgbArchiveIndex.BarImage")));
            this.pgbArchiveIndex.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pgbArchiveIndex.Location = new System.Drawing.Point(232, 11);
            this.pgbArchiveIndex.Name = "pgbArchiveIndex";
            this.pgbArchiveIndex.Size = new System.Drawing.Size(224, 16);
            this.pgbArchiveIndex.TabIndex = 221;
            this.pgbArchiveIndex.TextBegin = "";
            this.pgbArchiveIndex.TextEnd = " Archived";
            this.pgbArchiveIndex.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // 
            // lblArchive_Index
            // 
            this.lblArchive_Index.Location = new System.Drawing.Point(8, 11);
            this.lblArchive_Index.Name = "lblArchive_Index";
            this.lblArchive_Index.Size = new System.Drawing.Size(216, 18);
            this.lblArchive_Index.TabIndex = 222;
            this.lblArchive_Index.Text = "Archive Index";
            // 
            // lblArchive_UnArchivedData
            // 
            this.lblArchive_UnArchivedData.ForeColor = System.Drawing.Color.Red;
            this.lblArchive_UnArchivedData.Location = new System.Drawing.Point(8, 97);
            this.lblArchive_UnArchivedData.Name = "lblArchive_UnArchivedData";
            this.lblArchive_UnArchivedData.Size = new System.Drawing.Size(216, 18);
            this.lblArchive_UnArchivedData.TabIndex = 217;
            this.lblArchive_UnArchivedData.Text = "Unarchived Data";
            // 
            // lblArchive_ArchivedData
            // 
            this.lblArchive_ArchivedData.ForeColor = System.Drawing.Color.Green;
            this.lblArchive_ArchivedData.Location = new System.Drawing.Point(8, 76);
            this.lblArchive_ArchivedData.Name = "lblArchive_ArchivedData";
            this.lblArchive_ArchivedData.Size = new System.Drawing.Size(216, 18);
            this.lblArchive_ArchivedData.TabIndex = 216;
            this.lblArchive_ArchivedData.Text = "Archived Data";
            // 
            // simpleTabPage2
            // 
            this.simpleTabPage2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleTabPage2.BackColor = System.Drawing.Color.White;
            this.simpleTabPage2.Location = new System.Drawing.Point(0, 0);
            this.simpleTabPage2.Name = "simpleTabPage2";
            this.simpleTabPage2.SelectedTabGradientColor = System.Drawing.Color.Gray;
            this.simpleTabPage2.Size = new System.Drawing.Size(488, 469);
            this.simpleTabPage2.TabIndex = 2;
            this.simpleTabPage2.Text = "New Tab Item 1";
            // 
            // expLornenoAccountInfo
            // 
            this.expLornenoAccountInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.expLornenoAccountInfo.ExpandedHeight = 180;
            this.expLornenoAccountInfo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.expLornenoAccountInfo.Items.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.pnlAccountInfo});
            this.expLornenoAccountInfo.Location = new System.Drawing.Point(0, 210);
            this.expLornenoAccountInfo.Name = "expLornenoAccountInfo";
            this.expLornenoAccountInfo.TabIndex = 118;
            this.expLornenoAccountInfo.Text = "Account Information";
            // 
            // pnlAccountInfo
            // 
            this.pnlAccountInfo.Controls.Add(this.label30);
            this.pnlAccountInfo.Controls.Add(this.label28);
            this.pnlAccountInfo.Controls.Add(this.label12);
            this.pnlAccountInfo.Controls.Add(this.label27);
            this.pnlAccountInfo.Controls.Add(this.label14);
            this.pnlAccountInfo.Controls.Add(this.label15);
            this.pnlAccountInfo.Controls.Add(this.lblValidUpto);
            this.pnlAccountInfo.Controls.Add(this.label23);
            this.pnlAccountInfo.Controls.Add(this.lblSpaceLeft);
            this.pnlAccountInfo.Controls.Add(this.label16);
            this.pnlAccountInfo.Controls.Add(this.lblSpaceOccupied);
            this.pnlAccountInfo.Controls.Add(this.label18);
            this.pnlAccountInfo.Controls.Add(this.label19);
            this.pnlAccountInfo.ForeColor = System.Drawing.Color.Black;
            this.pnlAccountInfo.Location = new System.Drawing.Point(0, 24);
            this.pnlAccountInfo.Name = "pnlAccountInfo";
            this.pnlAccountInfo.Size = new System.Drawing.Size(176, 144);
            this.pnlAccountInfo.TabIndex = 115;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label30.Location = new System.Drawing.Point(8, 115);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(77, 17);
            this.label30.TabIndex = 183;
            this.label30.Text = "Modified Data:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label28.Location = new System.Drawing.Point(8, 130);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(60, 17);
            this.label28.TabIndex = 182;
            this.label28.Text = "Total Data:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(8, 100);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(68, 17);
            this.label12.TabIndex = 181;
            this.label12.Text = "UnArbussed:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.White;
            this.label27.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.Green;
            this.label27.Location = new System.Drawing.Point(8, 85);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(54, 17);
            this.label27.TabIndex = 180;
            this.label27.Text = "Arbussed:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label14.Location = new System.Drawing.Point(8, 70);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(30, 17);
            this.label14.TabIndex = 179;
            this.label14.Text = "Files:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(8, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(62, 17);
            this.label15.TabIndex = 8;
            this.label15.Text = "Space Used";
            // 
            // lblValidUpto
            // 
            this.lblValidUpto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblValidUpto.ForeColor = System.Drawing.Color.Black;
            this.lblValidUpto.Location = new System.Drawing.Point(80, 55);
            this.lblValidUpto.Name = "lblValidUpto";
            this.lblValidUpto.Size = new System.Drawing.Size(88, 17);
            this.lblValidUpto.TabIndex = 13;
            this.lblValidUpto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(8, 55);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(55, 17);
            this.label23.TabIndex = 12;
            this.label23.Text = "Valid Upto";
            // 
            // lblSpaceLeft
            // 
            this.lblSpaceLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSpaceLeft.ForeColor = System.Drawing.Color.Black;
            this.lblSpaceLeft.Location = new System.Drawing.Point(80, 40);
            this.lblSpaceLeft.Name = "lblSpaceLeft";
            this.lblSpaceLeft.Size = new System.Drawing.Size(88, 17);
            this.lblSpaceLeft.TabIndex = 11;
            this.lblSpaceLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(8, 40);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 17);
            this.label16.TabIndex = 10;
            this.label16.Text = "Space Left";
            // 
            // lblSpaceOccupied
            // 
            this.lblSpaceOccupied.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSpaceOccupied.ForeColor = System.Drawing.Color.Black;
            this.lblSpaceOccupied.Location = new System.Drawing.Point(80, 25);
            this.lblSpaceOccupied.Name = "lblSpaceOccupied";
            this.lblSpaceOccupied.Size = new System.Drawing.Size(88, 17);
            this.lblSpaceOccupied.TabIndex = 9;
            this.lblSpaceOccupied.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(80, 10);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(88, 17);
            this.label18.TabIndex = 7;
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(8, 10);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(63, 17);
            this.label19.TabIndex = 5;
            this.label19.Text = "Total Space";
            // 
            // expLornenoStatus
            // 
            this.expLornenoStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.expLornenoStatus.ExpandedHeight = 210;
            this.expLornenoStatus.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.expLornenoStatus.Items.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.pnlStatus});
            this.expLornenoStatus.Location = new System.Drawing.Point(0, 0);
            this.expLornenoStatus.Name = "expLornenoStatus";
            this.expLornenoStatus.TabIndex = 117;
            this.expLornenoStatus.Text = "Status";
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.lblFileSize);
            this.pnlStatus.Controls.Add(this.lblOverAllProgress);
            this.pnlStatus.Controls.Add(this.label35);
            this.pnlStatus.Controls.Add(this.pgStatus);
            this.pnlStatus.Controls.Add(this.lblAction);
            this.pnlStatus.Controls.Add(this.lblActionDetails);
            this.pnlStatus.Controls.Add(this.lblNextLornenoTime);
            this.pnlStatus.Controls.Add(this.lblNextLorneno);
            this.pnlStatus.Controls.Add(this.lblLastLornenoTime);
            this.pnlStatus.Controls.Add(this.label21);
            this.pnlStatus.Controls.Add(this.label22);
            this.pnlStatus.Location = new System.Drawing.Point(0, 24);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(192, 160);
            this.pnlStatus.TabIndex = 114;
            // 
            // lblFileSize
            // 
            this.lblFileSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblFileSize.ForeColor = System.Drawing.Color.Black;
            this.lblFileSize.Location = new System.Drawing.Point(80, 80);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(96, 15);
            this.lblFileSize.TabIndex = 104;
            this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOverAllProgress
            // 
            this.lblOverAllProgress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblOverAllProgress.ForeColor = System.Drawing.Color.Black;
            this.lblOverAllProgress.Location = new System.Drawing.Point(8, 104);
            this.lblOverAllProgress.Name = "lblOverAllProgress";
            this.lblOverAllProgress.Size = new System.Drawing.Size(160, 15);
            this.lblOverAllProgress.TabIndex = 102;
            this.lblOverAllProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label35
            // 
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(8, 80);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(60, 15);
            this.label35.TabIndex = 100;
            this.label35.Text = "File Size";
            // 
            // pgStatus
            // 
            this.pgStatus.BackImage = ((System.Drawing.Image)(resources.GetObject("pgStatus.BackImage")));
            this.pgStatus.BarImage = ((System.Drawing.Image)(resources.GetObject("pgStatus.BarImage")));
            this.pgStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pgStatus.Location = new System.Drawing.Point(8, 120);
            this.pgStatus.Name = "pgStatus";
            this.pgStatus.Size = new System.Drawing.Size(160, 19);
            this.pgStatus.TabIndex = 103;
            this.pgStatus.TextBegin = "";
            this.pgStatus.TextEnd = " Complete";
            this.pgStatus.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblAction.ForeColor = System.Drawing.Color.Black;
            this.lblAction.Location = new System.Drawing.Point(8, 10);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(56, 17);
            this.lblAction.TabIndex = 13;
            this.lblAction.Text = "Snoozing";
            // 
            // lblActionDetails
            // 
            this.lblActionDetails.ForeColor = System.Drawing.Color.Black;
            this.lblActionDetails.Location = new System.Drawing.Point(8, 30);
            this.lblActionDetails.Name = "lblActionDetails";
            this.lblActionDetails.Size = new System.Drawing.Size(160, 16);
            this.lblActionDetails.TabIndex = 12;
            // 
            // lblNextLornenoTime
            // 
            this.lblNextLornenoTime.AutoSize = true;
            this.lblNextLornenoTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNextLornenoTime.Location = new System.Drawing.Point(128, 72);
            this.lblNextLornenoTime.Name = "lblNextLornenoTime";
            this.lblNextLornenoTime.Size = new System.Drawing.Size(0, 17);
            this.lblNextLornenoTime.TabIndex = 6;
            // 
            // lblNextLorneno
            // 
            this.lblNextLorneno.AutoSize = true;
            this.lblNextLorneno.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNextLorneno.Location = new System.Drawing.Point(69, 72);
            this.lblNextLorneno.Name = "lblNextLorneno";
            this.lblNextLorneno.Size = new System.Drawing.Size(0, 17);
            this.lblNextLorneno.TabIndex = 4;
            // 
            // lblLastLornenoTime
            // 
            this.lblLastLornenoTime.AutoSize = true;
            this.lblLastLornenoTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblLastLornenoTime.Location = new System.Drawing.Point(128, 56);
            this.lblLastLornenoTime.Name = "lblLastLornenoTime";
            this.lblLastLornenoTime.Size = new System.Drawing.Size(56, 17);
            this.lblLastLornenoTime.TabIndex = 3;
            this.lblLastLornenoTime.Text = "asdasdasd";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(8, 62);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(31, 17);
            this.label21.TabIndex = 2;
            this.label21.Text = "Next:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.White;
            this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(8, 46);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(32, 17);
            this.label22.TabIndex = 1;
            this.label22.Text = "Last :";
            // 
            // simpleTabPage1
            // 
            this.simpleTabPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleTabPage1.BackColor = System.Drawing.Color.White;
            this.simpleTabPage1.Controls.Add(this.expLornenoAccountInfo);
            this.simpleTabPage1.Controls.Add(this.expLornenoStatus);
            this.simpleTabPage1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.simpleTabPage1.Location = new System.Drawing.Point(0, 0);
            this.simpleTabPage1.Name = "simpleTabPage1";
            this.simpleTabPage1.SelectedTabGradientColor = System.Drawing.Color.Gray;
            this.simpleTabPage1.Size = new System.Drawing.Size(488, 469);
            this.simpleTabPage1.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Active = true;
            this.btnClose.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Border;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnClose.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnClose.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnClose.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnClose.HoverColorB = System.Drawing.Color.White;
            this.btnClose.HoverImage = null;
            this.btnClose.InActiveImage = null;
            this.btnClose.Location = new System.Drawing.Point(344, 423);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnClose.NormalColorA = System.Drawing.Color.White;
            this.btnClose.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnClose.NormalImage = null;
            this.btnClose.Radius = 5;
            this.btnClose.Size = new System.Drawing.Size(136, 24);
            this.btnClose.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.High;
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblPowered
            // 
            this.lblPowered.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPowered.Location = new System.Drawing.Point(0, 483);
            this.lblPowered.Name = "lblPowered";
            this.lblPowered.Size = new System.Drawing.Size(494, 23);
            this.lblPowered.TabIndex = 12;
            this.lblPowered.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // AccountInformation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(494, 506);
            this.Controls.Add(this.lblPowered);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabAccountInformation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountInformation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account Summary";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AccountInformation_Closing);
            this.Load += new System.EventHandler(this.AccountInformation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabAccountInformation)).EndInit();
            this.tpgLornenoInformation.ResumeLayout(false);
            this.pnlServiceStatus.ResumeLayout(false);
            this.pnlBuyMoreSpace.ResumeLayout(false);
            this.pnlLornenoIndex.ResumeLayout(false);
            this.tpgArchiveInformation.ResumeLayout(false);
            this.pnlArchiveStatus.ResumeLayout(false);
            this.pnlArchiveIndex.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expLornenoAccountInfo)).EndInit();
            this.expLornenoAccountInfo.ResumeLayout(false);
            this.pnlAccountInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expLornenoStatus)).EndInit();
            this.expLornenoStatus.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            this.simpleTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Follows the same detach-then-close order as btnClose_Click.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DetachEvents();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DetachEvents();
            this.Close();
        }

        /// <summary>
        /// The constructors set exactly one flag, so only one loader group runs per dialog.
        /// </summary>
        private void LoadAccountInfo()
        {
            if (shouldLoadPCESettings)
            {
                 LoadLornenoAccountInfo();
            }

            if (shouldLoadPAESettings)
            {
                LoadArchiveAccountInfo();
            }
            
        }

        /// <summary>
        /// This is also the refresh path for the backup list manager's size event, so any step
        /// added here runs again on every size change.
        /// </summary>
        private void LoadLornenoAccountInfo()
        {
            LoadLornenoMeter();
            LoadShareMeter();
            LoadServiceMeter();            
        }

        /// <summary>
        /// Gets its own manager from the factory on each call instead of using objLornenoListMgr.
        /// It then shows watched, arbussed and unarbussed bytes, the file count, and the arbussed
        /// share on the progress bar.
        /// </summary>
        private void LoadLornenoMeter()
        {
            LornenoListManager alm = LornenoListManager.CreateLornenoListManager();
            long TotalData = alm.GetTotalData();
            long ArbussedData = alm.GetArbussedData();
            long UnArbussedData = alm.GetUnArbussedData();

            this.lblLornenoWatchedData.Text = GetSpaceInCorrectUnits(TotalData);
            this.lblArbusssedData.Text = GetSpaceInCorrectUnits(ArbussedData);
            this.lblUnarbussedData.Text = GetSpaceInCorrectUnits(UnArbussedData);
            this.lblPCEFiles.Text = alm.GetLornenoFiles().Count.ToString();
			
            // The percentage uses integer division and truncates. For example, 1 arbussed byte of
            // 3 watched gives 100/3 = 33, and 2 of 3 gives 200/3 = 66. Checking for zero first
            // keeps the division from throwing.
            if (TotalData != 0)
            {                
                int nBarPosition = System.Convert.ToInt32((ArbussedData * 100) / TotalData);
                this.pgbLornenoIndex.BarValue = nBarPosition;
            }
            else
            {
                // With no watched data, the bar is reset to 0 only when the arbussed total is also
                // 0. Any other arbussed value leaves BarValue as it was.
                if (ArbussedData == 0)
                {
                    this.pgbLornenoIndex.BarValue = System.Convert.ToInt32(ArbussedData);
                }                
            }
            

        }

        /// <summary>
        /// Chooses a unit from 1024-based limits: under 1024 bytes, under 1024², under 1024³,
        /// otherwise gigabytes. It passes the number to the matching UserMessages formatter, which
        /// supplies the unit wording.
        /// </summary>
        private string GetSpaceInCorrectUnits(long lnSpace)
        {
            string strSpace = "";

            decimal dSpaceInKB;
            decimal dSpaceInMB;
            decimal dSpaceInGB;

            decimal dSpace = (decimal)lnSpace;
            // Zero and negative values also take this branch and are printed as plain integers.
            if (lnSpace < 1024)
            {
                strSpace = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_BYTES(lnSpace.ToString());
            }
            else if (lnSpace < 1048576)
            {
                // The value is rounded to two places and then formatted to one. For example, 1536
                // bytes gives 1536/1024 = 1.5, shown as "1.5"; 5,000,000 bytes in the MB branch
                // gives 4.768…, rounded to 4.77, shown as "4.8".
                dSpaceInKB = Math.Round(dSpace / (decimal)1024, 2);
                strSpace = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_KB(dSpaceInKB.ToString("0.0"));
            }
            else if (lnSpace < 1073741824)
            {
                dSpaceInMB = Math.Round(dSpace / (decimal)1048576, 2);
                strSpace = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_MB(dSpaceInMB.ToString("0.0"));
            }
            else
            {
                dSpaceInGB = Math.Round(dSpace / (decimal)1073741824, 2);
                strSpace = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_GB(dSpaceInGB.ToString("0.0"));
            }

            return strSpace;
        }
        private void LoadShareMeter()
        {

        }
        /// <summary>
        /// Reads the provided, occupied and remaining byte counts and the ValidUpto date from the
        /// membership configuration. It shows each count through GetSpaceInCorrectUnits and feeds
        /// the pie chart with the remaining and occupied amounts.
        /// </summary>
        private void LoadServiceMeter()
        {
            Lorneno.Client.BusinessObjects.ConfigurationManager cf = Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration();

            ConfigMemberShip cnfg = cf.GetMemberShipConfiguration();

            long lnTotalSpaceInBytes = cnfg.SpaceProvided;
            long lnSpaceOccupied = cnfg.SpaceOccupied;
            long lnSpaceLeft = cnfg.SpaceLeft;
            DateTime dtValidityDate = cf.GetMemberShipConfiguration().ValidUpto;

            // The pie values are in MB (bytes / 1048576). For example, 805306368 bytes left and
            // 268435456 used become 768 and 256, stored as {left, used} to match LoadSpaceMeter.
            Decimal dUsedInGB = Decimal.Divide(new Decimal(lnTotalSpaceInBytes), new Decimal(1048576));
            Decimal dUsedInMB = Decimal.Divide(new Decimal(lnSpaceOccupied), new Decimal(1048576));
            Decimal dLeftInMB = Decimal.Divide(new Decimal(lnSpaceLeft), new Decimal(1048576));

            // A total of exactly 1073741824 bytes fails the final < test, so it lands in the GB
            // branch and shows as "1.0".
            this.lblTotalSpace.Text = GetSpaceInCorrectUnits(lnTotalSpaceInBytes);
            this.lblUsedSpace.Text = GetSpaceInCorrectUnits(lnSpaceOccupied);
            this.lblUnusedSpace.Text = GetSpaceInCorrectUnits(lnSpaceLeft);

            // When no space is provided, both slices get 0 and the slice texts carry an explicit "
            // 0 MB" suffix. Otherwise the plain captions are used with the MB values.
            if (lnTotalSpaceInBytes != 0)
            {
                int nBarPosition = System.Convert.ToInt32((lnSpaceOccupied * 100) / lnTotalSpaceInBytes);

                this.pieStorage.Values = new decimal[] { dLeftInMB, dUsedInMB };
                this.pieStorage.Texts = new string[] { FormStrings.AccountSummary_Lorneno_UnusedSpace, FormStrings.AccountSummary_Lorneno_UsedSpace };

            }
            else
            {
                this.pieStorage.Values = new decimal[] { new decimal(0), new decimal(0) };
                this.pieStorage.Texts = new string[] { FormStrings.AccountSummary_Lorneno_UnusedSpace + " 0 MB", FormStrings.AccountSummary_Lorneno_UsedSpace + " 0 MB" };
            }

            this.lblValidityDate.Text = I18nHelper.GetLongDateString(dtValidityDate);

        }


        /// <summary>
        /// LoadDataInfo and LoadArchivalTime each catch their own manager exceptions and return. A
        /// failure in one therefore does not stop the other from running.
        /// </summary>
        private void LoadArchiveAccountInfo()
        {
            LoadDataInfo();
            LoadArchivalTime();
            LoadAccountStatus();


        }

        /// <summary>
        /// The Valid state gives the watched file count and byte total, Archived gives the archived
        /// bytes, and Modified gives the bytes still to archive.
        /// </summary>
        private void LoadDataInfo()
        {
            long archivaldatasize;
            long archiveddatasize;
            long unarchiveddatasize;
            long totalfiles;
      try
      {
        ArchivalListManager alm = ArchivalListManager.CreateArchivalListManager();
        totalfiles = alm.GetArchivableFilesCount(ArchivalFileState.Valid);
        archivaldatasize = alm.GetArchivalFilesData(ArchivalFileState.Valid);
        archiveddatasize = alm.GetArchivalFilesData(ArchivalFileState.Archived);
        unarchiveddatasize = alm.GetArchivalFilesData(ArchivalFileState.Modified);
      }
      catch (ArchivalListMgrInitException)
      {
        // If either exception occurs, the method returns before touching any label, so they keep
        // whatever text they already had.
        return;
      }
      catch (ArchivalListManagerException)
      {
        return;
      }

            this.lblArchiveWatchedData.Text = GetSpaceInCorrectUnits(archivaldatasize);
            this.lblArchiveTotalFiles.Text = totalfiles.ToString();
            this.lblArchivedData.Text = GetSpaceInCorrectUnits(archiveddatasize);
            this.lblUnarchivedData.Text = GetSpaceInCorrectUnits(unarchiveddatasize);

            // This is the same zero guard and percentage rule as LoadLornenoMeter. For example,
            // 200 archived of 800 watched gives 25.
            if (archivaldatasize != 0)
            {
                int nBarPosition = System.Convert.ToInt32((archiveddatasize * 100) / archivaldatasize);
                this.pgbArchiveIndex.BarValue = nBarPosition;
            }
            else
            {
                if (archiveddatasize == 0)
                {
                    this.pgbArchiveIndex.BarValue = System.Convert.ToInt32(archiveddatasize);
                }
            }

        }

        /// <summary>
        /// The default DateTime value serves as the "no value" marker for all four times. Each time
        /// that stays at that value is shown with the matching "no archival" string instead of a
        /// date.
        /// </summary>
        private void LoadArchivalTime()
        {
            DateTime tLastFullArchivalDate = new DateTime();
            DateTime tLastIncrementalArchivalDate = new DateTime();

            DateTime tArchivalDateTime = new DateTime();
            DateTime tArchivalDateTimeInc = new DateTime();
            string strArchivalJobID = null;
            try
            {
              ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
              ArchivalJob objArchivalJob = objArchivalJobManager.GetArchivalJob();
              // With no job, or a job without an ID, the last-archive queries are skipped and both
              // times stay at the default.
              if (objArchivalJob != null)
                strArchivalJobID = objArchivalJob.ArchivalJobID;
              if (strArchivalJobID != null)
              {
                tLastFullArchivalDate = objArchivalJobManager.GetLastFullArchivalTime(strArchivalJobID);
                tLastIncrementalArchivalDate = objArchivalJobManager.GetLastIncrementalArchivalTime(strArchivalJobID);
              }
            }
            catch (ArchivalJobManagerInitException)
            {
                return;
            }
            catch (ArchivalJobManagerException)
            {
                return;
            }

            // The scheduler queries sit outside the try block, so their exceptions are not caught
            // here. They reach the caller, and ArchivalListManager_OnSizeChange swallows them on
            // refresh.
            if (strArchivalJobID != null)
            {
                Scheduler sch = Scheduler.CreateScheduler();
                tArchivalDateTime = sch.GetNextFullArchivalTime(strArchivalJobID);
                tArchivalDateTimeInc = sch.GetNextIncrementalArchivalTime(strArchivalJobID);
            }


            // Last archive times are converted with ToLocalTime before display, while the next
            // scheduled times below are shown as returned. An incremental time is shown only when
            // a full archive time exists; otherwise both labels get their "none" strings.
            if (tLastFullArchivalDate != new DateTime())
            {
                tLastFullArchivalDate = tLastFullArchivalDate.ToLocalTime();
                this.lblLastFullArchive.Text = I18nHelper.GetLongDateString(tLastFullArchivalDate) + " " + I18nHelper.GetShortTimeString(tLastFullArchivalDate);

                if (tLastIncrementalArchivalDate != new DateTime())
                {
                    tLastIncrementalArchivalDate = tLastIncrementalArchivalDate.ToLocalTime();
                    this.lblLastIncrementalArchive.Text = I18nHelper.GetLongDateString(tLastIncrementalArchivalDate) + " " + I18nHelper.GetShortTimeString(tLastIncrementalArchivalDate);
                }
                else
                {
                    this.lblLastIncrementalArchive.Text = FormStrings.AccountSummary_Archive_NoLastIncrementalArchival;
                }
            }
            else
            {
                this.lblLastFullArchive.Text = FormStrings.AccountSummary_Archive_NoLastFullArchival;
                this.lblLastIncrementalArchive.Text = FormStrings.AccountSummary_Archive_NoLastIncrementalArchival;
            }
            // A job ID that is null means the scheduler was not asked, so both next times fall
            // through to their "none" strings.
            if (tArchivalDateTime != new DateTime())
            {
                this.lblNextScheduledArchive.Text = I18nHelper.GetLongDateString(tArchivalDateTime) + " " + I18nHelper.GetShortTimeString(tArchivalDateTime);
            }
            else
            {
                this.lblNextScheduledArchive.Text = FormStrings.AccountSummary_Archive_NoFullArchival;
            }

            if (tArchivalDateTimeInc != new DateTime())
            {
                this.lblNextIncArchive.Text = I18nHelper.GetLongDateString(tArchivalDateTimeInc) + " " + I18nHelper.GetShortTimeString(tArchivalDateTimeInc);
            }
            else
            {
                this.lblNextIncArchive.Text = FormStrings.AccountSummary_Archive_NoIncrementalArchival;
            }
        }

        private void LoadAccountStatus()
        {
            
            
        }

        private void lnkArchiveNow_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
           

        }

        private void lnkActivate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            

        
        }
        #endregion Controls Handling
       
        #region Events Handling
 
        /// <summary>
        /// The size arguments are ignored; the handler re-reads everything through
        /// LoadLornenoAccountInfo. Any exception is caught and dropped, so labels updated before
        /// the failure keep their new text and the rest keep their old text.
        /// </summary>
        private void objLornenoListMgr_OnSizeChange(object sender,long TotalSize,long ArbussedSize, long UnarbussedData,long ModifiedData)
        {
            try
            {
                LoadLornenoAccountInfo();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Subscribed to ArchivalListManager.OnDataChange. Like the backup handler, it ignores its
        /// arguments, reloads all archive data and drops any exception.
        /// </summary>
        private void ArchivalListManager_OnSizeChange(object sender,long TotalSize, long ArchivedSize, long UnArchivedData, long ModifiedData, long TotalNumberOfFiles)
        {
            try
            {
                LoadArchiveAccountInfo();
            }
            catch
            {
            }
            
        }

        private void tabAccountInformation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Acts only on the left mouse button. It reads the GetMoreSpaceUrl setting, decrypts it
        /// with the general crypto settings and hands the result to Process.Start, which opens it
        /// with the shell's default handler. A missing key, a failed decryption or a failed start
        /// all end silently in the empty catch. Because this hooks MouseDown rather than
        /// LinkClicked, keyboard activation of the link does not run it.
        /// </summary>
        private void btnBuyMoreSpace_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    string strEncryptedUrl = ConfigurationSettings.AppSettings["GetMoreSpaceUrl"];
                    CryptoSettingsGenerator generator = new CryptoSettingsGenerator();
                    CryptoSettings settings = generator.GetGeneralCryptoSettings();
                    string strUrl = RijndaelCryptoHelper.Decrypt(strEncryptedUrl, settings);
                    Process.Start(strUrl);
                }
                catch
                {
                    
                }
            }
        }
        /// <summary>
        /// Enter and Escape both close the dialog through the same path as the Close button, and
        /// returning true marks the key as handled. Passing null as the EventArgs works because
        /// btnClose_Click does not read it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == System.Windows.Forms.Keys.Enter)
            {
                btnClose_Click(this, null);
                return true;
            }
            else if (keyData == System.Windows.Forms.Keys.Escape)
            {
                btnClose_Click(this, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Detaches first so no change event can reach the form while it closes. Close then raises
        /// Closing, which detaches again with no effect.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            DetachEvents();
            this.Close();
        }

        #endregion Events Handling

        /// <summary>
        /// Covers closes that bypass the button, such as the title bar close box, so the static
        /// archive subscription never outlives the form.
        /// </summary>
        private void AccountInformation_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DetachEvents();
        }

    }
}
