/*
 * Runs a dialog that creates a new public share or updates an existing one: a name, a description,
 * a validity period, a list of members and a set of local files that are waiting to be sent. The
 * constructor fixes the mode. The Load handler then builds a folder tree from the configured watch
 * locations and lists the waiting files. In update mode it also asks the collaboration service
 * manager for the share's current members and contents, which become the baseline for later
 * comparisons. Checking a file in the folder list copies it into the selected list, where keywords
 * and description are edited in place through two embedded text boxes. Share validates the input,
 * splits the dialog's state into add, update and delete sets against that baseline, and starts
 * asynchronous service calls. Their completion events set flags; once all of them are in, the
 * dialog marks the local files shared or unshared, reports the validity and closes.
 */
namespace Lorneno.Client.WinUI.Changed_UI
{
    #region Using

    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Collections;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Drawing.Imaging;
    using System.IO.Compression;
    using System.ServiceProcess;
    using System.Security.Cryptography;

    using Lorneno.Common;
    using Lorneno.Windows.Controls;
    using Lorneno.Client.Base;
    using Lorneno.Client.Resources;
    using Lorneno.Client.BusinessObjects;

    #endregion
    /// <summary>
    /// Form for creating or updating a rich share.
    /// </summary>
    public class LornenoRichShare : Lorneno.Windows.Forms.LonghornForm
    {
        #region Constants

        /// <summary>
        /// Column positions in the selected-files list clstCourierFinal.
        /// clstCourierFinal_SelectedIndexChanged reads keywords and description by the literal
        /// indexes 1 and 2, so those positions and these constants must stay in step.
        /// </summary>
        private const int NAME_SHARED_FILE = 0;
        private const int KEYWORDS_SHARED_FILE = 1;
        private const int DESCRIPTION_SHARED_FILE = 2;
        /// <summary>
        /// Maximum text lengths for the embedded keyword and description editors that InitListView
        /// creates.
        /// </summary>
        private const int MAX_KEYWORD_LENGTH = 200;
        private const int MAX_DESCRIPTION_LENGTH = 500;
        /// <summary>
        /// Upper bound on how many recent contact addresses LoadCourierReceiverList asks the
        /// service for; the result fills lstContacts.
        /// </summary>
        private const int RECENT_MEMBERS_TO_RETRIEVE = 20;
        /// <summary>
        /// Column positions in lstMembers. AddToMembers and lnkEditMembers_Click read the email as
        /// SubItems[1] directly. The id column has width 0 in the designer, so it stays hidden but
        /// still carries the member id that PrepareMembers uses to tell added, changed and removed
        /// members apart.
        /// </summary>
        private const int MEMBER_NAME = 0;
        private const int MEMBER_EMAIL = 1;
        private const int MEMBER_ID = 2;
        
        #endregion
       
        #region Controls

        private System.Windows.Forms.Panel pnlActions;
        private System.Windows.Forms.Panel pnlPublishedContent;
        private System.Windows.Forms.ColumnHeader colKeywords;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.Panel pnlSeparator2;
        private System.Windows.Forms.Panel pnlShareDetails;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Panel panel1;
        private Panel panel12;
        private Label lblDescription;
        private Panel panel18;
        private TextBox txtName;
        private Label lblName;
        private Panel pnlHelper;
        private XPExplorerBar.Expando expContacts;
        private ListBox lstContacts;
        private Panel panel3;
        private Label lblMembers;
        private Panel panel2;
        private Label lblValidity;
        private Panel pnlSeparator1;
        private Panel pnlExplorer;
        private TreeView tvwExplorer;
        private TextBox txtShareDescription;
        /// <summary>
        /// Folder file list: the waiting files of the tree node that is currently selected, each
        /// with a checkbox that copies the file into clstCourierFinal or removes it from there.
        /// </summary>
        private ExtListView clstCourier;
        /// <summary>
        /// Selected-files list: the files that PrepareContent turns into share contents. Each row's
        /// Tag is the LornenoFile it stands for.
        /// </summary>
        private ListViewEx clstCourierFinal;
        private ImageList imlTreeview;
        private ErrorProvider err;
        private LinkLabel lnkEdit;
        /// <summary>
        /// Members of the share being edited. A row holds name, email and hidden member id.
        /// </summary>
        private ListView lstMembers;
        private ColumnHeader colEmail;
        private ColumnHeader colLornenoShareMemberID;
        /// <summary>
        /// Validity choice. LoadCombo fills it with eight entries; GetValidity and DisplayShare
        /// translate between an entry's index and a number of days.
        /// </summary>
        private ComboBox cmbValidity;
        private Panel pnlHeader;
        private Label lblMandatoryField;
        private Label lblSelectedFiles;
        private Label lblExplorer;
        private ColumnHeader colSelectedFileName;
        private ColumnHeader colName;
        private ColumnHeader colFileName;
        private ColumnHeader colSize;
        private ToolTip ttp;
        private Label lblFiles;
        private LinkLabel lnkTermsOfUse;
        private ColorButton btnCancel;
        private ColorButton btnShare;
        private Label lblTotalSize;
        private Label lblSize;
        private Label label1;

        private System.ComponentModel.IContainer components;
        
        #endregion

        #region Data Members

        /// <summary>
        /// Delegate to AddTreeNode, passed to Invoke by AddNode so that tree nodes are always
        /// inserted on the thread that owns the form.
        /// </summary>
        private AddTreeNode _dlgAddTreeNode;
        private LornenoFilesEx _FilesToCourier;
        private LornenoListManager objLornenoListMgr;
        private ConfigurationManager objConfigurationMgr;
        private CollaborationServiceManager objCourierManager;
        /// <summary>
        /// Add or Update, fixed by the constructor. It chooses the branch in Initialization,
        /// GetLornenoShare, PrepareContent, PrepareMembers and Share.
        /// </summary>
        private CollSvcOpType enCollSvcOpType;
        /// <summary>
        /// Parent node found by the last SetParentReference search and read right afterwards by
        /// AddNode. Being static, it is shared by every open instance of this form, and a search
        /// that finds nothing leaves the previous value in place.
        /// </summary>
        private static TreeNode refParentNode = null;
        /// <summary>
        /// Icon lookup keyed by file extension without the dot, used for the image of every file
        /// row.
        /// </summary>
        private IconList icl = IconList.GetIconList();
        /// <summary>
        /// Index of the clstCourierFinal row that currently holds the embedded editors, or -1 when
        /// no row does.
        /// </summary>
        private int previousIndex = -1;
        /// <summary>
        /// Set by the Retrieve completions for members and contents; CheckSuccessfulLoading
        /// restores the normal cursor only when both are true.
        /// </summary>
        private bool IsMembersLoaded = false;
        private bool IsContentLoaded = false;
        /// <summary>
        /// One flag per update operation. Share resets all six before it starts, sets a flag at
        /// once for each operation that has nothing to send, and the completion handlers set the
        /// rest.
        /// </summary>
        private bool IsMembersAdded = false;
        private bool IsMembersUpdated = false;
        private bool IsMembersDeleted = false;
        private bool IsContentAdded = false;
        private bool IsContentDeleted = false;
        private bool IsShareUpdated = false;
        /// <summary>
        /// Set by GetLornenoShare when the name, description or validity differs from the loaded
        /// share; Share then sends BeginUpdateShare.
        /// </summary>
        private bool bIsShareChanged= false;
        /// <summary>
        /// Share being edited in update mode; null in add mode.
        /// </summary>
        private LornenoShare _objShare;
        /// <summary>
        /// Members and contents as the server returned them when the dialog opened. They are the
        /// baseline that PrepareMembers and PrepareContent compare the dialog's current state
        /// against.
        /// </summary>
        private LornenoShareMember[] arrMembers;
        private LornenoShareContent[] arrContents;
        private ListViewColumnSorter _lvwFilesSorter;
        private ListViewColumnSorter _lvwSelectedFilesSorter;
        /// <summary>
        /// Editors embedded into the keywords and description cells of the selected row; they are
        /// not on the form itself.
        /// </summary>
        private TextBox txtKeywords;
        private TextBox txtDescription;
        /// <summary>
        /// Kept as fields so that the completion handlers, which run after Share returns, know
        /// which files to mark shared or unshared locally.
        /// </summary>
        private LornenoShareContent[] arrContentToAdd;
        private LornenoShareContent[] arrContentToDelete;

        /// <summary>
        /// pnlHeader_Paint draws the header only when this rectangle has a non-zero width and
        /// height.
        /// </summary>
        private Rectangle TitleRect;
        private LinearGradientBrush TitleBrush;
        private ColorBlend TitleBlend;

        // Description:Total size of selected contents
        private long _CourierSize;
        
        #endregion
       
        #region Ctor & Dctor

        /// <summary>
        /// Add-mode constructor: a new share will be created.
        /// </summary>
        public LornenoRichShare()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            enCollSvcOpType = CollSvcOpType.Add;
            // Runs after InitializeComponent because it sets the fonts of buttons that the
            // designer code creates.
            SetCOntrolFont();            
        }

        /// <summary>
        /// Update-mode constructor. The given share supplies the name, description and validity,
        /// and its members and contents are fetched on Load.
        /// </summary>
        public LornenoRichShare(LornenoShare objShare)
        {
            InitializeComponent();
            _objShare = objShare;
            enCollSvcOpType = CollSvcOpType.Update;
            SetCOntrolFont();
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Work is deferred to Load rather than the constructor, so every designer control exists
        /// and the form is set up before the service calls start.
        /// </summary>
        private void LornenoRichShare_Load(object sender, System.EventArgs e)
        {
            Initialization();
        }

        #endregion

        #region Misc Functions

        /// <summary>
        /// Order matters here: the managers must exist before the tree and the file list are
        /// loaded, and the combo must be filled before its index is set.
        /// </summary>
        private void Initialization()
        {
            // Placeholder collection; LoadStuff replaces it with the files that are waiting to be
            // sent.
            _FilesToCourier = new LornenoFilesEx();

            _dlgAddTreeNode = new AddTreeNode(this.AddTreeNode);

            //Sorters
            //0 - Column Name for Total list
            _lvwFilesSorter = new ListViewColumnSorter(0, new int[] { 1 });
            // The folder-list sorter starts on column 0 and gets column 1, the size column, as its
            // second argument; the selected-list sorter gets an empty array.
            _lvwSelectedFilesSorter = new ListViewColumnSorter(0, new int[0] { });

            clstCourier.ListViewItemSorter = _lvwFilesSorter;
            clstCourierFinal.ListViewItemSorter = _lvwSelectedFilesSorter;

            // LoadTreeView and LoadCourierReceiverList read watch locations and membership data
            // from this configuration manager.
            objConfigurationMgr = ConfigurationManager.CreateConfiguration();
            // The list manager must exist before LoadStuff, which reads waiting files from it.
            InitLornenoListManager();
            InitConfiguartionManager();
            // Subscribes to the manager's completion and error events before any Begin call is
            // made, so no result arrives before its handler is attached.
            InitCourierManager();

            // Also refills cmbValidity, which must happen before its index is set on the next
            // line.
            LoadString();

            // Default validity: index 3, which GetValidity turns into 7 days. In update mode
            // DisplayShare overrides it later.
            cmbValidity.SelectedIndex = 3;
            
            LoadTreeView();
            LoadStuff();

            // Creates the embedded editors before any selection in clstCourierFinal can try to
            // place them.
            InitListView();

            //Initial Size
            CourierSize = CalculateSize();

            // Service calls are made only for a logged-in user; otherwise the dialog shows local
            // folders and files only.
            if (Globals.IsLoggedIn)
            {
                try
                {
                    switch (enCollSvcOpType)
                    {
                        case CollSvcOpType.Add:
                            // Recent contacts are requested in both modes; the result arrives
                            // later in objCourierManager_AddressesRetrievalSuccess.
                            LoadCourierReceiverList();
                            btnShare.Text = FormStrings.LornenoRichShare_btnShare;
                            break;
                        case CollSvcOpType.Update:
                            LoadCourierReceiverList();
                            // Without a share to edit, update mode behaves like add mode in the
                            // dialog, but enCollSvcOpType stays Update.
                            if (_objShare != null)
                            {
                                // The wait cursor stays on until both the members and the contents
                                // have arrived, as checked by CheckSuccessfulLoading.
                                ShowMeBusy();
                                LoadMembers();
                                LoadContents();
                                btnShare.Text = UserMessages.ARBUSRICHSHARE_UPDATESHARE;
                                // Runs at once, before the asynchronous member and content results
                                // arrive, so name, description and validity appear first.
                                DisplayShare();
                            }
                            else
                            {
                                btnShare.Text = FormStrings.LornenoRichShare_btnShare;
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure while starting the service calls is published and the dialog stays
                    // open with its local data.
                    ExceptionPublisher.Publish(ex);
                }
            }
            // Puts the caret in the share name, the only field marked as mandatory.
            txtName.Focus();
        }

        /// <summary>
        /// Loads the string.
        /// </summary>
        private void LoadString()
        {
            // Replaces every designer caption with a localized resource string.
            lblExplorer.Text = FormStrings.LornenoRichShare_lblExplorer;   
            lblSize.Text = FormStrings.LornenoRichShare_lblSize;
            lblMandatoryField.Text = FormStrings.LornenoRichShare_lblMandatoryField;
            lblDescription.Text = FormStrings.LornenoRichShare_lblDescription;
            txtName.Text = FormStrings.LornenoRichShare_txtName;
            colSize.Text = FormStrings.LornenoRichShare_colSize;
            expContacts.Text = FormStrings.LornenoRichShare_expContacts;
            // Initialization sets the button text again afterwards, depending on the mode.
            btnShare.Text = FormStrings.LornenoRichShare_btnShare;
            lblMembers.Text = FormStrings.LornenoRichShare_lblMembers;
            colName.Text = FormStrings.LornenoRichShare_colName;
            colDescription.Text = FormStrings.LornenoRichShare_colDescription;
            txtShareDescription.Text = FormStrings.LornenoRichShare_txtShareDescription;
            colSelectedFileName.Text = FormStrings.LornenoRichShare_colSelectedFileName;
            lblName.Text = FormStrings.LornenoRichShare_lblName;
            colEmail.Text = FormStrings.LornenoRichShare_colEmail;
            lnkEdit.Text = FormStrings.LornenoRichShare_lnkEdit;
            btnCancel.Text = FormStrings.LornenoRichShare_btnCancel;
            colKeywords.Text = FormStrings.LornenoRichShare_colKeywords;
            colLornenoShareMemberID.Text = FormStrings.LornenoRichShare_colLornenoShareMemberID;
            lblSelectedFiles.Text = FormStrings.LornenoRichShare_lblSelectedFiles;
            colFileName.Text = FormStrings.LornenoRichShare_colFileName;
            lblValidity.Text = FormStrings.LornenoRichShare_lblValidity;            
            lnkTermsOfUse.Text = FormStrings.LornenoRichShare_lnkTermsOfUse;
            Text = FormStrings.LornenoRichShare_Title;

            #region Tool tip
            // Tooltips are also taken from resources, one per visible control.
            ttp.SetToolTip(lblExplorer, Tooltips.LornenoRichShare_lblExplorer); 
            ttp.SetToolTip(lblSize, Tooltips.LornenoRichShare_lblSize);
            ttp.SetToolTip(lnkTermsOfUse, Tooltips.LornenoRichShare_lnklnkTermsOfUse);
            ttp.SetToolTip(lblMandatoryField, Tooltips.LornenoRichShare_lblMandatoryField);
            ttp.SetToolTip(lblDescription, Tooltips.LornenoRichShare_lblDescription);
            ttp.SetToolTip(txtName, Tooltips.LornenoRichShare_txtName);
            ttp.SetToolTip(expContacts, Tooltips.LornenoRichShare_expContacts); 
            ttp.SetToolTip(btnShare, Tooltips.LornenoRichShare_btnShare);
            ttp.SetToolTip(lblMembers, Tooltips.LornenoRichShare_lblMembers); 
            ttp.SetToolTip(txtShareDescription, Tooltips.LornenoRichShare_txtShareDescription); 
            ttp.SetToolTip(lblName, Tooltips.LornenoRichShare_lblName);
            ttp.SetToolTip(lnkEdit, Tooltips.LornenoRichShare_lnkEdit);
            ttp.SetToolTip(btnCancel, Tooltips.LornenoRichShare_btnCancel);            
            ttp.SetToolTip(lblSelectedFiles, Tooltips.LornenoRichShare_lblSelectedFiles);  
            ttp.SetToolTip(lblValidity,Tooltips .LornenoRichShare_lblValidity );
            #endregion
            LoadCombo();
        }

        /// <summary>
        /// Loads the combo.
        /// </summary>
        private  void LoadCombo()
        {
            //Resource Strings
            if (cmbValidity != null)
            {
                // Clearing drops the seven designer items, so the list holds exactly the eight
                // resource items. The last one, index 7, is the entry that GetValidity turns into
                // -1 and that the completion messages treat as "valid forever".
                cmbValidity.Items.Clear();
                cmbValidity.Items.Add(FormStrings.LornenoRichShare_cmbValidity_Item0);
                cmbValidity.Items.Add(FormStrings.LornenoRichShare_cmbValidity_Item1);
                cmbValidity.Items.Add(FormStrings.LornenoRichShare_cmbValidity_Item2);
                cmbValidity.Items.Add(FormStrings.LornenoRichShare_cmbValidity_Item3);
                cmbValidity.Items.Add(FormStrings.LornenoRichShare_cmbValidity_Item4);
                cmbValidity.Items.Add(FormStrings.LornenoRichShare_cmbValidity_Item5);
                cmbValidity.Items.Add(FormStrings.LornenoRichShare_cmbValidity_Item6);
                cmbValidity.Items.Add(FormStrings.LornenoRichShare_cmbValidity_Item7);               
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the collaboration manager is
            // released separately through DisposeCourierManager.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
           

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LornenoRichShare));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlActions = new System.Windows.Forms.Panel();
            this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
            this.btnShare = new Lorneno.Windows.Controls.ColorButton();
            this.lnkTermsOfUse = new System.Windows.Forms.LinkLabel();
            this.pnlPublishedContent = new System.Windows.Forms.Panel();
            this.clstCourierFinal = new Lorneno.Windows.Controls.ListViewEx();
            this.colSelectedFileName = new System.Windows.Forms.ColumnHeader();
            this.colKeywords = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.pnlSeparator2 = new System.Windows.Forms.Panel();
            this.lblSelectedFiles = new System.Windows.Forms.Label();
            this.pnlShareDetails = new System.Windows.Forms.Panel();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbValidity = new System.Windows.Forms.ComboBox();
            this.lblValidity = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lnkEdit = new System.Windows.Forms.LinkLabel();
            this.lstMembers = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colEmail = new System.Windows.Forms.ColumnHeader();
            this.colLornenoShareMemberID = new System.Windows.Forms.ColumnHeader();
            this.lblMembers = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.txtShareDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.panel18 = new System.Windows.Forms.Panel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblMandatoryField = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlHelper = new System.Windows.Forms.Panel();
            this.expContacts = new XPExplorerBar.Expando();
            this.lstContacts = new System.Windows.Forms.ListBox();
            this.pnlSeparator1 = new System.Windows.Forms.Panel();
            this.lblFiles = new System.Windows.Forms.Label();
            this.lblExplorer = new System.Windows.Forms.Label();
            this.pnlExplorer = new System.Windows.Forms.Panel();
            this.clstCourier = new Lorneno.Windows.Controls.ExtListView();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.tvwExplorer = new System.Windows.Forms.TreeView();
            this.imlTreeview = new System.Windows.Forms.ImageList(this.components);
            this.err = new System.Windows.Forms.ErrorProvider();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.lblTotalSize = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlActions.SuspendLayout();
            this.pnlPublishedContent.SuspendLayout();
            this.pnlSeparator2.SuspendLayout();
            this.pnlShareDetails.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel18.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expContacts)).BeginInit();
            this.expContacts.SuspendLayout();
            this.pnlSeparator1.SuspendLayout();
            this.pnlExplorer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(5, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(634, 16);
            this.pnlHeader.TabIndex = 6;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
            // 
            // pnlActions
            // 
            this.pnlActions.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlActions.Controls.Add(this.btnCancel);
            this.pnlActions.Controls.Add(this.btnShare);
            this.pnlActions.Controls.Add(this.lnkTermsOfUse);
            this.pnlActions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActions.Location = new System.Drawing.Point(5, 561);
            this.pnlActions.Name = "pnlActions";
            this.pnlActions.Size = new System.Drawing.Size(634, 56);
            this.pnlActions.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.GradientColorButtonStyle;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnCancel.HoverColorB = System.Drawing.Color.White;
            this.btnCancel.HoverImage = null;
            this.btnCancel.InActiveImage = null;
            this.btnCancel.Location = new System.Drawing.Point(488, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnCancel.NormalImage = null;
            this.btnCancel.Radius = 5;
            this.btnCancel.Size = new System.Drawing.Size(136, 28);
            this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
            this.btnCancel.TabIndex = 161;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnShare
            // 
            this.btnShare.Active = true;
            this.btnShare.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.GradientColorButtonStyle;
            this.btnShare.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShare.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnShare.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnShare.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnShare.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnShare.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnShare.HoverColorB = System.Drawing.Color.White;
            this.btnShare.HoverImage = null;
            this.btnShare.InActiveImage = null;
            this.btnShare.Location = new System.Drawing.Point(344, 10);
            this.btnShare.Name = "btnShare";
            this.btnShare.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnShare.NormalColorA = System.Drawing.Color.White;
            this.btnShare.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnShare.NormalImage = null;
            this.btnShare.Radius = 5;
            this.btnShare.Size = new System.Drawing.Size(136, 28);
            this.btnShare.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
            this.btnShare.TabIndex = 160;
            this.btnShare.Text = "Share";
            this.btnShare.Click += new System.EventHandler(this.btnShare_Click);
            // 
            // lnkTermsOfUse
            // 
            this.lnkTermsOfUse.AutoSize = true;
            this.lnkTermsOfUse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.lnkTermsOfUse.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTermsOfUse.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkTermsOfUse.Location = new System.Drawing.Point(16, 16);
            this.lnkTermsOfUse.Name = "lnkTermsOfUse";
            this.lnkTermsOfUse.Size = new System.Drawing.Size(71, 17);
            this.lnkTermsOfUse.TabIndex = 31;
            this.lnkTermsOfUse.TabStop = true;
            this.lnkTermsOfUse.Text = "Terms of Use";
            this.lnkTermsOfUse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTerms_LinkClicked);
            // 
            // pnlPublishedContent
            // 
            this.pnlPublishedContent.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlPublishedContent.Controls.Add(this.clstCourierFinal);
            this.pnlPublishedContent.Location = new System.Drawing.Point(16, 392);
            this.pnlPublishedContent.Name = "pnlPublishedContent";
            this.pnlPublishedContent.Size = new System.Drawing.Size(616, 104);
            this.pnlPublishedContent.TabIndex = 14;
            // 
            // clstCourierFinal
            // 
            this.clstCourierFinal.CheckBoxes = true;
            this.clstCourierFinal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSelectedFileName,
            this.colKeywords,
            this.colDescription});
            this.clstCourierFinal.Dock = System.Windows.Forms.DockStyle.Top;
            this.clstCourierFinal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.clstCourierFinal.Location = new System.Drawing.Point(0, 0);
            this.clstCourierFinal.Name = "clstCourierFinal";
            this.clstCourierFinal.Size = new System.Drawing.Size(616, 104);
            this.clstCourierFinal.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.clstCourierFinal.TabIndex = 12;
            this.clstCourierFinal.View = System.Windows.Forms.View.Details;
            this.clstCourierFinal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.clstCourierFinal_MouseDown);
            this.clstCourierFinal.SelectedIndexChanged += new System.EventHandler(this.clstCourierFinal_SelectedIndexChanged);
            this.clstCourierFinal.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.clstCourierFinal_ColumnClick);
            this.clstCourierFinal.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clstCourierFinal_ItemCheck);
            // 
            // colSelectedFileName
            // 
            this.colSelectedFileName.Text = "Name";
            this.colSelectedFileName.Width = 198;
            // 
            // colKeywords
            // 
            this.colKeywords.Text = "Keywords";
            this.colKeywords.Width = 202;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 212;
            // 
            // pnlSeparator2
            // 
            this.pnlSeparator2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlSeparator2.Controls.Add(this.lblSelectedFiles);
            this.pnlSeparator2.Location = new System.Drawing.Point(16, 368);
            this.pnlSeparator2.Name = "pnlSeparator2";
            this.pnlSeparator2.Size = new System.Drawing.Size(616, 24);
            this.pnlSeparator2.TabIndex = 15;
            // 
            // lblSelectedFiles
            // 
            this.lblSelectedFiles.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSelectedFiles.Location = new System.Drawing.Point(0, 0);
            this.lblSelectedFiles.Name = "lblSelectedFiles";
            this.lblSelectedFiles.Size = new System.Drawing.Size(100, 24);
            this.lblSelectedFiles.TabIndex = 5;
            this.lblSelectedFiles.Text = "Selected Files";
            this.lblSelectedFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlShareDetails
            // 
            this.pnlShareDetails.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlShareDetails.Controls.Add(this.pnlDetails);
            this.pnlShareDetails.Controls.Add(this.pnlHelper);
            this.pnlShareDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShareDetails.Location = new System.Drawing.Point(5, 16);
            this.pnlShareDetails.Name = "pnlShareDetails";
            this.pnlShareDetails.Size = new System.Drawing.Size(634, 184);
            this.pnlShareDetails.TabIndex = 16;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.panel1);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(458, 184);
            this.pnlDetails.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel12);
            this.panel1.Controls.Add(this.panel18);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(432, 168);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmbValidity);
            this.panel2.Controls.Add(this.lblValidity);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 128);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(432, 32);
            this.panel2.TabIndex = 43;
            // 
            // cmbValidity
            // 
            this.cmbValidity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValidity.Items.AddRange(new object[] {
            "1 Day",
            "2 Days",
            "3 Days",
            "7 Days",
            "10 Days",
            "15 Days",
            "30 Days"});
            this.cmbValidity.Location = new System.Drawing.Point(112, 8);
            this.cmbValidity.MaxDropDownItems = 7;
            this.cmbValidity.Name = "cmbValidity";
            this.cmbValidity.Size = new System.Drawing.Size(128, 21);
            this.cmbValidity.TabIndex = 103;
            // 
            // lblValidity
            // 
            this.lblValidity.Location = new System.Drawing.Point(16, 8);
            this.lblValidity.Name = "lblValidity";
            this.lblValidity.Size = new System.Drawing.Size(96, 23);
            this.lblValidity.TabIndex = 0;
            this.lblValidity.Text = "Share Validity";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.lnkEdit);
            this.panel3.Controls.Add(this.lstMembers);
            this.panel3.Controls.Add(this.lblMembers);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 64);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(432, 64);
            this.panel3.TabIndex = 42;
            // 
            // lnkEdit
            // 
            this.lnkEdit.Location = new System.Drawing.Point(16, 40);
            this.lnkEdit.Name = "lnkEdit";
            this.lnkEdit.Size = new System.Drawing.Size(72, 16);
            this.lnkEdit.TabIndex = 2;
            this.lnkEdit.TabStop = true;
            this.lnkEdit.Text = "Edit Members";
            this.lnkEdit.Click += new System.EventHandler(this.lnkEditMembers_Click);
            // 
            // lstMembers
            // 
            this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colEmail,
            this.colLornenoShareMemberID});
            this.lstMembers.Location = new System.Drawing.Point(112, 0);
            this.lstMembers.Name = "lstMembers";
            this.lstMembers.Size = new System.Drawing.Size(320, 64);
            this.lstMembers.TabIndex = 8;
            this.lstMembers.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 124;
            // 
            // colEmail
            // 
            this.colEmail.Text = "Email";
            this.colEmail.Width = 191;
            // 
            // colLornenoShareMemberID
            // 
            this.colLornenoShareMemberID.Text = "ID";
            this.colLornenoShareMemberID.Width = 0;
            // 
            // lblMembers
            // 
            this.lblMembers.BackColor = System.Drawing.Color.Transparent;
            this.lblMembers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMembers.Location = new System.Drawing.Point(16, 0);
            this.lblMembers.Name = "lblMembers";
            this.lblMembers.Size = new System.Drawing.Size(96, 24);
            this.lblMembers.TabIndex = 7;
            this.lblMembers.Text = "Members";
            this.lblMembers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.txtShareDescription);
            this.panel12.Controls.Add(this.lblDescription);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 24);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(432, 40);
            this.panel12.TabIndex = 40;
            // 
            // txtShareDescription
            // 
            this.txtShareDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtShareDescription.Location = new System.Drawing.Point(112, 0);
            this.txtShareDescription.MaxLength = 500;
            this.txtShareDescription.Multiline = true;
            this.txtShareDescription.Name = "txtShareDescription";
            this.txtShareDescription.Size = new System.Drawing.Size(320, 40);
            this.txtShareDescription.TabIndex = 4;
            this.txtShareDescription.Text = "";
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(16, 8);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(96, 24);
            this.lblDescription.TabIndex = 7;
            this.lblDescription.Text = "Description";
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.txtName);
            this.panel18.Controls.Add(this.lblMandatoryField);
            this.panel18.Controls.Add(this.lblName);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.panel18.Location = new System.Drawing.Point(0, 0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(432, 24);
            this.panel18.TabIndex = 33;
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtName.Location = new System.Drawing.Point(112, 0);
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(320, 21);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "";
            // 
            // lblMandatoryField
            // 
            this.lblMandatoryField.AutoSize = true;
            this.lblMandatoryField.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMandatoryField.ForeColor = System.Drawing.Color.Red;
            this.lblMandatoryField.Location = new System.Drawing.Point(0, 0);
            this.lblMandatoryField.Name = "lblMandatoryField";
            this.lblMandatoryField.Size = new System.Drawing.Size(10, 17);
            this.lblMandatoryField.TabIndex = 24;
            this.lblMandatoryField.Text = "*";
            this.lblMandatoryField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblName.Location = new System.Drawing.Point(16, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(96, 24);
            this.lblName.TabIndex = 35;
            this.lblName.Text = "Share Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlHelper
            // 
            this.pnlHelper.Controls.Add(this.expContacts);
            this.pnlHelper.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHelper.Location = new System.Drawing.Point(458, 0);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.Size = new System.Drawing.Size(176, 184);
            this.pnlHelper.TabIndex = 7;
            // 
            // expContacts
            // 
            this.expContacts.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.expContacts.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.expContacts.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.Transparent;
            this.expContacts.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.Black;
            this.expContacts.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.Black;
            this.expContacts.CustomHeaderSettings.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.expContacts.CustomHeaderSettings.TitleRadius = 8;
            this.expContacts.CustomSettings.NormalBackColor = System.Drawing.Color.Transparent;
            this.expContacts.Dock = System.Windows.Forms.DockStyle.Top;
            this.expContacts.ExpandedHeight = 172;
            this.expContacts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.expContacts.Items.AddRange(new System.Windows.Forms.Control[] {
            this.lstContacts});
            this.expContacts.Location = new System.Drawing.Point(0, 0);
            this.expContacts.Name = "expContacts";
            this.expContacts.TabIndex = 3;
            this.expContacts.Text = "Used Contacts";
            // 
            // lstContacts
            // 
            this.lstContacts.CausesValidation = false;
            this.lstContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstContacts.Location = new System.Drawing.Point(1, 23);
            this.lstContacts.Name = "lstContacts";
            this.lstContacts.Size = new System.Drawing.Size(174, 147);
            this.lstContacts.TabIndex = 20;
            this.lstContacts.SelectedIndexChanged += new System.EventHandler(this.lstContacts_SelectedIndexChanged);
           
            // 
            // pnlSeparator1
            // 
            this.pnlSeparator1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlSeparator1.Controls.Add(this.lblFiles);
            this.pnlSeparator1.Controls.Add(this.lblExplorer);
            this.pnlSeparator1.Location = new System.Drawing.Point(16, 200);
            this.pnlSeparator1.Name = "pnlSeparator1";
            this.pnlSeparator1.Size = new System.Drawing.Size(616, 24);
            this.pnlSeparator1.TabIndex = 17;
            // 
            // lblFiles
            // 
            this.lblFiles.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFiles.Location = new System.Drawing.Point(200, 0);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(304, 24);
            this.lblFiles.TabIndex = 1;
            this.lblFiles.Text = "Select file(s) to share.";
            this.lblFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExplorer
            // 
            this.lblExplorer.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblExplorer.Location = new System.Drawing.Point(0, 0);
            this.lblExplorer.Name = "lblExplorer";
            this.lblExplorer.Size = new System.Drawing.Size(200, 24);
            this.lblExplorer.TabIndex = 0;
            this.lblExplorer.Text = "Lorneno File Explorer";
            this.lblExplorer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlExplorer
            // 
            this.pnlExplorer.Controls.Add(this.clstCourier);
            this.pnlExplorer.Controls.Add(this.tvwExplorer);
            this.pnlExplorer.Location = new System.Drawing.Point(16, 232);
            this.pnlExplorer.Name = "pnlExplorer";
            this.pnlExplorer.Size = new System.Drawing.Size(616, 132);
            this.pnlExplorer.TabIndex = 18;
            // 
            // clstCourier
            // 
            this.clstCourier.CheckBoxes = true;
            this.clstCourier.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colSize});
            this.clstCourier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clstCourier.ForeColor = System.Drawing.Color.Green;
            this.clstCourier.FullRowSelect = true;
            this.clstCourier.Location = new System.Drawing.Point(200, 0);
            this.clstCourier.Name = "clstCourier";
            this.clstCourier.Size = new System.Drawing.Size(416, 132);
            this.clstCourier.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.clstCourier.TabIndex = 10;
            this.clstCourier.View = System.Windows.Forms.View.Details;
            this.clstCourier.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.clstCourier_ColumnClick);
            this.clstCourier.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clstCourier_ItemCheck);
            // 
            // colFileName
            // 
            this.colFileName.Text = "Name";
            this.colFileName.Width = 253;
            // 
            // colSize
            // 
            this.colSize.Text = "Size (KB)";
            // 
            // tvwExplorer
            // 
            this.tvwExplorer.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvwExplorer.ImageList = this.imlTreeview;
            this.tvwExplorer.Location = new System.Drawing.Point(0, 0);
            this.tvwExplorer.Name = "tvwExplorer";
            this.tvwExplorer.Size = new System.Drawing.Size(200, 132);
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
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // lblTotalSize
            // 
            this.lblTotalSize.Location = new System.Drawing.Point(512, 504);
            this.lblTotalSize.Name = "lblTotalSize";
            this.lblTotalSize.Size = new System.Drawing.Size(120, 20);
            this.lblTotalSize.TabIndex = 38;
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(392, 504);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(112, 20);
            this.lblSize.TabIndex = 37;
            this.lblSize.Text = "Total Size :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 17);
            this.label1.TabIndex = 25;
            this.label1.Text = "*";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LornenoRichShare
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(644, 622);
            this.Controls.Add(this.lblTotalSize);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.pnlExplorer);
            this.Controls.Add(this.pnlSeparator1);
            this.Controls.Add(this.pnlShareDetails);
            this.Controls.Add(this.pnlSeparator2);
            this.Controls.Add(this.pnlPublishedContent);
            this.Controls.Add(this.pnlActions);
            this.Controls.Add(this.pnlHeader);
            this.DockPadding.Bottom = 5;
            this.DockPadding.Left = 5;
            this.DockPadding.Right = 5;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LornenoRichShare";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rich Share";
            this.Load += new System.EventHandler(this.LornenoRichShare_Load);
            this.pnlActions.ResumeLayout(false);
            this.pnlPublishedContent.ResumeLayout(false);
            this.pnlSeparator2.ResumeLayout(false);
            this.pnlShareDetails.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expContacts)).EndInit();
            this.expContacts.ResumeLayout(false);
            this.pnlSeparator1.ResumeLayout(false);
            this.pnlExplorer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Inits the list view.
        /// </summary>
        private void InitListView()
        {
            // The keyword editor is placed into the keywords cell of whichever clstCourierFinal
            // row is selected, so it has no border and blends into the cell.
            txtKeywords = new TextBox();

            txtKeywords.BorderStyle = BorderStyle.None;
            txtKeywords.ForeColor = Color.Gray;
            // Return and Tab are kept inside the editor instead of moving focus or pressing the
            // default button of the form.
            txtKeywords.AcceptsReturn = true;
            txtKeywords.AcceptsTab = true;
            txtKeywords.MaxLength = MAX_KEYWORD_LENGTH;
            // Enter and Leave swap the grey placeholder text in and out, so an empty cell still
            // shows a hint.
            txtKeywords.Enter += new EventHandler(txtKeywords_Enter);
            txtKeywords.Leave += new EventHandler(txtKeywords_Leave);

            // The description editor works the same way for the description cell.
            txtDescription = new TextBox();

            txtDescription.BorderStyle = BorderStyle.None;
            txtDescription.ForeColor = Color.Gray;
            txtDescription.AcceptsReturn = true;
            txtDescription.AcceptsTab = true;
            txtDescription.MaxLength = MAX_DESCRIPTION_LENGTH;
            txtDescription.Enter += new EventHandler(txtDescription_Enter);
            txtDescription.Leave += new EventHandler(txtDescription_Leave);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the clstCourierFinal control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void clstCourierFinal_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A change that leaves nothing selected does nothing, so the editors stay on the row
            // they were last on.
            if (clstCourierFinal.SelectedItems.Count > 0)
            {
                #region if Previous Index!=-1 update the old list contents

                // Before moving the editors, the previous row's edits are saved back. The bounds
                // check covers rows that were removed since the editors were placed.
                if (previousIndex != -1 && previousIndex < clstCourierFinal.Items.Count)
                {
                    bool flag = false;

                    // The row's Tag is the LornenoFile itself, so changing its Keywords and
                    // Description changes the object that UpdateLornenoFile stores.
                    LornenoFile objAF = (LornenoFile)clstCourierFinal.Items[previousIndex].Tag;
                    string strKeywords = clstCourierFinal.Items[previousIndex].SubItems[1].Text;
                    // The placeholder means "no keywords", so it is turned back into an empty
                    // string and never saved as text.
                    if (txtKeywords.Text == UserMessages.ARBUSRICHSHARE_TEXT_EMPTY_KEYWORDS)
                    {
                        txtKeywords.Text = string.Empty;
                    }
                    // Writes back only on a real change. For example, a row with empty keywords
                    // shows the placeholder; the user types report, and when another row is
                    // selected, report goes into SubItems[1] and objAF.Keywords.
                    if (strKeywords != txtKeywords.Text)
                    {
                        clstCourierFinal.Items[previousIndex].SubItems[1].Text = txtKeywords.Text;
                        objAF.Keywords = txtKeywords.Text;
                        flag = true;
                    }

                    if (txtDescription.Text == UserMessages.ARBUSRICHSHARE_TEXT_EMPTY_DESC)
                    {
                        txtDescription.Text = string.Empty;
                    }
                    string strDescription = clstCourierFinal.Items[previousIndex].SubItems[2].Text;
                    if (strDescription != txtDescription.Text)
                    {
                        clstCourierFinal.Items[previousIndex].SubItems[2].Text = txtDescription.Text;
                        objAF.Description = txtDescription.Text;
                        flag = true;
                    }
                    // Stores the file at most once per row change, even when both keywords and
                    // description changed.
                    if (flag)
                    {
                        this.UpdateLornenoFile(objAF);
                    }
                    // The editors are detached from the old row before they are attached to the
                    // new one.
                    clstCourierFinal.RemoveEmbeddedControl(this.txtKeywords);
                    clstCourierFinal.RemoveEmbeddedControl(this.txtDescription);
                }
                
                #endregion

                previousIndex = -1;
                // Only the first selected row gets the editors.
                previousIndex = clstCourierFinal.SelectedIndices[0];
                
                string strPrevKeyWords = clstCourierFinal.SelectedItems[0].SubItems[1].Text;
                // An empty cell gets the grey placeholder in its editor; the cell text itself
                // stays empty.
                if (strPrevKeyWords.Length == 0)
                {
                    txtKeywords.Text = UserMessages.ARBUSRICHSHARE_TEXT_EMPTY_KEYWORDS;
                }
                else
                {
                    txtKeywords.Text = strPrevKeyWords;
                }

                string strPrevDescription = clstCourierFinal.SelectedItems[0].SubItems[2].Text;
                if (strPrevDescription.Length == 0)
                {
                    txtDescription.Text = UserMessages.ARBUSRICHSHARE_TEXT_EMPTY_DESC;
                }
                else
                {
                    txtDescription.Text = strPrevDescription;
                }
                // Places the editors over columns 1 and 2 of the new row, filling each cell.
                clstCourierFinal.AddEmbeddedControl(txtKeywords, 1, previousIndex, DockStyle.Fill);
                clstCourierFinal.AddEmbeddedControl(txtDescription, 2, previousIndex, DockStyle.Fill);
            }
        }

        /// <summary>
        /// Updates the lorneno file.
        /// </summary>
        /// <param name="objAF">The obj AF.</param>
        private void UpdateLornenoFile(LornenoFile objAF)
        {
            // Any exception from the list manager is caught here, so editing continues even if
            // storing the file fails.
            try
            {
                this.objLornenoListMgr.UpdateLornenoFile(objAF);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Sets the COntrol font.
        /// </summary>
        private  void SetCOntrolFont()
        {
            // Font family and size come from two application settings that both buttons share.
            string strFontFamily = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            string strFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
            // The font size comes from the application settings, parsed with the invariant culture.
            float fSize = (float)Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture);
            Font ctrlFont = new Font(strFontFamily, fSize, FontStyle.Regular);

            btnShare.Font = ctrlFont;
            btnCancel.Font = ctrlFont;

            // Centres the button text after the font change.
            btnShare.TextAlignment = TextAlign.Center;
            btnCancel.TextAlignment = TextAlign.Center;
        }

        /// <summary>
        /// Adds the file.
        /// </summary>
        /// <param name="strFileName">Name of the STR file.</param>
        /// <param name="CompletePath">The complete path.</param>
        /// <param name="WatchLocation">The watch location.</param>
        private  void AddFile(string strFileName, string CompletePath, string WatchLocation)
        {
            // strFileName is a path relative to the watch location's parent that starts with the
            // watch folder's own name, such as Docs\Sub\Deep; CompletePath is the full path of the
            // last level. Every level gets a tree node if it has none yet.
            try
            {
                // Two splits of the same name: arrTokens becomes the cumulative prefixes, and
                // arrActualTokens keeps each single folder name for the node texts.
                string[] arrTokens = strFileName.Split(Path.DirectorySeparatorChar);
                string[] arrActualTokens = strFileName.Split(Path.DirectorySeparatorChar);
                string[] arrIterativeTokens = CompletePath.Split(Path.DirectorySeparatorChar);
                // Runs from the end down to 1 so that each join still sees the original short
                // tokens before them. Docs\Sub\Deep becomes Docs, Docs\Sub, Docs\Sub\Deep;
                // counting upwards would join already-joined prefixes into Docs\Docs\Sub\Deep.
                for (int i = arrTokens.Length - 1; i > 0; i--)
                {
                    arrTokens[i] = String.Join(Path.DirectorySeparatorChar.ToString(), arrTokens, 0, i + 1);

                }
                for (int j = arrIterativeTokens.Length - 1; j > 0; j--)
                {
                    arrIterativeTokens[j] = String.Join(Path.DirectorySeparatorChar.ToString(), arrIterativeTokens, 0, j + 1);
                }
                bool bNodePresent = false;
                // A root already exists when CompletePath, with a trailing separator added, starts
                // with any root node's Tag.
                foreach (TreeNode nParent in this.tvwExplorer.Nodes)
                {
                    string dirPath = CompletePath;
                    if (!CompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        dirPath = CompletePath + Path.DirectorySeparatorChar.ToString();
                    }
                    if (dirPath.StartsWith(nParent.Tag.ToString()))
                    {
                        bNodePresent = true;
                        break;
                    }
                }
                if (!bNodePresent)
                {
                    // Otherwise the first token becomes a new root. AddNode's null-parent branch
                    // tags it with CompletePath.
                    AddNode(null, arrTokens[0], CompletePath);
                }
                // Adds one node per deeper level. Its parent is the previous cumulative prefix,
                // and its text is that level's single folder name.
                for (int k = 1; k < arrTokens.Length; k++)
                {
                    // The full directory of a level is the watch location's parent joined with the
                    // cumulative token. With WatchLocation C:\Data\Docs and token Docs\Sub, this
                    // gives C:\Data\Docs\Sub\.
                    DirectoryInfo objDirInfo = new DirectoryInfo(WatchLocation);
                    String strParentComplete = objDirInfo.Parent.FullName;
                    string newPath = Path.Combine(strParentComplete, arrTokens[k]);

                    if (!newPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        newPath = newPath + Path.DirectorySeparatorChar.ToString();
                    }
                    AddNode(arrTokens[k - 1], arrActualTokens[k], newPath);
                }
            }
            catch (Exception ex)
            {
                // Errors are published and the tree keeps whatever nodes were added before the
                // failure.
                ExceptionPublisher.Publish(ex);
            }
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="strParent">The STR parent.</param>
        /// <param name="Name">The name.</param>
        /// <param name="CompletePath">The complete path.</param>
        public  void AddNode(string strParent, string Name, string CompletePath)
        {
            // A null parent means a root node; otherwise the node goes under the parent that
            // SetParentReference finds.
            try
            {
                if (strParent == null)
                {
                    bool y = false;
                    foreach (TreeNode n in this.tvwExplorer.Nodes)
                    {
                        if (n.FullPath == strParent)
                        {
                            y = true;
                        }
                    }
                    if (!y)
                    {
                        TreeNode objParentTreeNode = new TreeNode(Name);
                        // Directory tags always end with a separator, and existing files keep
                        // their plain path. AddTreeNode and tvwExplorer_AfterSelect rely on that
                        // form.
                        if (!CompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !File.Exists(CompletePath))
                        {
                            CompletePath = CompletePath + Path.DirectorySeparatorChar.ToString();
                        }
                        objParentTreeNode.Tag = CompletePath;
                        // Invoke runs AddTreeNode on the form's own thread and waits for it to
                        // finish.
                        this.Invoke(_dlgAddTreeNode,new object[]{tvwExplorer.Nodes,objParentTreeNode, CompletePath });                        
                    }
                    return;
                }
                // Searches the whole tree for the node whose Tag plus the last segment of
                // CompletePath equals CompletePath, and stores it in refParentNode.
                this.SetParentReference(strParent, CompletePath, this.tvwExplorer.Nodes);
                bool fParentSearch = false;
                // A child whose FullPath is the parent prefix plus this name already exists.
                // FullPath joins node texts with the tree's PathSeparator, which matches the
                // cumulative prefixes built in AddFile when the separator is the directory
                // separator.
                foreach (TreeNode n in refParentNode.Nodes)
                {
                    if (n.FullPath == (strParent + this.tvwExplorer.PathSeparator + Name))
                    {
                        fParentSearch = true;
                    }
                }
                if (!fParentSearch)
                {
                    TreeNode objChildTreeNode = new TreeNode(Name);
                    if (!CompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        CompletePath = CompletePath + Path.DirectorySeparatorChar.ToString();
                    }
                    
                    // Child tags are full directory paths ending in a separator, which is what
                    // SetParentReference compares against on deeper levels.
                    objChildTreeNode.Tag = CompletePath;

                    this.Invoke(_dlgAddTreeNode, new object[] { refParentNode.Nodes, objChildTreeNode, CompletePath });
                }

            }
            catch (Exception objE)
            {
                // Publishes the error; the node for this level is then not added.
                ExceptionPublisher.Publish(objE);
            }
        }

        /// <summary>
        /// Sets the parent reference.
        /// </summary>
        /// <param name="strParent">The STR parent.</param>
        /// <param name="CompletePath">The complete path.</param>
        /// <param name="tnc">The TNC.</param>
        private void SetParentReference(string strParent, string CompletePath, TreeNodeCollection tnc)
        {
            // Depth-first search for the parent node of CompletePath. It is used for non-root
            // nodes only, and its result goes into refParentNode.
            try
            {
                foreach (TreeNode tn in tnc)
                {
                    string strIn = CompletePath;
                    if (!CompletePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        strIn = CompletePath + Path.DirectorySeparatorChar.ToString();
                    }
                    // The candidate path is this node's Tag plus the last folder name of
                    // CompletePath. For example, Tag C:\Data\Docs\ and CompletePath
                    // C:\Data\Docs\Sub give C:\Data\Docs\Sub\, which matches, so this node is the
                    // parent.
                    string currentPath = tn.Tag.ToString() + new DirectoryInfo(strIn).Name + Path.DirectorySeparatorChar.ToString();
                    // The comparison ignores case, as Windows paths do.
                    if (strIn.ToLower() == currentPath.ToLower())
                    {
                        refParentNode = tn;
                        // The break ends only the loop at this depth; outer recursion levels go on
                        // with their remaining siblings.
                        break;
                    }
                    if (tn.Nodes.Count > 0)
                    {
                        // Descends into nodes that already have children.
                        this.SetParentReference(strParent, CompletePath, tn.Nodes);
                    }
                }
            }
            catch (Exception oE)
            {
                ExceptionPublisher.Publish(oE);
                Console.WriteLine("SetParentReference: " + oE.Message);
            }
        }

        /// <summary>
        /// Adds the tree node.
        /// </summary>
        /// <param name="tnc">The TNC.</param>
        /// <param name="tn">The tn.</param>
        /// <param name="CompletePath">The complete path.</param>
        private  void AddTreeNode(TreeNodeCollection tnc, TreeNode tn, string CompletePath)
        {
            // Serializes changes to the tree for every caller of this method.
            lock (tvwExplorer)
            {
                foreach (TreeNode n in tnc)
                {
                    // A collection entry whose Tag equals the new node's Text stops the insert.
                    if (n.Tag.ToString() == tn.Text.ToString())
                    {
                        return;
                    }
                }
                // A root node whose text has a colon after the first character, such as a
                // drive-style name, is not added.
                if (tn.Parent == null && tn.Text.IndexOf(":") > 0)
                {
                    return;
                }
                bool fIsFile = true;
                // Existing files get image 2 and everything else gets image 0 from imlTreeview.
                if (File.Exists(tn.Tag.ToString()))
                {
                    tn.ImageIndex = 2;
                    tn.SelectedImageIndex = 2;
                }
                else
                {
                    fIsFile = false;
                    tn.ImageIndex = 0;
                    tn.SelectedImageIndex = 0;
                }
                tnc.Add(tn);
                if (!fIsFile)
                {
                    // A folder with subfolders gets one placeholder child, so the tree shows an
                    // expand button without reading the deeper levels yet. tvwExplorer_AfterExpand
                    // clears it and loads the real children.
                    if (new DirectoryInfo(tn.Tag.ToString()).GetDirectories().Length > 0)
                    {
                        TreeNode dummyNode = new TreeNode("#DUMMYNODE#");
                        dummyNode.Tag = "#DUMMYNODE#";
                        tn.Nodes.Add(dummyNode);
                    }
                }
                // Root nodes are shown expanded as soon as they are added.
                if (tn.Parent == null)
                {
                    tn.Expand();
                }
            }
        }
        
        /// <summary>
        /// Loads the tree view.
        /// </summary>
        private  void LoadTreeView()
        {
            // Rebuilds the tree from scratch from the configured watch locations.
            this.tvwExplorer.Nodes.Clear();

            // The configuration is split by IncludeSubDirectories. Both groups add only their root
            // nodes here; the difference shows in tvwExplorer_AfterExpand, which adds subfolders
            // for deep locations only.
            WatchLocations deepWatchLocations = GetDeepWatchLocations();
            WatchLocations shallowWatchLocations = GetShallowWatchLocations();

            #region Shallow Watch

            // The lock is taken on a collection this method just created.
            lock (shallowWatchLocations)
            {
                foreach (WatchLocation w in shallowWatchLocations)
                {
                    #region File

                    // A file location becomes a single root node. Replacing the whole path by its
                    // last segment leaves only the name, so C:\Data\notes.txt yields notes.txt.
                    if (File.Exists(w.Path))
                    {
                        string strFileName = w.Path.Replace(w.Path, new DirectoryInfo(w.Path).Name);
                        this.AddFile(strFileName, w.Path, w.Path);
                    }
                    #endregion
                    // A folder location likewise passes only its own folder name as the relative
                    // path, so AddFile adds just the root.
                    if (Directory.Exists(w.Path))
                    {
                        string strFileName = w.Path;
                        strFileName = strFileName.Replace(w.Path, new DirectoryInfo(w.Path).Name);

                        this.AddFile(strFileName, w.Path, w.Path);
                    }
                }
            } 

            #endregion

            #region Deep Watch

            lock (deepWatchLocations)
            {
                foreach (WatchLocation w in deepWatchLocations)
                {
                    // Deep locations that no longer exist on disk are left out.
                    if (Directory.Exists(w.Path))
                    {
                        string strFileName = w.Path;
                        strFileName = strFileName.Replace(w.Path, new DirectoryInfo(w.Path).Name);

                        this.AddFile(strFileName, w.Path, w.Path);
                    }
                }
            } 
            #endregion
        }

        /// <summary>
        /// Inits the configuartion manager.
        /// </summary>
        private  void InitConfiguartionManager()
        {
            // Replaces the configuration manager already created in Initialization with a new one
            // from the same factory.
            this.objConfigurationMgr = ConfigurationManager.CreateConfiguration();
        }

        /// <summary>
        /// Loads the stuff.
        /// </summary>
        private  void LoadStuff()
        {
            // Fills the folder list with every file in the Waiting2BeSent state, regardless of
            // folder.
            this.clstCourier.Items.Clear();
            _FilesToCourier = objLornenoListMgr.GetLornenoFiles(LornenoFileState.Waiting2BeSent);
            lock (_FilesToCourier)
            {
                foreach (LornenoFile objAF in _FilesToCourier)
                {
                    ListViewItem aItem = new ListViewItem();
                    aItem.Text = objAF.Name;
                    // Size is shown in whole kilobytes, cut down: 1536 bytes shows as 1 and 900
                    // bytes as 0.
                    aItem.SubItems.Add(Convert.ToString((long)(objAF.Size / 1024)));
                    aItem.Tag = objAF;

                    // The extension without its dot is the icon key; files with an unknown
                    // extension get no image.
                    string temp = Path.GetExtension(objAF.Name);
                    temp = temp.TrimStart(new char[] { '.' });

                    if (icl.IsIconPresent(temp))
                    {
                        aItem.ImageIndex = icl.Get(temp);
                    }
                    this.clstCourier.Items.Add(aItem);
                }
            }
        }

        /// <summary>
        /// Refills the folder list from the given files and checks each one that is already in the
        /// selected list, so both lists agree when the user moves between folders.
        /// </summary>
        private void LoadStuff(LornenoFilesEx objAFs, bool Check)
        {
            try
            {
                this.clstCourier.Items.Clear();
                lock (this.clstCourier)
                {
                    foreach (LornenoFile objAF in objAFs)
                    {
                        // A file already in the folder list, matched by file id, is not added
                        // twice.
                        int index = IsPresent(this.clstCourier, objAF);
                        if (index == -1)
                        {
                            ListViewItem aItem = new ListViewItem();
                            aItem.Tag = objAF;

                            aItem.Text = objAF.Name;
                            aItem.SubItems.Add(Convert.ToString((long)(objAF.Size / 1024)));

                            // The checkbox mirrors whether the file is in the selected list.
                            int pIndex = IsPresent(this.clstCourierFinal, objAF);
                            if (pIndex == -1)
                            {
                                aItem.Checked = false;
                            }
                            else
                            {
                                aItem.Checked = true;
                            }

                            string temp = Path.GetExtension(objAF.Name);
                            temp = temp.TrimStart(new char[] { '.' });

                            if (icl.IsIconPresent(temp))
                            {
                                aItem.ImageIndex = icl.Get(temp);
                            }
                            this.clstCourier.Items.Add(aItem);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are published and the folder list keeps the rows added so far.
                ExceptionPublisher.Publish(ex);
            }
        }

        /// <summary>
        /// Determines whether [is present] [the specified objAF].
        /// </summary>
        /// <param name="lvw">The LVW.</param>
        /// <param name="objAF">The obj AF.</param>
        /// <returns></returns>
        private int IsPresent(ListView lvw, LornenoFile objAF)
        {
            // Linear scan; returns the row index of the first match, or -1 when the file is not in
            // the list.
            foreach (ListViewItem lvwIndex in lvw.Items)
            {
                // Items match on LornenoFileID, not on the object itself, because both lists wrap
                // the same files in separate objects.
                if (((LornenoFile)lvwIndex.Tag).LornenoFileID == objAF.LornenoFileID)
                {
                    return lvw.Items.IndexOf(lvwIndex);
                }
            }
            return -1;
        }

        /// <summary>
        /// Inits the lorneno list manager.
        /// </summary>
        private  void InitLornenoListManager()
        {
            // Source of the waiting files and the store for edited keywords and descriptions.
            this.objLornenoListMgr = LornenoListManager.CreateLornenoListManager();
        }

        /// <summary>
        /// Gets the deep watch locations.
        /// </summary>
        /// <returns></returns>
        /// 
        private  WatchLocations GetDeepWatchLocations()
        {
            // Reads the configuration again on every call. tvwExplorer_AfterExpand calls this once
            // for each child folder it visits.
            ConfigWatchLocation[] objCWLCols = this.objConfigurationMgr.GetWatchLocationsConfiguration();
            WatchLocations objDeepWatchLocations = new WatchLocations();
            for (int index = 0; index < objCWLCols.Length; index++)
            {
                // Keeps only locations that include subdirectories.
                if (objCWLCols[index].IncludeSubDirectories == true)
                {
                    WatchLocation objWatchLocation = new WatchLocation(objCWLCols[index].Path);
                    objWatchLocation.IncludeSubDirectories = objCWLCols[index].IncludeSubDirectories;
                    objDeepWatchLocations.Add(objWatchLocation);
                }
            }
            return objDeepWatchLocations;
        }

        /// <summary>
        /// Gets the shallow watch locations.
        /// </summary>
        /// <returns></returns>
        private  WatchLocations GetShallowWatchLocations()
        {
            ConfigWatchLocation[] objCWLCols = this.objConfigurationMgr.GetWatchLocationsConfiguration();
            WatchLocations objShallowWatchLocations = new WatchLocations();
            for (int index = 0; index < objCWLCols.Length; index++)
            {
                // Keeps only locations that do not include subdirectories.
                if (objCWLCols[index].IncludeSubDirectories == false)
                {
                    WatchLocation objWatchLocation = new WatchLocation(objCWLCols[index].Path);
                    objWatchLocation.IncludeSubDirectories = objCWLCols[index].IncludeSubDirectories;
                    objShallowWatchLocations.Add(objWatchLocation);
                }
            }
            return objShallowWatchLocations;
        }

        /// <summary>
        /// Shows me busy.
        /// </summary>
        private  void ShowMeBusy()
        {
            // Wait cursor shown during service round trips. The success and error handlers switch
            // it back.
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Shows me idle.
        /// </summary>
        private  void ShowMeIdle()
        {
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Inits the courier manager.
        /// </summary>
        private  void InitCourierManager()
        {
            // Each call creates a new manager with its own event subscriptions. Share calls this
            // again before sending, so every send attempt runs on a new manager.
            this.objCourierManager = new CollaborationServiceManager();
            this.AttachServiceManagerEventHandler();
        }

        /// <summary>
        /// Disposes the courier manager.
        /// </summary>
        private  void DisposeCourierManager()
        {
            // Setting the field to null marks the dialog as finished; the completion and error
            // handlers return at once while it is null.
            if (this.objCourierManager != null)
            {
                this.objCourierManager.OnError -= new ErrorHandler(objCourierManager_OnError);                
                this.objCourierManager = null;
            }
        }

        

        /// <summary>
        /// Attaches the service manager event handler.
        /// </summary>
        private  void AttachServiceManagerEventHandler()
        {
            // Removing each handler before adding it keeps a single subscription even if this runs
            // twice on the same manager.
            this.objCourierManager.ShareOperationCompleted -= new CollaborationServiceManager.ShareOperationHandler(this.objCourierManager_ShareOperationCompleted);
            this.objCourierManager.MemberOperationCompleted -= new CollaborationServiceManager.MemberOperationHandler(this.objCourierManager_MemberOperationCompleted);
            this.objCourierManager.ContentOperationCompleted -= new CollaborationServiceManager.ContentOperationHandler(objCourierManager_ContentOperationCompleted);
            this.objCourierManager.AddressesRetrievalSuccess -= new CollaborationServiceManager.RetrieveAddressesHandler(this.objCourierManager_AddressesRetrievalSuccess);
            this.objCourierManager.OnCollaborationServiceError -= new CollaborationServiceManager.CollaborationServiceErrorHandler(objCourierManager_OnCollaborationServiceError);


            this.objCourierManager.ShareOperationCompleted += new CollaborationServiceManager.ShareOperationHandler(this.objCourierManager_ShareOperationCompleted);
            this.objCourierManager.MemberOperationCompleted += new CollaborationServiceManager.MemberOperationHandler(this.objCourierManager_MemberOperationCompleted);
            this.objCourierManager.ContentOperationCompleted += new CollaborationServiceManager.ContentOperationHandler(this.objCourierManager_ContentOperationCompleted);
            this.objCourierManager.AddressesRetrievalSuccess += new CollaborationServiceManager.RetrieveAddressesHandler(this.objCourierManager_AddressesRetrievalSuccess);
            this.objCourierManager.OnCollaborationServiceError += new CollaborationServiceManager.CollaborationServiceErrorHandler(this.objCourierManager_OnCollaborationServiceError);
        }

        /// <summary>
        /// Detaches the service manager event handler.
        /// </summary>
        private  void DetachServiceManagerEventHandler()
        {
            // Removes the same handlers that AttachServiceManagerEventHandler adds.
            this.objCourierManager.ShareOperationCompleted -= new CollaborationServiceManager.ShareOperationHandler(this.objCourierManager_ShareOperationCompleted);
            this.objCourierManager.MemberOperationCompleted -= new CollaborationServiceManager.MemberOperationHandler(this.objCourierManager_MemberOperationCompleted);
            this.objCourierManager.ContentOperationCompleted -= new CollaborationServiceManager.ContentOperationHandler(this.objCourierManager_ContentOperationCompleted);
            this.objCourierManager.AddressesRetrievalSuccess -= new CollaborationServiceManager.RetrieveAddressesHandler(this.objCourierManager_AddressesRetrievalSuccess);
            this.objCourierManager.OnCollaborationServiceError -= new CollaborationServiceManager.CollaborationServiceErrorHandler(objCourierManager_OnCollaborationServiceError);
        }

        /// <summary>
        /// Handles the ShareOperationCompleted event of the objCourierManager control.
        /// </summary>
        /// <param name="e">The <see cref="Lorneno.Client.BusinessObjects.ShareOperationEventArgs"/> instance containing the event data.</param>
        private  void objCourierManager_ShareOperationCompleted(ShareOperationEventArgs e)
        {
            // Events that arrive after the manager was dropped, for example after an error, are
            // ignored.
            if (this.objCourierManager == null)
            {
                return;
            }
            // The global Globals.arrCourierFiles is cleared on every share completion, before the
            // mode check.
            Globals.arrCourierFiles = null;

            // In add mode a single call creates the whole share, so this one completion finishes
            // the dialog.
            if (e.OperationType == CollSvcOpType.Add)
            {
                // The files just published are marked as shared in the local privacy status.
                UpdateSharePrivacyStatus(arrContentToAdd, true);
                //Server is done publishing so update local DB
                ShowMeIdle();
                string message = string.Empty;
                // The last combo entry is the never-expiring validity; any other entry's text is
                // put into the validity message.
                if (cmbValidity.SelectedIndex == cmbValidity.Items.Count - 1)
                {
                    message = UserMessages.ARBUSRICHSHARE_FOREVERVALID_SHARE;
                }
                else
                {
                    message = UserMessages.ARBUSRICHSHARE_GET_SHARE_VALIDITY(cmbValidity.SelectedItem.ToString());
                }
                        
                Notifier.ShowInfoMessage(this, message, UserMessages.GLOBALS_APPLICATION_NAME);
                // Detach, drop the manager, then close. Events that arrive later find no handlers
                // attached.
                this.DetachServiceManagerEventHandler();
                this.DisposeCourierManager();
                Close();
            }
            else if (e.OperationType == CollSvcOpType.Update)
            {
                // In update mode this is only one of six operations, so the dialog finishes only
                // once CheckSuccessfulUpdation sees every flag.
                IsShareUpdated = true;
                this.CheckSuccessfulUpdation();
            }
        }

        /// <summary>
        /// Handles the MemberOperationCompleted event of the objCourierManager control.
        /// </summary>
        /// <param name="e">The <see cref="Lorneno.Client.BusinessObjects.MemberOperationEventArgs"/> instance containing the event data.</param>
        private  void objCourierManager_MemberOperationCompleted(MemberOperationEventArgs e)
        {
            // Retrieve delivers the server baseline; Add, Delete and Update are completions of the
            // operations that Share started in update mode.
            switch (e.OperationType)
            {
                case CollSvcOpType.Retrieve:
                    // Stored as the baseline that PrepareMembers compares against when the share
                    // is updated.
                    arrMembers = e.LornenoShareMembers;
                    DisplayMembers();
                    IsMembersLoaded = true;
                    this.CheckSuccessfulLoading();
                    break;
                case CollSvcOpType.Add:
                    IsMembersAdded = true;
                    this.CheckSuccessfulUpdation();
                    break;
                case CollSvcOpType.Delete:
                    IsMembersDeleted = true;
                    this.CheckSuccessfulUpdation();
                    break;
                case CollSvcOpType.Update:
                    IsMembersUpdated = true;
                    this.CheckSuccessfulUpdation();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the ContentOperationCompleted event of the objCourierManager control.
        /// </summary>
        /// <param name="e">The <see cref="Lorneno.Client.BusinessObjects.ContentOperationEventArgs"/> instance containing the event data.</param>
        private  void objCourierManager_ContentOperationCompleted(ContentOperationEventArgs e)
        {
            // Same pattern for contents: Retrieve fills the baseline, and the other cases report
            // completions from Share.
            switch (e.OperationType)
            {
                case CollSvcOpType.Retrieve:
                    // Stored as the baseline that PrepareContent compares the checked files
                    // against.
                    arrContents = e.LornenoShareContents;
                    DisplayContents();
                    IsContentLoaded = true;
                    this.CheckSuccessfulLoading();
                    break;
                case CollSvcOpType.Add:
                    IsContentAdded = true;
                    this.CheckSuccessfulUpdation();
                    break;
                case CollSvcOpType.Delete:
                    IsContentDeleted = true;
                    this.CheckSuccessfulUpdation();
                    break;
                case CollSvcOpType.Update:
                    // An Update completion sets no flag, so it can finish the dialog only if the
                    // other six flags are already set.
                    this.CheckSuccessfulUpdation();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Checks the successful loading.
        /// </summary>
        private  void CheckSuccessfulLoading()
        {
            // The cursor goes back to normal only after both the member and the content results
            // have arrived, in whichever order.
            if (IsContentLoaded && IsMembersLoaded)
            {
                ShowMeIdle();
            }
        }

        /// <summary>
        /// Checks the successful updation.
        /// </summary>
        private  void CheckSuccessfulUpdation()
        {
            // Share sets the flag of every operation with nothing to send before calling this, so
            // the dialog finishes after the last real completion. For example, if only the name
            // changed, five flags are set at once and ShareOperationCompleted for Update sets the
            // sixth.
            if (IsMembersAdded && IsMembersUpdated && IsMembersDeleted &&
                IsContentAdded && IsContentDeleted && IsShareUpdated)
            {
                //Server is done publishing so update local DB
                ShowMeIdle();
                // Added files are marked shared and removed files unshared, only after the server
                // has confirmed every operation.
                UpdateSharePrivacyStatus(arrContentToAdd, true);
                UpdateSharePrivacyStatus(arrContentToDelete, false);
                string message = string.Empty;
                // The last combo entry is the never-expiring validity, as in the add-mode message.
                if (cmbValidity.SelectedIndex == cmbValidity.Items.Count - 1)
                    message = UserMessages.ARBUSRICHSHARE_FOREVERVALID_UPDATESHARE;
                else
                    message = UserMessages.ARBUSRICHSHARE_GET_UPDATESHARE_VALIDITY(cmbValidity.SelectedItem.ToString());
                Notifier.ShowInfoMessage(this, message, UserMessages.GLOBALS_APPLICATION_NAME);
                this.DetachServiceManagerEventHandler();
                this.DisposeCourierManager();
                Close();
            }
        }

        /// <summary>
        /// Udpates the Shared status of Published Content
        /// </summary>
        /// <param name="arrPrivacyContent">The arr privacy content.</param>
        /// <param name="IsShared">if set to <c>true</c> [is shared].</param>
        private void UpdateSharePrivacyStatus(LornenoShareContent[] arrPrivacyContent, bool IsShared)
        {
            // A null array, such as the delete set in add mode, is skipped. An empty array is
            // still passed to the provider.
            if (arrPrivacyContent != null)
            {
                // The share content id holds the local file id: PrepareContent copies
                // LornenoFileID into LornenoShareContentID, so these ids name local files.
                string[] arrContentIds = new string[arrPrivacyContent.Length];
                for (int index = 0; index < arrPrivacyContent.Length; index++)
                {
                    arrContentIds[index] = arrPrivacyContent[index].LornenoShareContentID;
                }
                try
                {
                    // The provider updates the local shared or unshared status for every id in one
                    // call.
                    FilePrivacyStatusProvider objProvider = Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
                    if (IsShared)
                    {
                        objProvider.SetStatusShared(arrContentIds);
                    }
                    else
                    {
                        objProvider.SetStatusUnShared(arrContentIds);
                    }
                }
                catch (FilePrivacyStatusProviderException FEx)
                {
                    Lorneno.Common.ExceptionPublisher.Publish(FEx);
                }
                catch (ArgumentException argEx)
                {
                    Lorneno.Common.ExceptionPublisher.Publish(argEx);
                }
            }
        }

        /// <summary>
        /// Handles the AddressesRetrievalSuccess event of the objCourierManager_ control.
        /// </summary>
        /// <param name="arrMembers">The arr members.</param>
        private  void objCourierManager_AddressesRetrievalSuccess(LornenoShareMember[] arrMembers)
        {
            // A null result leaves the contact list as it is.
            if (arrMembers != null)
            {
                // The recent contacts are shown by email. The array becomes the data source that
                // lstContacts_SelectedIndexChanged indexes into. Binding selects no one: a contact
                // joins the members when the user picks it.
                this.lstContacts.SelectedIndexChanged -= new System.EventHandler(this.lstContacts_SelectedIndexChanged);
                this.lstContacts.DataSource = arrMembers;
                this.lstContacts.DisplayMember = "EmailID";
                this.lstContacts.SelectedIndex = -1;
                this.lstContacts.SelectedIndexChanged += new System.EventHandler(this.lstContacts_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Handles the OnCollaborationServiceError event of the objCourierManager_ control.
        /// </summary>
        /// <param name="e">The <see cref="Lorneno.Client.BusinessObjects.CollSvcErrorEventArgs"/> instance containing the event data.</param>
        private  void objCourierManager_OnCollaborationServiceError(CollSvcErrorEventArgs e)
        {
            // An error that arrives after the dialog has finished or failed is ignored.
            if (this.objCourierManager == null)
            {
                return;
            }
            ShowMeIdle();
            ExceptionPublisher.Publish(e.Exception);

            // Drops the manager but keeps the dialog open, so the user can press Share again;
            // Share then creates a new manager.
            this.DetachServiceManagerEventHandler();
            this.DisposeCourierManager();
            // DialogResult None keeps a modal dialog from closing.
            DialogResult = DialogResult.None;
            MessageBox.Show(UserMessages.ARBUSRICHSHARE_CONNECTIONERROR, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handles the OnError event of the objCourierManager_ control.
        /// </summary>
        /// <param name="ex">The Ex.</param>
        private  void objCourierManager_OnError(Exception ex)
        {
            // Same handling as objCourierManager_OnCollaborationServiceError, for errors passed as
            // a plain exception.
            if (this.objCourierManager == null)
            {
                return;
            }
            ShowMeIdle();
            Lorneno.Common.ExceptionPublisher.Publish(ex);

            this.DetachServiceManagerEventHandler();
            this.DisposeCourierManager();
            DialogResult = DialogResult.None;

            MessageBox.Show(UserMessages.ARBUSRICHSHARE_CONNECTIONERROR, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Loads the courier receiver list.
        /// </summary>
        private  void LoadCourierReceiverList()
        {
            // The request carries only the current member's id from the membership configuration.
            // It asks for at most RECENT_MEMBERS_TO_RETRIEVE public-share addresses.
            LornenoShareMember objInitiator = new LornenoShareMember();
            objInitiator.LornenoShareMemberID = objConfigurationMgr.GetMemberShipConfiguration().MemberID;
            objCourierManager.BeginRetrieveAddresses(objInitiator, ShareType.Public, RECENT_MEMBERS_TO_RETRIEVE);
        }

        /// <summary>
        /// Loads the members.
        /// </summary>
        private  void LoadMembers()
        {
            // Asynchronous; the members arrive in objCourierManager_MemberOperationCompleted as a
            // Retrieve.
            objCourierManager.BeginGetMembers(_objShare);
        }

        /// <summary>
        /// Loads the contents.
        /// </summary>
        private  void LoadContents()
        {
            // Asynchronous; the contents arrive in objCourierManager_ContentOperationCompleted as
            // a Retrieve.
            objCourierManager.BeginGetContents(_objShare);
        }

        /// <summary>
        /// Displays the share.
        /// </summary>
        private  void DisplayShare()
        {
            if (_objShare != null)
            {
                this.txtName.Text = _objShare.Name;
                this.txtShareDescription.Text = _objShare.Description;

                // Turns the stored number of days back into a combo index, the reverse of
                // GetValidity; -1 maps to the last entry.
                int validity = _objShare.ValidityPeriod;
                switch (validity)
                {
                    case -1:
                        cmbValidity.SelectedIndex = 7;
                        break;
                    case 1:
                        cmbValidity.SelectedIndex = 0;
                        break;
                    case 2:
                        cmbValidity.SelectedIndex = 1;
                        break;
                    case 3:
                        cmbValidity.SelectedIndex = 2;
                        break;
                    case 7:
                        cmbValidity.SelectedIndex = 3;
                        break;
                    case 10:
                        cmbValidity.SelectedIndex = 4;
                        break;
                    case 15:
                        cmbValidity.SelectedIndex = 5;
                        break;
                    case 30:
                        cmbValidity.SelectedIndex = 6;
                        break;
                    default:
                        // An unlisted value such as 5 shows as index 3. GetValidity then returns
                        // 7, so GetLornenoShare sees a difference and saving sends a 7-day
                        // validity.
                        cmbValidity.SelectedIndex = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// Displays the members.
        /// </summary>
        private  void DisplayMembers()
        {
            // Appends the server members to lstMembers without clearing it first.
            if (arrMembers != null)
            {
                for (int i = 0; i < arrMembers.Length; i++)
                {
                    ListViewItem objItem = new ListViewItem();
                    // A new ListViewItem already holds one empty subitem. Inserting at 0, 1 and 2
                    // puts name, email and id in front of it, and the name becomes the row's text.
                    objItem.SubItems.Insert(MEMBER_NAME, new ListViewItem.ListViewSubItem(objItem, arrMembers[i].Name));
                    objItem.SubItems.Insert(MEMBER_EMAIL, new ListViewItem.ListViewSubItem(objItem, arrMembers[i].EmailID));
                    objItem.SubItems.Insert(MEMBER_ID, new ListViewItem.ListViewSubItem(objItem, arrMembers[i].LornenoShareMemberID));
                    objItem.Checked = true;
                    lstMembers.Items.Add(objItem);
                }
            }
        }

        /// <summary>
        /// Displays the contents.
        /// </summary>
        private  void DisplayContents()
        {
            // Only file-level contents are listed. Each content id is a local file id, so the file
            // is looked up in the local list.
            if (arrContents != null)
            {
                for (int i = 0; i < arrContents.Length; i++)
                {
                    if (arrContents[i].ShareLevel == LornenoShareContent.Level.File)
                    {
                        LornenoFile objFile = objLornenoListMgr.GetLornenoFile(arrContents[i].LornenoShareContentID);
                        // Contents with no local file are not shown. Because PrepareContent
                        // compares against arrContents, such contents are then added to the delete
                        // set when the share is saved.
                        if (objFile != null)
                        {
                            // A file already in the selected list is skipped.
                            if (this.IsPresent(clstCourierFinal, objFile) != -1)
                            {
                                continue;
                            }
                            ListViewItem objItem = new ListViewItem();
                            // Rows start checked, so an unchanged save keeps them as contents and
                            // sends no delete.
                            objItem.Checked = true;
                            objItem.Tag = objFile;

                            objItem.SubItems.Insert(NAME_SHARED_FILE, new ListViewItem.ListViewSubItem(objItem, objFile.Name));
                            objItem.SubItems.Insert(KEYWORDS_SHARED_FILE, new ListViewItem.ListViewSubItem(objItem, objFile.Keywords));
                            objItem.SubItems.Insert(DESCRIPTION_SHARED_FILE, new ListViewItem.ListViewSubItem(objItem, objFile.Description));

                            string temp = Path.GetExtension(objFile.Name);
                            temp = temp.TrimStart(new char[] { '.' });

                            if (icl.IsIconPresent(temp))
                            {
                                objItem.ImageIndex = icl.Get(temp);
                            }
                            clstCourierFinal.Items.Add(objItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the AfterSelect event of the tvwExplorer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private  void tvwExplorer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Shows the waiting files that belong to the selected node. The list stays empty when
            // none match.
            this.clstCourier.Items.Clear();
            string strDirectoryName = e.Node.Tag.ToString();
            // Folder tags get a trailing separator so they compare equal to a file's parent path,
            // which is normalized the same way below.
            if (File.Exists(strDirectoryName) == false)
            {
                if (strDirectoryName.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
                {
                    strDirectoryName = strDirectoryName + Path.DirectorySeparatorChar.ToString();
                }
            }
            bool isFile = false;
            LornenoFilesEx objVisibleLornenoFiles = new LornenoFilesEx();
            // The waiting files are fetched again from the list manager on every selection.
            foreach (LornenoFile objAF in objLornenoListMgr.GetLornenoFiles(LornenoFileState.Waiting2BeSent))
            {
                string strFileDirectoryName = Directory.GetParent(objAF.ClientLocation).FullName;

                if (strFileDirectoryName.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
                {
                    strFileDirectoryName = strFileDirectoryName + Path.DirectorySeparatorChar.ToString();

                }
                // The file lies directly in the selected folder. For example, tag C:\Data\Docs\
                // matches a file at C:\Data\Docs\a.txt. Files in subfolders are not included.
                if (strFileDirectoryName == strDirectoryName)
                {
                    isFile = true;
                    objVisibleLornenoFiles.Add(objAF);
                }
                else if (objAF.ClientLocation == strDirectoryName)
                {
                    isFile = true;
                    objVisibleLornenoFiles.Add(objAF);
                }
            }

            if (isFile == true)
            {
                // Raises the file list above the tree panel before it is filled.
                this.clstCourier.BringToFront();
                LornenoFilesEx objFilesExCopy = new LornenoFilesEx();
                foreach (LornenoFile f in objVisibleLornenoFiles)
                {
                    objFilesExCopy.Add(f);
                }
                if (objFilesExCopy.Count > 0)
                {
                    // LoadStuff clears the list again, then adds the files with checkboxes that
                    // mirror clstCourierFinal.
                    LoadStuff(objFilesExCopy, false);
                }
            }
        }

        /// <summary>
        /// Handles the AfterExpand event of the tvwExplorer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private  void tvwExplorer_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Removing every child also removes the placeholder node, and the children are rebuilt
            // from disk on each expand.
            e.Node.Nodes.Clear();
            bool fAddChildDirectories = true;
            foreach (TreeNode nRecursive in e.Node.Nodes)
            {
                if (nRecursive.Text == "#DUMMYNODE#" && nRecursive.Tag.ToString() == "#DUMMYNODE#")
                {
                    nRecursive.Remove();
                }
            }
            // Files and folders that have disappeared get no children.
            if (!Directory.Exists(e.Node.Tag.ToString()))
            {
                return;
            }
            if (fAddChildDirectories)
            {
                // Each child folder is added through AddFile when a deep watch location is a
                // prefix of it, so folders under shallow locations get no children here.
                DirectoryInfo objParentDirectoryInfo = new DirectoryInfo(e.Node.Tag.ToString());
                DirectoryInfo[] ChildDirectories = objParentDirectoryInfo.GetDirectories();
                foreach (DirectoryInfo d in ChildDirectories)
                {
                    foreach (WatchLocation wl in GetDeepWatchLocations())
                    {
                        if (d.FullName.StartsWith(wl.Path))
                        {
                            string sCheckMe = d.FullName;
                            string cWatchLocation = wl.Path;
                            // A trailing separator on the watch path is removed first, so the
                            // replacement keeps a separator between the folder name and the rest.
                            // With watch path C:\Data\Docs\ and child C:\Data\Docs\Sub, this gives
                            // Docs\Sub.
                            if (wl.Path.EndsWith(Path.DirectorySeparatorChar.ToString()) || wl.Path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                            {
                                cWatchLocation = cWatchLocation.Substring(0, cWatchLocation.Length - 1);
                            }
                            sCheckMe = sCheckMe.Replace(cWatchLocation, new DirectoryInfo(wl.Path).Name);
                            this.AddFile(sCheckMe, d.FullName, cWatchLocation);
                        }
                    }
                }
            }
            // Child folders with no subfolders of their own are expanded at once.
            foreach (TreeNode tn in e.Node.Nodes)
            {
                DirectoryInfo di = new DirectoryInfo(tn.Tag.ToString());
                if (di.GetDirectories().Length == 0)
                {
                    tn.Expand();
                }
            }
        }

        /// <summary>
        /// Handles the ItemCheck event of the clstCourier control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemCheckEventArgs"/> instance containing the event data.</param>
        private  void clstCourier_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the checkbox changes, so NewValue is the state the row is
            // about to get.
            if (e.NewValue == CheckState.Checked)
            {
                // Checking adds the file to the selected list once, as a checked row with its
                // current name, keywords and description.
                int index = IsPresent(clstCourierFinal, (LornenoFile)clstCourier.Items[e.Index].Tag);
                if (index == -1)
                {
                    LornenoFile objAF = (LornenoFile)clstCourier.Items[e.Index].Tag;
                    if (IsPresent(this.clstCourierFinal, objAF) != -1)
                    {
                        return;
                    }
                    ListViewItem aItem = new ListViewItem();
                    aItem.Checked = true;
                    aItem.Tag = objAF;
                    aItem.SubItems.Insert(NAME_SHARED_FILE, new ListViewItem.ListViewSubItem(aItem, objAF.Name));
                    aItem.SubItems.Insert(KEYWORDS_SHARED_FILE, new ListViewItem.ListViewSubItem(aItem, objAF.Keywords));
                    aItem.SubItems.Insert(DESCRIPTION_SHARED_FILE, new ListViewItem.ListViewSubItem(aItem, objAF.Description));

                    string temp = Path.GetExtension(objAF.Name);
                    temp = temp.TrimStart(new char[] { '.' });

                    if (icl.IsIconPresent(temp))
                    {
                        aItem.ImageIndex = icl.Get(temp);
                    }
                    this.clstCourierFinal.Items.Add(aItem);
                }
            }
            else
            {
                // Unchecking removes the matching row from the selected list and recomputes the
                // total size.
                int iCSIndex = IsPresent(this.clstCourierFinal, (LornenoFile)clstCourier.Items[e.Index].Tag);
                if (iCSIndex != -1)
                {
                    if (IsPresent(this.clstCourierFinal, clstCourier.Items[e.Index].Tag as LornenoFile) != -1)
                    {
                        clstCourierFinal.Items[iCSIndex].Remove();
                        CourierSize = CalculateSize();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the ItemCheck event of the clstCourierFinal control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemCheckEventArgs"/> instance containing the event data.</param>
        private  void clstCourierFinal_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Keeps the selected list and the folder list in step from this side.
            try
            {
                LornenoFile objAF = (LornenoFile)clstCourierFinal.Items[e.Index].Tag;
                if (e.NewValue == CheckState.Unchecked)
                {
                    // When the file is visible in the folder list, unchecking it there lets
                    // clstCourier_ItemCheck remove this row. Otherwise the row is removed here
                    // directly.
                    int index = IsPresent(clstCourier, objAF);
                    if (index != -1)
                    {
                        clstCourier.Items[index].Checked = false;
                    }
                    else if (IsPresent(clstCourierFinal, objAF) != -1)
                    {
                        clstCourierFinal.Items[e.Index].Remove();
                        CourierSize = CalculateSize();
                    }
                    
                }
                else
                {
                    // Checking recomputes the size and checks the matching folder row, if the
                    // current folder shows the file.
                    CourierSize = CalculateSize();
                    int iCsIndex = IsPresent(clstCourier, objAF);
                    if (iCsIndex != -1)
                    {
                        clstCourier.Items[iCsIndex].Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are published; the two lists may then disagree until the next change.
                Lorneno.Common.ExceptionPublisher.Publish(ex);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lstContacts control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private  void lstContacts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected index points into the bound member array, so the contact under it is
            // added to the members.
            if (lstContacts.SelectedIndex > -1)
            {
                string selectedeItem = lstContacts.SelectedItem.ToString();
                LornenoShareMember[] objMember = (LornenoShareMember[])lstContacts.DataSource;
                if (objMember != null)
                {
                    LornenoShareMember o = objMember[lstContacts.SelectedIndex];
                    this.AddToMembers(o);
                }
            }
        }

        /// <summary>
        /// Adds the member to the members list unless its email is already listed.
        /// </summary>
        /// <param name="objMember"></param>
        private  void AddToMembers(LornenoShareMember objMember)
        {
            // Adds a picked contact to lstMembers, unless a row already has the same email
            // ignoring case. A contact with an empty or null email skips that check and is always
            // added.
            if (objMember != null)
            {
                string strEmailId = objMember.EmailID;
                if (strEmailId != null && strEmailId != string.Empty)
                {
                    for (int index = 0; index < lstMembers.Items.Count; index++)
                    {
                        string strAlreadyUsedEmail = lstMembers.Items[index].SubItems[1].Text;
                        if (strAlreadyUsedEmail.ToLower() == strEmailId.ToLower())
                        {
                            return;
                        }
                    }
                }
            }
            else
            {
                return;
            }
            // The hidden id column receives the contact's member id, which PrepareMembers later
            // uses to decide between add and update.
            ListViewItem objItem = new ListViewItem();
            objItem.SubItems.Insert(MEMBER_NAME, new ListViewItem.ListViewSubItem(objItem, objMember.Name));
            objItem.SubItems.Insert(MEMBER_EMAIL, new ListViewItem.ListViewSubItem(objItem, objMember.EmailID));
            objItem.SubItems.Insert(MEMBER_ID, new ListViewItem.ListViewSubItem(objItem, objMember.LornenoShareMemberID));
            objItem.Checked = true;
            lstMembers.Items.Add(objItem);
        }

        /// <summary>
        /// Handles the MouseDown event of the clstCourierFinal control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private  void clstCourierFinal_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Hit-tests at the middle of the name column at the click's height, so a click
            // anywhere along a row selects that row even though the list does not select whole
            // rows. With a column width of 198 the test point is x = 99.
            float f = (float)clstCourierFinal.Columns[NAME_SHARED_FILE].Width / 2;
            ListViewItem school = this.clstCourierFinal.GetItemAt((int)f, e.Y);
            if (school != null)
            {
                // Replacing the selection fires clstCourierFinal_SelectedIndexChanged, which saves
                // the old row's edits and moves the editors.
                clstCourierFinal.SelectedItems.Clear();
                school.Selected = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnShare control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private  void btnShare_Click(object sender, System.EventArgs e)
        {
            // Sharing needs both a login and a live connection; otherwise an error is shown and
            // the dialog stays open.
            if ((Globals.IsLoggedIn == false) || (Globals.IsConnected == false))
            {
                Notifier.ShowErrorMessage(this, UserMessages.WARN_NOT_LOGGEDIN, UserMessages.APPLICATIONNAME);
                DialogResult = DialogResult.None;
                return; // do nothing
            }

            //Do share
            if (this.ValidateInput())
            {
                // The wait cursor is cleared by the completion or error handlers, or by Share
                // itself when the members are rejected.
                ShowMeBusy();
                //Publish a share
                this.Share();

                // The dialog is never closed here; the completion handlers close it once the
                // server has answered.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Validates the input.
        /// </summary>
        /// <returns></returns>
        private  bool ValidateInput()
        {
            // Collects every problem into one message. The header line is added only once, before
            // the first problem.
            try
            {
                string strWarnMessage = string.Empty;

                //Mandatory for share members
                if (lstMembers.Items.Count == 0)
                {
                    // This counts rows only. Emails are checked later, in PrepareMembers, and only
                    // in add mode.
                    strWarnMessage = strWarnMessage + UserMessages.ARBUSRICHSHARE_INVALIDINPUTMSG + Environment.NewLine + Environment.NewLine;
                    strWarnMessage = strWarnMessage + UserMessages.ARBUSRICHSHARE_ERRORINDICATOR + UserMessages.ARBUSRICHSHARE_COURIERNOSELECTION + Environment.NewLine;
                }

                //Name mandatory
                if (txtName.Text.Trim() == string.Empty)
                {
                    if (strWarnMessage == string.Empty) //If first error
                    {
                        strWarnMessage = strWarnMessage + UserMessages.ARBUSRICHSHARE_INVALIDINPUTMSG + Environment.NewLine + Environment.NewLine;
                    }
                    strWarnMessage = strWarnMessage + UserMessages.ARBUSRICHSHARE_ERRORINDICATOR + UserMessages.ARBUSRICHSHARE_EMPTY_NAME + Environment.NewLine;
                }

                // For example, no members and an empty name give the header, a blank line and two
                // indicator lines.
                if (strWarnMessage != string.Empty)
                {
                    Notifier.ShowErrorMessage(this, strWarnMessage, UserMessages.GLOBALS_APPLICATION_NAME);
                    DialogResult = DialogResult.None;

                    return false;
                }
            }
            catch (Exception ex)
            {
                // An unexpected error counts as invalid input and resets the cursor.
                Lorneno.Common.ExceptionPublisher.Publish(ex);
                ShowMeIdle();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shares this instance.
        /// </summary>
        private  void Share()
        {
            // In update mode this may change _objShare in place and set bIsShareChanged.
            LornenoShare objLornenoShare = GetLornenoShare();
            ArrayList objContentToAdd, objContentToDelete;
            // The initiator describes the current user from the membership configuration and is
            // passed with every service call.
            LornenoShareMember objInitiator = new LornenoShareMember();

            objInitiator.LornenoShareID = objLornenoShare.LornenoShareID;
            objInitiator.LornenoShareMemberID = objConfigurationMgr.GetMemberShipConfiguration().MemberID;
            objInitiator.EmailID = objConfigurationMgr.GetMemberShipConfiguration().LoginID;
            objInitiator.Name = objConfigurationMgr.GetMemberShipConfiguration().MemberName;
            objInitiator.SecurityDescriptor = "111-111-111";

            //Set Contents
            PrepareContent(objLornenoShare, out objContentToAdd, out objContentToDelete);

            //Set Members
            ArrayList objMemberToAdd, objMemberToUpdate, objMemberToDelete;
            // False means PrepareMembers has already shown an error about an email, so nothing is
            // sent.
            if (!PrepareMembers(objLornenoShare, out objMemberToAdd, out objMemberToUpdate, out objMemberToDelete))
            {
                ShowMeIdle();
                return;
            }

            // Add mode sends a single request with the share, its members and its contents.
            // arrContentToAdd stays in the field for objCourierManager_ShareOperationCompleted.
            if (this.enCollSvcOpType == CollSvcOpType.Add)
            {
                LornenoShareMember[] arrMemebersToAdd = new LornenoShareMember[objMemberToAdd.Count];
                arrContentToAdd = new LornenoShareContent[objContentToAdd.Count];
                objMemberToAdd.CopyTo(arrMemebersToAdd);
                objContentToAdd.CopyTo(arrContentToAdd);

                // A new manager for this attempt, with handlers attached.
                this.InitCourierManager();

                this.objCourierManager.BeginAddShare(objLornenoShare, objInitiator, arrMemebersToAdd, arrContentToAdd);
            }
            else
            {
                // Update mode turns the five difference lists into arrays and sends one request
                // for each list that is not empty.
                LornenoShareMember[] arrMembersToDelete = new LornenoShareMember[objMemberToDelete.Count];
                LornenoShareMember[] arrMembersToUpdate = new LornenoShareMember[objMemberToUpdate.Count];
                LornenoShareMember[] arrMembersToAdd = new LornenoShareMember[objMemberToAdd.Count];

                arrContentToAdd = new LornenoShareContent[objContentToAdd.Count];
                arrContentToDelete = new LornenoShareContent[objContentToDelete.Count];

                objMemberToAdd.CopyTo(arrMembersToAdd);
                objMemberToDelete.CopyTo(arrMembersToDelete);
                objMemberToUpdate.CopyTo(arrMembersToUpdate);


                objContentToAdd.CopyTo(arrContentToAdd);
                objContentToDelete.CopyTo(arrContentToDelete);


                this.InitCourierManager();

                // The flags are reset before any request goes out, so completions left over from
                // an earlier attempt do not count.
                IsMembersAdded = false;
                IsMembersUpdated = false;
                IsMembersDeleted = false;
                IsContentAdded = false;
                IsContentDeleted = false;
                IsShareUpdated = false;

                // Each empty set marks its flag as done at once instead of sending a request.
                if (arrMembersToAdd.Length > 0)
                {
                    this.objCourierManager.BeginAddMember(objLornenoShare, objInitiator, arrMembersToAdd);
                }
                else
                {
                    this.IsMembersAdded = true;
                }
                if (arrMembersToDelete.Length > 0)
                {
                    objCourierManager.BeginDeleteMember(objLornenoShare, objInitiator, arrMembersToDelete);
                }
                else
                {
                    this.IsMembersDeleted = true;
                }
                if (arrMembersToUpdate.Length > 0)
                {
                    objCourierManager.BeginUpdateShareMember(objLornenoShare, objInitiator, arrMembersToUpdate);
                }
                else
                {
                    IsMembersUpdated = true;
                }

                if (arrContentToAdd.Length > 0)
                {
                    objCourierManager.BeginAddContent(objLornenoShare, arrContentToAdd, objInitiator);
                }
                else
                {
                    IsContentAdded = true;
                }
                if (arrContentToDelete.Length > 0)
                {
                    objCourierManager.BeginDeleteContent(objLornenoShare, objInitiator, arrContentToDelete);
                }
                else
                {
                    IsContentDeleted = true;
                }
                // The share itself is sent only when GetLornenoShare found a change to name,
                // description or validity.
                if (bIsShareChanged)
                {
                    objCourierManager.BeginUpdateShare(objLornenoShare, objInitiator);
                }
                else
                {
                    this.IsShareUpdated = true;
                }
                // Finishes the dialog right away when every set was empty, because no completion
                // event would arrive in that case.
                this.CheckSuccessfulUpdation();
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the txtValidity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private  void txtValidity_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Lets through only the digits 0 to 9 and Backspace; any other key is marked handled
            // and so dropped.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the lnkEditMembers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private  void lnkEditMembers_Click(object sender, System.EventArgs e)
        {
            // Passes the current rows, including the hidden ids, to the AddMembers dialog, so
            // existing members keep their ids.
            LornenoShareMember[] arrMemberToAdd = new LornenoShareMember[lstMembers.Items.Count];
            for (int index = 0; index < lstMembers.Items.Count; index++)
            {
                arrMemberToAdd[index] = new LornenoShareMember();
                arrMemberToAdd[index].Name = lstMembers.Items[index].SubItems[0].Text;
                arrMemberToAdd[index].EmailID = lstMembers.Items[index].SubItems[1].Text;
                arrMemberToAdd[index].LornenoShareMemberID = lstMembers.Items[index].SubItems[2].Text;
            }
            AddMembers objAddMembers = new AddMembers(arrMemberToAdd);
            // On OK the rows are replaced by the dialog's result; on cancel lstMembers stays as it
            // was.
            if (objAddMembers.ShowDialog(this) == DialogResult.OK)
            {
                this.lstMembers.Items.Clear();
                for (int index = 0; index < objAddMembers.Members.Length; index++)
                {
                    ListViewItem objItem = new ListViewItem();
                    objItem.SubItems.Insert(MEMBER_NAME, new ListViewItem.ListViewSubItem(objItem, objAddMembers.Members[index].Name));
                    objItem.SubItems.Insert(MEMBER_EMAIL, new ListViewItem.ListViewSubItem(objItem, objAddMembers.Members[index].EmailID));
                    objItem.SubItems.Insert(MEMBER_ID, new ListViewItem.ListViewSubItem(objItem, objAddMembers.Members[index].LornenoShareMemberID));
                    this.lstMembers.Items.Add(objItem);
                }
            }
        }

        /// <summary>
        /// Gets the validity.
        /// </summary>
        /// <returns></returns>
        private  int GetValidity()
        {
            // Turns the combo index into days: for example index 4 gives 10, and index 7, the last
            // entry, gives -1. No selection (-1) falls to the default of 7 days.
            int iValidity;
            switch (cmbValidity.SelectedIndex)
            {
                case 0:
                    iValidity = 1;
                    break;
                case 1:
                    iValidity = 2;
                    break;
                case 2:
                    iValidity = 3;
                    break;
                case 3:
                    iValidity = 7;
                    break;
                case 4:
                    iValidity = 10;
                    break;
                case 5:
                    iValidity = 15;
                    break;
                case 6:
                    iValidity = 30;
                    break;
                case 7:
                    iValidity = -1;
                    break;
                default:
                    iValidity = 7;
                    break;
            }
            return iValidity;
        }

        /// <summary>
        /// Gets the lorneno share.
        /// </summary>
        /// <returns></returns>
        private  LornenoShare GetLornenoShare()
        {
            // Add mode builds a new share; update mode returns the loaded share, changed in place
            // only if the user edited it.
            int iValidity = this.GetValidity();
            if (this.enCollSvcOpType == CollSvcOpType.Add)
            {
                LornenoShare objShare = new LornenoShare();
                // A new GUID gives each created share its own id.
                objShare.LornenoShareID = Guid.NewGuid().ToString();
                objShare.Name = txtName.Text.Trim();
                objShare.Description = txtShareDescription.Text.Trim();
                objShare.Type = ShareType.Public;
                // The creation time is stored in UTC.
                objShare.CreationDate = DateTime.UtcNow;
                objShare.IsActive = true;
                objShare.ModeratorID = this.objConfigurationMgr.GetMemberShipConfiguration().MemberID;
                objShare.ValidityPeriod = iValidity;
                objShare.SecurityDescriptor = "111111111";
                objShare.Spy = true;
                objShare.Password = string.Empty;
                return objShare;
            }
            else
            {
                // Values are compared after trimming. For example, a name typed as " Photos "
                // against a stored "Photos" counts as unchanged.
                if (this._objShare.Name != txtName.Text.Trim() || this._objShare.Description != txtShareDescription.Text.Trim() || this._objShare.ValidityPeriod != iValidity)
                {
                    this._objShare.Name = txtName.Text.Trim();
                    this._objShare.Description = txtShareDescription.Text.Trim();
                    this._objShare.ValidityPeriod = iValidity;
                    this._objShare.Password = string.Empty;
                    bIsShareChanged = true;
                    return this._objShare;
                }
                else
                {
                    return this._objShare;
                }
            }
        }

        /// <summary>
        /// Prepare Content to be either added to the Share or delete from a Share
        /// </summary>
        /// <param name="objLornenoShare">The obj lorneno share.</param>
        /// <param name="objContentToAdd">The obj content to add.</param>
        /// <param name="objContentToDelete">The obj content to delete.</param>
        /// <returns></returns>
        private void PrepareContent(LornenoShare objLornenoShare, out ArrayList objContentToAdd, out ArrayList objContentToDelete)
        {
            // Both lists are always created, so Share can copy them even when they stay empty.
            objContentToAdd = new ArrayList();
            objContentToDelete = new ArrayList();

            if (this.enCollSvcOpType == CollSvcOpType.Add)
            {
                // In add mode every checked row becomes a content. Unchecked rows are left out.
                for (int index = 0; index < clstCourierFinal.CheckedItems.Count; index++)
                {
                    LornenoShareContent objShareContent = new LornenoShareContent();
                    // The content list is built from the checked items, indexed by position among
                    // the checked items. Each content id is the local file's LornenoFileID.
                    objShareContent.LornenoShareContentID = ((LornenoFile)(clstCourierFinal.CheckedItems[index].Tag)).LornenoFileID;
                    objShareContent.LornenoShareID = objLornenoShare.LornenoShareID;
                    objShareContent.LornenoShareMemberID = objLornenoShare.ModeratorID;
                    objShareContent.SecurityDescriptor = "111111111";
                    objShareContent.ShareLevel = LornenoShareContent.Level.File;
                    objContentToAdd.Add(objShareContent);
                }
            }
            else if (this.enCollSvcOpType == CollSvcOpType.Update)
            {
                // In update mode a checked file whose id is not in the loaded contents goes to the
                // add list.
                for (int index = 0; index < clstCourierFinal.CheckedItems.Count; index++)
                {
                    string lornenoFileId = ((LornenoFile)(clstCourierFinal.CheckedItems[index].Tag)).LornenoFileID;
                    bool bNewContent = true;

                    //Check if the new contents are already  in old contents
                    //If yes ignore
                    //Else add to manage add
                    if (arrContents != null)
                    {
                        for (int cIndex = 0; cIndex < arrContents.Length; cIndex++)
                        {
                            if (lornenoFileId == arrContents[cIndex].LornenoShareContentID)
                            {
                                bNewContent = false;
                                break;
                            }
                        }
                    }

                    if (bNewContent == true)
                    {
                        LornenoShareContent objShareContent = new LornenoShareContent();
                        objShareContent.LornenoShareContentID = lornenoFileId;
                        objShareContent.LornenoShareID = objLornenoShare.LornenoShareID;
                        objShareContent.LornenoShareMemberID = objLornenoShare.ModeratorID;
                        objShareContent.SecurityDescriptor = "111111111";
                        objShareContent.ShareLevel = LornenoShareContent.Level.File;
                        objContentToAdd.Add(objShareContent);
                    }
                }

                // A loaded content whose file is no longer checked goes to the delete list. For
                // example, old contents {A, B} and checked {B, C} give add C and delete A.
                if (arrContents != null)
                {
                    for (int index = 0; index < arrContents.Length; index++)
                    {
                        string lornenoOldContentFileId = arrContents[index].LornenoShareContentID;
                        bool deletedContentFlag = true;
                        for (int cIndex = 0; cIndex < clstCourierFinal.CheckedItems.Count; cIndex++)
                        {
                            string newLornenoFileId = ((LornenoFile)(clstCourierFinal.CheckedItems[cIndex].Tag)).LornenoFileID;
                            if (newLornenoFileId == lornenoOldContentFileId)
                            {
                                deletedContentFlag = false;
                                break;
                            }
                        }

                        if (deletedContentFlag == true)
                        {
                            LornenoShareContent objShareContent = new LornenoShareContent();
                            objShareContent.LornenoShareContentID = lornenoOldContentFileId;
                            objShareContent.LornenoShareID = objLornenoShare.LornenoShareID;
                            objShareContent.LornenoShareMemberID = objLornenoShare.ModeratorID;
                            objShareContent.SecurityDescriptor = "111111111";
                            objShareContent.ShareLevel = LornenoShareContent.Level.File;
                            objContentToDelete.Add(objShareContent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the members.
        /// </summary>
        /// <param name="objLornenoShare">The obj lorneno share.</param>
        /// <param name="objMemberToAdd">The obj member to add.</param>
        /// <param name="objMemberToUpdate">The obj member to update.</param>
        /// <param name="objMemberToDelete">The obj member to delete.</param>
        /// <returns></returns>
        private  bool PrepareMembers(LornenoShare objLornenoShare, out ArrayList objMemberToAdd, out ArrayList objMemberToUpdate, out ArrayList objMemberToDelete)
        {
            // All three lists are always created, so Share can copy them even when they stay
            // empty.
            objMemberToAdd = new ArrayList();
            objMemberToUpdate = new ArrayList();
            objMemberToDelete = new ArrayList();

            // Add mode sends every row as a new member after checking its email.
            if (this.enCollSvcOpType == CollSvcOpType.Add)
            {
                for (int index = 0; index < lstMembers.Items.Count; index++)
                {
                    string strEmail = lstMembers.Items[index].SubItems[MEMBER_EMAIL].Text.Trim();
                    string strName = lstMembers.Items[index].SubItems[MEMBER_NAME].Text.Trim();
                    string lornenoShareMemberId = lstMembers.Items[index].SubItems[MEMBER_ID].Text.Trim();

                    // In Add mode the first empty or badly formatted email stops preparation and
                    // shows an error. Share() reads the return value and then sends nothing.
                    if (strEmail == string.Empty)
                    {
                        Notifier.ShowErrorMessage(this, UserMessages.ARBUSRICHSHARE_EMPTYEMAILID, UserMessages.GLOBALS_APPLICATION_NAME);
                        this.DialogResult = DialogResult.None;
                        return false;
                    }
                    else
                    {
                        if (Helper.IsvalidEmailFormat(strEmail) == false)
                        {
                            Notifier.ShowErrorMessage(this, UserMessages.ARBUSRICHSHARE_INVALIDEMAILID, UserMessages.GLOBALS_APPLICATION_NAME);
                            this.DialogResult = DialogResult.None;
                            return false;
                        }
                        else
                        {
                            LornenoShareMember objMember = new LornenoShareMember();
                            objMember.LornenoShareID = objLornenoShare.LornenoShareID;
                            objMember.LornenoShareMemberID = lornenoShareMemberId;
                            objMember.EmailID = strEmail;
                            objMember.Name = strName;
                            objMember.SecurityDescriptor = "111-111-111";
                            objMemberToAdd.Add(objMember);
                        }
                    }
                }
                return true;
            }
            else if (this.enCollSvcOpType == CollSvcOpType.Update)
            {
                // Update mode matches rows to the loaded members by the hidden member id, not by
                // email.
                for (int index = 0; index < lstMembers.Items.Count; index++)
                {
                    string strEmail = lstMembers.Items[index].SubItems[MEMBER_EMAIL].Text.Trim();
                    string strName = lstMembers.Items[index].SubItems[MEMBER_NAME].Text.Trim();
                    string lornenoShareMemberId = lstMembers.Items[index].SubItems[MEMBER_ID].Text.Trim();

                    //Check if the Lorneno Share MEmber Id is already present in
                    //Old Members:: If yes ::Check for its value 
                    //If the Name or Email value is not identical
                    //Update the relevant Share Memeber
                    //Else Ignore
                    //
                    //Else
                    //Add the Relevant share member
                    bool bNewMember = true;
                    if (arrMembers != null)
                    {
                        for (int i = 0; i < arrMembers.Length; i++)
                        {
                            if (lornenoShareMemberId == arrMembers[i].LornenoShareMemberID) //A not new member
                            {
                                // A matched member goes to the update list only when its trimmed
                                // email or name differs.
                                if ((strEmail.Trim() != arrMembers[i].EmailID.Trim()) || (strName.Trim() != arrMembers[i].Name.Trim()))
                                {
                                    LornenoShareMember objMember = new LornenoShareMember();
                                    objMember.LornenoShareID = objLornenoShare.LornenoShareID;
                                    objMember.LornenoShareMemberID = lornenoShareMemberId;
                                    objMember.EmailID = strEmail;
                                    objMember.Name = strName;
                                    objMember.SecurityDescriptor = "111-111-111";
                                    objMemberToUpdate.Add(objMember);
                                }
                                bNewMember = false;
                                break;
                            }
                        }
                    }
                    if (bNewMember == true) //A new member
                    {
                        LornenoShareMember objMember = new LornenoShareMember();
                        objMember.LornenoShareID = objLornenoShare.LornenoShareID;
                        objMember.LornenoShareMemberID = lornenoShareMemberId;
                        objMember.EmailID = strEmail;
                        objMember.Name = strName;
                        objMember.SecurityDescriptor = "111-111-111";
                        objMemberToAdd.Add(objMember);
                    }
                }

                //Check if any members are removed
                //Check if lornenoShareMemberId present in both old and new
                //If not present add to delete management
                if (arrMembers != null)
                {
                    for (int index = 0; index < arrMembers.Length; index++)
                    {
                        string lornenoOldShareMemberId = arrMembers[index].LornenoShareMemberID;
                        string strEmail = arrMembers[index].EmailID;
                        string strName = arrMembers[index].Name;
                        bool bDeletedMember = true;
                        for (int i = 0; i < lstMembers.Items.Count; i++)
                        {
                            string lornenoNewShareMemberId = lstMembers.Items[i].SubItems[MEMBER_ID].Text.Trim();
                            if (lornenoNewShareMemberId == lornenoOldShareMemberId)
                            {
                                bDeletedMember = false;
                                break;
                            }
                        }
                        if (bDeletedMember)
                        {
                            LornenoShareMember objMember = new LornenoShareMember();
                            objMember.LornenoShareID = objLornenoShare.LornenoShareID;
                            objMember.LornenoShareMemberID = lornenoOldShareMemberId;
                            objMember.EmailID = strEmail;
                            objMember.Name = strName;
                            objMember.SecurityDescriptor = "111-111-111";
                            objMemberToDelete.Add(objMember);
                        }
                    }
                }
            }
            // Update mode never rejects a row, so it always returns true.
            return true;
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private  void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without sending anything. Requests that are still running find no handlers
            // when the form is gone.
            DialogResult = DialogResult.None;
            Close();
        }

        #endregion

        #region Explorer BAng and White 
        
        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
            // Only a header rectangle of non-zero size is painted.
            if (TitleRect.Width != 0 && TitleRect.Height != 0)            
            {
                FilleHeader(e.Graphics);                
            }
        }

        #endregion

        #region Misc Evnets

        private void txtKeywords_Enter(object sender, System.EventArgs e)
        {
            // On entering the editor the placeholder is removed and normal text colour is set;
            // text that is already real turns grey instead.
            if (txtKeywords.Text.Equals(UserMessages.ARBUSRICHSHARE_TEXT_EMPTY_KEYWORDS) == true)
            {
                txtKeywords.Text = string.Empty;
                txtKeywords.ForeColor = SystemColors.ControlText;
            }
            else
            {
                txtKeywords.ForeColor = Color.Gray;
            }
        }

        private void txtKeywords_Leave(object sender, System.EventArgs e)
        {
            // On leaving an empty editor the grey placeholder comes back.
            // clstCourierFinal_SelectedIndexChanged turns it into an empty string before saving.
            if (txtKeywords.Text.Equals(string.Empty) == true)
            {
                txtKeywords.Text = UserMessages.ARBUSRICHSHARE_TEXT_EMPTY_KEYWORDS;
                txtKeywords.ForeColor = Color.Gray;
            }
            else
            {
                txtKeywords.ForeColor = SystemColors.ControlText;
            }
        }

        private void txtDescription_Enter(object sender, System.EventArgs e)
        {
            // Same placeholder handling for the description editor.
            if (txtDescription.Text.Equals(UserMessages.ARBUSRICHSHARE_TEXT_EMPTY_DESC) == true)
            {
                txtDescription.Text = string.Empty;
                txtDescription.ForeColor = SystemColors.ControlText;
            }
            else
            {
                txtDescription.ForeColor = Color.Gray;
            }
        }

        private void txtDescription_Leave(object sender, System.EventArgs e)
        {
            // Restores the description placeholder when the editor is left empty.
            if (txtDescription.Text.Equals(string.Empty) == true)
            {
                txtDescription.Text = UserMessages.ARBUSRICHSHARE_TEXT_EMPTY_DESC;
                txtDescription.ForeColor = Color.Gray;
            }
            else
            {
                txtDescription.ForeColor = SystemColors.ControlText;
            }
        }

        private void clstCourier_ColumnClick(object sender, ColumnClickEventArgs e)
        {
          // Clicking the sorted column again reverses the order; clicking another column sorts it
          // ascending. For example, clicking Size twice sorts ascending, then descending.
          if(e.Column == _lvwFilesSorter.SortColumn)
          {
              if(_lvwFilesSorter.Order== System.Windows.Forms.SortOrder.Ascending)
              {
                  _lvwFilesSorter.Order = System.Windows.Forms.SortOrder.Descending;
              }
              else
              {
                  _lvwFilesSorter.Order = System.Windows.Forms.SortOrder.Ascending;
              }
          }
          else
          {
              _lvwFilesSorter.SortColumn  = e.Column;
              _lvwFilesSorter.Order = System.Windows.Forms.SortOrder.Ascending;
          }  
          // Sort applies the sorter's new column and order.
          clstCourier.Sort();
        }

        private void clstCourierFinal_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Same column and order toggle for the selected list.
            if (e.Column == _lvwSelectedFilesSorter.SortColumn)
            {
                if (_lvwSelectedFilesSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    _lvwSelectedFilesSorter.Order = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    _lvwSelectedFilesSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                _lvwSelectedFilesSorter.SortColumn = e.Column;
                _lvwSelectedFilesSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }
            clstCourierFinal.Sort();
        }

        private void lnkTerms_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the terms of use as a modal dialog owned by this form.
            EULA objTerms = new EULA();
            objTerms.ShowDialog(this);
        }

        #endregion
        
        #region Prperties
        /// <summary>
        /// Every change goes through the setter, so the total-size label always shows the current
        /// value.
        /// </summary>
        private long CourierSize
        {
            get
            {
                return _CourierSize;
            }
            set
            {
                _CourierSize = value;
                this.lblTotalSize.Text = GetSpaceInCorrectUnits(this._CourierSize);
            }

        }
        /// <summary>
        /// Picks the largest unit below which the value falls. 1536 bytes gives 1.5 and is shown in
        /// KB; 5,000,000 bytes gives 4.77 after rounding and is shown as 4.8 in MB. Values under
        /// 1024 are shown as a whole number of bytes.
        /// </summary>
        private string GetSpaceInCorrectUnits(long lnSpace)
        {
            string strSpace;
            decimal decSpace;
            // Decimal keeps the division and rounding exact before formatting.
            decSpace = lnSpace;
            if (lnSpace < 1024)
            {
                strSpace = UserMessages.SIZE_BYTES(lnSpace.ToString());
                return strSpace;
            }
            if (lnSpace < 1048576)
            {
                decSpace = decSpace / 1024;
                decSpace = Math.Round(decSpace, 2);
                // The "0.0" format shows one decimal place in the current culture's number format.
                strSpace = UserMessages.SIZE_KB(decSpace.ToString("0.0"));
            }
            else if (lnSpace < 1073741824)
            {

                decSpace = decSpace / 1048576;
                decSpace = Math.Round(decSpace, 2);
                strSpace = UserMessages.SIZE_MB(decSpace.ToString("0.0"));
            }
            else
            {

                decSpace = decSpace / 1073741824;
                decSpace = Math.Round(decSpace, 2);
                strSpace = UserMessages.SIZE_GB(decSpace.ToString("0.0"));
            }
            return strSpace;
        }
        /// <summary>
        /// Sums the byte size of every row in the selected list, checked or not; an empty list
        /// gives 0.
        /// </summary>
        private long CalculateSize()
        {
            long lnSize = 0;
            for (int i=0;i<clstCourierFinal.Items.Count ;i++)
                lnSize+=((LornenoFile)clstCourierFinal.Items[i].Tag).Size;
            return lnSize;
        }
        #endregion
    }
}
