/*
 * Shows the member's published files in a checkable list, lets the user edit keywords and
 * descriptions in place, and unpublishes the checked files. Loading the form sets up the
 * configuration, list and publishing managers. If the user is logged in, it starts an asynchronous
 * fetch. Both the fetch and an unpublish report back through one completion handler, which either
 * fills the list or updates local records and closes the form. previousIndex tracks the row that
 * holds the two embedded editors, and arrFilesToUnpublish carries the checked files from the
 * unpublish request to its completion.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Configuration;

using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Server.PublishingService;

namespace Lorneno.Client.WinUI.Changed_UI
{
	public class PublishedContent : Lorneno.Windows.Forms.LonghornForm
	{
		/// <summary>
		/// Subitem positions of the Name, Keywords and Description columns, used both when building
		/// rows and when reading edits back.
		/// </summary>
		private const int NAME_PUBLISHED_FILE = 0;
		private const int KEYWORDS_PUBLISHED_FILE = 1;
		private const int DESCRIPTION_PUBLISHED_FILE = 2;
		
		private const int NAME_SHARED_FILE = 0;
		private const int KEYWORDS_SHARED_FILE = 1;
		private const int DESCRIPTION_SHARED_FILE = 2;

		/// <summary>
		/// Applied as MaxLength to the embedded keyword and description editors, so typing stops at
		/// 200 and 500 characters.
		/// </summary>
		private const int MAX_KEYWORD_LENGTH = 200;
		private const int MAX_DESCRIPTION_LENGTH = 500;

		// Internal members
		private IconList icl = IconList.GetIconList();
		private ListViewColumnSorter _lvwColumnSorter;
		private Lorneno.Client.BusinessObjects.ConfigurationManager objConfigurationMgr; 
		private Lorneno.Client.BusinessObjects.LornenoListManager objALM;
		private Lorneno.Client.BusinessObjects.PublishingServiceManager objPublishMgr;

		/// <summary>
		/// Index of the row that currently hosts the embedded editors; -1 means no row does.
		/// </summary>
		private int previousIndex = -1;
		
		private TextBox txtKeywords;
		private TextBox txtDescription;
		/// <summary>
		/// Set by UnpublishFiles and read by UpdateLornenoFiles once the server reports the
		/// unpublish as completed.
		/// </summary>
		private Lorneno.Client.Base.LornenoFile[] arrFilesToUnpublish;

		private System.Windows.Forms.Panel pnlStatus;
		private System.Windows.Forms.StatusBar sbrStatus;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlPublishedContent;
		private Lorneno.Windows.Controls.ListViewEx lstPublishedFiles;
		private System.Windows.Forms.ColumnHeader colFileName;
		private System.Windows.Forms.ColumnHeader colKeywords;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ImageList imlFiles;
		private System.Windows.Forms.ToolTip ttp;
		private Lorneno.Windows.Controls.ColorButton btnUnpublish;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.LinkLabel lnkSelectAll;
		private System.Windows.Forms.LinkLabel lnkClearAll;
		private System.ComponentModel.IContainer components;

		public PublishedContent()
		{
			InitializeComponent();
			SetCOntrolFont();
			// The Closing handler is attached only after InitializeComponent has created every
			// control it later touches.
			base.Closing += new CancelEventHandler(PublishedContent_Closing);
		}
		
		/// <summary>
		/// Replaces the designer's Tahoma font on both buttons with the configured font. A size
		/// setting of "9.75" yields 9.75 whatever the machine's decimal separator.
		/// </summary>
		private void SetCOntrolFont()
		{
			string fontFamily = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string fontSize = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// The font size setting is read as a number in the invariant culture before being
			// narrowed to float.
			float fsize = Convert.ToSingle(Convert.ToDouble(fontSize, System.Globalization.CultureInfo.InvariantCulture));
			Font font = new Font(fontFamily,fsize,FontStyle.Regular );

			

			btnUnpublish.Font = font;
			btnCancel.Font = font;

			btnUnpublish.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
			btnCancel.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PublishedContent));
			this.pnlStatus = new System.Windows.Forms.Panel();
			this.sbrStatus = new System.Windows.Forms.StatusBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnUnpublish = new Lorneno.Windows.Controls.ColorButton();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlPublishedContent = new System.Windows.Forms.Panel();
			this.lstPublishedFiles = new Lorneno.Windows.Controls.ListViewEx();
			this.colFileName = new System.Windows.Forms.ColumnHeader();
			this.colKeywords = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
			this.lnkClearAll = new System.Windows.Forms.LinkLabel();
			this.imlFiles = new System.Windows.Forms.ImageList(this.components);
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.pnlStatus.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlPublishedContent.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlStatus
			// 
			this.pnlStatus.Controls.Add(this.sbrStatus);
			this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlStatus.Location = new System.Drawing.Point(0, 389);
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new System.Drawing.Size(394, 21);
			this.pnlStatus.TabIndex = 0;
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 0);
			this.sbrStatus.Name = "sbrStatus";
			this.sbrStatus.Size = new System.Drawing.Size(394, 21);
			this.sbrStatus.SizingGrip = false;
			this.sbrStatus.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnUnpublish);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 341);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(394, 48);
			this.panel1.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundRectangle;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(248, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 160;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
			// 
			// btnUnpublish
			// 
			this.btnUnpublish.Active = true;
			this.btnUnpublish.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundRectangle;
			this.btnUnpublish.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUnpublish.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnUnpublish.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnUnpublish.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
			this.btnUnpublish.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnUnpublish.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnUnpublish.HoverColorB = System.Drawing.Color.White;
			this.btnUnpublish.HoverImage = null;
			this.btnUnpublish.InActiveImage = null;
			this.btnUnpublish.Location = new System.Drawing.Point(96, 10);
			this.btnUnpublish.Name = "btnUnpublish";
			this.btnUnpublish.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnUnpublish.NormalColorA = System.Drawing.Color.White;
			this.btnUnpublish.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnUnpublish.NormalImage = null;
			this.btnUnpublish.Radius = 5;
			this.btnUnpublish.Size = new System.Drawing.Size(136, 28);
			this.btnUnpublish.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnUnpublish.TabIndex = 159;
			this.btnUnpublish.Text = "Un-Publish";
			this.btnUnpublish.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUnpublish_MouseDown);
			// 
			// pnlTop
			// 
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(394, 20);
			this.pnlTop.TabIndex = 5;
			// 
			// pnlPublishedContent
			// 
			this.pnlPublishedContent.Controls.Add(this.lstPublishedFiles);
			this.pnlPublishedContent.Controls.Add(this.panel2);
			this.pnlPublishedContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPublishedContent.DockPadding.All = 10;
			this.pnlPublishedContent.Location = new System.Drawing.Point(0, 20);
			this.pnlPublishedContent.Name = "pnlPublishedContent";
			this.pnlPublishedContent.Size = new System.Drawing.Size(394, 321);
			this.pnlPublishedContent.TabIndex = 6;
			// 
			// lstPublishedFiles
			// 
			this.lstPublishedFiles.CheckBoxes = true;
			this.lstPublishedFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								 this.colFileName,
																								 this.colKeywords,
																								 this.colDescription});
			this.lstPublishedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstPublishedFiles.FullRowSelect = true;
			this.lstPublishedFiles.Location = new System.Drawing.Point(10, 40);
			this.lstPublishedFiles.MultiSelect = false;
			this.lstPublishedFiles.Name = "lstPublishedFiles";
			this.lstPublishedFiles.Size = new System.Drawing.Size(374, 271);
			this.lstPublishedFiles.TabIndex = 12;
			this.lstPublishedFiles.View = System.Windows.Forms.View.Details;
			this.lstPublishedFiles.SelectedIndexChanged += new System.EventHandler(this.lstPublishedFiles_SelectedIndexChanged);
			this.lstPublishedFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstPublishedFiles_ColumnClick);
			// 
			// colFileName
			// 
			this.colFileName.Text = "Name";
			this.colFileName.Width = 104;
			// 
			// colKeywords
			// 
			this.colKeywords.Text = "Keywords";
			this.colKeywords.Width = 130;
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 136;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lnkSelectAll);
			this.panel2.Controls.Add(this.lnkClearAll);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(10, 10);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(374, 30);
			this.panel2.TabIndex = 13;
			// 
			// lnkSelectAll
			// 
			this.lnkSelectAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkSelectAll.CausesValidation = false;
			this.lnkSelectAll.Dock = System.Windows.Forms.DockStyle.Right;
			this.lnkSelectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkSelectAll.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkSelectAll.Location = new System.Drawing.Point(134, 0);
			this.lnkSelectAll.Name = "lnkSelectAll";
			this.lnkSelectAll.Size = new System.Drawing.Size(120, 30);
			this.lnkSelectAll.TabIndex = 4;
			this.lnkSelectAll.TabStop = true;
			this.lnkSelectAll.Text = "Select All";
			this.lnkSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.lnkClearAll.Location = new System.Drawing.Point(254, 0);
			this.lnkClearAll.Name = "lnkClearAll";
			this.lnkClearAll.Size = new System.Drawing.Size(120, 30);
			this.lnkClearAll.TabIndex = 5;
			this.lnkClearAll.TabStop = true;
			this.lnkClearAll.Text = "Clear All";
			this.lnkClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkClearAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkClearAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lnkClearAll_MouseDown);
			// 
			// imlFiles
			// 
			this.imlFiles.ImageSize = new System.Drawing.Size(16, 16);
			this.imlFiles.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// PublishedContent
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(394, 410);
			this.Controls.Add(this.pnlPublishedContent);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlStatus);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PublishedContent";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "View Published Files";
			this.Load += new System.EventHandler(this.PublishedContent_Load);
			this.pnlStatus.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlPublishedContent.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Order matters here. The configuration manager must exist before GetMember reads it, and
		/// the publishing manager's completion handler is attached before the fetch is started.
		/// </summary>
		private void PublishedContent_Load(object sender, System.EventArgs e)
		{
			LoadString();
			InitConfiguartionManager();
			InitLornenoListMgr();
			InitPublishManager();
			InitListView();

			// The shared icon list replaces the designer's empty image list, so ImageIndex values
			// from icl.Get point into the same list.
			imlFiles = icl.GetImageList();
			lstPublishedFiles.SmallImageList = imlFiles;
			
			_lvwColumnSorter = new ListViewColumnSorter(NAME_PUBLISHED_FILE, new int[]{});
			lstPublishedFiles.ListViewItemSorter = _lvwColumnSorter;

			// When not logged in, no request is made: the list stays empty and the buttons stay
			// enabled.
			if(Globals.IsLoggedIn)
			{
				objPublishMgr.BeginGetPublishedContent(GetMember());
				sbrStatus.Text = Lorneno.Client.Resources.UserMessages.PublishedContent_Retrieving;
				ShowMeBusy();
			}
		}

		private void LoadString()
		{
			btnUnpublish.Text = Lorneno.Client.Resources.FormStrings.PublishedContent_btnUnpublish ;
			lnkClearAll.Text = Lorneno.Client.Resources.FormStrings.PublishedContent_lnkClearAll ;
			colDescription.Text = Lorneno.Client.Resources.FormStrings.PublishedContent_colDescription ;
			btnCancel.Text = Lorneno.Client.Resources.FormStrings.PublishedContent_btnCancel ;
			lnkSelectAll.Text = Lorneno.Client.Resources.FormStrings.PublishedContent_lnkSelectAll ;
			colFileName.Text = Lorneno.Client.Resources.FormStrings.PublishedContent_colFileName ;
			colKeywords.Text = Lorneno.Client.Resources.FormStrings.PublishedContent_colKeywords ;
			this.Text = Lorneno.Client.Resources.FormStrings.PublishedContent_Text ;
		}
		/// <summary>
		/// If creation throws, the exception is published and objConfigurationMgr stays null.
		/// GetMember depends on it being set.
		/// </summary>
		private void InitConfiguartionManager()
		{
			try
			{
				objConfigurationMgr = Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
			}
			catch (ConfigurationMgrInitException cmie)
			{
				ExceptionPublisher.Publish(cmie);
			}
		}

		/// <summary>
		/// On failure objALM stays null, and LoadPublishedContent then adds no rows.
		/// </summary>
		private void InitLornenoListMgr()
		{
			try
			{
				objALM = Lorneno.Client.BusinessObjects.LornenoListManager.CreateLornenoListManager();
			}
			catch(LornenoListMgrInitException alme)
			{
				ExceptionPublisher.Publish(alme);
			}
		}

		private void InitPublishManager()
		{
			objPublishMgr = new PublishingServiceManager();
			AttachPublishManagerEventHandler();
		}

		/// <summary>
		/// After this runs, the completion handler returns early, so a result arriving during or
		/// after closing only re-enables the buttons.
		/// </summary>
		private void DisposePublishManager()
		{
			if(objPublishMgr != null)
			{
				DetachPublishManagerEventHandler();
				objPublishMgr = null;
			}
		}

		private void AttachPublishManagerEventHandler()
		{
			objPublishMgr.PublishOperationCompleted += 
				new PublishOperationCompletedDelegate(objPublishMgr_PublishOperationCompleted);
		}

		private void DetachPublishManagerEventHandler()
		{
			objPublishMgr.PublishOperationCompleted -= 
				new PublishOperationCompletedDelegate(objPublishMgr_PublishOperationCompleted);
		}

		/// <summary>
		/// ShowMeIdle runs before every other step, so the buttons come back whatever the outcome.
		/// States not named in the switch change nothing else.
		/// </summary>
		private void objPublishMgr_PublishOperationCompleted(PublishEventArgs args)
		{
			ShowMeIdle();
			if(objPublishMgr == null)
				return;
			
			switch(args.OperationState)
			{
				case PublishOperationState.GET_PUBLISHED_CONTENT_COMPLETED:
				{
					LoadPublishedContent(args.ReceivedContent);
					if(lstPublishedFiles.Items.Count == 0)
						Notifier.ShowInfoMessage(this, Lorneno.Client.Resources.UserMessages.PublishedContent_NO_CONTENT_PUBLISHED, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
					break;
				}
				case PublishOperationState.GET_PUBLISHED_CONTENT_FAILED:
				{
					Notifier.ShowInfoMessage(this, Lorneno.Client.Resources.UserMessages.PublishedContent_RetrieveError, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
					// DialogResult None keeps the form open after a failed fetch, so the user can
					// still cancel.
					this.DialogResult = DialogResult.None;
					break;
				}
				case PublishOperationState.UNPUBLISH_COMPLETED:
				{
					UpdateLornenoFiles();
					Notifier.ShowInfoMessage(this, Lorneno.Client.Resources.UserMessages.PublishedContent_UnpublishComplete, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
					// UpdateLornenoFiles runs before closing because it reads arrFilesToUnpublish
					// and objALM.
					this.DialogResult = DialogResult.OK;
					Close();
					break;
				}
				case PublishOperationState.UNPUBLISH_FAILED:
				{
					Notifier.ShowInfoMessage(this, Lorneno.Client.Resources.UserMessages.PublishedContent_UnpublishError, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
					this.DialogResult = DialogResult.None;
					// A failed unpublish closes the form with DialogResult None, so the caller can
					// tell it apart from OK and Cancel.
					Close();
					break;
				}
			}
		}

		/// <summary>
		/// First marks all chosen IDs unpublished in one call, then saves each file to the local
		/// list. A failure in the first step is published and does not stop the second.
		/// </summary>
		private void UpdateLornenoFiles()
		{
			if(arrFilesToUnpublish != null)
			{
				string [] arrFileIDs = new string[arrFilesToUnpublish.Length];
				for(int i=0; i<arrFilesToUnpublish.Length; i++)
				{
					arrFileIDs[i] = arrFilesToUnpublish[i].LornenoFileID;
				}
				try
				{
					FilePrivacyStatusProvider fpsp = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
					fpsp.SetStatusUnpublished(arrFileIDs);
				}
				catch(FilePrivacyStatusProviderException fpspe)
				{
					ExceptionPublisher.Publish(fpspe);
				}
				catch(ArgumentException ae)
				{
					ExceptionPublisher.Publish(ae);
				}

				for(int i=0; i<arrFilesToUnpublish.Length; i++)
				{
					try
					{
						// Only files that already have a local record are saved, so placeholders
						// built from Publication tags are not added to the local list. Each
						// failure is published and the loop goes on.
						if(objALM.GetLornenoFile(arrFilesToUnpublish[i].LornenoFileID) != null)
							objALM.UpdateLornenoFile(arrFilesToUnpublish[i]);
					}
					catch(Exception ex)
					{
						ExceptionPublisher.Publish(ex);
					}
				}
			}
		}

		/// <summary>
		/// Builds the member from the membership configuration; the configured member name goes
		/// into FirstName.
		/// </summary>
		private Member GetMember()
		{		
			Member m = new Member();
			Lorneno.Client.Base.ConfigMemberShip cm = objConfigurationMgr.GetMemberShipConfiguration();
			m.MemberID = cm.MemberID;
			m.LoginID = cm.LoginID;
			m.FirstName = cm.MemberName;
			cm = null;
			return m;
		}

		/// <summary>
		/// Walks the checked items, not the selected one. Each returned object has its state reset
		/// to UNSHARED. For local files this changes the list item's own tag object, and that
		/// object is what UpdateLornenoFiles saves later.
		/// </summary>
		private LornenoFile[] GetFilesToUnpublish()
		{
			LornenoFilesEx lornenoFiles = new LornenoFilesEx();
			for(int i=0; i<lstPublishedFiles.CheckedItems.Count; i++)
			{
				LornenoFile af = lstPublishedFiles.CheckedItems[i].Tag as LornenoFile;
				// A shared file that has no local record carries a Publication tag. It is turned
				// into a minimal LornenoFile holding only the file ID and the author as member.
				// Items with neither tag type are skipped.
				if(af == null)
				{
					// shared file
					Publication p = lstPublishedFiles.CheckedItems[i].Tag as Publication;
                    if (p == null)
						continue;
					af = new LornenoFile();
					af.LornenoFileID = p.LornenoFileID;
					af.MemberID = p.AuthorID;
				}
				// A missing or invalid state string is first replaced with the empty state, so
				// ResetState always receives a valid string.
				if(af.Reserved3 == null || af.Reserved3 == string.Empty 
					|| LornenoFileStateParser.ValidateStateString(af.Reserved3) == false)
				{
					af.Reserved3 = LornenoFileStateParser.GetEmptyState();
				}
				af.Reserved3 = LornenoFileStateParser.ResetState(af.Reserved3, FileStatus.UNSHARED);
				lornenoFiles.Add(af);
			}
			// When nothing is checked, this returns an empty array, never null.
			LornenoFile[] retVal = new LornenoFile[lornenoFiles.Count];
			lornenoFiles.CopyTo(retVal, 0);
			return retVal;
		}
		
		/// <summary>
		/// Disables both buttons while a request is pending; ProcessCmdKey also reads
		/// btnUnpublish.Enabled to block Enter.
		/// </summary>
		private void ShowMeBusy()
		{
			btnUnpublish.Enabled = false;
			btnCancel.Enabled = false;
		}

		private void ShowMeIdle()
		{
			btnUnpublish.Enabled = true;			
			btnCancel.Enabled = true;
			sbrStatus.Text = String.Empty;
		}

		/// <summary>
		/// Rows are appended, never cleared. Publications whose trimmed file ID is null or blank
		/// are skipped.
		/// </summary>
		private void LoadPublishedContent(Publication[] arrPublications)
		{
			if(objALM != null && arrPublications != null)
			{
				for(int i=0; i<arrPublications.Length; i++)
				{
					string id = arrPublications[i].LornenoFileID == null ? null : arrPublications[i].LornenoFileID.Trim();
					if(id != null && id != String.Empty)
					{
						// A local record wins: its name, keywords and description are shown and
						// the LornenoFile becomes the tag. Otherwise the publication's own fields
						// are shown and the Publication is the tag.
						LornenoFile af = objALM.GetLornenoFile(id);
						if(af != null)
						{
							ListViewItem item = new ListViewItem();
							// A new item already has one empty subitem. Inserting at 0, 1 and 2
							// puts Name, Keywords and Description in front of it, and the name
							// becomes the item's Text.
							item.SubItems.Insert(NAME_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, af.Name));
							item.SubItems.Insert(KEYWORDS_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, af.Keywords));
							item.SubItems.Insert(DESCRIPTION_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, af.Description));
							item.Tag = af;
                            //Get the extension
							string ext = System.IO.Path.GetExtension(af.Name);
							// For "report.pdf", GetExtension gives ".pdf" and the trim gives
							// "pdf". The image index is set only when the icon list has that key.
							ext = ext.TrimStart(new char[] {'.'});
							if(icl.IsIconPresent(ext))
								item.ImageIndex = icl.Get(ext);
							lstPublishedFiles.Items.Add(item);
						}
						else
						{
							// shared file which is not Lorneno file
							ListViewItem item = new ListViewItem();
							item.SubItems.Insert(NAME_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, arrPublications[i].FileName));
							item.SubItems.Insert(KEYWORDS_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, arrPublications[i].Keywords));
							item.SubItems.Insert(DESCRIPTION_PUBLISHED_FILE, new ListViewItem.ListViewSubItem(item, arrPublications[i].Description));
							item.Tag = arrPublications[i];
							//Get the extension
							string ext = System.IO.Path.GetExtension(arrPublications[i].FileName);
							ext = ext.TrimStart(new char[] {'.'});
							if(icl.IsIconPresent(ext))
								item.ImageIndex = icl.Get(ext);
							lstPublishedFiles.Items.Add(item);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The two editors are created once and moved from row to row by the selection handler,
		/// never recreated.
		/// </summary>
		private void InitListView()
		{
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
		}
	
		/// <summary>
		/// Runs only when a row is selected, so deselection leaves the editors where they are. It
		/// commits the previous row's editor text, then moves the editors onto the newly selected
		/// row.
		/// </summary>
		private void lstPublishedFiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lstPublishedFiles.SelectedItems.Count > 0)
			{
				if(previousIndex != -1)
					lstPublishedFiles.Focus();
			
			    // The bounds check guards against a stale index that is past the current end of
			    // the list.
			    if(previousIndex != -1 && previousIndex < lstPublishedFiles.Items.Count)
				{
					bool isChanged = false;
					LornenoFile af = lstPublishedFiles.Items[previousIndex].Tag as LornenoFile;
					// Edits are written back only when the tag is a subclass of LornenoFile. Tags
					// that are exactly LornenoFile, or Publication tags from shared files, skip
					// the write-back. The typed text is then dropped and only the editors are
					// removed.
					if(af != null && af.GetType() != typeof(LornenoFile))	//private file
					{
						if(lstPublishedFiles.Items[previousIndex].SubItems[KEYWORDS_PUBLISHED_FILE].Text != txtKeywords.Text)
						{
							lstPublishedFiles.Items[previousIndex].SubItems[KEYWORDS_PUBLISHED_FILE].Text = txtKeywords.Text;
							af.Keywords = txtKeywords.Text;
							isChanged = true;
						}
						if(lstPublishedFiles.Items[previousIndex].SubItems[DESCRIPTION_PUBLISHED_FILE].Text != txtDescription.Text)
						{
							lstPublishedFiles.Items[previousIndex].SubItems[DESCRIPTION_PUBLISHED_FILE].Text = txtDescription.Text;
							af.Description = txtDescription.Text;
							isChanged = true;
						}
						if(isChanged)
							UpdateLornenoFile(af);
					}
					lstPublishedFiles.RemoveEmbeddedControl(txtKeywords);
					lstPublishedFiles.RemoveEmbeddedControl(txtDescription);
			    }
				previousIndex = -1;
				// Editors are filled from the selected row and embedded in columns 1 and 2, which
				// match the keyword and description subitems.
				previousIndex = lstPublishedFiles.SelectedIndices[0];
				txtKeywords.Text = lstPublishedFiles.SelectedItems[0].SubItems[KEYWORDS_PUBLISHED_FILE].Text;
				txtDescription.Text = lstPublishedFiles.SelectedItems[0].SubItems[DESCRIPTION_PUBLISHED_FILE].Text;
				lstPublishedFiles.AddEmbeddedControl(txtKeywords, 1, previousIndex, DockStyle.Fill);
				lstPublishedFiles.AddEmbeddedControl(txtDescription, 2, previousIndex, DockStyle.Fill);
			}
 		}

		/// <summary>
		/// Any exception from the save is caught and ignored, and the row keeps showing the edited
		/// text.
		/// </summary>
		private void UpdateLornenoFile(LornenoFile af)
		{
			try
			{
				objALM.UpdateLornenoFile(af);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// This event is fired on click of any of the column header for the listview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lstPublishedFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Clicking the current sort column flips its order; clicking another column sorts it
			// ascending.
			if(e.Column == _lvwColumnSorter.SortColumn)
			{
				if (_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
					_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
				else
					_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
			}
			else
			{
				_lvwColumnSorter.SortColumn= e.Column;
				_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
			}
			// Sort reorders the rows, so the row holding the editors is remembered as an item and
			// its new index is stored again afterwards. Otherwise a later selection change would
			// write editor text into a different row.
			ListViewItem editedItem = null;
			if(previousIndex != -1 && previousIndex < lstPublishedFiles.Items.Count)
				editedItem = lstPublishedFiles.Items[previousIndex];
			lstPublishedFiles.Sort();
			if(editedItem != null)
				previousIndex = editedItem.Index;
		}

		/// <summary>
		/// Changes only the check boxes, which decide what GetFilesToUnpublish returns; selection
		/// and editors are untouched.
		/// </summary>
		private void MarkAllItems(bool bValue)
		{
			for(int i=0; i<lstPublishedFiles.Items.Count; i++)
			{
				lstPublishedFiles.Items[i].Checked = bValue;
			}
		}

		/// <summary>
		/// Before unpublishing, the selection handler is run with previousIndex set to the selected
		/// row, so text still in the editors is committed. The old previousIndex is restored
		/// afterwards.
		/// </summary>
		private void UnpublishFiles()
		{
			if(lstPublishedFiles.SelectedItems.Count > 0)
			{
				int index = lstPublishedFiles.SelectedIndices[0];
                if(index != -1)
				{
					int temp = previousIndex;
					previousIndex = index;
					lstPublishedFiles_SelectedIndexChanged(lstPublishedFiles, System.EventArgs.Empty);
					previousIndex = temp;
				}
			}
			// Both login and connection are needed. DialogResult None keeps the form open after
			// the error message.
			if(!Globals.IsLoggedIn || !Globals.IsConnected)
			{
				Notifier.ShowErrorMessage(this, String.Format(Lorneno.Client.Resources.UserMessages.WARN_NOT_LOGGEDIN, 
					Lorneno.Client.Resources.UserMessages.APPLICATIONNAME), Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
				this.DialogResult = DialogResult.None;
				return;
			}
	
			Member m = GetMember();
			// The array is kept in a field because UpdateLornenoFiles reads it when the unpublish
			// completes.
			arrFilesToUnpublish = GetFilesToUnpublish();						
			// With nothing checked, the user is told so and no request is sent.
			if(arrFilesToUnpublish == null || arrFilesToUnpublish.Length == 0)
			{
				Notifier.ShowInfoMessage(this, Lorneno.Client.Resources.UserMessages.PublishedContent_NoFilesToUnpublish, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
				return;
			}
			// The call returns at once; objPublishMgr_PublishOperationCompleted handles the
			// outcome and re-enables the buttons.
			objPublishMgr.BeginUnpublish(m, arrFilesToUnpublish);
			sbrStatus.Text = Lorneno.Client.Resources.UserMessages.PublishedContent_Unpublishing;
			ShowMeBusy();
		}

		/// <summary>
		/// Only the left mouse button acts; other buttons are ignored.
		/// </summary>
		private void btnUnpublish_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
				UnpublishFiles();
		}

		private void btnCancel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
				CancelClick();
		}

		private void CancelClick()
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void lnkSelectAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
				MarkAllItems(true);
		}

		private void lnkClearAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
				MarkAllItems(false);
		}

		/// <summary>
		/// Enter unpublishes only while btnUnpublish is enabled, that is, with no request pending.
		/// Escape cancels at any time, even while busy.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == Keys.Enter && btnUnpublish.Enabled)
			{
				UnpublishFiles();
				return true;
			}
			else if(keyData == Keys.Escape)
			{
				CancelClick();
				return true;
			}
			
			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// Detaches the publishing manager and both list event handlers, then releases the tooltip
		/// and panels and drops the image list from the list view.
		/// </summary>
		private void PublishedContent_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DisposePublishManager();
			lstPublishedFiles.SelectedIndexChanged -= new System.EventHandler(lstPublishedFiles_SelectedIndexChanged);
			lstPublishedFiles.ColumnClick -= new ColumnClickEventHandler(this.lstPublishedFiles_ColumnClick);
		
			base.Dispose();
			
			ttp.Dispose();
			ttp = null;
			panel1.Dispose();
			panel1 = null;
			panel2.Dispose();
			panel2 = null;
			lstPublishedFiles.SmallImageList = null;
		}
	}
}
