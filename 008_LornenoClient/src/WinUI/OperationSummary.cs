/*
 * Shows the result of a file operation as a dialog. It displays data-size and file-count totals
 * from a SummaryData object and lists Error records in a sortable three-column list. The
 * constructors copy the errors into an array and pick a layout: a totals panel with a collapsible
 * error list when summary data is given, or an error list with a header message when it is not. On
 * Load, texts are set for the operation type, errors become list rows and the totals are
 * formatted. OK, Enter or Escape may store the checkbox state in a reserved configuration flag,
 * then hide the form with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Lorneno.Common;
using Lorneno.Windows.Forms;

namespace Lorneno.Client.WinUI
{
    public class OperationSummary : LonghornForm
	{
        #region Local Variables
        /// <summary>
        /// Indexes of the Title, Description and Message columns in lvwErrors, matching the order
        /// LoadError inserts each row's subitems.
        /// </summary>
        const int ERR_TITLE = 0; 
		const int ERR_DESC = 1; 
		const int ERR_MESSAGE = 2;

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ToolTip ttp;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label lblTotalData;
        private System.Windows.Forms.Label lblArbussedData;
        private System.Windows.Forms.Label lblTotalFiles;
        private System.Windows.Forms.Label lblSuccessFulFiles;
        private System.Windows.Forms.Label lblSuccessFulFilesValue;
        private System.Windows.Forms.Label lblTotalFilesValue;
        private System.Windows.Forms.Label lblArbussedDataValue;
        private System.Windows.Forms.Label lblTotalDataValue;
        private System.Windows.Forms.Panel pnlDisplay;
        private Lorneno.Windows.Controls.ColorButton btnOK;
        private System.Windows.Forms.LinkLabel lnkDetails;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkRemember;
        private Lorneno.Windows.Controls.ExtListView lvwErrors;
        private System.Windows.Forms.ColumnHeader colTitle;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colMessage;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Panel pnkDetails;
        private System.Windows.Forms.Label lblErrorHeader;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Errors copied at construction. It stays null when no collection was passed, and
        /// LoadErrors then adds no rows.
        /// </summary>
        private Error[] _arrErrors;
        private ListViewColumnSorter _lvwColumnSorter;
        /// <summary>
        /// A null value selects the errors-only layout in the constructors, and LoadDisplayData
        /// then leaves the value labels empty.
        /// </summary>
        private SummaryData     _SummaryData;
        /// <summary>
        /// Chooses the label texts and title in LoadString and which reserved flag btnOK_Click
        /// writes.
        /// </summary>
        private SummaryOperationType _OperationType;
        #endregion

        #region Constructor

        /// <summary>
        /// A Stack copies in pop order, so the most recently pushed error becomes the first array
        /// element and the first row before any sort. Every element must be an Error for the typed
        /// array copy to succeed.
        /// </summary>
        public OperationSummary(SummaryData oSummaryData, Stack stErrors, SummaryOperationType oOperationType)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (stErrors != null)
            {
                _arrErrors = new Error[stErrors.Count];
                stErrors.CopyTo(_arrErrors, 0);
            }
            
			// Summary layout: the form is 300 high and the error list is hidden until the details
			// link is clicked.
			if (oSummaryData != null)
            {
                _SummaryData = oSummaryData;
                _OperationType = oOperationType;

                this.Size = new Size(469, 300);
                this.pnkDetails.Visible = false;
                this.lblErrorHeader.Text = Resources.FormStrings.OperationSummary_lblErrorHeader;
            }
            else
            {
                // Errors-only layout: the totals panel is hidden and the header message and error
                // list show at once. The checkbox is hidden, so it stays unchecked and btnOK_Click
                // writes no flag.
                _OperationType = oOperationType;

                this.pnlDisplay.Hide();
                this.pnlDetails.Show();
                this.pnlTop.Show();

                this.pnkDetails.Visible = true;
                this.lblErrorHeader.Visible = true;
                this.lblErrorHeader.Text = Resources.UserMessages.ARCHIVALAGENT_ERR_RESTORE_DESTINATION_ACCESS_DENIED;

                this.Size = new Size(469, 340);
                chkRemember.Visible = false;
            }

            // The sorter starts on column 0. Assigning it to the list means lvwErrors_ColumnClick
            // can re-sort the rows later by changing its column and order.
            _lvwColumnSorter = new ListViewColumnSorter(0, new int[]{});
            this.lvwErrors.ListViewItemSorter = _lvwColumnSorter;
            btnOK.TextAlignment = Lorneno.Windows.Controls.TextAlign.Center;
        }

        /// <summary>
        /// Same layout logic as the Stack overload, but an ArrayList keeps its own order in the
        /// copy. The fourth parameter is not read.
        /// </summary>
        public OperationSummary(SummaryData oSummaryData, ArrayList arrErrorFiles, SummaryOperationType oOperationType, object fakeObject)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (arrErrorFiles != null)
            {
                _arrErrors = new Error[arrErrorFiles.Count];
                arrErrorFiles.CopyTo(_arrErrors, 0);
            }
            
			if (oSummaryData != null)
            {
                _SummaryData = oSummaryData;
                _OperationType = oOperationType;

                this.Size = new Size(469, 300);
                this.pnkDetails.Visible = false;
                this.lblErrorHeader.Text = Resources.FormStrings.OperationSummary_lblErrorHeader;
            }
            else
            {
                _OperationType = oOperationType;
                
                this.pnlDisplay.Hide();
                this.pnlDetails.Show();
                this.pnlTop.Show();

                this.pnkDetails.Visible = true;
                this.lblErrorHeader.Visible = true;
                this.lblErrorHeader.Text = Resources.UserMessages.ARCHIVALAGENT_ERR_RESTORE_DESTINATION_ACCESS_DENIED;

                this.Size = new Size(469, 340);
                chkRemember.Visible = false;
            }

            Point pt = new Point(btnOK.Location.X , btnOK.Location.Y);
            _lvwColumnSorter = new ListViewColumnSorter(0, new int[]{});
            this.lvwErrors.ListViewItemSorter = _lvwColumnSorter;
            this.btnOK.Location = pt;
            btnOK.TextAlignment = Lorneno.Windows.Controls.TextAlign.Center;
        }

		#endregion

        #region Event Handlers
        /// <summary>
        /// Order matters here. LoadString sets lnkDetails to the ShowDetails text that
        /// lnkOpen_LinkClicked compares against. For Loading, LoadString also replaces the header
        /// text the constructor set.
        /// </summary>
        private void Errors_Load(object sender, System.EventArgs e)
		{
			LoadString();
			LoadErrors();
            LoadDisplayData();
            LoadCustomControlFontInfo();
        }

        /// <summary>
        /// Replaces the fixed font set in InitializeComponent with the form's font.
        /// </summary>
        private void LoadCustomControlFontInfo()
        {
            btnOK.Font = this.Font;
        }

        #endregion

        #region Dispose
		/// <summary>
		/// components owns the ToolTip created with it. The child controls are disposed through the
		/// base form.
		/// </summary>
		protected override void Dispose(bool disposing)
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

        #region Control Creation
		#region Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OperationSummary));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.pnlDisplay = new System.Windows.Forms.Panel();
            this.lnkDetails = new System.Windows.Forms.LinkLabel();
            this.lblSuccessFulFilesValue = new System.Windows.Forms.Label();
            this.lblTotalFilesValue = new System.Windows.Forms.Label();
            this.lblArbussedDataValue = new System.Windows.Forms.Label();
            this.lblTotalDataValue = new System.Windows.Forms.Label();
            this.lblSuccessFulFiles = new System.Windows.Forms.Label();
            this.lblTotalFiles = new System.Windows.Forms.Label();
            this.lblArbussedData = new System.Windows.Forms.Label();
            this.lblTotalData = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOK = new Lorneno.Windows.Controls.ColorButton();
            this.chkRemember = new System.Windows.Forms.CheckBox();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.pnkDetails = new System.Windows.Forms.Panel();
            this.lvwErrors = new Lorneno.Windows.Controls.ExtListView();
            this.colTitle = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colMessage = new System.Windows.Forms.ColumnHeader();
            this.lblErrorHeader = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            this.pnlDisplay.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnkDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblErrorHeader);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(458, 56);
            this.pnlTop.TabIndex = 1;
            // 
            // pnlDisplay
            // 
            this.pnlDisplay.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlDisplay.Controls.Add(this.lnkDetails);
            this.pnlDisplay.Controls.Add(this.lblSuccessFulFilesValue);
            this.pnlDisplay.Controls.Add(this.lblTotalFilesValue);
            this.pnlDisplay.Controls.Add(this.lblArbussedDataValue);
            this.pnlDisplay.Controls.Add(this.lblTotalDataValue);
            this.pnlDisplay.Controls.Add(this.lblSuccessFulFiles);
            this.pnlDisplay.Controls.Add(this.lblTotalFiles);
            this.pnlDisplay.Controls.Add(this.lblArbussedData);
            this.pnlDisplay.Controls.Add(this.lblTotalData);
            this.pnlDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDisplay.Location = new System.Drawing.Point(0, 56);
            this.pnlDisplay.Name = "pnlDisplay";
            this.pnlDisplay.Size = new System.Drawing.Size(458, 118);
            this.pnlDisplay.TabIndex = 4;
            // 
            // lnkDetails
            // 
            this.lnkDetails.AutoSize = true;
            this.lnkDetails.Location = new System.Drawing.Point(24, 97);
            this.lnkDetails.Name = "lnkDetails";
            this.lnkDetails.Size = new System.Drawing.Size(70, 16);
            this.lnkDetails.TabIndex = 8;
            this.lnkDetails.TabStop = true;
            this.lnkDetails.Text = "Show Details";
            this.lnkDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpen_LinkClicked);
            // 
            // lblSuccessFulFilesValue
            // 
            this.lblSuccessFulFilesValue.AutoSize = true;
            this.lblSuccessFulFilesValue.Location = new System.Drawing.Point(248, 76);
            this.lblSuccessFulFilesValue.Name = "lblSuccessFulFilesValue";
            this.lblSuccessFulFilesValue.Size = new System.Drawing.Size(0, 16);
            this.lblSuccessFulFilesValue.TabIndex = 7;
            // 
            // lblTotalFilesValue
            // 
            this.lblTotalFilesValue.AutoSize = true;
            this.lblTotalFilesValue.Location = new System.Drawing.Point(248, 55);
            this.lblTotalFilesValue.Name = "lblTotalFilesValue";
            this.lblTotalFilesValue.Size = new System.Drawing.Size(0, 16);
            this.lblTotalFilesValue.TabIndex = 6;
            // 
            // lblArbussedDataValue
            // 
            this.lblArbussedDataValue.AutoSize = true;
            this.lblArbussedDataValue.Location = new System.Drawing.Point(248, 35);
            this.lblArbussedDataValue.Name = "lblArbussedDataValue";
            this.lblArbussedDataValue.Size = new System.Drawing.Size(0, 16);
            this.lblArbussedDataValue.TabIndex = 5;
            // 
            // lblTotalDataValue
            // 
            this.lblTotalDataValue.AutoSize = true;
            this.lblTotalDataValue.Location = new System.Drawing.Point(248, 14);
            this.lblTotalDataValue.Name = "lblTotalDataValue";
            this.lblTotalDataValue.Size = new System.Drawing.Size(0, 16);
            this.lblTotalDataValue.TabIndex = 4;
            // 
            // lblSuccessFulFiles
            // 
            this.lblSuccessFulFiles.Location = new System.Drawing.Point(16, 76);
            this.lblSuccessFulFiles.Name = "lblSuccessFulFiles";
            this.lblSuccessFulFiles.Size = new System.Drawing.Size(200, 15);
            this.lblSuccessFulFiles.TabIndex = 3;
            this.lblSuccessFulFiles.Text = "Files arbussed SuccessFuly";
            this.lblSuccessFulFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalFiles
            // 
            this.lblTotalFiles.Location = new System.Drawing.Point(16, 55);
            this.lblTotalFiles.Name = "lblTotalFiles";
            this.lblTotalFiles.Size = new System.Drawing.Size(200, 15);
            this.lblTotalFiles.TabIndex = 2;
            this.lblTotalFiles.Text = "Total Files";
            this.lblTotalFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArbussedData
            // 
            this.lblArbussedData.Location = new System.Drawing.Point(16, 35);
            this.lblArbussedData.Name = "lblArbussedData";
            this.lblArbussedData.Size = new System.Drawing.Size(200, 14);
            this.lblArbussedData.TabIndex = 1;
            this.lblArbussedData.Text = "Arbussed Data";
            this.lblArbussedData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalData
            // 
            this.lblTotalData.Location = new System.Drawing.Point(16, 14);
            this.lblTotalData.Name = "lblTotalData";
            this.lblTotalData.Size = new System.Drawing.Size(200, 15);
            this.lblTotalData.TabIndex = 0;
            this.lblTotalData.Text = "Total Data";
            this.lblTotalData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.chkRemember);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 187);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(458, 87);
            this.panel2.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Active = true;
            this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.OutLookLongButtonV_XP;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
            this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnOK.HoverColorB = System.Drawing.Color.White;
            this.btnOK.HoverImage = null;
            this.btnOK.InActiveImage = null;
            this.btnOK.Location = new System.Drawing.Point(320, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnOK.NormalColorA = System.Drawing.Color.White;
            this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnOK.NormalImage = null;
            this.btnOK.Radius = 5;
            this.btnOK.Size = new System.Drawing.Size(128, 31);
            this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkRemember
            // 
            this.chkRemember.Location = new System.Drawing.Point(16, 32);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.Size = new System.Drawing.Size(296, 21);
            this.chkRemember.TabIndex = 0;
            this.chkRemember.Text = "Do not show this summary again.";
            // 
            // pnlDetails
            // 
            this.pnlDetails.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnlDetails.Controls.Add(this.panel2);
            this.pnlDetails.Controls.Add(this.pnkDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(0, 174);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(458, 311);
            this.pnlDetails.TabIndex = 5;
            // 
            // pnkDetails
            // 
            this.pnkDetails.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.pnkDetails.Controls.Add(this.lvwErrors);
            this.pnkDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnkDetails.DockPadding.Left = 10;
            this.pnkDetails.DockPadding.Right = 10;
            this.pnkDetails.Location = new System.Drawing.Point(0, 0);
            this.pnkDetails.Name = "pnkDetails";
            this.pnkDetails.Size = new System.Drawing.Size(458, 187);
            this.pnkDetails.TabIndex = 0;
            // 
            // lvwErrors
            // 
            this.lvwErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.colTitle,
                                                                                         this.colDescription,
                                                                                         this.colMessage});
            this.lvwErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwErrors.FullRowSelect = true;
            this.lvwErrors.Location = new System.Drawing.Point(10, 0);
            this.lvwErrors.MultiSelect = false;
            this.lvwErrors.Name = "lvwErrors";
            this.lvwErrors.Size = new System.Drawing.Size(438, 187);
            this.lvwErrors.TabIndex = 6;
            this.lvwErrors.View = System.Windows.Forms.View.Details;
            this.lvwErrors.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwErrors_ColumnClick);
            // 
            // colTitle
            // 
            this.colTitle.Text = "Title";
            this.colTitle.Width = 90;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 120;
            // 
            // colMessage
            // 
            this.colMessage.Text = "Message";
            this.colMessage.Width = 400;
            // 
            // lblErrorHeader
            // 
            this.lblErrorHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.lblErrorHeader.Location = new System.Drawing.Point(8, 8);
            this.lblErrorHeader.Name = "lblErrorHeader";
            this.lblErrorHeader.Size = new System.Drawing.Size(432, 32);
            this.lblErrorHeader.TabIndex = 0;
            this.lblErrorHeader.Text = " Description";
            this.lblErrorHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblErrorHeader.Visible = false;
            // 
            // OperationSummary
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(458, 485);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlDisplay);
            this.Controls.Add(this.pnlTop);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperationSummary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Operation Summary";
            this.Load += new System.EventHandler(this.Errors_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlDisplay.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnkDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        #endregion

        #region Private Methods
		/// <summary>
		/// Localizes the column headers, button, link and checkbox. The switch then sets the two
		/// operation-specific labels and the window title. An operation type not listed keeps the
		/// designer texts.
		/// </summary>
		private void LoadString()
		{
			colTitle.Text = Resources.FormStrings.OperationSummary_colTitle;
            colMessage.Text = Resources.FormStrings.OperationSummary_colMessage;
            colDescription.Text = Resources.FormStrings.OperationSummary_colDescription;

            btnOK.Text = Resources.FormStrings.OperationSummary_btnOK;

            lblTotalData.Text = Resources.FormStrings.OperationSummary_lblTotalData;
            lblTotalFiles.Text = Resources.FormStrings.OperationSummary_lblTotalFiles;

            lnkDetails.Text = Resources.FormStrings.OperationSummary_ShowDetails;
            chkRemember.Text = Resources.FormStrings.OperationSummary_chkRemember;


            switch (_OperationType)
            {
                case SummaryOperationType.Arbussing:
                    this.lblSuccessFulFiles.Text = Resources.FormStrings.OperationSummary_FilesArbussedSuccessfully;
                    this.lblArbussedData.Text = Resources.FormStrings.OperationSummary_ArbusssedData;
                    this.Text = Resources.FormStrings.OperationSummary_Arbussing_Title;
                    break;

                case SummaryOperationType.Retrieval:
                    this.lblSuccessFulFiles.Text = Resources.FormStrings.OperationSummary_FilesRetrievedSuccessfully;
                    this.lblArbussedData.Text = Resources.FormStrings.OperationSummary_RetrievedData;
                    this.Text = Resources.FormStrings.OperationSummary_Retrieval_Title;
                    break;

                case SummaryOperationType.Archiving:
                    this.lblSuccessFulFiles.Text = Resources.FormStrings.OperationSummary_FilesArchivedSuccessfully;
                    this.lblArbussedData.Text = Resources.FormStrings.OperationSummary_ArchivedData;
                    this.Text = Resources.FormStrings.OperationSummary_Archival_Title;
                    break;
                case SummaryOperationType.Restoration:
                    this.lblSuccessFulFiles.Text = Resources.FormStrings.OperationSummary_FilesRestoredSuccessfully;
                    this.lblArbussedData.Text = Resources.FormStrings.OperationSummary_RestoredData;
                    this.Text = Resources.FormStrings.OperationSummary_Restoration_Title;
                    break;

                // Loading has no file totals, so both labels are blanked, and the header shows the
                // customization-loading message.
                case SummaryOperationType.Loading:
                    this.lblSuccessFulFiles.Text = string.Empty;
                    this.lblArbussedData.Text = string.Empty;
                    this.Text = Resources.FormStrings.ApplicationName;
                    this.lblErrorHeader.Text = Resources.UserMessages.CUSTOMIZESETTINGS_ERR_CUSTOMIZATION_LOADING;
                    break;
            }			
        }

		private void LoadErrors()
		{
            if (_arrErrors != null)
            {
                for (int count = 0; count < _arrErrors.Length; count++)
                {
                    Error error = _arrErrors[count];
                    LoadError(error);
                }
            }
		}
		
		/// <summary>
		/// Null errors are skipped. Null fields become empty strings, so each row gets all three
		/// columns.
		/// </summary>
		private void LoadError(Error objError)
		{
            if (objError != null)
            {
                string strTitle = string.Empty;
                string strDescription = string.Empty;
                string strMessage = string.Empty;

                ListViewItem item = new ListViewItem();

                if (objError.Title != null)
                {
                    strTitle = objError.Title;
                }

                if (objError.Description != null)
                {
                    strDescription = objError.Description;
                }

                if (objError.Exception != null && objError.Exception.Message != null)
                {
                    strMessage = objError.Exception.Message;
                }
                
                // Inserting at index 0 makes the title the item's own text. The empty subitem a
                // new ListViewItem starts with is pushed past the three columns.
                item.SubItems.Insert(0, new ListViewItem.ListViewSubItem(item, strTitle));
                item.SubItems.Insert(1, new ListViewItem.ListViewSubItem(item, strDescription));
                item.SubItems.Insert(2,new ListViewItem.ListViewSubItem(item, strMessage));
				
                lvwErrors.Items.Add(item);
            }
		}

        /// <summary>
        /// The current state is read from the link text: it equals ShowDetails while the list is
        /// hidden. Showing adds the details panel height to the form, for example 300 + 187 = 487.
        /// Hiding subtracts the same amount, so two clicks restore the size.
        /// </summary>
        private void lnkOpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            int height;
            int buttonNewPostion;
			
            if (lnkDetails.Text == Resources.FormStrings.OperationSummary_ShowDetails)
            {
                lnkDetails.Text = Resources.FormStrings.OperationSummary_HideDetails;

                this.pnkDetails.Visible = true;
                height = this.Size.Height + this.pnkDetails.Size.Height;
                this.Size = new Size(this.Size.Width ,height);

                // Only direct children of the form whose exact type is ColorButton are moved, down
                // by the Y offset of pnkDetails. The hide branch moves them back by the same
                // amount.
                foreach (Control ctr in Controls)
                {
                    if (ctr.GetType() == typeof(Lorneno.Windows.Controls.ColorButton))
                    {
                        Lorneno.Windows.Controls.ColorButton curBtn = (Lorneno.Windows.Controls.ColorButton)ctr;
                        int SumOfBtnandPnlPos = curBtn.Location.Y + pnkDetails.Location.Y;
                        buttonNewPostion = SumOfBtnandPnlPos;
                        curBtn.Location = new Point(curBtn.Location.X, buttonNewPostion);
                    }
                }
            }
            else
            {
                lnkDetails.Text = Resources.FormStrings.OperationSummary_ShowDetails;
                this.pnkDetails.Visible = false;
                height = this.Size.Height - this.pnkDetails.Size.Height;
                this.Size = new Size(this.Size.Width ,height);

                foreach (Control ctr in Controls)
                {
                    if (ctr.GetType() == typeof(Lorneno.Windows.Controls.ColorButton))
                    {
                        Lorneno.Windows.Controls.ColorButton curBtn = (Lorneno.Windows.Controls.ColorButton)ctr;
                        int SumOfBtnandPnlPos = curBtn.Location.Y - pnkDetails.Location.Y;
                        buttonNewPostion = SumOfBtnandPnlPos;
                        curBtn.Location = new Point(curBtn.Location.X, buttonNewPostion);
                    }
                }
            }
            
        }

        /// <summary>
        /// Byte totals go through GetSpaceInCorrectUnits, and file counts are shown as plain
        /// integers.
        /// </summary>
        private void LoadDisplayData()
        {
            if (_SummaryData != null)
            {
                this.lblTotalDataValue.Text = GetSpaceInCorrectUnits(_SummaryData.TotalData);
                this.lblArbussedDataValue.Text = GetSpaceInCorrectUnits(_SummaryData.SuccessFulData);
                this.lblTotalFilesValue.Text = _SummaryData.TotalFiles.ToString();
                this.lblSuccessFulFilesValue.Text = _SummaryData.SuccessFulWrittenFiles.ToString();
            }
        }

        /// <summary>
        /// The flags are only ever set to true here. Leaving the box unchecked writes nothing, so
        /// an earlier setting stays.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Loading writes Reserved10. Only Save is inside the try, so a failure while creating,
            // reading or setting the configuration still propagates.
            if (_OperationType == SummaryOperationType.Loading && chkRemember.Checked)
            {
                Client.BusinessObjects.ConfigurationManager objConfigurationManager = Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
                Client.Base.ConfigReserved objConfigReserved = objConfigurationManager.GetReservedConfiguration();
                objConfigReserved.Reserved10 = chkRemember.Checked;                
                objConfigurationManager.SetReservedConfiguration(objConfigReserved);
                try
                {
                    objConfigurationManager.Save();
                }
                catch
                {}
            }

            // Archiving writes Reserved11 with every step inside the try, so any failure is
            // ignored and the dialog still closes.
            if (_OperationType == SummaryOperationType.Archiving && chkRemember.Checked)
            {
                try
                {
                    Client.BusinessObjects.ConfigurationManager objConfigurationManager = Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
                    Client.Base.ConfigReserved objConfigReserved = objConfigurationManager.GetReservedConfiguration();
                    objConfigReserved.Reserved11 = chkRemember.Checked;  
                    objConfigurationManager.SetReservedConfiguration(objConfigReserved);
                    objConfigurationManager.Save();
                }
                catch
                {}
            }

            // Hide rather than Close, so the caller gets DialogResult.OK and can still read the
            // form afterwards.
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Picks the largest binary unit below the value and formats it with the resource text for
        /// that unit. For example, 1536 is at least 1024 but below 1048576, so 1536 / 1024 = 1.5
        /// gives the KB text with "1.5". Negative values fall into the bytes branch.
        /// </summary>
        private string GetSpaceInCorrectUnits(long lnSpace)
        {
            string strSpace;
	        decimal lnSpaceInKB =(decimal)lnSpace;
            if (lnSpace < 1024 )
            {
                strSpace = Resources.UserMessages.SIZE_BYTES( lnSpace.ToString());
            }
            else if (lnSpace < (1024*1024))
            {
                lnSpaceInKB = lnSpaceInKB / 1024;
                // The value is rounded to two places, then the "0.0" format rounds to one. For
                // example, 5,000,000 bytes / 1,048,576 = 4.768… becomes 4.77 and shows as "4.8" in
                // the MB text.
                lnSpaceInKB = Math.Round ( lnSpaceInKB , 2 );
                strSpace = Resources.UserMessages.SIZE_KB( lnSpaceInKB.ToString("0.0"));
            }
            else if (lnSpace < (1024*1024*1024)) 
            {
                lnSpaceInKB = lnSpaceInKB / (1024*1024);
                lnSpaceInKB = Math.Round ( lnSpaceInKB , 2 );
		        strSpace = Resources.UserMessages.SIZE_MB( lnSpaceInKB.ToString("0.0"));
	        }
            else 
            {
                lnSpaceInKB = lnSpaceInKB / (1024*1024*1024);
                lnSpaceInKB = Math.Round ( lnSpaceInKB , 2 );
		        strSpace = Resources.UserMessages.SIZE_GB(lnSpaceInKB.ToString("0.0"));
	        }

	        return strSpace;
        }

        /// <summary>
        /// Enter and Escape both run the OK handler, so Escape also stores the checked flag.
        /// Returning true stops further handling of the key. The handler does not read its
        /// EventArgs, so passing null is fine.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData==Keys.Enter)
            {
                btnOK_Click(this,null);
                return true;
            }
            if (keyData==Keys.Escape)
            {
                btnOK_Click(this,null);
                return true;
            }

            return base.ProcessCmdKey(ref msg,keyData);
        }
		
        #endregion

        /// <summary>
        /// The sort state lives in _lvwColumnSorter and starts on column 0 from the constructor.
        /// Clicking the same column flips the direction; clicking another column resets it to
        /// ascending.
        /// </summary>
        private void lvwErrors_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if ( e.Column == _lvwColumnSorter.SortColumn )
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
                // Set the column number that is to be sorted; default to ascending.
                _lvwColumnSorter.SortColumn = e.Column;
                _lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lvwErrors.Sort();
        }

    }

}
