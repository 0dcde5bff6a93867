/*
 * Shows a dialog listing the configured member's shares and lets the user create, edit or delete
 * one. On load it builds the configuration and collaboration managers, subscribes to their events
 * and starts an asynchronous share fetch. The Close button and links stay inactive until a
 * completion or error event calls ShowMeIdle. The completion handler switches on the operation
 * type: a fetch result fills arrShares and the list view, and a delete result reloads file privacy
 * status and reports success. Create and edit open LornenoRichShare modally, while delete sends
 * its request and removes the selected row at once.
 */
#region Using Directives

using System;
using System.Configuration;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

//Base library
using Lorneno.Client.Base;

//Business Object litbrary
using Lorneno.Client.BusinessObjects;

//Resource library
using Lorneno.Client.Resources;
using Lorneno.Common;
using Lorneno.Windows.Forms;

using Lorneno.Windows.Controls;

#endregion

namespace Lorneno.Client.WinUI.Changed_UI
{
    /// <summary>
    /// Form that lists the member's shares and lets them be created, edited or deleted.
    /// </summary>
    public class ManageShares : LonghornForm
    {
        /// <summary>
        /// Created in InitShareManager during Load. Every share request and the three event
        /// subscriptions go through this instance, so it must exist before
        /// AttachServiceManagerEventHandler or LoadShares run.
        /// </summary>
        private Lorneno.Client.BusinessObjects.CollaborationServiceManager objShareMgr = null;
        /// <summary>
        /// Supplies the membership configuration (member ID, login ID, name) that LoadShares and
        /// the delete handler read at the time of each call.
        /// </summary>
        private Lorneno.Client.BusinessObjects.ConfigurationManager objConfigMgr = null;

        /// <summary>
        /// Holds the last fetch result, set by the BeginGetShares completion. It stays null until
        /// then, which DisplayShares checks for.
        /// </summary>
        private LornenoShare[] arrShares;

        //Defines position of columns w.r.t lstShares list view
        private const int SHARE_NAME			= 0x0000;
        /// <summary>
        /// These indexes must match the order of the columns added to lstShares in
        /// InitializeComponent: Name, Description, IsActive, CreationDate, LornenoShareID.
        /// </summary>
        private const int SHARE_DESCRIPTION		= 0x0001;
        private const int SHARE_IS_ACTIVE	    = 0x0002;
        private const int SHARE_CREATION_DATE   = 0x0003;        
        private const int SHARE_ID              = 0x0004;
        private System.Windows.Forms.Panel pnlBody;
		private Lorneno.Windows.Controls.CustomShape platter;
        private Lorneno.Windows.Controls.ColorButton lnkLornenoNow;
        private Lorneno.Windows.Controls.CustomGroup customGroup1;
        private System.Windows.Forms.Panel pnlShares;
        private System.Windows.Forms.Label lblShares;
		private Lorneno.Windows.Controls.ExtListView lstShares;
        private System.Windows.Forms.LinkLabel lnkDeleteShare;
        private System.Windows.Forms.LinkLabel lnkEditShare;
        private System.Windows.Forms.LinkLabel lnkCreateShare;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colIsActive;
        private System.Windows.Forms.ColumnHeader colCreationDate;
        /// <summary>
        /// Its width of 0 in InitializeComponent keeps the share ID column out of sight while each
        /// row still carries the ID text.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colLornenoShareID;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.ToolTip ttp;

        //Rectangle TitleRect in which the title gradient brush is drawn
        Rectangle TitleRect;

        //Instance of the GradientBrush
        LinearGradientBrush TitleBrush;

        //Instance of ColorBlend object to set the gradients
        //and position of skinning color for the Title
        ColorBlend TitleBlend;

        private System.Windows.Forms.Panel pnlControls;
        private Lorneno.Windows.Controls.ColorButton btnClose;
        private Lorneno.Windows.Controls.CustomGroup customGroup2;
        /// <summary>
        /// Created in the Load handler and kept as the list's ListViewItemSorter.
        /// lstShares_ColumnClick changes its column and order, then calls Sort.
        /// </summary>
        private ListViewColumnSorter _lvwColumnSorter;
        private System.ComponentModel.IContainer components;


        //Constructor
        public ManageShares()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes to btnClose, which is null until
            // the designer code creates it.
            this.SetControlFont();
        }

        //Form load event handler
        private void ManageShares_Load(object sender, EventArgs e)
        {
            //Sort on the share name first; the other columns sort as text
            _lvwColumnSorter = new ListViewColumnSorter(0, new int[]{});
            // Set before LoadShares, so the sorter is in place before any row is added.
            this.lstShares.ListViewItemSorter = _lvwColumnSorter;
            
            // The order matters: both managers must exist before handlers are attached to
            // objShareMgr. LoadShares dereferences both, so moving it earlier would throw a
            // NullReferenceException.
            this.InitConfigurationManager();
            this.InitShareManager();
            this.AttachServiceManagerEventHandler();
            
            LoadString();
            
            // Starts the fetch last, after the handlers are attached, so the completion event
            // already has a subscriber.
            this.LoadShares();
            
        }

        /// <summary>
        /// Replaces the fixed English texts set in InitializeComponent with resource strings and
        /// attaches tooltips. lnkLornenoNow and lblStatus are not touched here.
        /// </summary>
        private void LoadString()
        {
            this.lnkDeleteShare.Text = FormStrings.ManageShares_lnkDeleteShare;
            this.lnkEditShare.Text = FormStrings.ManageShares_lnkEditShare;
            this.colCreationDate.Text = FormStrings.ManageShares_colCreationDate;
            this.lblShares.Text = FormStrings.ManageShares_lblShares;
            this.btnClose.Text = FormStrings.ManageShares_btnDone;
            this.colIsActive.Text = FormStrings.ManageShares_colIsActive;
            this.colDescription.Text = FormStrings.ManageShares_colDescription;
            this.platter.Text = FormStrings.ManageShares_platter;
            this.lnkCreateShare.Text = FormStrings.ManageShares_lnkCreateShare;
            this.colLornenoShareID.Text = FormStrings.ManageShares_colLornenoShareID;
            this.customGroup2.Text = FormStrings.ManageShares_customGroup2;
            this.customGroup1.Text = FormStrings.ManageShares_customGroup1;
            this.colName.Text = FormStrings.ManageShares_colName;
            this.Text = FormStrings.ManageShares_Title;
            
            this.ttp.SetToolTip(this.lnkDeleteShare, Tooltips.ManageShares_lnkDeleteShare);
            this.ttp.SetToolTip(this.lnkEditShare, Tooltips.ManageShares_lnkEditShare);
            this.ttp.SetToolTip(this.lblShares, Tooltips.ManageShares_lblShares);
            this.ttp.SetToolTip(this.btnClose, Tooltips.ManageShares_btnDone);
            this.ttp.SetToolTip(this.platter, Tooltips.ManageShares_platter);
            this.ttp.SetToolTip(this.lnkCreateShare, Tooltips.ManageShares_lnkCreateShare);
            this.ttp.SetToolTip(this.customGroup2, Tooltips.ManageShares_customGroup2);
            this.ttp.SetToolTip(this.customGroup1, Tooltips.ManageShares_customGroup1);

        }

        private void InitConfigurationManager()
		{
            objConfigMgr = Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
		}

        private void InitShareManager()
        {
            objShareMgr = new CollaborationServiceManager();
        }
        /// <summary>
        /// Removes only the OnError handler before dropping the reference. The other two
        /// subscriptions are handled by DetachServiceManagerEventHandler.
        /// </summary>
        private void DisposeCourierManager()
        {
            if (objShareMgr != null)
            {
                objShareMgr.OnError -= new ErrorHandler(objShareMgr_OnError);
                objShareMgr = null;
            }
        }
        private void AttachServiceManagerEventHandler()
        {
            // Each handler is removed before it is added, so calling this method more than once
            // leaves one subscription per event instead of duplicates. Removing a handler that is
            // not attached has no effect.
            objShareMgr.ShareOperationCompleted -= new CollaborationServiceManager.ShareOperationHandler(objShareMgr_ShareOperationCompleted);
            objShareMgr.OnCollaborationServiceError -= new CollaborationServiceManager.CollaborationServiceErrorHandler(objShareMgr_OnCollaborationServiceError);

            objShareMgr.ShareOperationCompleted += new CollaborationServiceManager.ShareOperationHandler(objShareMgr_ShareOperationCompleted);
            objShareMgr.OnCollaborationServiceError += new CollaborationServiceManager.CollaborationServiceErrorHandler(objShareMgr_OnCollaborationServiceError);            
            objShareMgr.OnError -= new ErrorHandler(objShareMgr_OnError);
            objShareMgr.OnError += new ErrorHandler(objShareMgr_OnError);
        }
        /// <summary>
        /// Removes the same three handlers and expects objShareMgr to be non-null.
        /// </summary>
        private void DetachServiceManagerEventHandler()
        {
            objShareMgr.OnError -= new ErrorHandler(objShareMgr_OnError);
            objShareMgr.ShareOperationCompleted -= new CollaborationServiceManager.ShareOperationHandler(objShareMgr_ShareOperationCompleted);
            objShareMgr.OnCollaborationServiceError -= new CollaborationServiceManager.CollaborationServiceErrorHandler(objShareMgr_OnCollaborationServiceError);            
        }
        /// <summary>
        /// Operation types other than the two cases here fall through the switch and are ignored,
        /// with no change to the status text or the busy state.
        /// </summary>
        private void objShareMgr_ShareOperationCompleted(ShareOperationEventArgs e)
        {
            switch (e.OperationType)
            {
                case CollSvcOpType.BeginGetShares:
                    arrShares = e.LornenoShares;
                    // DisplayShares appends rows without clearing lstShares, so a second fetch
                    // completion would add its shares after those already shown.
                    DisplayShares();
                    lblStatus.Text = string.Empty;
                    ShowMeIdle();
                    break;
                case CollSvcOpType.BeginDeleteShare:
                    // The deleted row was already removed in lnkDeleteShare_LinkClicked, so this
                    // branch leaves lstShares alone. It refreshes the cached privacy status, then
                    // reports success.
                    UpdateFilePrivacyStatus();
                    MessageBox.Show(UserMessages.MANAGESHARES_SHAREDELETION_SUCCESS,
                        UserMessages.GLOBALS_APPLICATION_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    lblStatus.Text = UserMessages.MANAGESHARES_SHAREDELETED;
                    ShowMeIdle();
                    break;
            }
        }
        private void UpdateFilePrivacyStatus()
        {
            // Only FilePrivacyStatusProviderException is caught and published, so that failure
            // does not stop the success message. Any other exception type propagates out of the
            // completion handler.
            try
            {
                FilePrivacyStatusProvider objPrivacyStatusProvider = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
                objPrivacyStatusProvider.ReloadFilePrivacyStatus();                
            }
            catch (FilePrivacyStatusProviderException privacyEx)
            {
                ExceptionPublisher.Publish(privacyEx);
            }
        }
        /// <summary>
        /// Both error handlers publish the exception, show the same connection error, clear the
        /// status and call ShowMeIdle to re-enable what ShowMeBusy disabled. A delete that fails
        /// here leaves its row removed from the list.
        /// </summary>
        private void objShareMgr_OnCollaborationServiceError(CollSvcErrorEventArgs e)
        {
            ExceptionPublisher.Publish(e.Exception);
            MessageBox.Show(UserMessages.MANAGESHARES_CONNECTIONERROR,
                UserMessages.GLOBALS_APPLICATION_NAME,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            lblStatus.Text = string.Empty;
            ShowMeIdle();
        }
        private void objShareMgr_OnError(Exception ex)
        {
            ExceptionPublisher.Publish(ex);
            MessageBox.Show(UserMessages.MANAGESHARES_CONNECTIONERROR,
                UserMessages.GLOBALS_APPLICATION_NAME,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            lblStatus.Text = string.Empty;
            ShowMeIdle();
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip. Child controls are released
        /// through the base Form's Dispose.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ManageShares));
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlShares = new System.Windows.Forms.Panel();
            this.lstShares = new Lorneno.Windows.Controls.ExtListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colIsActive = new System.Windows.Forms.ColumnHeader();
            this.colCreationDate = new System.Windows.Forms.ColumnHeader();
            this.colLornenoShareID = new System.Windows.Forms.ColumnHeader();
            this.lblShares = new System.Windows.Forms.Label();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.lnkCreateShare = new System.Windows.Forms.LinkLabel();
            this.lnkDeleteShare = new System.Windows.Forms.LinkLabel();
            this.lnkEditShare = new System.Windows.Forms.LinkLabel();
            this.customGroup2 = new Lorneno.Windows.Controls.CustomGroup();
            this.platter = new Lorneno.Windows.Controls.CustomShape();
            this.customGroup1 = new Lorneno.Windows.Controls.CustomGroup();
            this.lnkLornenoNow = new Lorneno.Windows.Controls.ColorButton();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnClose = new Lorneno.Windows.Controls.ColorButton();
            this.lblStatus = new System.Windows.Forms.Label();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBody.SuspendLayout();
            this.pnlShares.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.pnlShares);
            this.pnlBody.Controls.Add(this.pnlControls);
            this.pnlBody.Controls.Add(this.platter);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(494, 282);
            this.pnlBody.TabIndex = 1;
            // 
            // pnlShares
            // 
            this.pnlShares.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlShares.Controls.Add(this.lstShares);
            this.pnlShares.Controls.Add(this.lblShares);
            this.pnlShares.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShares.Location = new System.Drawing.Point(132, 0);
            this.pnlShares.Name = "pnlShares";
            this.pnlShares.Size = new System.Drawing.Size(362, 282);
            this.pnlShares.TabIndex = 18;
            // 
            // lstShares
            // 
            this.lstShares.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.colName,
                                                                                         this.colDescription,
                                                                                         this.colIsActive,
                                                                                         this.colCreationDate,
                                                                                         this.colLornenoShareID});
            this.lstShares.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstShares.FullRowSelect = true;
            this.lstShares.Location = new System.Drawing.Point(0, 24);
            this.lstShares.Name = "lstShares";
            this.lstShares.Size = new System.Drawing.Size(362, 258);
            this.lstShares.TabIndex = 18;
            this.lstShares.View = System.Windows.Forms.View.Details;
            this.lstShares.DoubleClick += new System.EventHandler(this.lstShares_DoubleClick);
            this.lstShares.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstShares_ColumnClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 118;
            // 
            // colIsActive
            // 
            this.colIsActive.Text = "IsActive";
            // 
            // colCreationDate
            // 
            this.colCreationDate.Text = "CreationDate";
            this.colCreationDate.Width = 118;
            // 
            // colLornenoShareID
            // 
            this.colLornenoShareID.Text = "LornenoShareID";
            this.colLornenoShareID.Width = 0;
            // 
            // lblShares
            // 
            this.lblShares.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblShares.Location = new System.Drawing.Point(0, 0);
            this.lblShares.Name = "lblShares";
            this.lblShares.Size = new System.Drawing.Size(362, 24);
            this.lblShares.TabIndex = 0;
            this.lblShares.Text = " My Shares ";
            this.lblShares.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlControls
            // 
            this.pnlControls.BackColor = System.Drawing.Color.White;
            this.pnlControls.Controls.Add(this.lnkCreateShare);
            this.pnlControls.Controls.Add(this.lnkDeleteShare);
            this.pnlControls.Controls.Add(this.lnkEditShare);
            this.pnlControls.Controls.Add(this.customGroup2);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlControls.Location = new System.Drawing.Point(0, 0);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(132, 282);
            this.pnlControls.TabIndex = 15;
            // 
            // lnkCreateShare
            // 
            this.lnkCreateShare.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkCreateShare.AutoSize = true;
            this.lnkCreateShare.BackColor = System.Drawing.Color.White;
            this.lnkCreateShare.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkCreateShare.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkCreateShare.Location = new System.Drawing.Point(12, 12);
            this.lnkCreateShare.Name = "lnkCreateShare";
            this.lnkCreateShare.Size = new System.Drawing.Size(69, 17);
            this.lnkCreateShare.TabIndex = 18;
            this.lnkCreateShare.TabStop = true;
            this.lnkCreateShare.Text = "Create Share";
            this.lnkCreateShare.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkCreateShare.Click += new System.EventHandler(this.lnkCreateShare_Click);
            // 
            // lnkDeleteShare
            // 
            this.lnkDeleteShare.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkDeleteShare.AutoSize = true;
            this.lnkDeleteShare.BackColor = System.Drawing.Color.White;
            this.lnkDeleteShare.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkDeleteShare.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkDeleteShare.Location = new System.Drawing.Point(12, 60);
            this.lnkDeleteShare.Name = "lnkDeleteShare";
            this.lnkDeleteShare.Size = new System.Drawing.Size(68, 17);
            this.lnkDeleteShare.TabIndex = 14;
            this.lnkDeleteShare.TabStop = true;
            this.lnkDeleteShare.Text = "Delete Share";
            this.lnkDeleteShare.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkDeleteShare.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeleteShare_LinkClicked);
            // 
            // lnkEditShare
            // 
            this.lnkEditShare.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditShare.AutoSize = true;
            this.lnkEditShare.BackColor = System.Drawing.Color.White;
            this.lnkEditShare.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkEditShare.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditShare.Location = new System.Drawing.Point(12, 36);
            this.lnkEditShare.Name = "lnkEditShare";
            this.lnkEditShare.Size = new System.Drawing.Size(55, 17);
            this.lnkEditShare.TabIndex = 13;
            this.lnkEditShare.TabStop = true;
            this.lnkEditShare.Text = "Edit Share";
            this.lnkEditShare.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditShare.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditShare_Click);
            // 
            // customGroup2
            // 
            this.customGroup2.AlternateColor = System.Drawing.Color.LightGray;
            this.customGroup2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.customGroup2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customGroup2.CornerRadius = 4;
            this.customGroup2.Direction = csShapeDir.Horizontal;
            this.customGroup2.DrawWidth = 1;
            this.customGroup2.FillColor = System.Drawing.Color.White;
            this.customGroup2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.customGroup2.GradientPositions = new float[0];
            this.customGroup2.Gradients = new System.Drawing.Color[0];
            this.customGroup2.HatchFill = false;
            this.customGroup2.HatchFillStyle = System.Drawing.Drawing2D.HatchStyle.DashedHorizontal;
            this.customGroup2.HeaderColor = System.Drawing.Color.LightGray;
            this.customGroup2.HeaderFont = new System.Drawing.Font("Tahoma", 8F);
            this.customGroup2.HeaderForeColor = System.Drawing.Color.Navy;
            this.customGroup2.HeaderHeight = 25F;
            this.customGroup2.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.customGroup2.Location = new System.Drawing.Point(12, 192);
            this.customGroup2.Name = "customGroup2";
            this.customGroup2.OutLine = true;
            this.customGroup2.OutLineColor = System.Drawing.Color.Gray;
            this.customGroup2.Shape = csShapes.RectRound;
            this.customGroup2.ShapeGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.customGroup2.ShapeQuality = grfxQuality.SystemDefault;
            this.customGroup2.ShapeShading = csShape3D.Flat;
            this.customGroup2.Size = new System.Drawing.Size(108, 48);
            this.customGroup2.TabIndex = 17;
            this.customGroup2.Text = "Common Tasks";
            this.customGroup2.TextPadding = 5;
            this.customGroup2.TransParentBG = false;
            this.customGroup2.Visible = false;
            this.customGroup2.zObject = false;
            // 
            // platter
            // 
            this.platter.AlternateColor = System.Drawing.Color.LightGray;
            this.platter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.platter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.platter.CornerRadius = 4;
            this.platter.Direction = csShapeDir.Horizontal;
            this.platter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.platter.DrawWidth = 5;
            this.platter.FillColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.platter.GradientPositions = new float[0];
            this.platter.Gradients = new System.Drawing.Color[0];
            this.platter.HatchFill = false;
            this.platter.HatchFillStyle = System.Drawing.Drawing2D.HatchStyle.DashedHorizontal;
            this.platter.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.platter.Location = new System.Drawing.Point(0, 0);
            this.platter.Name = "platter";
            this.platter.OutLine = true;
            this.platter.OutLineColor = System.Drawing.Color.White;
            this.platter.Shape = csShapes.RectRound;
            this.platter.ShapeGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.platter.ShapeQuality = grfxQuality.SystemDefault;
            this.platter.ShapeShading = csShape3D.Flat;
            this.platter.Size = new System.Drawing.Size(494, 282);
            this.platter.TabIndex = 3;
            this.platter.Text = "customShape2";
            this.platter.TransParentBG = false;
            this.platter.zObject = false;
            // 
            // customGroup1
            // 
            this.customGroup1.AlternateColor = System.Drawing.Color.LightGray;
            this.customGroup1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customGroup1.CornerRadius = 0.1;
            this.customGroup1.Direction = csShapeDir.Horizontal;
            this.customGroup1.DrawWidth = 1;
            this.customGroup1.FillColor = System.Drawing.Color.AliceBlue;
            this.customGroup1.GradientPositions = new float[0];
            this.customGroup1.Gradients = new System.Drawing.Color[0];
            this.customGroup1.HatchFill = false;
            this.customGroup1.HatchFillStyle = System.Drawing.Drawing2D.HatchStyle.DashedHorizontal;
            this.customGroup1.HeaderColor = System.Drawing.Color.Gray;
            this.customGroup1.HeaderFont = new System.Drawing.Font("Tahoma", 8F);
            this.customGroup1.HeaderForeColor = System.Drawing.Color.Navy;
            this.customGroup1.HeaderHeight = 0F;
            this.customGroup1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.customGroup1.Location = new System.Drawing.Point(0, 0);
            this.customGroup1.Name = "customGroup1";
            this.customGroup1.OutLine = true;
            this.customGroup1.OutLineColor = System.Drawing.Color.Gray;
            this.customGroup1.Shape = csShapes.Arc;
            this.customGroup1.ShapeGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.customGroup1.ShapeQuality = grfxQuality.SystemDefault;
            this.customGroup1.ShapeShading = csShape3D.Flat;
            this.customGroup1.Size = new System.Drawing.Size(67, 150);
            this.customGroup1.TabIndex = 0;
            this.customGroup1.Text = "Custom Group";
            this.customGroup1.TextPadding = 0;
            this.customGroup1.TransParentBG = false;
            this.customGroup1.zObject = false;
            // 
            // lnkLornenoNow
            // 
            this.lnkLornenoNow.Active = true;
            this.lnkLornenoNow.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RectRoundedThin;
            this.lnkLornenoNow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkLornenoNow.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lnkLornenoNow.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lnkLornenoNow.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.lnkLornenoNow.HoverBorderColor = System.Drawing.Color.Gray;
            this.lnkLornenoNow.HoverColorA = System.Drawing.Color.Gainsboro;
            this.lnkLornenoNow.HoverColorB = System.Drawing.Color.Black;
            this.lnkLornenoNow.HoverImage = null;
            this.lnkLornenoNow.InActiveImage = null;
            this.lnkLornenoNow.Location = new System.Drawing.Point(0, 0);
            this.lnkLornenoNow.Name = "lnkLornenoNow";
            this.lnkLornenoNow.NormalBorderColor = System.Drawing.Color.Gray;
            this.lnkLornenoNow.NormalColorA = System.Drawing.Color.Gray;
            this.lnkLornenoNow.NormalColorB = System.Drawing.Color.Gainsboro;
            this.lnkLornenoNow.NormalImage = null;
            this.lnkLornenoNow.Radius = 10;
            this.lnkLornenoNow.Size = new System.Drawing.Size(155, 36);
            this.lnkLornenoNow.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAliasGridFit;
            this.lnkLornenoNow.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.lblStatus);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 282);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(494, 48);
            this.pnlBottom.TabIndex = 21;
            // 
            // btnClose
            // 
            this.btnClose.Active = true;
            this.btnClose.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RectRoundedThin;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnClose.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnClose.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnClose.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnClose.HoverColorB = System.Drawing.Color.White;
            this.btnClose.HoverImage = null;
            this.btnClose.InActiveImage = null;
            this.btnClose.Location = new System.Drawing.Point(372, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnClose.NormalColorA = System.Drawing.Color.White;
            this.btnClose.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnClose.NormalImage = null;
            this.btnClose.Radius = 5;
            this.btnClose.Size = new System.Drawing.Size(108, 28);
            this.btnClose.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAliasGridFit;
            this.btnClose.TabIndex = 22;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStatus.Location = new System.Drawing.Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(312, 48);
            this.lblStatus.TabIndex = 21;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ManageShares
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(115)), ((System.Byte)(115)), ((System.Byte)(115)));
            this.ClientSize = new System.Drawing.Size(494, 330);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "ManageShares";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Shares";
            this.Load += new System.EventHandler(this.ManageShares_Load);
            this.pnlBody.ResumeLayout(false);
            this.pnlShares.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void LoadShares()
        {
            LornenoShareMember shareMember = new LornenoShareMember();
            // Shares are requested for the member ID from the membership configuration.
            // ShareType.LornenoAll is passed as the share type.
            shareMember.LornenoShareMemberID = objConfigMgr.GetMemberShipConfiguration().MemberID;
            objShareMgr.BeginGetShares(shareMember, Lorneno.Client.Base.ShareType.LornenoAll);
            
            // The fetch is asynchronous. ShowMeIdle runs again only from the completion or an
            // error handler, so until one fires the links and Close button stay inactive.
            ShowMeBusy();
            lblStatus.Text = UserMessages.MANAGESHARES_LOADING_STATUS;
        }

        /// <summary>
        /// Builds btnClose's font from appSettings values. The sizes are parsed with the invariant
        /// culture, so "9.75" reads as nine and three quarters on any system locale, rather than
        /// 975 under a culture that uses the dot as a group separator.
        /// </summary>
        private void SetControlFont()
        {
            //This gets the Font from the Configuration file
            string strFont = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            
            //This gets the Heading font size from the Configuration file
            string strHeadingFontSize = System.Configuration.ConfigurationSettings.AppSettings["HeadingFontSize"];
            string strDefaultFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
            double nHeadingFontSize = Convert.ToDouble(strHeadingFontSize, System.Globalization.CultureInfo.InvariantCulture);
            float nDefaultFontSize = (float)Convert.ToDouble(strDefaultFontSize, System.Globalization.CultureInfo.InvariantCulture);
            System.Drawing.Font HeadingFont = new Font( strFont, nDefaultFontSize, FontStyle.Regular );

            this.btnClose.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
            this.btnClose.Font = HeadingFont; 
        }
        #region Skinning Load function
        /// <summary>
        /// Placeholder for loading skinning data when this form loads
        /// </summary>
        private void LoadSkinData()
        {
        }
        #endregion
        #region Painting the Footer and Header
        /// <summary>
        /// Placeholder for drawing a custom header
        /// </summary>
        /// <param name="g"></param>
        private void FilleHeader(System.Drawing.Graphics g)
        {
        }
        #endregion

        private void pnlHeader_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// For each share, builds one row whose sub-items are inserted at the SHARE_* indexes, so
        /// each value lands in its matching column. The localized IsActive text and the date-time
        /// string are chosen per share.
        /// </summary>
        private void DisplayShares()
        {
            if (arrShares != null)
            {
                for (int i = 0; i < arrShares.Length; i++)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Tag = arrShares[i];
                    
                    lvi.SubItems.Insert(SHARE_NAME, 
                        new ListViewItem.ListViewSubItem( lvi, arrShares[i].Name));
                    
                    lvi.SubItems.Insert(SHARE_DESCRIPTION, 
                        new ListViewItem.ListViewSubItem( lvi, arrShares[i].Description));

                    if(arrShares[i].IsActive)
                        lvi.SubItems.Insert(SHARE_IS_ACTIVE, 
                            new ListViewItem.ListViewSubItem( lvi, UserMessages.MANAGESHARES_ISACTIVE_TRUE));
                    else
                        lvi.SubItems.Insert(SHARE_IS_ACTIVE, 
                            new ListViewItem.ListViewSubItem( lvi, UserMessages.MANAGESHARES_ISACTIVE_FALSE));

                    string shareCreationDate = string.Empty;

                    // The creation date is shown as I18nHelper's long date plus its short time,
                    // combined by UserMessages.MAINPANEL_GET_DATE_TIME into one cell.
                    shareCreationDate = UserMessages.MAINPANEL_GET_DATE_TIME(I18nHelper.GetLongDateString(arrShares[i].CreationDate),
                        I18nHelper.GetShortTimeString(arrShares[i].CreationDate));

                    lvi.SubItems.Insert(SHARE_CREATION_DATE, 
                        new ListViewItem.ListViewSubItem( lvi, shareCreationDate));

                    lvi.SubItems.Insert(SHARE_ID, 
                        new ListViewItem.ListViewSubItem( lvi, arrShares[i].LornenoShareID));

                    //set share is owner
                    ListViewItemInfo lvItemInfo = new ListViewItemInfo(arrShares[i], true);
                    // This replaces the Tag set at the top of the loop. The edit and delete
                    // handlers cast Tag to ListViewItemInfo, so every row must carry that type.
                    lvi.Tag = lvItemInfo;

                    this.lstShares.Items.Add(lvi);
                }

                // Selecting the first row gives Edit and Delete a target without a click. With an
                // empty result nothing is selected, and both links then show the no-selection
                // message.
                if (this.lstShares.Items != null && this.lstShares.Items.Count > 0)
                {
                    this.lstShares.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Opens the share editor modally with no share. lstShares is not refreshed when the dialog
        /// closes.
        /// </summary>
        private void lnkCreateShare_Click(object sender, EventArgs e)
        {
            LornenoRichShare shareCreationForm = new LornenoRichShare();
            shareCreationForm.ShowDialog(this);
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Dispose closes and releases the form, which ends the dialog.
            this.Dispose();
        }

        private void lstShares_DoubleClick(object sender, System.EventArgs e)
        {
            // Passes null event args, which lnkEditShare_Click never reads, so a double-click acts
            // exactly like clicking Edit.
            this.lnkEditShare_Click(this, null);
        }

        /// <summary>
        /// LoadShares and the delete handler call this after starting a request. The completion and
        /// error handlers undo it through ShowMeIdle.
        /// </summary>
        private void ShowMeBusy()
        {
            btnClose.Active = false;
            lnkCreateShare.Enabled = false;
            lnkEditShare.Enabled = false;
            lnkDeleteShare.Enabled = false;
        }

        private void ShowMeIdle()
        {
            btnClose.Active = true;
            lnkCreateShare.Enabled = true;
            lnkEditShare.Enabled = true;
            lnkDeleteShare.Enabled = true;
        }

        /// <summary>
        /// Example: while sorting by Name, clicking Description (index 1) sets column 1 ascending.
        /// A second click on Description flips it to descending, and a third click returns it to
        /// ascending.
        /// </summary>
        private void lstShares_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == _lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (_lvwColumnSorter.Order == SortOrder.Ascending)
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
                // Set the column number that is to be sorted; 
                //default to ascending.
                _lvwColumnSorter.SortColumn = e.Column;
                _lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lstShares.Sort();
        }

        /// <summary>
        /// Reads only the first selected row. If the Tag is not a ListViewItemInfo, the cast throws
        /// InvalidCastException. A null Tag or a null share returns silently without a message.
        /// </summary>
        private void lnkEditShare_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //edit
            // checks the selection

            if (lstShares.SelectedItems != null && lstShares.SelectedItems.Count > 0)
            {
                ListViewItemInfo lvItemInfo = (ListViewItemInfo)lstShares.SelectedItems[0].Tag;
                if (lvItemInfo != null)
                {
                    // Expects the share that DisplayShares passed into ListViewItemInfo, cast back
                    // to LornenoShare.
                    LornenoShare share = (LornenoShare)lvItemInfo.Data;
                    if (share != null)
                    {
                        LornenoRichShare shareCreationForm = new LornenoRichShare(share);
                        shareCreationForm.ShowDialog(this);
                    }


                }
            }
            else
            {
                MessageBox.Show(UserMessages.MANAGESHARES_NO_SHARE_SELECTED, UserMessages.GLOBALS_APPLICATION_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks for confirmation, then sends an asynchronous delete for the first selected share,
        /// built with member details from the membership configuration. Choosing No does nothing.
        /// </summary>
        private void lnkDeleteShare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //delete
            // checks the selection
            if (this.lstShares.SelectedItems != null && this.lstShares.SelectedItems.Count > 0)
            {
                ListViewItemInfo lvItemInfo = (ListViewItemInfo)lstShares.SelectedItems[0].Tag;
                if (lvItemInfo != null)
                {
                    LornenoShare share = (LornenoShare)lvItemInfo.Data;
                    if (share != null) //To be used to fetch shareID for all opeartions
                    {
                        DialogResult selectedOption = MessageBox.Show(UserMessages.MANAGESHARES_DELETE_SHARE_CONFIRMATION,
                            UserMessages.GLOBALS_APPLICATION_NAME,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (selectedOption == DialogResult.Yes)
                        {
                            LornenoShareMember shareMember = new LornenoShareMember();
                            shareMember.LornenoShareID = share.LornenoShareID;
                            // Each call rereads the membership configuration, so the member ID,
                            // login ID and name reflect its state at click time.
                            shareMember.LornenoShareMemberID = objConfigMgr.GetMemberShipConfiguration().MemberID;
                            shareMember.EmailID = objConfigMgr.GetMemberShipConfiguration().LoginID;
                            shareMember.Name = objConfigMgr.GetMemberShipConfiguration().MemberName;
                            shareMember.SecurityDescriptor = "111-111-111";
                            // On success the BeginDeleteShare completion refreshes privacy status
                            // and calls ShowMeIdle. On failure an error handler restores the
                            // controls instead.
                            objShareMgr.BeginDeleteShare(share, shareMember);

                            ShowMeBusy();
                            lblStatus.Text = UserMessages.MANAGESHARES_DELETE_STATUS;
                            // The row is removed before the delete completes. Neither error
                            // handler puts it back, so after a failed delete the row stays missing
                            // until the shares are fetched again.
                            this.lstShares.Items.Remove(this.lstShares.SelectedItems[0]);

                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(UserMessages.MANAGESHARES_NO_SHARE_SELECTED, UserMessages.GLOBALS_APPLICATION_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
