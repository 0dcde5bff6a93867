#region Using namespaces.

using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Microsoft.ApplicationBlocks.Updater;
using XPExplorerBar;

#endregion

namespace Lorneno.Client.WinUI.Changed_UI
{
	/// <summary>
	/// Summary description for LornenoQuickShare.
	/// </summary>
	public partial class LornenoQuickShare : Lorneno.Windows.Forms.LonghornForm
	{		
		#region Member variables declaration
		private long _CourierSize;		
		private Lorneno.Client.BusinessObjects.ConfigurationManager objConfigurationMgr=null;
		private Lorneno.Client.BusinessObjects.LornenoListManager objLornenoListMgr=null;
		private Lorneno.Client.BusinessObjects.CollaborationServiceManager objCourierManager=null;
		private Lorneno.Client.Base.LornenoFilesEx _FilesToCourier;
		private const int NAME_SHARED_FILE=0;
		private const int KEYWORDS_SHARED_FILE=1;
		private const int DESCRIPTION_SHARED_FILE=2;
		private const int MAX_KEYWORD_LENGTH=200;
		private const int MAX_DESCRIPTION_LENGTH=500;
		private const int NAME_FILE=0;
		private const int SIZE_FILE=1;
		private const int RECENT_ADDRESSES_TO_RETRIEVE=20;
		private const int RECENT_FILES_TO_RETRIEVE=20;
		private int previousIndex=-1;
		private System.Windows.Forms.ImageList imlTreeview;
		private System.Windows.Forms.ErrorProvider err;
		private IconList icl=IconList.GetIconList();
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.Panel panel1;
		private string TEXT_EMPTY_KEYWORDS=Lorneno.Client.Resources.UserMessages.ARBUSQUICKSHARE_ADD_KEYWORDS;
		private string TEXT_EMPTY_DESC=Lorneno.Client.Resources.UserMessages.ARBUSQUICKSHARE_ADD_DESCRIPTION;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ToolTip ttp;
		private System.Windows.Forms.TextBox txtKeywords;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel pnlShareDetails;
		private System.Windows.Forms.Panel pnlPublishedContent;
		private AddTreeNode _dlgAddTreeNode=null;
		private System.Windows.Forms.TextBox txtLastFocussed=null;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label lblTotalSize;
		private System.Windows.Forms.Label lblSize;
		private Lorneno.Windows.Controls.ListViewEx lvwSelectedFiles;
		private System.Windows.Forms.Label lblSelectedFiles;
		private System.Windows.Forms.ColumnHeader colFileName;
		private System.Windows.Forms.ColumnHeader colKeywords;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.Panel pnlExplorer;
		private System.Windows.Forms.Label lblLornenoFileExplorer;
		private Lorneno.Windows.Controls.ExtListView lvwFiles;
		private System.Windows.Forms.TreeView tvwFolders;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Panel pnlHelper;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.LinkLabel lnkHelp;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.ComboBox cmbValidity;
		private System.Windows.Forms.Label lblShareValidity;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.TextBox txtShortMessage;
		private System.Windows.Forms.Label lblShortMessage;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.TextBox txtBcc;
		private System.Windows.Forms.Label lblBcc;
		private System.Windows.Forms.Panel panel17;
		private System.Windows.Forms.TextBox txtCc;
		private System.Windows.Forms.Label lblCc;
		private System.Windows.Forms.Panel panel18;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private Expando expUsedContacts;
		private Expando expSharedFiles;
		private System.Windows.Forms.CheckedListBox clstSharedFiles;
		private System.Windows.Forms.ListBox lstContacts;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkCertify;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox chkNotify;
		private System.Windows.Forms.Label lblConfirmation;
		private System.ComponentModel.IContainer components;
		private ListViewColumnSorter lvwColumnSorter;
		private Lorneno.Windows.Controls.ColorButton btnShare;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private System.Windows.Forms.Label lblFilesList;
		private System.Windows.Forms.LinkLabel lnkTerms;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.CheckBox chkPassword;
		private System.Windows.Forms.Label lblPasswordProtection;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.LinkLabel lnkClearAll;
		private System.Windows.Forms.LinkLabel lnkSelectAll;
		private System.Windows.Forms.LinkLabel lnkSelectedClearAll;
		private bool bSelectedFiles=false;
		private bool IsFromSharedFiles=false;
		private ListViewColumnSorter lvwSelectedFilesSorter;
		private static System.Windows.Forms.TreeNode refParentNode=null;
		#endregion

		#region CustomDraw
		private Rectangle TitleRect;
		private System.Drawing.Drawing2D.LinearGradientBrush TitleBrush;
		private System.Drawing.Drawing2D.ColorBlend TitleBlend;
		#endregion

		#region Construction and Finalization

		public LornenoQuickShare()
		{					
			InitializeComponent();			
		    lvwColumnSorter = new ListViewColumnSorter(0, new int[]{KEYWORDS_SHARED_FILE});
			lvwSelectedFilesSorter=new ListViewColumnSorter(0,new int[]{});
			lvwFiles.ListViewItemSorter=lvwColumnSorter;	
			this.lvwSelectedFiles.ListViewItemSorter=lvwSelectedFilesSorter;
			SetCOntrolFont();
		}

		private void SetCOntrolFont()
		{
			string FontName=System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strFontSize=System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			float fSize=(float)Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture);
			Font objFont=new Font(FontName, fSize,FontStyle.Regular);
			this.btnShare.Font=objFont;
			this.btnCancel.Font=objFont;
			this.btnShare.TextAlignment=Lorneno.Windows.Controls.TextAlign.Middle;
			this.btnCancel.TextAlignment=Lorneno.Windows.Controls.TextAlign.Middle;
		}
		
		public LornenoQuickShare(Lorneno.Client.Base.LornenoFilesEx objFilesToCourier)
		{			
			InitializeComponent();
			_FilesToCourier=objFilesToCourier;
			bSelectedFiles=true;	
			lvwColumnSorter = new ListViewColumnSorter(0, new int[]{KEYWORDS_SHARED_FILE});
			lvwFiles.ListViewItemSorter=lvwColumnSorter;	
			lvwSelectedFilesSorter=new ListViewColumnSorter(0,new int[]{});
			this.lvwSelectedFiles.ListViewItemSorter=lvwSelectedFilesSorter;
		}
		#endregion

		#region properties
		private long CourierSize
		{
			get
			{
				return _CourierSize;
			}
			set
			{
				_CourierSize=value;				
				this.lblTotalSize.Text=GetSpaceInCorrectUnits(_CourierSize);
			}
		}
		#endregion

		#region private methods
		private string GetSpaceInCorrectUnits(long lnSpace)
		{
			string strSpace;
			decimal lnSpaceInKB=lnSpace;
			if(lnSpace<1024)
			{
				strSpace=Lorneno.Client.Resources.UserMessages.SIZE_BYTES(lnSpace.ToString());
			}
			else if(lnSpace<Math.Pow(1024, 2))
			{
				lnSpaceInKB=Math.Round(lnSpaceInKB/1024, 2);
				strSpace=Lorneno.Client.Resources.UserMessages.SIZE_KB(lnSpaceInKB.ToString("0.0"));
			}
			else if(lnSpace<Math.Pow(1024, 3))
			{
				lnSpaceInKB=Math.Round(lnSpaceInKB/(decimal)Math.Pow(1024, 2), 2);
				strSpace=Lorneno.Client.Resources.UserMessages.SIZE_MB(lnSpaceInKB.ToString("0.0"));
			}
			else
			{
				lnSpaceInKB=Math.Round(lnSpaceInKB/(decimal)Math.Pow(1024, 3), 2);
				strSpace=Lorneno.Client.Resources.UserMessages.SIZE_GB(lnSpaceInKB.ToString("0.0"));
			}
			return strSpace;
		}
		#endregion

		#region Form event handlers

		
		private void LornenoQuickShare_Load(object sender, System.EventArgs e)
		{
			LoadResources();
			Initialization();
			this.expSharedFiles.Expand();
			this.expSharedFiles.Collapse();
			LoadCustomControlFontInfo();
		}

		private void LoadCustomControlFontInfo()
		{
			btnShare.Font=this.Font;
			btnCancel.Font=this.Font;
			expSharedFiles.Font=this.Font;
			expUsedContacts.Font=this.Font;
		}
		#endregion			
		
		#region Private Methods
		private void LoadResources()
		{
			// Set ToolTips
			ttp.SetToolTip(txtTo, Lorneno.Client.Resources.Tooltips.QuickShare_To);
			ttp.SetToolTip(lblTo, Lorneno.Client.Resources.Tooltips.QuickShare_To);
			ttp.SetToolTip(lnkTerms, Lorneno.Client.Resources.Tooltips.QuickShare_lnkTerms);
			ttp.SetToolTip(chkNotify, Lorneno.Client.Resources.Tooltips.QuickShare_chkNotify);
			ttp.SetToolTip(cmbValidity, Lorneno.Client.Resources.Tooltips.QuickShare_ShareValidity);
			lvwFiles._msg=Lorneno.Client.Resources.UserMessages.GLOBALS_NO_FILES;
			// Set Labels
			lnkTerms.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Certify;
			lblFilesList.Text=Lorneno.Client.Resources.FormStrings.QuickShare_lblFilesList;
			this.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Text;
			lblTo.Text=Lorneno.Client.Resources.FormStrings.QuickShare_To;
			lblCc.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Cc;
			lblBcc.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Bcc;
			lblSubject.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Subject;
			lblShortMessage.Text=Lorneno.Client.Resources.FormStrings.QuickShare_ShortMessage;
			lblShareValidity.Text=Lorneno.Client.Resources.FormStrings.QuickShare_ShareValidity;
			lblLornenoFileExplorer.Text=Lorneno.Client.Resources.FormStrings.QuickShare_SelectionExplorer;
			lblSelectedFiles.Text=Lorneno.Client.Resources.FormStrings.QuickShare_SelectedFileView;
			lblSize.Text=Lorneno.Client.Resources.FormStrings.QuickShare_TotalSize;
			chkCertify.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Certify;
			expUsedContacts.Text=Lorneno.Client.Resources.FormStrings.QuickShare_UsedContacts;
			expSharedFiles.Text=Lorneno.Client.Resources.FormStrings.QuickShare_SharedFiles;
			lblHeader.Text =Lorneno.Client.Resources.FormStrings.QuickShare_Header;
			lblDescription.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Description;
			lnkHelp.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Help;
			lblConfirmation.Text=Lorneno.Client.Resources.FormStrings.QuickShare_lblConfirmation;
			chkNotify.Text=Lorneno.Client.Resources.FormStrings.QuickShare_chkNotify;
			colFileName.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Name;
			columnHeader3.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Name;
			columnHeader4.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Size;
			colKeywords.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Keywords;
			colDescription.Text=Lorneno.Client.Resources.FormStrings.QuickShare_Description;
			btnShare.Text=Lorneno.Client.Resources.FormStrings.QuickShare_btnShare;
			btnCancel.Text=Lorneno.Client.Resources.FormStrings.QuickShare_btnCancel;
			this.lblPasswordProtection.Text=Lorneno.Client.Resources.FormStrings.QuickShare_lblPasswordProtection;
			lnkSelectAll.Text=Lorneno.Client.Resources.FormStrings.ConflictPanel_tbtnSelectAll;
			lnkClearAll.Text=Lorneno.Client.Resources.FormStrings.ConflictPanel_tbtnClearAll;
			lblTotalSize.Text=Lorneno.Client.Resources.UserMessages.GLOBALS_ZEROSIZE + " " + Lorneno.Client.Resources.UserMessages.GLOBALS_KB;
		}
		private void LoadCombo()
		{			
			if(cmbValidity!=null)
			{
				cmbValidity.Items.Add(Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item0);
				cmbValidity.Items.Add(Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item1);
				cmbValidity.Items.Add(Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item2);
				cmbValidity.Items.Add(Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item3);
				cmbValidity.Items.Add(Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item4);
				cmbValidity.Items.Add(Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item5);
				cmbValidity.Items.Add(Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item6);
			}
		}
		private void Initialization()
		{
			LoadCombo();
			cmbValidity.SelectedIndex=3; /* Default validity day is 7 days */
			_dlgAddTreeNode=new AddTreeNode( this.AddTreeNode );
			InitConfiguartionManager();
			InitLornenoListManager();
			InitCourierManager();
			LoadTreeView();
			if(bSelectedFiles)
			{
				LoadFinalCourierFiles(_FilesToCourier);
				LoadStuff(_FilesToCourier,true);
			}
			else
			{
				_FilesToCourier=new Lorneno.Client.Base.LornenoFilesEx();
				LoadStuff();
			}
			InitListView();	
			if(Globals.IsLoggedIn)
			{
				try
				{
					LoadLastCourieredFileList();
					LoadCourierReceiverList();
				}
				catch(Exception exc)
				{
					Lorneno.Common.ExceptionPublisher.Publish(exc);
				}
			}
			txtTo.Focus();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LornenoQuickShare));
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lnkHelp = new System.Windows.Forms.LinkLabel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.imlTreeview = new System.Windows.Forms.ImageList(this.components);
			this.err = new System.Windows.Forms.ErrorProvider();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.pnlExplorer = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.lvwFiles = new Lorneno.Windows.Controls.ExtListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
			this.lnkClearAll = new System.Windows.Forms.LinkLabel();
			this.lblFilesList = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.tvwFolders = new System.Windows.Forms.TreeView();
			this.lblLornenoFileExplorer = new System.Windows.Forms.Label();
			this.pnlPublishedContent = new System.Windows.Forms.Panel();
			this.lnkSelectedClearAll = new System.Windows.Forms.LinkLabel();
			this.lnkTerms = new System.Windows.Forms.LinkLabel();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnShare = new Lorneno.Windows.Controls.ColorButton();
			this.label4 = new System.Windows.Forms.Label();
			this.chkCertify = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lblTotalSize = new System.Windows.Forms.Label();
			this.lblSize = new System.Windows.Forms.Label();
			this.lblSelectedFiles = new System.Windows.Forms.Label();
			this.lvwSelectedFiles = new Lorneno.Windows.Controls.ListViewEx();
			this.colFileName = new System.Windows.Forms.ColumnHeader();
			this.colKeywords = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.pnlShareDetails = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.chkPassword = new System.Windows.Forms.CheckBox();
			this.lblPasswordProtection = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.chkNotify = new System.Windows.Forms.CheckBox();
			this.lblConfirmation = new System.Windows.Forms.Label();
			this.panel11 = new System.Windows.Forms.Panel();
			this.cmbValidity = new System.Windows.Forms.ComboBox();
			this.lblShareValidity = new System.Windows.Forms.Label();
			this.panel12 = new System.Windows.Forms.Panel();
			this.txtShortMessage = new System.Windows.Forms.TextBox();
			this.lblShortMessage = new System.Windows.Forms.Label();
			this.panel14 = new System.Windows.Forms.Panel();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel15 = new System.Windows.Forms.Panel();
			this.txtBcc = new System.Windows.Forms.TextBox();
			this.lblBcc = new System.Windows.Forms.Label();
			this.panel17 = new System.Windows.Forms.Panel();
			this.txtCc = new System.Windows.Forms.TextBox();
			this.lblCc = new System.Windows.Forms.Label();
			this.panel18 = new System.Windows.Forms.Panel();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.lblTo = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlHelper = new System.Windows.Forms.Panel();
			this.expSharedFiles = new XPExplorerBar.Expando();
			this.clstSharedFiles = new System.Windows.Forms.CheckedListBox();
			this.expUsedContacts = new XPExplorerBar.Expando();
			this.lstContacts = new System.Windows.Forms.ListBox();
			this.pnlHeader.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.pnlExplorer.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel5.SuspendLayout();
			this.pnlPublishedContent.SuspendLayout();
			this.pnlShareDetails.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel11.SuspendLayout();
			this.panel12.SuspendLayout();
			this.panel14.SuspendLayout();
			this.panel15.SuspendLayout();
			this.panel17.SuspendLayout();
			this.panel18.SuspendLayout();
			this.pnlHelper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expSharedFiles)).BeginInit();
			this.expSharedFiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expUsedContacts)).BeginInit();
			this.expUsedContacts.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlHeader
			// 
			this.pnlHeader.Controls.Add(this.panel1);
			this.pnlHeader.Controls.Add(this.lblDescription);
			this.pnlHeader.Controls.Add(this.lblHeader);
			this.pnlHeader.Controls.Add(this.pictureBox1);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(676, 0);
			this.pnlHeader.TabIndex = 4;
			this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.lnkHelp);
			this.panel1.Controls.Add(this.pictureBox2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(588, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(88, 0);
			this.panel1.TabIndex = 29;
			this.panel1.Visible = false;
			// 
			// lnkHelp
			// 
			this.lnkHelp.Enabled = false;
			this.lnkHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkHelp.LinkColor = System.Drawing.Color.White;
			this.lnkHelp.Location = new System.Drawing.Point(26, 23);
			this.lnkHelp.Name = "lnkHelp";
			this.lnkHelp.Size = new System.Drawing.Size(56, 14);
			this.lnkHelp.TabIndex = 30;
			this.lnkHelp.TabStop = true;
			this.lnkHelp.Text = "Help";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(8, 21);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 29;
			this.pictureBox2.TabStop = false;
			// 
			// lblDescription
			// 
			this.lblDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblDescription.ForeColor = System.Drawing.Color.White;
			this.lblDescription.Location = new System.Drawing.Point(80, 35);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(488, 27);
			this.lblDescription.TabIndex = 11;
			this.lblDescription.Text="Select your files to share it with your friends, family, colleagues. Send any file no matter how large it is.";
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblHeader.ForeColor = System.Drawing.Color.White;
			this.lblHeader.Location = new System.Drawing.Point(80, 7);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(488, 20);
			this.lblHeader.TabIndex = 11;
			this.lblHeader.Text = "Quick Share";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 7);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(60, 52);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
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
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.panel2.Controls.Add(this.pnlExplorer);
			this.panel2.Controls.Add(this.pnlPublishedContent);
			this.panel2.Controls.Add(this.pnlShareDetails);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.DockPadding.Left = 2;
			this.panel2.DockPadding.Right = 2;
			this.panel2.DockPadding.Top = 20;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(676, 552);
			this.panel2.TabIndex = 15;
			// 
			// pnlExplorer
			// 
			this.pnlExplorer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.pnlExplorer.Controls.Add(this.panel6);
			this.pnlExplorer.Controls.Add(this.panel5);
			this.pnlExplorer.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlExplorer.DockPadding.Bottom = 5;
			this.pnlExplorer.DockPadding.Left = 10;
			this.pnlExplorer.DockPadding.Right = 10;
			this.pnlExplorer.DockPadding.Top = 5;
			this.pnlExplorer.Location = new System.Drawing.Point(2, 212);
			this.pnlExplorer.Name = "pnlExplorer";
			this.pnlExplorer.Size = new System.Drawing.Size(672, 204);
			this.pnlExplorer.TabIndex = 9;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.lvwFiles);
			this.panel6.Controls.Add(this.panel7);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(210, 5);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(452, 194);
			this.panel6.TabIndex = 57;
			// 
			// lvwFiles
			// 
			this.lvwFiles.CheckBoxes = true;
			this.lvwFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader3,
																					   this.columnHeader4});
			this.lvwFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwFiles.ForeColor = System.Drawing.Color.Green;
			this.lvwFiles.FullRowSelect = true;
			this.lvwFiles.Location = new System.Drawing.Point(0, 36);
			this.lvwFiles.Name = "lvwFiles";
			this.lvwFiles.Size = new System.Drawing.Size(452, 158);
			this.lvwFiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvwFiles.TabIndex = 10;
			this.lvwFiles.View = System.Windows.Forms.View.Details;
			this.lvwFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwFiles_ColumnClick);
			this.lvwFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwFiles_ItemCheck);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Name";
			this.columnHeader3.Width = 350;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Size (KB)";
			this.columnHeader4.Width = 98;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.lnkSelectAll);
			this.panel7.Controls.Add(this.lnkClearAll);
			this.panel7.Controls.Add(this.lblFilesList);
			this.panel7.Controls.Add(this.label5);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(452, 36);
			this.panel7.TabIndex = 11;
			// 
			// lnkSelectAll
			// 
			this.lnkSelectAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkSelectAll.CausesValidation = false;
			this.lnkSelectAll.Dock = System.Windows.Forms.DockStyle.Right;
			this.lnkSelectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkSelectAll.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkSelectAll.Location = new System.Drawing.Point(260, 0);
			this.lnkSelectAll.Name = "lnkSelectAll";
			this.lnkSelectAll.Size = new System.Drawing.Size(96, 36);
			this.lnkSelectAll.TabIndex = 57;
			this.lnkSelectAll.TabStop = true;
			this.lnkSelectAll.Text = "Select All";
			this.lnkSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkSelectAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkSelectAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lnkSelectAll_MouseDown);
			// 
			// lnkClearAll
			// 
			this.lnkClearAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkClearAll.CausesValidation = false;
			this.lnkClearAll.Dock = System.Windows.Forms.DockStyle.Right;
			this.lnkClearAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkClearAll.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkClearAll.Location = new System.Drawing.Point(356, 0);
			this.lnkClearAll.Name = "lnkClearAll";
			this.lnkClearAll.Size = new System.Drawing.Size(96, 36);
			this.lnkClearAll.TabIndex = 56;
			this.lnkClearAll.TabStop = true;
			this.lnkClearAll.Text = "Clear All";
			this.lnkClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkClearAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkClearAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lnkClearAll_MouseDown);
			// 
			// lblFilesList
			// 
			this.lblFilesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFilesList.Location = new System.Drawing.Point(9, 0);
			this.lblFilesList.Name = "lblFilesList";
			this.lblFilesList.Size = new System.Drawing.Size(443, 36);
			this.lblFilesList.TabIndex = 54;
			this.lblFilesList.Text = "Select Files To Share";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Dock = System.Windows.Forms.DockStyle.Left;
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Location = new System.Drawing.Point(0, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(9, 16);
			this.label5.TabIndex = 55;
			this.label5.Text = "*";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.tvwFolders);
			this.panel5.Controls.Add(this.lblLornenoFileExplorer);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel5.Location = new System.Drawing.Point(10, 5);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(200, 194);
			this.panel5.TabIndex = 56;
			// 
			// tvwFolders
			// 
			this.tvwFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwFolders.ImageList = this.imlTreeview;
			this.tvwFolders.Location = new System.Drawing.Point(0, 36);
			this.tvwFolders.Name = "tvwFolders";
			this.tvwFolders.Size = new System.Drawing.Size(200, 158);
			this.tvwFolders.TabIndex = 9;
			this.tvwFolders.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvwFolders_AfterExpand);
			this.tvwFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwFolders_AfterSelect);
			// 
			// lblLornenoFileExplorer
			// 
			this.lblLornenoFileExplorer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.lblLornenoFileExplorer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblLornenoFileExplorer.Location = new System.Drawing.Point(0, 0);
			this.lblLornenoFileExplorer.Name = "lblLornenoFileExplorer";
			this.lblLornenoFileExplorer.Size = new System.Drawing.Size(200, 36);
			this.lblLornenoFileExplorer.TabIndex = 53;
			this.lblLornenoFileExplorer.Text = "Lorneno File Explorer";
			// 
			// pnlPublishedContent
			// 
			this.pnlPublishedContent.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.pnlPublishedContent.Controls.Add(this.lnkSelectedClearAll);
			this.pnlPublishedContent.Controls.Add(this.lnkTerms);
			this.pnlPublishedContent.Controls.Add(this.btnCancel);
			this.pnlPublishedContent.Controls.Add(this.btnShare);
			this.pnlPublishedContent.Controls.Add(this.label4);
			this.pnlPublishedContent.Controls.Add(this.chkCertify);
			this.pnlPublishedContent.Controls.Add(this.label3);
			this.pnlPublishedContent.Controls.Add(this.lblTotalSize);
			this.pnlPublishedContent.Controls.Add(this.lblSize);
			this.pnlPublishedContent.Controls.Add(this.lblSelectedFiles);
			this.pnlPublishedContent.Controls.Add(this.lvwSelectedFiles);
			this.pnlPublishedContent.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPublishedContent.Location = new System.Drawing.Point(2, 408);
			this.pnlPublishedContent.Name = "pnlPublishedContent";
			this.pnlPublishedContent.Size = new System.Drawing.Size(672, 144);
			this.pnlPublishedContent.TabIndex = 11;
			// 
			// lnkSelectedClearAll
			// 
			this.lnkSelectedClearAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkSelectedClearAll.CausesValidation = false;
			this.lnkSelectedClearAll.Enabled = false;
			this.lnkSelectedClearAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkSelectedClearAll.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkSelectedClearAll.Location = new System.Drawing.Point(536, 8);
			this.lnkSelectedClearAll.Name = "lnkSelectedClearAll";
			this.lnkSelectedClearAll.Size = new System.Drawing.Size(120, 24);
			this.lnkSelectedClearAll.TabIndex = 161;
			this.lnkSelectedClearAll.TabStop = true;
			this.lnkSelectedClearAll.Text = "Clear All";
			this.lnkSelectedClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkSelectedClearAll.Visible = false;
			this.lnkSelectedClearAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkSelectedClearAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectedClearAll_LinkClicked);
			// 
			// lnkTerms
			// 
			this.lnkTerms.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkTerms.AutoSize = true;
			this.lnkTerms.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkTerms.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkTerms.Location = new System.Drawing.Point(8, 122);
			this.lnkTerms.Name = "lnkTerms";
			this.lnkTerms.Size = new System.Drawing.Size(73, 16);
			this.lnkTerms.TabIndex = 160;
			this.lnkTerms.TabStop = true;
			this.lnkTerms.Text = "Terms of Use";
			this.lnkTerms.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkTerms.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lnkTerms_MouseDown);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Vista;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ForwardDiagonal;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(500, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 159;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
			// 
			// btnShare
			// 
			this.btnShare.Active = true;
			this.btnShare.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Vista;
			this.btnShare.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnShare.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnShare.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.btnShare.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ForwardDiagonal;
			this.btnShare.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnShare.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnShare.HoverColorB = System.Drawing.Color.White;
			this.btnShare.HoverImage = null;
			this.btnShare.InActiveImage = null;
			this.btnShare.Location = new System.Drawing.Point(356, 152);
			this.btnShare.Name = "btnShare";
			this.btnShare.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnShare.NormalColorA = System.Drawing.Color.White;
			this.btnShare.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnShare.NormalImage = null;
			this.btnShare.Radius = 5;
			this.btnShare.Size = new System.Drawing.Size(136, 28);
			this.btnShare.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnShare.TabIndex = 158;
			this.btnShare.Text = "Share";
			this.btnShare.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnShare_MouseDown);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(264, 160);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(9, 16);
			this.label4.TabIndex = 155;
			this.label4.Text = "*";
			this.label4.Visible = false;
			// 
			// chkCertify
			// 
			this.chkCertify.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.chkCertify.Checked = true;
			this.chkCertify.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCertify.Location = new System.Drawing.Point(8, 128);
			this.chkCertify.Name = "chkCertify";
			this.chkCertify.Size = new System.Drawing.Size(336, 13);
			this.chkCertify.TabIndex = 12;
			this.chkCertify.Text = "I certify that I have the legal right to share this information.";
			this.chkCertify.Visible = false;
			this.chkCertify.CheckedChanged += new System.EventHandler(this.cbCertify_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.Red;
			this.label3.Location = new System.Drawing.Point(8, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(0, 16);
			this.label3.TabIndex = 25;
			// 
			// lblTotalSize
			// 
			this.lblTotalSize.Location = new System.Drawing.Point(536, 120);
			this.lblTotalSize.Name = "lblTotalSize";
			this.lblTotalSize.Size = new System.Drawing.Size(120, 20);
			this.lblTotalSize.TabIndex = 51;
			// 
			// lblSize
			// 
			this.lblSize.Location = new System.Drawing.Point(408, 120);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new System.Drawing.Size(112, 20);
			this.lblSize.TabIndex = 50;
			this.lblSize.Text = "Total Size : ";
			// 
			// lblSelectedFiles
			// 
			this.lblSelectedFiles.Location = new System.Drawing.Point(8, 9);
			this.lblSelectedFiles.Name = "lblSelectedFiles";
			this.lblSelectedFiles.Size = new System.Drawing.Size(652, 19);
			this.lblSelectedFiles.TabIndex = 52;
			this.lblSelectedFiles.Text = "Files to be shared";
			// 
			// lvwSelectedFiles
			// 
			this.lvwSelectedFiles.CheckBoxes = true;
			this.lvwSelectedFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.colFileName,
																							   this.colKeywords,
																							   this.colDescription});
			this.lvwSelectedFiles.FullRowSelect = true;
			this.lvwSelectedFiles.Location = new System.Drawing.Point(8, 32);
			this.lvwSelectedFiles.MultiSelect = false;
			this.lvwSelectedFiles.Name = "lvwSelectedFiles";
			this.lvwSelectedFiles.Size = new System.Drawing.Size(652, 83);
			this.lvwSelectedFiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvwSelectedFiles.TabIndex = 11;
			this.lvwSelectedFiles.View = System.Windows.Forms.View.Details;
			this.lvwSelectedFiles.SelectedIndexChanged += new System.EventHandler(this.lvwSelectedFiles_SelectedIndexChanged);
			this.lvwSelectedFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwSelectedFiles_ColumnClick);
			this.lvwSelectedFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwSelectedFiles_ItemCheck);
			// 
			// colFileName
			// 
			this.colFileName.Text = "Name";
			this.colFileName.Width = 316;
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
			// pnlShareDetails
			// 
			this.pnlShareDetails.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.pnlShareDetails.Controls.Add(this.panel9);
			this.pnlShareDetails.Controls.Add(this.pnlHelper);
			this.pnlShareDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlShareDetails.Location = new System.Drawing.Point(2, 20);
			this.pnlShareDetails.Name = "pnlShareDetails";
			this.pnlShareDetails.Size = new System.Drawing.Size(672, 192);
			this.pnlShareDetails.TabIndex = 8;
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.panel9.Controls.Add(this.panel4);
			this.panel9.Controls.Add(this.panel3);
			this.panel9.Controls.Add(this.panel11);
			this.panel9.Controls.Add(this.panel12);
			this.panel9.Controls.Add(this.panel14);
			this.panel9.Controls.Add(this.panel15);
			this.panel9.Controls.Add(this.panel17);
			this.panel9.Controls.Add(this.panel18);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel9.DockPadding.Left = 10;
			this.panel9.DockPadding.Right = 10;
			this.panel9.Location = new System.Drawing.Point(0, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(480, 192);
			this.panel9.TabIndex = 11;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.txtPassword);
			this.panel4.Controls.Add(this.chkPassword);
			this.panel4.Controls.Add(this.lblPasswordProtection);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.DockPadding.Bottom = 1;
			this.panel4.DockPadding.Left = 9;
			this.panel4.DockPadding.Right = 1;
			this.panel4.DockPadding.Top = 1;
			this.panel4.Location = new System.Drawing.Point(10, 146);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(460, 38);
			this.panel4.TabIndex = 40;
			// 
			// txtPassword
			// 
			this.txtPassword.Enabled = false;
			this.txtPassword.Location = new System.Drawing.Point(176, 8);
			this.txtPassword.MaxLength = 200;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(141, 20);
			this.txtPassword.TabIndex = 147;
			this.txtPassword.Text = "";
			// 
			// chkPassword
			// 
			this.chkPassword.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkPassword.Location = new System.Drawing.Point(176, 1);
			this.chkPassword.Name = "chkPassword";
			this.chkPassword.Size = new System.Drawing.Size(15, 36);
			this.chkPassword.TabIndex = 4;
			this.chkPassword.CheckedChanged += new System.EventHandler(this.chkPassword_CheckedChanged);
			// 
			// lblPasswordProtection
			// 
			this.lblPasswordProtection.BackColor = System.Drawing.Color.Transparent;
			this.lblPasswordProtection.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblPasswordProtection.Location = new System.Drawing.Point(9, 1);
			this.lblPasswordProtection.Name = "lblPasswordProtection";
			this.lblPasswordProtection.Size = new System.Drawing.Size(167, 36);
			this.lblPasswordProtection.TabIndex = 146;
			this.lblPasswordProtection.Text = "Password Protection";
			this.lblPasswordProtection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.chkNotify);
			this.panel3.Controls.Add(this.lblConfirmation);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.DockPadding.Bottom = 1;
			this.panel3.DockPadding.Left = 9;
			this.panel3.DockPadding.Right = 1;
			this.panel3.DockPadding.Top = 1;
			this.panel3.Location = new System.Drawing.Point(10, 125);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(460, 21);
			this.panel3.TabIndex = 39;
			// 
			// chkNotify
			// 
			this.chkNotify.Checked = true;
			this.chkNotify.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNotify.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkNotify.Location = new System.Drawing.Point(176, 1);
			this.chkNotify.Name = "chkNotify";
			this.chkNotify.Size = new System.Drawing.Size(283, 19);
			this.chkNotify.TabIndex = 4;
			this.chkNotify.Text = "Send share delivery confirmation";
			// 
			// lblConfirmation
			// 
			this.lblConfirmation.BackColor = System.Drawing.Color.Transparent;
			this.lblConfirmation.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblConfirmation.Location = new System.Drawing.Point(9, 1);
			this.lblConfirmation.Name = "lblConfirmation";
			this.lblConfirmation.Size = new System.Drawing.Size(167, 19);
			this.lblConfirmation.TabIndex = 146;
			this.lblConfirmation.Text = "Confirmation";
			this.lblConfirmation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel11
			// 
			this.panel11.Controls.Add(this.cmbValidity);
			this.panel11.Controls.Add(this.lblShareValidity);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.DockPadding.Bottom = 1;
			this.panel11.DockPadding.Left = 9;
			this.panel11.DockPadding.Right = 1;
			this.panel11.DockPadding.Top = 1;
			this.panel11.Location = new System.Drawing.Point(10, 104);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(460, 21);
			this.panel11.TabIndex = 35;
			// 
			// cmbValidity
			// 
			this.cmbValidity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbValidity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbValidity.Location = new System.Drawing.Point(176, 1);
			this.cmbValidity.MaxDropDownItems = 7;
			this.cmbValidity.Name = "cmbValidity";
			this.cmbValidity.Size = new System.Drawing.Size(283, 21);
			this.cmbValidity.TabIndex = 3;
			// 
			// lblShareValidity
			// 
			this.lblShareValidity.BackColor = System.Drawing.Color.Transparent;
			this.lblShareValidity.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblShareValidity.Location = new System.Drawing.Point(9, 1);
			this.lblShareValidity.Name = "lblShareValidity";
			this.lblShareValidity.Size = new System.Drawing.Size(167, 19);
			this.lblShareValidity.TabIndex = 146;
			this.lblShareValidity.Text = "Share validity";
			this.lblShareValidity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.txtShortMessage);
			this.panel12.Controls.Add(this.lblShortMessage);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel12.DockPadding.Bottom = 1;
			this.panel12.DockPadding.Left = 9;
			this.panel12.DockPadding.Right = 1;
			this.panel12.DockPadding.Top = 1;
			this.panel12.Location = new System.Drawing.Point(10, 42);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(460, 62);
			this.panel12.TabIndex = 34;
			// 
			// txtShortMessage
			// 
			this.txtShortMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtShortMessage.Location = new System.Drawing.Point(176, 1);
			this.txtShortMessage.MaxLength = 500;
			this.txtShortMessage.Multiline = true;
			this.txtShortMessage.Name = "txtShortMessage";
			this.txtShortMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtShortMessage.Size = new System.Drawing.Size(283, 60);
			this.txtShortMessage.TabIndex = 2;
			this.txtShortMessage.Text = "";
			// 
			// lblShortMessage
			// 
			this.lblShortMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblShortMessage.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblShortMessage.Location = new System.Drawing.Point(9, 1);
			this.lblShortMessage.Name = "lblShortMessage";
			this.lblShortMessage.Size = new System.Drawing.Size(167, 60);
			this.lblShortMessage.TabIndex = 11;
			this.lblShortMessage.Text = "Short Message";
			// 
			// panel14
			// 
			this.panel14.Controls.Add(this.txtSubject);
			this.panel14.Controls.Add(this.lblSubject);
			this.panel14.Controls.Add(this.label1);
			this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel14.DockPadding.All = 1;
			this.panel14.Location = new System.Drawing.Point(10, 21);
			this.panel14.Name = "panel14";
			this.panel14.Size = new System.Drawing.Size(460, 21);
			this.panel14.TabIndex = 33;
			// 
			// txtSubject
			// 
			this.txtSubject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSubject.Location = new System.Drawing.Point(176, 1);
			this.txtSubject.MaxLength = 100;
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(283, 20);
			this.txtSubject.TabIndex = 1;
			this.txtSubject.Text = "";
			// 
			// lblSubject
			// 
			this.lblSubject.BackColor = System.Drawing.Color.Transparent;
			this.lblSubject.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSubject.Location = new System.Drawing.Point(10, 1);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(166, 19);
			this.lblSubject.TabIndex = 145;
			this.lblSubject.Text = "Subject";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(1, 1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(9, 16);
			this.label1.TabIndex = 146;
			this.label1.Text = "*";
			// 
			// panel15
			// 
			this.panel15.Controls.Add(this.txtBcc);
			this.panel15.Controls.Add(this.lblBcc);
			this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel15.DockPadding.All = 1;
			this.panel15.Location = new System.Drawing.Point(10, 21);
			this.panel15.Name = "panel15";
			this.panel15.Size = new System.Drawing.Size(460, 0);
			this.panel15.TabIndex = 37;
			// 
			// txtBcc
			// 
			this.txtBcc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtBcc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.txtBcc.Location = new System.Drawing.Point(143, 1);
			this.txtBcc.MaxLength = 200;
			this.txtBcc.Name = "txtBcc";
			this.txtBcc.Size = new System.Drawing.Size(316, 21);
			this.txtBcc.TabIndex = 2;
			this.txtBcc.Text = "";
			// 
			// lblBcc
			// 
			this.lblBcc.BackColor = System.Drawing.Color.Transparent;
			this.lblBcc.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblBcc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.lblBcc.Location = new System.Drawing.Point(1, 1);
			this.lblBcc.Name = "lblBcc";
			this.lblBcc.Size = new System.Drawing.Size(142, 0);
			this.lblBcc.TabIndex = 35;
			this.lblBcc.Text = "Bcc";
			// 
			// panel17
			// 
			this.panel17.Controls.Add(this.txtCc);
			this.panel17.Controls.Add(this.lblCc);
			this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel17.DockPadding.All = 1;
			this.panel17.Location = new System.Drawing.Point(10, 21);
			this.panel17.Name = "panel17";
			this.panel17.Size = new System.Drawing.Size(460, 0);
			this.panel17.TabIndex = 36;
			// 
			// txtCc
			// 
			this.txtCc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtCc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.txtCc.Location = new System.Drawing.Point(143, 1);
			this.txtCc.MaxLength = 200;
			this.txtCc.Name = "txtCc";
			this.txtCc.Size = new System.Drawing.Size(316, 21);
			this.txtCc.TabIndex = 0;
			this.txtCc.TabStop = false;
			this.txtCc.Text = "";
			// 
			// lblCc
			// 
			this.lblCc.BackColor = System.Drawing.Color.Transparent;
			this.lblCc.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblCc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.lblCc.Location = new System.Drawing.Point(1, 1);
			this.lblCc.Name = "lblCc";
			this.lblCc.Size = new System.Drawing.Size(142, 0);
			this.lblCc.TabIndex = 35;
			this.lblCc.Text = "Cc";
			// 
			// panel18
			// 
			this.panel18.Controls.Add(this.txtTo);
			this.panel18.Controls.Add(this.lblTo);
			this.panel18.Controls.Add(this.label2);
			this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel18.DockPadding.All = 1;
			this.panel18.Location = new System.Drawing.Point(10, 0);
			this.panel18.Name = "panel18";
			this.panel18.Size = new System.Drawing.Size(460, 21);
			this.panel18.TabIndex = 32;
			// 
			// txtTo
			// 
			this.txtTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTo.Location = new System.Drawing.Point(176, 1);
			this.txtTo.MaxLength = 200;
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(283, 20);
			this.txtTo.TabIndex = 0;
			this.txtTo.Text = "";
			// 
			// lblTo
			// 
			this.lblTo.BackColor = System.Drawing.Color.Transparent;
			this.lblTo.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblTo.Location = new System.Drawing.Point(10, 1);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(166, 19);
			this.lblTo.TabIndex = 35;
			this.lblTo.Text = "To";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Dock = System.Windows.Forms.DockStyle.Left;
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Location = new System.Drawing.Point(1, 1);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(9, 16);
			this.label2.TabIndex = 24;
			this.label2.Text = "*";
			// 
			// pnlHelper
			// 
			this.pnlHelper.Controls.Add(this.expSharedFiles);
			this.pnlHelper.Controls.Add(this.expUsedContacts);
			this.pnlHelper.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlHelper.DockPadding.Right = 10;
			this.pnlHelper.Location = new System.Drawing.Point(480, 0);
			this.pnlHelper.Name = "pnlHelper";
			this.pnlHelper.Size = new System.Drawing.Size(192, 192);
			this.pnlHelper.TabIndex = 10;
			// 
			// expSharedFiles
			// 
			this.expSharedFiles.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.expSharedFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.expSharedFiles.ExpandedHeight = 160;
			this.expSharedFiles.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.expSharedFiles.Items.AddRange(new System.Windows.Forms.Control[] {
																					  this.clstSharedFiles});
			this.expSharedFiles.Location = new System.Drawing.Point(0, 160);
			this.expSharedFiles.Name = "expSharedFiles";
			this.expSharedFiles.TabIndex = 7;
			this.expSharedFiles.TabStop = false;
			this.expSharedFiles.Text = "Shared Files";
			this.expSharedFiles.StateChanged += new XPExplorerBar.ExpandoEventHandler(this.expSharedFiles_StateChanged);
			// 
			// clstSharedFiles
			// 
			this.clstSharedFiles.CheckOnClick = true;
			this.clstSharedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clstSharedFiles.Location = new System.Drawing.Point(1, 23);
			this.clstSharedFiles.Name = "clstSharedFiles";
			this.clstSharedFiles.Size = new System.Drawing.Size(180, 132);
			this.clstSharedFiles.TabIndex = 8;
			this.clstSharedFiles.TabStop = false;
			this.clstSharedFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clstSharedFiles_ItemCheck);
			// 
			// expUsedContacts
			// 
			this.expUsedContacts.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.expUsedContacts.Dock = System.Windows.Forms.DockStyle.Top;
			this.expUsedContacts.ExpandedHeight = 160;
			this.expUsedContacts.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.expUsedContacts.Items.AddRange(new System.Windows.Forms.Control[] {
																					   this.lstContacts});
			this.expUsedContacts.Location = new System.Drawing.Point(0, 0);
			this.expUsedContacts.Name = "expUsedContacts";
			this.expUsedContacts.TabIndex = 5;
			this.expUsedContacts.TabStop = false;
			this.expUsedContacts.Text = "Used Contacts";
			this.expUsedContacts.StateChanged += new XPExplorerBar.ExpandoEventHandler(this.expUsedContacts_StateChanged);
			// 
			// lstContacts
			// 
			this.lstContacts.CausesValidation = false;
			this.lstContacts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstContacts.Location = new System.Drawing.Point(1, 23);
			this.lstContacts.Name = "lstContacts";
			this.lstContacts.Size = new System.Drawing.Size(180, 134);
			this.lstContacts.TabIndex = 6;
			this.lstContacts.TabStop = false;
			this.lstContacts.SelectedIndexChanged += new System.EventHandler(this.lstContacts_SelectedIndexChanged);
			// 
			// LornenoQuickShare
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DimGray;
			this.ClientSize = new System.Drawing.Size(676, 552);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnlHeader);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "LornenoQuickShare";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Share";
			this.Load += new System.EventHandler(this.LornenoQuickShare_Load);
			this.pnlHeader.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.pnlExplorer.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.pnlPublishedContent.ResumeLayout(false);
			this.pnlShareDetails.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel11.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			this.panel14.ResumeLayout(false);
			this.panel15.ResumeLayout(false);
			this.panel17.ResumeLayout(false);
			this.panel18.ResumeLayout(false);
			this.pnlHelper.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.expSharedFiles)).EndInit();
			this.expSharedFiles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.expUsedContacts)).EndInit();
			this.expUsedContacts.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void InitListView()
		{
			/// intialize Keywordstext box
			this.txtKeywords=new System.Windows.Forms.TextBox();
			this.txtKeywords.BorderStyle=System.Windows.Forms.BorderStyle.None;
			this.txtKeywords.ForeColor=System.Drawing.Color.Gray;
			this.txtKeywords.AcceptsReturn=true;
			this.txtKeywords.AcceptsTab=true;
			this.txtKeywords.MaxLength=MAX_KEYWORD_LENGTH;
			this.txtKeywords.Enter+=new EventHandler(txtKeywords_Enter);
			this.txtKeywords.Leave+=new EventHandler(txtKeywords_Leave);

			/// initialize Description text box
			this.txtDescription=new System.Windows.Forms.TextBox();
			this.txtDescription.BorderStyle=System.Windows.Forms.BorderStyle.None;
			this.txtDescription.ForeColor=System.Drawing.Color.Gray;
			this.txtDescription.AcceptsReturn=true;
			this.txtDescription.AcceptsTab=true;
			this.txtDescription.MaxLength=MAX_DESCRIPTION_LENGTH;
			this.txtDescription.Enter+=new EventHandler(txtDescription_Enter);
			this.txtDescription.Leave+=new EventHandler(txtDescription_Leave);
		}
		
		private void UpdateLornenoFile(Lorneno.Client.Base.LornenoFile  objAF)
		{
			try
			{
				this.objLornenoListMgr.UpdateLornenoFile(objAF);
			}
			catch(Exception )
			{
				MessageBox.Show(Lorneno.Client.Resources.UserMessages.ARBUSQUICKSHARE_ERR_UPDATE_FILE_NOTFOUND, Lorneno.Client.Resources.UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void AddFile(string strFileName,string CompletePath,string WatchLocation)
		{
			try
			{
				string[] splitfilename = strFileName.Split(System.IO.Path.DirectorySeparatorChar);
				string[] splitfilenameWithoutParent = strFileName.Split(System.IO.Path.DirectorySeparatorChar);
				string[] splitCompletePath=CompletePath.Split(System.IO.Path.DirectorySeparatorChar);
				for(int i=splitfilename.Length-1;i>0;i--)
				{
					splitfilename[i]=string.Join(System.IO.Path.DirectorySeparatorChar.ToString(),splitfilename,0,i+1);
				}
				for(int j=splitCompletePath.Length-1;j>0;j--)
				{
					splitCompletePath[j]=string.Join(System.IO.Path.DirectorySeparatorChar.ToString(),splitCompletePath,0,j+1);
				}
				bool foundParent=false;
				foreach(TreeNode node in tvwFolders.Nodes)
				{
					string completepath=CompletePath;
					if(!CompletePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
						completepath=CompletePath+System.IO.Path.DirectorySeparatorChar;
					if(completepath.StartsWith(node.Tag.ToString()))
					{
						foundParent=true;
						break;
					}
				}
				if(!foundParent)
					AddNode(null,splitfilename[0],CompletePath);

				for(int x=1;x<splitfilename.Length;x++)
				{
					string ParentPath=new DirectoryInfo(WatchLocation).Parent.FullName;
					string ChildPath=System.IO.Path.Combine(ParentPath,splitfilename[x]);
					if(!ChildPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
						ChildPath=ChildPath+System.IO.Path.DirectorySeparatorChar;
					AddNode((splitfilename[x-1]).ToString(),(splitfilenameWithoutParent[x].ToString()),ChildPath);
				}
			}
			catch(Exception exc)
			{
				Lorneno.Common.ExceptionPublisher.Publish(exc);
			}
		}
		
		private void AddNode(string strParent,string Name,string CompletePath)
		{
			
			try
			{
				if(strParent==null)
				{
					bool bNodeExists=false;
					//search if this node is present at the first level
					foreach(TreeNode node in tvwFolders.Nodes)
					{
						if(node.FullPath==strParent)
						{
							bNodeExists=true;
						}
					}
					if(!bNodeExists)
					{
						TreeNode newNode=new TreeNode(Name);
						if(!CompletePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())&&!File.Exists(CompletePath))
							CompletePath=CompletePath+System.IO.Path.DirectorySeparatorChar;
						newNode.Tag=CompletePath;
						this.Invoke(_dlgAddTreeNode,new object[]{tvwFolders.Nodes,newNode,CompletePath});
					}
					return;
				}	
				//traverse through the tree and find the reference to the parent
				SetParentReference(strParent,CompletePath,tvwFolders.Nodes);

				bool exisitingNodePresent=false;
				foreach(TreeNode node in refParentNode.Nodes)
				{
					if(node.FullPath==strParent+tvwFolders.PathSeparator+Name)
					{
						exisitingNodePresent=true;
					}
				}
				if(!exisitingNodePresent)
				{
					TreeNode newNode=new TreeNode(Name);
					if(!CompletePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
						CompletePath=CompletePath+System.IO.Path.DirectorySeparatorChar;
					newNode.Tag=CompletePath;
					this.Invoke(_dlgAddTreeNode,new object[]{refParentNode.Nodes,newNode,CompletePath});
				}
			}
			catch(Exception exc)
			{
				Lorneno.Common.ExceptionPublisher.Publish(exc);
			}
		}

		private void SetParentReference(string strParent,string CompletePath,TreeNodeCollection tnc)
		{
			try
			{
				foreach(TreeNode node in tnc)
				{
					string completepath=CompletePath;
					if(!CompletePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
						completepath=CompletePath+System.IO.Path.DirectorySeparatorChar;

					string newpath=node.Tag.ToString()+new DirectoryInfo(completepath).Name+System.IO.Path.DirectorySeparatorChar;

					if(completepath.ToLower()==newpath.ToLower())
					{
						refParentNode=node;
						break;
					}
					if(node.Nodes.Count>0)
					{
						SetParentReference(strParent,CompletePath,node.Nodes);
					}
				}
			}
			catch(Exception exc)
			{
				Lorneno.Common.ExceptionPublisher.Publish(exc);
			}
		}

		private void AddTreeNode(TreeNodeCollection tnc,TreeNode tn,string CompletePath)
		{
			lock(tvwFolders)
			{
				foreach(TreeNode tnNode in tnc)
				{
					if(tnNode.Tag.ToString()==tn.Text.ToString())
                       return;
				}
				//We dont want the folders to be shown, hence always check the root nodes (c:\,d:\ etc,) and return
				if((tn.Parent==null)&&(tn.Text.IndexOf(":")>0))
				{
						return;
				}

				bool bIsFile=true;
				if(System.IO.File.Exists(tn.Tag.ToString()))
				{
					tn.ImageIndex=2;
					tn.SelectedImageIndex=2;
				}
				else
				{
					bIsFile=false;
					tn.ImageIndex=0;
					tn.SelectedImageIndex=0;
				}
				tnc.Add(tn);
				if((!bIsFile)&&((new DirectoryInfo(tn.Tag.ToString()).GetDirectories()).Length!=0))
				{
					TreeNode dNode= new TreeNode("#DUMMYNODE#");
					dNode.Tag="#DUMMYNODE#";
					tn.Nodes.Add(dNode);
				}
				if(tn.Parent==null)//if it is the root folder get the node expanded
				{
					tn.Expand();
				}
			}
		}

		private void LoadTreeView()
		{
			tvwFolders.Nodes.Clear();
			//first we want to show all the files present under the shallow watch locations 
			//because they will be listed at the root level
			Lorneno.Client.Base.WatchLocations wlsdeep=GetDeepWatchLocations();
			Lorneno.Client.Base.WatchLocations wlsshallow=GetShallowWatchLocations();
			lock(wlsshallow)
			{
				foreach(Lorneno.Client.Base.WatchLocation wl in wlsshallow)
				{
				   if(System.IO.File.Exists(wl.Path))
				   {
					string filename=wl.Path;
					filename=filename.Replace(wl.Path,new DirectoryInfo(wl.Path).Name);
					AddFile(filename,wl.Path,wl.Path);
				   }
					if(System.IO.Directory.Exists(wl.Path))
					{
						string filename=wl.Path;
						filename=filename.Replace(wl.Path,new DirectoryInfo(wl.Path).Name);
						AddFile(filename,wl.Path,wl.Path);
					}
				}
			}
			lock(wlsdeep)
			{
				foreach(Lorneno.Client.Base.WatchLocation wl in wlsdeep)
				{
					if(System.IO.Directory.Exists(wl.Path))
					{
						string filename=wl.Path;
						filename=filename.Replace(wl.Path,new DirectoryInfo(wl.Path).Name);
						AddFile(filename,wl.Path,wl.Path);
					}
				}
			}
		}

		#region Config Manager
		private void InitConfiguartionManager()
		{
			objConfigurationMgr=Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
		}
		#endregion

		#region Lorneno List Manager

		
		
		private void LoadStuff()
		{
			lvwFiles.Items.Clear();
			this._FilesToCourier=objLornenoListMgr.GetLornenoFiles(Lorneno.Client.Base.LornenoFileState.SharedFiles);
			lock(_FilesToCourier)
			{
				foreach(Lorneno.Client.Base.LornenoFile oAF in _FilesToCourier)
				{
					ListViewItem item=new ListViewItem();
					item.Tag=oAF;
					item.SubItems.Insert(0,new ListViewItem.ListViewSubItem(item,oAF.Name));
					item.SubItems.Insert(1,new ListViewItem.ListViewSubItem(item,System.Convert.ToString(oAF.Size/1024)));
					string ext=System.IO.Path.GetExtension(oAF.Name);
					ext=ext.TrimStart('.');
					if(icl.IsIconPresent(ext))
						item.ImageIndex=icl.Get(ext);
					lvwFiles.Items.Add(item);
				}
			}
		}

		private long CalculateSize()
		{
			long lnSize=0;
			for(int i=0;i<this.lvwSelectedFiles.Items.Count;i++)
			{
				lnSize=lnSize+((Lorneno.Client.Base.LornenoFile)lvwSelectedFiles.Items[i].Tag).Size;
			}
			return lnSize;
		}
		
		private void LoadStuff(Lorneno.Client.Base.LornenoFilesEx objAFs,bool Check)
		{
			try
			{
				this.lvwFiles.Items.Clear();
				lock(lvwFiles)
				{
					foreach(Lorneno.Client.Base.LornenoFile oAF in objAFs)
					{
						int i=IsPresent(lvwFiles,oAF);
						if (i==-1)
						{
							ListViewItem item=new ListViewItem();
							item.Tag=oAF;
							item.Text=oAF.Name;
							item.SubItems.Add(System.Convert.ToString(oAF.Size/1024));
							int j=IsPresent(lvwSelectedFiles,oAF);
							if(j==-1)
								item.Checked=false;
							else
								item.Checked=true;
							string ext=System.IO.Path.GetExtension(oAF.Name);
							ext=ext.TrimStart('.');
							if(icl.IsIconPresent(ext))
								item.ImageIndex=icl.Get(ext);
							lvwFiles.Items.Add(item);
						}
					}
				}
			}
			catch(Exception exc)
			{
				Lorneno.Common.ExceptionPublisher.Publish(exc);
			}
		}

		private void LoadFinalCourierFiles(Lorneno.Client.Base.LornenoFilesEx objAFEx)
		{
			foreach(Lorneno.Client.Base.LornenoFile oAF in objAFEx)
			{ 
				if(IsPresent(lvwSelectedFiles,oAF)!=-1)
					return;
				ListViewItem item=new ListViewItem();
				item.Checked=true;
				item.Tag=oAF;
				item.SubItems.Insert(0,new ListViewItem.ListViewSubItem(item,oAF.Name));
				item.SubItems.Insert(1,new ListViewItem.ListViewSubItem(item,oAF.Keywords));
				item.SubItems.Insert(2,new ListViewItem.ListViewSubItem(item,oAF.Description));
				string ext=System.IO.Path.GetExtension(oAF.Name);
				ext=ext.TrimStart('.');
				if(icl.IsIconPresent(ext))
					item.ImageIndex=icl.Get(ext);
				lvwSelectedFiles.Items.Add(item);
				CourierSize=CalculateSize();
			}
		}
		private int IsPresentCourieredFiles(Lorneno.Client.Base.LornenoFile objLornenoFile)
		{
			for(int i=0;i<this.clstSharedFiles.Items.Count;i++)
			{
				Lorneno.Client.Base.LornenoFile ocAF=this.clstSharedFiles.Items[i] as Lorneno.Client.Base.LornenoFile;
				if(ocAF.LornenoFileID==objLornenoFile.LornenoFileID)
				{
					return i;
				}
			}
			return -1;
		}
		private int IsPresent(ListView lvw,Lorneno.Client.Base.LornenoFile objAF)
		{
			foreach(ListViewItem item in lvw.Items)
			{
				if( ((Lorneno.Client.Base.LornenoFile)item.Tag).LornenoFileID==objAF.LornenoFileID)
					return lvw.Items.IndexOf(item);
			}
			return -1;
		}
		#endregion

		#region ClusterManager
		private Lorneno.Client.Base.WatchLocations GetDeepWatchLocations()
		{
			Lorneno.Client.Base.ConfigWatchLocation[] wls=objConfigurationMgr.GetWatchLocationsConfiguration();
			Lorneno.Client.Base.WatchLocations objWatchLocations=new Lorneno.Client.Base.WatchLocations();
			for(int i=0;i<wls.Length;i++)
			{
				if(wls[i].IncludeSubDirectories)
				{
					Lorneno.Client.Base.WatchLocation wl=new Lorneno.Client.Base.WatchLocation(wls[i].Path);
					wl.IncludeSubDirectories=wls[i].IncludeSubDirectories;
					objWatchLocations.Add(wl);
				}
			}
			return objWatchLocations;
		}

		private Lorneno.Client.Base.WatchLocations GetShallowWatchLocations()
		{
			Lorneno.Client.Base.ConfigWatchLocation[] wls=objConfigurationMgr.GetWatchLocationsConfiguration();
			Lorneno.Client.Base.WatchLocations objWatchLocations=new Lorneno.Client.Base.WatchLocations();
			for(int i=0;i<wls.Length;i++)
			{
				if(wls[i].IncludeSubDirectories==false)
				{
					Lorneno.Client.Base.WatchLocation wl=new Lorneno.Client.Base.WatchLocation(wls[i].Path);
					wl.IncludeSubDirectories=wls[i].IncludeSubDirectories;
					objWatchLocations.Add(wl);
				}
			}
			return objWatchLocations;
		}

		#endregion	
 
		private void InitLornenoListManager()
		{
			objLornenoListMgr=Lorneno.Client.BusinessObjects.LornenoListManager.CreateLornenoListManager();
		}

		private void InitCourierManager()
		{
			objCourierManager=new Lorneno.Client.BusinessObjects.CollaborationServiceManager();
			AttachServiceManagerEventHandler();
		}

		private void DisposeCourierManager()
		{
			if ( objCourierManager != null ) 
			{
				objCourierManager.OnCollaborationServiceError -= new Lorneno.Client.BusinessObjects.CollaborationServiceManager.CollaborationServiceErrorHandler(objCourierManager_OnCollaborationServiceError);
				objCourierManager = null;
			}
		}

		private void AttachServiceManagerEventHandler()
		{
			objCourierManager.AddressesRetrievalSuccess -= new Lorneno.Client.BusinessObjects.CollaborationServiceManager.RetrieveAddressesHandler(objCourierManager_AddressesRetrievalSuccess);
			objCourierManager.ShareFilesRetrievalSuccess-=new Lorneno.Client.BusinessObjects.CollaborationServiceManager.RetrieveRecentShareFilesHandler(objCourierManager_ShareFilesRetrievalSuccess);
			objCourierManager.ShareOperationCompleted-=new Lorneno.Client.BusinessObjects.CollaborationServiceManager.ShareOperationHandler(objCourierManager_ShareOperationCompleted);
			objCourierManager.OnCollaborationServiceError -= new Lorneno.Client.BusinessObjects.CollaborationServiceManager.CollaborationServiceErrorHandler(objCourierManager_OnCollaborationServiceError);
			
			objCourierManager.AddressesRetrievalSuccess += new Lorneno.Client.BusinessObjects.CollaborationServiceManager.RetrieveAddressesHandler(objCourierManager_AddressesRetrievalSuccess);
			objCourierManager.ShareFilesRetrievalSuccess+=new Lorneno.Client.BusinessObjects.CollaborationServiceManager.RetrieveRecentShareFilesHandler(objCourierManager_ShareFilesRetrievalSuccess);
			objCourierManager.ShareOperationCompleted+=new Lorneno.Client.BusinessObjects.CollaborationServiceManager.ShareOperationHandler(objCourierManager_ShareOperationCompleted);
			objCourierManager.OnCollaborationServiceError += new Lorneno.Client.BusinessObjects.CollaborationServiceManager.CollaborationServiceErrorHandler(objCourierManager_OnCollaborationServiceError);
		}

		private void DetachServiceManagerEventHandler()
		{
			objCourierManager.AddressesRetrievalSuccess -= new Lorneno.Client.BusinessObjects.CollaborationServiceManager.RetrieveAddressesHandler(objCourierManager_AddressesRetrievalSuccess);
			objCourierManager.ShareFilesRetrievalSuccess-=new Lorneno.Client.BusinessObjects.CollaborationServiceManager.RetrieveRecentShareFilesHandler(objCourierManager_ShareFilesRetrievalSuccess);
			objCourierManager.ShareOperationCompleted-=new Lorneno.Client.BusinessObjects.CollaborationServiceManager.ShareOperationHandler(objCourierManager_ShareOperationCompleted);
			objCourierManager.OnCollaborationServiceError -= new Lorneno.Client.BusinessObjects.CollaborationServiceManager.CollaborationServiceErrorHandler(objCourierManager_OnCollaborationServiceError);
		}
		#region Courier Callback
		private void objCourierManager_AddressesRetrievalSuccess(Lorneno.Client.Base.LornenoShareMember[] arrMembers)
		{
 				if(arrMembers!=null)
 				{
				for(int i=0;i<arrMembers.Length;i++)
				{
					lstContacts.Items.Add(arrMembers[i].EmailID);
				}
			}
		}
		private void objCourierManager_ShareFilesRetrievalSuccess(Lorneno.Client.Base.LornenoFile[] arrLornenoFiles)
		{
			clstSharedFiles.Items.Clear();
			if(arrLornenoFiles!=null)
			{
				for(int i=0;i<arrLornenoFiles.Length;i++)
				{
					clstSharedFiles.Items.Add(arrLornenoFiles[i],false);
				}
			}
		}
		private void objCourierManager_ShareOperationCompleted(Lorneno.Client.BusinessObjects.ShareOperationEventArgs e)
		{
			if(objCourierManager == null)
				return;
			Globals.arrCourierFiles=null;
			ShowMeIdle();
			string strTemp=string.Empty;
			strTemp=Lorneno.Client.Resources.UserMessages.ARBUSQUICKSHARE_GET_SHARE_VALIDITY(this.cmbValidity.SelectedItem.ToString());
			if(e.OperationType==Lorneno.Client.BusinessObjects.CollSvcOpType.CollSvcGeneric_Add_Shares)
			{
				Notifier.ShowInfoMessage(this, strTemp,Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
				DetachServiceManagerEventHandler();
				DisposeCourierManager();
				this.Close();
			}
			else
			{
				DetachServiceManagerEventHandler();
				DisposeCourierManager();
				this.DialogResult=DialogResult.None;
			}
		}

		private void objCourierManager_OnCollaborationServiceError(Lorneno.Client.BusinessObjects.CollSvcErrorEventArgs e)
		{
			if(objCourierManager == null)
				return;
			ShowMeIdle();
			Lorneno.Common.ExceptionPublisher.Publish(e.Exception);
			DisposeCourierManager();
			string strMessage=Lorneno.Client.Resources.UserMessages.ARBUSQUICKSHARE_ERR_CONNECTING;
			Notifier.ShowInfoMessage(this, strMessage,Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
			this.DialogResult=DialogResult.None;
		}
		
		#endregion
		private void LoadCourierReceiverList()
		{
			Lorneno.Client.Base.LornenoShareMember user=new Lorneno.Client.Base.LornenoShareMember();
			user.LornenoShareMemberID=objConfigurationMgr.GetMemberShipConfiguration().MemberID;
			objCourierManager.BeginRetrieveAddresses(user,Lorneno.Client.Base.ShareType.SendFile,RECENT_ADDRESSES_TO_RETRIEVE);
		}

		private void LoadLastCourieredFileList()
		{
			Lorneno.Client.Base.LornenoShareMember user= new Lorneno.Client.Base.LornenoShareMember();
			user.LornenoShareMemberID=objConfigurationMgr.GetMemberShipConfiguration().MemberID;
			objCourierManager.BeginRetrieveRecentShareFiles(user,Lorneno.Client.Base.ShareType.SendFile,RECENT_FILES_TO_RETRIEVE);
		}

		private void ShowMeBusy()
		{
			this.btnShare.Enabled=false;
			this.btnCancel.Enabled=false;
		}

		private void ShowMeIdle()
		{
			this.btnShare.Enabled=true;
			this.btnCancel.Enabled=true;
		}

		private void tvwFolders_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			e.Node.Nodes.Clear();
			bool bExpand=true;
			//remove dummy node
			foreach(TreeNode node in e.Node.Nodes)
			{
				if(node.Text=="#DUMMYNODE#" && node.Tag.ToString()=="#DUMMYNODE#")
					node.Remove();
			}
			if(!Directory.Exists(e.Node.Tag.ToString()))
				return;
			if(bExpand)
			{
				DirectoryInfo dirInfo=new DirectoryInfo(e.Node.Tag.ToString());
				DirectoryInfo[] dirInfos=dirInfo.GetDirectories();
				foreach(DirectoryInfo dir in dirInfos)
				{
					Lorneno.Client.Base.WatchLocations wlsdeep=GetDeepWatchLocations();
					foreach(Lorneno.Client.Base.WatchLocation wl in  wlsdeep)
					{
						if(dir.FullName.StartsWith(wl.Path))
						{
							string filename=dir.FullName;
							string oldPath=wl.Path;
							if(wl.Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())||wl.Path.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()))
								oldPath=oldPath.Substring(0,oldPath.Length-1);
							filename=filename.Replace(oldPath,new DirectoryInfo(wl.Path).Name);
							AddFile(filename,dir.FullName,oldPath);
						}	
					}
				}
			}
			//expand the child folders that have no subfolders
			foreach(TreeNode tnode in e.Node.Nodes)
			{
				DirectoryInfo dirInfo=new DirectoryInfo(tnode.Tag.ToString());
				if((dirInfo.GetDirectories()).Length==0)
				{
					tnode.Expand();
				}
			}
		}
		private void tvwFolders_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.lvwFiles.Items.Clear();
			string selectedfolder=e.Node.Tag.ToString();
			if(!File.Exists(selectedfolder))
			{
				if(!selectedfolder.EndsWith((System.IO.Path.DirectorySeparatorChar.ToString())))
					selectedfolder+=(System.IO.Path.DirectorySeparatorChar.ToString());
			}
			bool bshow=false;
			Lorneno.Client.Base.LornenoFilesEx objFilteredAFs=new Lorneno.Client.Base.LornenoFilesEx();
			foreach(Lorneno.Client.Base.LornenoFile objAF in this.objLornenoListMgr.GetLornenoFiles(Lorneno.Client.Base.LornenoFileState.SharedFiles))
			{
				string location=System.IO.Directory.GetParent(objAF.ClientLocation).FullName;
				if(!location.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
					location+=(System.IO.Path.DirectorySeparatorChar.ToString());
				if(location==selectedfolder)
				{
					bshow=true;
					objFilteredAFs.Add(objAF);
				}
				else if(objAF.ClientLocation==selectedfolder)
				{
					bshow=true;
					objFilteredAFs.Add(objAF);
				}
			}
			if(bshow)
			{
				this.lvwFiles.BringToFront();
				Lorneno.Client.Base.LornenoFilesEx newObjFilteredAf=new Lorneno.Client.Base.LornenoFilesEx();
				foreach(Lorneno.Client.Base.LornenoFile objAf in objFilteredAFs)
				{
					newObjFilteredAf.Add(objAf);
				}
				if(newObjFilteredAf.Count>0)
					LoadStuff(newObjFilteredAf,false);
			}
		}
		
		private void lvwFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(e.NewValue==CheckState.Checked)
			{
				int srvCouierFilePresent=IsPresent(lvwSelectedFiles,(Lorneno.Client.Base.LornenoFile)lvwFiles.Items[e.Index].Tag );
				int courieredFilePresent=IsPresentCourieredFiles((Lorneno.Client.Base.LornenoFile)lvwFiles.Items[e.Index].Tag);
				if(srvCouierFilePresent==-1)
				{
					Lorneno.Client.Base.LornenoFile tagvalue=(Lorneno.Client.Base.LornenoFile)lvwFiles.Items[e.Index].Tag;					
					if(IsPresent(lvwSelectedFiles,tagvalue)!=-1)
						return;
					ListViewItem item=new ListViewItem();
					item.Checked=true;
					item.Tag=tagvalue;
					item.SubItems.Insert(0,new ListViewItem.ListViewSubItem(item,tagvalue.Name));
					item.SubItems.Insert(1,new ListViewItem.ListViewSubItem(item,tagvalue.Keywords));
					item.SubItems.Insert(2,new ListViewItem.ListViewSubItem(item,tagvalue.Description));
					string ext=System.IO.Path.GetExtension(tagvalue.Name);
					ext=ext.TrimStart('.');
					if(icl.IsIconPresent(ext))
						item.ImageIndex=icl.Get(ext);
					lvwSelectedFiles.Items.Add(item);
					CourierSize=CalculateSize();
				}
				if(courieredFilePresent!=-1)
				{
					clstSharedFiles.SetItemChecked(courieredFilePresent,true);
				}
			}
			else
			{
				int srvCouierFilePresent=IsPresent(lvwSelectedFiles,(Lorneno.Client.Base.LornenoFile)lvwFiles.Items[e.Index].Tag );
				int courieredFilePresent=IsPresentCourieredFiles((Lorneno.Client.Base.LornenoFile)lvwFiles.Items[e.Index].Tag);
				if(courieredFilePresent!=-1)
				{
					//This is to avoid recursion when the uncheck comes from the shared files list
					if(!IsFromSharedFiles)
						clstSharedFiles.SetItemChecked(courieredFilePresent,false);
					else
						IsFromSharedFiles=false;
				}
				if(srvCouierFilePresent!=-1)
				{
					if(IsPresent(lvwSelectedFiles, lvwFiles.Items[e.Index].Tag as Lorneno.Client.Base.LornenoFile)!=-1)
					{
						lvwSelectedFiles.Items[srvCouierFilePresent].Remove();
						CourierSize=CalculateSize();
					}
				}
			}
		}
				
		private void lvwSelectedFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			try
			{
				Lorneno.Client.Base.LornenoFile objCourierFile = (Lorneno.Client.Base.LornenoFile)lvwSelectedFiles.Items[e.Index].Tag;
				if(e.NewValue==CheckState.Unchecked)
				{
					int isPresent = IsPresent(lvwFiles, objCourierFile);
					int courieredFilePresent=IsPresentCourieredFiles(objCourierFile);
					if(isPresent != -1)
					{
						lvwFiles.Items[isPresent].Checked = false;
					}
					else if(courieredFilePresent!=-1)
					{
						clstSharedFiles.SetItemChecked(courieredFilePresent,false);
					}
					else if(IsPresent(this.lvwSelectedFiles, objCourierFile)!=-1)
					{
						lvwSelectedFiles.Items[e.Index].Remove();
						CourierSize=CalculateSize();
					}
				}
				else 
				{
					int isPresent = IsPresent(lvwFiles, objCourierFile);
					if(isPresent!=-1)
					{ 
						lvwFiles.Items[isPresent].Checked = true; 
					}
				}
			}
			catch(Exception exc)
			{
				Lorneno.Common.ExceptionPublisher.Publish(exc);
			}
		}

		private void clstSharedFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(e.NewValue==CheckState.Checked)
			{
				int srvCouierFilePresent=IsPresent(this.lvwSelectedFiles,this.clstSharedFiles.Items[e.Index] as Lorneno.Client.Base.LornenoFile);
				if(srvCouierFilePresent==-1)
				{
					Lorneno.Client.Base.LornenoFile tagvalue=clstSharedFiles.Items[e.Index] as Lorneno.Client.Base.LornenoFile;					
					if(IsPresent(lvwSelectedFiles,tagvalue)!=-1)
						return;

					ListViewItem item=new ListViewItem();
					item.Checked=true;
					item.Tag=tagvalue;
					item.SubItems.Insert(0,new ListViewItem.ListViewSubItem(item,tagvalue.Name));
					item.SubItems.Insert(1,new ListViewItem.ListViewSubItem(item,tagvalue.Keywords));
					item.SubItems.Insert(2,new ListViewItem.ListViewSubItem(item,tagvalue.Description));
					string ext=System.IO.Path.GetExtension(tagvalue.Name);
					ext=ext.TrimStart('.');
					if(icl.IsIconPresent(ext))
						item.ImageIndex=icl.Get(ext);
					this.lvwSelectedFiles.Items.Add(item);
					CourierSize=CalculateSize();
				}
			}
			else
			{
				int srvCouierFilePresent=IsPresent(this.lvwSelectedFiles,this.clstSharedFiles.Items[e.Index] as Lorneno.Client.Base.LornenoFile);
				if(srvCouierFilePresent!=-1)
				{
					this.lvwSelectedFiles.Items[srvCouierFilePresent].Remove();
					CourierSize=CalculateSize();
				}
				srvCouierFilePresent=-1;
				srvCouierFilePresent=IsPresent(this.lvwFiles,this.clstSharedFiles.Items[e.Index] as Lorneno.Client.Base.LornenoFile);
				if(srvCouierFilePresent!=-1)
				{
					this.IsFromSharedFiles=true;
					this.lvwFiles.Items[srvCouierFilePresent].Checked=false;
					CourierSize=CalculateSize();
				}
			}
		}

		private void txt_Leave(object sender, System.EventArgs e)
		{
			txtLastFocussed=sender as TextBox;
		}

		private void lstContacts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strEmailID=this.lstContacts.SelectedItem.ToString();
			if(txtLastFocussed!=null)
			{
				if(txtLastFocussed.Equals(this.txtTo))
					AddToAddress(strEmailID);
				if(txtLastFocussed.Equals(this.txtBcc))
					AddBccAddress(strEmailID);
				if(txtLastFocussed.Equals(this.txtCc))
					AddCcAddress(strEmailID);
			}
			else
			{
				AddToAddress(strEmailID);
			}
		}
		
		private void AddToAddress(string strEmailID)
		{
			if(txtTo.Text.Trim()!=null||txtTo.Text.Trim()!="")
			{
				string[] arrTo=this.txtTo.Text.Trim().Split(',');
				foreach(string EmailID in arrTo)
				{
					if(EmailID.ToLower()==strEmailID.ToLower())
					{
						return;
					}
				}
			}
			if(txtTo.Text.Trim()!=string.Empty)
			{
				this.txtTo.Text+=","+strEmailID;
			}
			else
				this.txtTo.Text+=strEmailID;
		}

		private void AddCcAddress(string strEmailID)
		{
			if(txtCc.Text.Trim()!=null||txtCc.Text.Trim()!="")
			{
				string[] arrCc=this.txtCc.Text.Trim().Split(',');
				foreach(string EmailID in arrCc)
				{
					if(EmailID.ToLower()==strEmailID.ToLower())
					{
						return;
					}
				}
			}
			if(txtCc.Text.Trim()!=string.Empty)
			{
				this.txtCc.Text+=","+strEmailID;
			}
			else
				this.txtCc.Text+=strEmailID;
		}
		
		private void AddBccAddress(string strEmailID)
		{
			if(txtBcc.Text.Trim()!=null||txtBcc.Text.Trim()!="")
			{
				string[] arrBcc=this.txtBcc.Text.Trim().Split(',');
				foreach(string EmailID in arrBcc)
				{
					if(EmailID.ToLower()==strEmailID.ToLower())
					{
						return;
					}
				}
			}
			if(txtBcc.Text.Trim()!=string.Empty)
			{
				this.txtBcc.Text+=","+strEmailID;
			}
			else
				this.txtBcc.Text+=strEmailID;
		}
		private int GetValidity()
		{
			if(this.cmbValidity.SelectedItem != null)
			{
				if(cmbValidity.SelectedItem.ToString()==Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item0)
				{
					return 1;
				}
				else if(cmbValidity.SelectedItem.ToString()==Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item1)
				{
					return 2;
				}
				else if(cmbValidity.SelectedItem.ToString()==Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item2)
				{
					return 3;
				}
				else if(cmbValidity.SelectedItem.ToString()==Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item3)
				{
					return 7;
				}
				else if(cmbValidity.SelectedItem.ToString()==Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item4)
				{
					return 14;
				}
				else if(cmbValidity.SelectedItem.ToString()==Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item5)
				{
					return 30;
				}
				else if(cmbValidity.SelectedItem.ToString()==Lorneno.Client.Resources.FormStrings.QuickShare_cmbValidity_Item6)
				{
					return 60;
				}
			}
			return 7;
		}

		private void SendCourier()
		{
			string[] arrTo=this.txtTo.Text.Trim().Split(';',',');
			int nValidity=GetValidity();
			//control shareproperties
			Lorneno.Client.Base.LornenoShare objLornenoShare= new Lorneno.Client.Base.LornenoShare();
			objLornenoShare.LornenoShareID=System.Guid.NewGuid().ToString();
			objLornenoShare.Name=this.txtSubject.Text;
			objLornenoShare.Description=this.txtShortMessage.Text;
			objLornenoShare.Type=Lorneno.Client.Base.ShareType.SendFile;
			objLornenoShare.CreationDate=System.DateTime.UtcNow;
			objLornenoShare.IsActive=true;
			objLornenoShare.ModeratorID=objConfigurationMgr.GetMemberShipConfiguration().MemberID;
			objLornenoShare.ValidityPeriod=nValidity;
			objLornenoShare.IsDeliveryNotifiable=chkNotify.Checked;
			objLornenoShare.SecurityDescriptor="111111111";
			objLornenoShare.Spy=true;
			if(chkPassword.Checked)
				objLornenoShare.Password=txtPassword.Text.Trim();
			else
				objLornenoShare.Password="";
			//myself as a member
			Lorneno.Client.Base.LornenoShareMember myself=new Lorneno.Client.Base.LornenoShareMember();
			myself.LornenoShareID=objLornenoShare.LornenoShareID;
			myself.LornenoShareMemberID=objConfigurationMgr.GetMemberShipConfiguration().MemberID;
			myself.EmailID=objConfigurationMgr.GetMemberShipConfiguration().LoginID;
			myself.Name=objConfigurationMgr.GetMemberShipConfiguration().MemberName;
			myself.SecurityDescriptor="11111111111";
			// To shareproperties
			Lorneno.Client.Base.LornenoShareMember[] LornenoShareMembers=null;
			if(arrTo!=null)
			{
				int count= arrTo.Length;
				LornenoShareMembers=new Lorneno.Client.Base.LornenoShareMember[count];
				int i=0;
				for(;i<arrTo.Length;i++)
				{
					Lorneno.Client.Base.LornenoShareMember shareMember=new Lorneno.Client.Base.LornenoShareMember();
					shareMember.LornenoShareID=objLornenoShare.LornenoShareID;
					shareMember.LornenoShareMemberID=System.Guid.NewGuid().ToString();
					shareMember.EmailID=arrTo[i].Trim();
					shareMember.Name="";
					shareMember.SecurityDescriptor="11111111111";
					LornenoShareMembers[i]=shareMember;
				}
			}
			//Files to be shared
			Lorneno.Client.Base.LornenoShareContent[] arrLornenoShareContents= new Lorneno.Client.Base.LornenoShareContent[this.lvwSelectedFiles.CheckedItems.Count];
			for(int i=0;i<this.lvwSelectedFiles.CheckedItems.Count;i++)
			{
				Lorneno.Client.Base.LornenoShareContent objLornenoShareContent= new Lorneno.Client.Base.LornenoShareContent();
				objLornenoShareContent.LornenoShareContentID=((Lorneno.Client.Base.LornenoFile)lvwSelectedFiles.CheckedItems[i].Tag).LornenoFileID;
				objLornenoShareContent.LornenoShareID=objLornenoShare.LornenoShareID;
				objLornenoShareContent.LornenoShareMemberID=objLornenoShare.ModeratorID;
				objLornenoShareContent.SecurityDescriptor="111111111";
				objLornenoShareContent.ShareLevel=Lorneno.Client.Base.LornenoShareContent.Level.Access;
				arrLornenoShareContents[i]=objLornenoShareContent;
			}
			InitCourierManager();
			objCourierManager.BeginAddShare(objLornenoShare,myself,LornenoShareMembers,arrLornenoShareContents);
		}

		private bool ValidateInput()
		{
			string strErrMsg;
			bool bValidate;
			try 
			{
				strErrMsg=string.Empty;
				if(this.chkCertify .Checked==false)
				{
					strErrMsg+=Lorneno.Client.Resources.UserMessages.QuickShare_ErrorIndicator+Lorneno.Client.Resources.UserMessages.QuickShare_CertifyUnCheckedMsg;
				}
				if(this.txtTo.Text.Trim()==string.Empty)
				{
					strErrMsg+=Environment.NewLine+Lorneno.Client.Resources.UserMessages.QuickShare_ErrorIndicator+Lorneno.Client.Resources.UserMessages.QuickShare_EmptyToMsg;
					this.DialogResult=DialogResult.None;
				}
				else if(!Lorneno.Common.Helper.IsvalidEmailFormat(this.txtTo.Text.Trim()))
				{
					strErrMsg+=Environment.NewLine+Lorneno.Client.Resources.UserMessages.QuickShare_ErrorIndicator+Lorneno.Client.Resources.UserMessages.QuickShare_InvalidEmailFormatInToField;
					this.DialogResult=DialogResult.None;
				}
				if(this.txtSubject.Text.Trim()==string.Empty)
				{
					strErrMsg+=Environment.NewLine+Lorneno.Client.Resources.UserMessages.QuickShare_ErrorIndicator+Lorneno.Client.Resources.UserMessages.QuickShare_EmptySubjectField;
					this.DialogResult=DialogResult.None;
				}
				if(this.lvwSelectedFiles.CheckedItems.Count==0)
				{
					strErrMsg+=Environment.NewLine+Lorneno.Client.Resources.UserMessages.QuickShare_ErrorIndicator+Lorneno.Client.Resources.UserMessages.QuickShare_NoFilesSelected;
					this.DialogResult=DialogResult.None;
				}
				if(this.chkPassword.Checked&&this.txtPassword.Text.Trim()==string.Empty)
				{
					strErrMsg+=Environment.NewLine+Lorneno.Client.Resources.UserMessages.QuickShare_ErrorIndicator+Lorneno.Client.Resources.UserMessages.QuickShare_EmptyPwdMsg;
				}
				if(strErrMsg!=string.Empty)
				{
					strErrMsg=Environment.NewLine+Lorneno.Client.Resources.UserMessages.QuickShare_InvalidInputMsg+Environment.NewLine+Environment.NewLine+strErrMsg;
					Notifier.ShowExclamationMessage( this, strErrMsg , Lorneno.Client.Resources.FormStrings.QuickShare_Text);
					bValidate= false ;
				}
				else
				{
					bValidate= true ;
				}
				return bValidate;
			}
			catch(Exception exc)
			{
				Lorneno.Common.ExceptionPublisher.Publish(exc);
				bValidate=false;
				return bValidate;
			}
			finally
			{
				ShowMeIdle();
			}
		}
		private void lvwSelectedFiles_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			float x=this.lvwSelectedFiles.Columns[0].Width/2;
			ListViewItem item=this.lvwSelectedFiles.GetItemAt((int)x,e.Y);
			if(item!=null)
			{
				this.lvwSelectedFiles.SelectedItems.Clear();
				item.Selected=true;
			}
		}
		private void txtValidity_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar<'0' || e.KeyChar >'9' )
			{
				if(e.KeyChar!='\b')
					e.Handled=true;
			}
		}

		private void expUsedContacts_StateChanged(object sender, XPExplorerBar.ExpandoEventArgs e)
		{
			if(!e.Collapsed)
				this.expSharedFiles.Collapse();
		}

		private void expSharedFiles_StateChanged(object sender, XPExplorerBar.ExpandoEventArgs e)
		{
			if(!e.Collapsed)
				this.expUsedContacts.Collapse();
		}

		#region Custom Skining.
		
		private void LoadSkinData()
		{
			TitleBlend=new System.Drawing.Drawing2D.ColorBlend(3);
			TitleBlend.Colors=new Color[]
				{
					System.Drawing.Color.FromArgb(62,62,62), 
					System.Drawing.Color.FromArgb(100,100,100), 
					System.Drawing.Color.FromArgb(115,115,115)
				};	
			TitleBlend.Positions= new float[]
				{
					0f, 0.4f, 1f
				};
			TitleBrush.InterpolationColors=TitleBlend;
		}
		#endregion

		#region "Header Paint code"
		private void pnlHeader_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(TitleRect.Width!=0 && TitleRect.Height!=0)
			  FilleHeader(e.Graphics);
		}
		
		#endregion

		#region Unused code
		private void chkForever_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}
		#endregion

		#region Focus Setting Methods.
		private void txtKeywords_Enter(object sender, System.EventArgs e)
		{
			if(this.txtKeywords.Text.Equals(TEXT_EMPTY_KEYWORDS))
			{
				this.txtKeywords.Text=String.Empty;
				this.txtKeywords.ForeColor=System.Drawing.SystemColors.ControlText;
			}
			else
				this.txtKeywords.ForeColor=System.Drawing.Color.Gray;
		}

		private void txtKeywords_Leave(object sender, System.EventArgs e)
		{
			if(this.txtKeywords.Text.Equals(System.String.Empty))
			{
				this.txtKeywords.Text= this.TEXT_EMPTY_KEYWORDS;
				this.txtKeywords.ForeColor=System.Drawing.Color.Gray;
			}
			else
				this.txtKeywords.ForeColor=System.Drawing.SystemColors.ControlText;
		}
		
		private void txtDescription_Enter(object sender, System.EventArgs e)
		{
			if(this.txtDescription.Text.Equals(this.TEXT_EMPTY_DESC))
			{
				this.txtDescription.Text= string.Empty;
				this.txtDescription.ForeColor=System.Drawing.SystemColors.ControlText;
			}
			else
				this.txtDescription.ForeColor=System.Drawing.Color.Gray;
		}

		private void txtDescription_Leave(object sender, System.EventArgs e)
		{
			if(this.txtDescription.Text.Equals(String.Empty))
			{
				this.txtDescription.Text= this.TEXT_EMPTY_DESC;
				this.txtDescription.ForeColor=System.Drawing.Color.Gray;
			}
			else
				this.txtDescription.ForeColor=System.Drawing.SystemColors.ControlText;

		}
		#endregion


		private void cbCertify_CheckedChanged(object sender, System.EventArgs e)
		{
			this.btnShare.Enabled=this.chkCertify.Checked;
		}

		private void lvwFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
			// Perform the sort with these new sort options.
			this.lvwFiles.Sort();
		}

		private void lvwSelectedFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwSelectedFilesSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwSelectedFilesSorter.Order == SortOrder.Ascending)
				{
					lvwSelectedFilesSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwSelectedFilesSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwSelectedFilesSorter.SortColumn = e.Column;
				lvwSelectedFilesSorter.Order = SortOrder.Ascending;
			}
			// Perform the sort with these new sort options.
			lvwSelectedFiles.Sort();
		}

		private void lvwSelectedFiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lvwSelectedFiles.SelectedItems.Count>0)
			{
				if(previousIndex!=-1)
					lvwSelectedFiles.Focus();
				if((previousIndex!=-1)&&(previousIndex<lvwSelectedFiles.Items.Count))
				{
					bool changeDetected=false;
					Lorneno.Client.Base.LornenoFile objLornenoFile =(Lorneno.Client.Base.LornenoFile)lvwSelectedFiles.Items[previousIndex].Tag;
					string itemText=(this.lvwSelectedFiles.Items[previousIndex].SubItems[KEYWORDS_SHARED_FILE].Text);
					if(txtKeywords.Text==TEXT_EMPTY_KEYWORDS)
					{
						txtKeywords.Text=string.Empty;
					}
					if(itemText!=txtKeywords.Text)
						{
							lvwSelectedFiles.Items[previousIndex].SubItems[KEYWORDS_SHARED_FILE].Text=txtKeywords.Text;
							objLornenoFile.Keywords=txtKeywords.Text;
							changeDetected=true;
						}						
				
					if(txtDescription.Text==TEXT_EMPTY_DESC)
					{
						txtDescription.Text=string.Empty;
					}
					string prevItemDesc=(this.lvwSelectedFiles.Items[previousIndex].SubItems[DESCRIPTION_SHARED_FILE].Text);
					if(prevItemDesc!=txtDescription.Text)
						{
							lvwSelectedFiles.Items[previousIndex].SubItems[DESCRIPTION_SHARED_FILE].Text=txtDescription.Text;
							objLornenoFile.Description=txtDescription.Text;
							changeDetected=true;
						}
					
					if(changeDetected)
					{
						UpdateLornenoFile(objLornenoFile);
						
						Lorneno.Client.BusinessObjects.Synchronizer objSynchronizer=Lorneno.Client.BusinessObjects.Synchronizer.CreateSynchronizer();
						objSynchronizer.Synchronize(objLornenoFile);
					}
					//Remove the textboxs from the listview subitems
					lvwSelectedFiles.RemoveEmbeddedControl(txtKeywords);
					lvwSelectedFiles.RemoveEmbeddedControl(txtDescription);					
				}
				previousIndex=-1;
				previousIndex=lvwSelectedFiles.SelectedIndices[0];
				
				string itemText1=lvwSelectedFiles.SelectedItems[0].SubItems[1].Text;
				if(itemText1.Length==0)
				{
					txtKeywords.Text=this.TEXT_EMPTY_KEYWORDS;
				}
				else
					txtKeywords.Text=itemText1;
				
				string itemText2=lvwSelectedFiles.SelectedItems[0].SubItems[2].Text;
				if(itemText2.Length==0)
				{
					txtDescription.Text=this.TEXT_EMPTY_DESC;
				}
				else
					txtDescription.Text=itemText2;
				
				lvwSelectedFiles.AddEmbeddedControl(this.txtKeywords,1,previousIndex,DockStyle.Fill);
				lvwSelectedFiles.AddEmbeddedControl(this.txtDescription,2,previousIndex,DockStyle.Fill);
			}
		}

		private void chkPassword_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkPassword.Checked)
				txtPassword.Enabled=true;
			else
				txtPassword.Enabled=false;
		}

		private void lnkSelectedClearAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MarkAllItems(false,lvwSelectedFiles);
		}
		private void MarkAllItems(bool bValue,ListView lvw)
		{
			for(int i=lvw.Items.Count-1;i>-1;i--)
			{
					lvw.Items[i].Checked=bValue;
			}
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData )
		{
			
			if(keyData==Keys.Enter && this.btnShare.Enabled && !this.txtShortMessage.Focused)
			{	
				this.btnShare_MouseDown(this,new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0));
			}
			else if(keyData==Keys.Escape)
			{
				CancelClick();
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		
		private void lnkSelectAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
				MarkAllItems(true,lvwFiles);
			}
		}

		private void lnkClearAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
				MarkAllItems(false,lvwFiles);
			}
		}

		private void btnShare_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
				if(lvwSelectedFiles.SelectedItems.Count>0)
				{
					int iCurrentIndex=lvwSelectedFiles.SelectedIndices[0];
					if(iCurrentIndex!=-1)
					{
						int iTemp=previousIndex;
						previousIndex=iCurrentIndex;
						lvwSelectedFiles_SelectedIndexChanged(lvwSelectedFiles,System.EventArgs.Empty);
						previousIndex=iTemp;
					}
				}
				if( Globals.IsLoggedIn == false || Globals.IsConnected == false)
				{
					Notifier.ShowErrorMessage( this, string.Format( Lorneno.Client.Resources.UserMessages.WARN_NOT_LOGGEDIN, Lorneno.Client.Resources.UserMessages.APPLICATIONNAME ), Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION );
					this.DialogResult=DialogResult.None;
					return;
				}
				if(ValidateInput())
				{
					ShowMeBusy();
					SendCourier();
					this.DialogResult=DialogResult.None;
				}
			}
		}

		private void lnkTerms_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
			EULA euladlg=new EULA();
			euladlg.ShowDialog(this);
			}
		}

		private void btnCancel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
				CancelClick();
			}
		}
		private void CancelClick()
		{
			this.Close();
			DisposeCourierManager();
		}
		#endregion
	}
}
