/*
 * Shows a read-only properties dialog for one LornenoFile or a summary of several. Either
 * constructor builds the controls and sets the button font; the multi-file constructor also
 * creates a placeholder LornenoFile and folds every file's privacy and state into shared flags. On
 * Load, resource strings are applied first, then LoadProperties copies _objAF and the flags into
 * the text boxes and check boxes, asks the privacy provider about a single file and picks an icon
 * by extension. The Edit links open a keywords dialog on the same object, the Open link launches
 * the shown location through the shell, and Enter, Escape or Close end the dialog.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using Lorneno.Client.Base;
using Lorneno.Windows.Controls;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace Lorneno.Client.WinUI
{
    /// <summary>
    /// Which constructor runs decides the mode: bAreMultipleFiles stays false for a single file and
    /// is set to true by InitializeDataForMultipleFiles, and LoadProperties branches on it.
    /// </summary>
    public class LornenoFileProperties : Lorneno.Windows.Forms.LonghornForm
    {
        // Constant for ShellExecute
        public const UInt32 SW_NORMAL = 1;
        private System.Windows.Forms.LinkLabel lnkEditDesc;
        private System.Windows.Forms.LinkLabel lnkEditKeywords;
        private System.Windows.Forms.LinkLabel lnkOpenFile;
      
        private System.Windows.Forms.PictureBox pbIcon;
       
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.TextBox txtFileSize;
        private System.Windows.Forms.CheckBox chkPublished;
        private System.Windows.Forms.CheckBox chkShared;
        private System.Windows.Forms.CheckBox chkPrivate;
        private System.Windows.Forms.CheckBox chkUnarbussed;
        private System.Windows.Forms.CheckBox chkArbussed;
       
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblKeywords;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.ToolTip ttp;
        private System.Windows.Forms.GroupBox gbFileProperties;
        private System.Windows.Forms.GroupBox gbLornenoStatus;

        /// <summary>
        /// Either the caller's file or, in multi-file mode, a new object holding placeholder text
        /// and the summed size; LoadProperties and the keywords dialog both read from it.
        /// </summary>
        private LornenoFile _objAF;
        private System.Windows.Forms.Label lblFileSize;
        private Lorneno.Windows.Controls.ColorButton btnClose;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Summary flags for multi-file mode only. They start true and are cleared by the first
        /// file that fails the test, so true means every file passed. With an empty collection all
        /// four stay true.
        /// </summary>
        private bool bAreShared = true;
        private bool bArePublished = true;
        private bool bArePrivate = true;
        private bool bAreArbussed = true;
        /// <summary>
        /// Set only by InitializeDataForMultipleFiles; it disables the links and skips the per-file
        /// provider lookup and the icon in LoadProperties.
        /// </summary>
        private bool bAreMultipleFiles = false;

        // This is the constructor if 1 File is selected
        public LornenoFileProperties(LornenoFile objAF)
        {
            //Required by the Windows Form Designer
            InitializeComponent();

            // Must follow InitializeComponent, because it writes to btnClose, which is null until
            // then.
            SetCOntrolFont();

            // Only the reference is stored here; nothing is read from it until the Load event, and
            // a null value makes LoadProperties and the Edit links do nothing.
            _objAF = objAF;
        }

        #region Constructor to Call Multiple-File Form

        // This is the constructor if multiple files are selected
        public LornenoFileProperties(LornenoFilesEx objLornenoFilesEx)
        {
            //Required by the Windows Form Designer
            InitializeComponent();

            // Runs before InitializeDataForMultipleFiles, so a missing font setting throws before
            // any file is inspected.
            SetCOntrolFont();

            // We call this constructor if multiple files were selected 
            //(We need to initialize accordingly)
            InitializeDataForMultipleFiles(objLornenoFilesEx);
            
        }

        // If we have multiple files to process this populates accordingly
        private void InitializeDataForMultipleFiles(LornenoFilesEx objLornenoFilesEx)
        {
            // Set first, so LoadProperties still takes the multi-file branch even if the provider
            // call below throws.
            bAreMultipleFiles = true;

            //Initialize the LornenoFile Object!
            _objAF = new Lorneno.Client.Base.LornenoFile();

            // These placeholder strings are shown as they are in place of real values. The
            // Description is not set here, so the description box shows what a new LornenoFile
            // holds.
            _objAF.Name = Lorneno.Client.Resources.UserMessages.GLOBALS_MULTIPLEVALUES;
            _objAF.ClientLocation = Lorneno.Client.Resources.UserMessages.GLOBALS_MULTIPLEVALUES;
            // The only real value on the summary object, shown later through
            // GetSpaceInCorrectUnits.
            _objAF.Size = objLornenoFilesEx.TotalData;
            _objAF.Tag = Lorneno.Client.Resources.UserMessages.GLOBALS_MULTIPLEVALUES;
            _objAF.Keywords = Lorneno.Client.Resources.UserMessages.GLOBALS_MULTIPLEVALUES;

            // Load the file privacy provider and init bools accordingly
            try
            {
                Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider objFilePrivacyStatus;
                objFilePrivacyStatus = Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
                
                // Each flag uses a short-circuit test: once a flag is false, the provider is no
                // longer asked about that property for the remaining files. Example: if the first
                // file is not shared, IsShared is never called again.
                foreach (Lorneno.Client.Base.LornenoFile objFileInCollection in objLornenoFilesEx)
                {
                    // The flags start as true. If any file differs it will be unchecked accordingly below
                    if (!bAreShared || !objFilePrivacyStatus.IsShared(objFileInCollection.LornenoFileID))
                    {
                        // Once cleared, a flag is never set back to true by a later file.
                        bAreShared = false;
                    }
                    if (!bArePublished || !objFilePrivacyStatus.IsPublished(objFileInCollection.LornenoFileID))
                    {
                        bArePublished = false;
                    }
                    if (!bArePrivate || !objFilePrivacyStatus.IsPrivate(objFileInCollection.LornenoFileID))
                    {
                        bArePrivate = false;
                    }
                    if (!bAreArbussed || objFileInCollection.FileState != LornenoFileState.ARBUSSED)
                    {
                        bAreArbussed = false;
                    }
                }

                // The combined object gets an arbussed state only when all files agree. Otherwise
                // its FileState keeps whatever the new LornenoFile starts with, and neither state
                // box may end up checked.
                if (bAreArbussed)
                {
                    // we will arbitrarily set this to the arbussed state
                    _objAF.FileState = LornenoFileState.ARBUSSED;
                }
            }
            catch (Lorneno.Client.BusinessObjects.FilePrivacyStatusProviderException objExcept)
            {
                // An exception part way through the loop leaves the flags as computed so far;
                // files not yet visited never clear a flag, and FileState is not set.
                ExceptionPublisher.Publish(objExcept);
            }
            catch (ArgumentException objArgExcept)
            {
                ExceptionPublisher.Publish(objArgExcept);
            }
        }
        #endregion

        private void SetCOntrolFont()
        {
            // Both values come from the application's appSettings.
            string strFontName = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            string strFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];

            // Both settings must be present and the size must parse as a number, or the
            // constructor throws before the form is shown. Parsing uses the invariant culture.
            float fFontSize = Convert.ToSingle(Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture));
            System.Drawing.Font objFont = new System.Drawing.Font(strFontName, fFontSize, System.Drawing.FontStyle.Regular);

            // Only the Close button takes this font; it replaces the Tahoma font set in
            // InitializeComponent. The other controls keep the form font.
            this.btnClose.Font = objFont;
            this.btnClose.TextAlignment = Lorneno.Windows.Controls.TextAlign.Center;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class always
            // runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

       
        #region Windows Form Designer generated code
        /// <summary>
        /// All check boxes are disabled and all text boxes are read-only, so the dialog only
        /// displays status. Both Edit links are wired to lnkEditKeywords_LinkClicked. KeyPreview is
        /// true so the form's KeyPress handler sees keys before the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LornenoFileProperties));
            this.lnkEditDesc = new System.Windows.Forms.LinkLabel();
            this.lnkEditKeywords = new System.Windows.Forms.LinkLabel();
            this.lnkOpenFile = new System.Windows.Forms.LinkLabel();
            this.chkPublished = new System.Windows.Forms.CheckBox();
            this.chkShared = new System.Windows.Forms.CheckBox();
            this.chkPrivate = new System.Windows.Forms.CheckBox();
            this.chkUnarbussed = new System.Windows.Forms.CheckBox();
            this.chkArbussed = new System.Windows.Forms.CheckBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblKeywords = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.gbFileProperties = new System.Windows.Forms.GroupBox();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.txtFileSize = new System.Windows.Forms.TextBox();
            this.gbLornenoStatus = new System.Windows.Forms.GroupBox();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.btnClose = new Lorneno.Windows.Controls.ColorButton();
            this.gbFileProperties.SuspendLayout();
            this.gbLornenoStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkEditDesc
            // 
            this.lnkEditDesc.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditDesc.AutoSize = true;
            this.lnkEditDesc.BackColor = System.Drawing.Color.Transparent;
            this.lnkEditDesc.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkEditDesc.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditDesc.Location = new System.Drawing.Point(296, 208);
            this.lnkEditDesc.Name = "lnkEditDesc";
            this.lnkEditDesc.Size = new System.Drawing.Size(24, 16);
            this.lnkEditDesc.TabIndex = 7;
            this.lnkEditDesc.TabStop = true;
            this.lnkEditDesc.Text = "Edit";
            this.lnkEditDesc.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditDesc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditKeywords_LinkClicked);
            // 
            // lnkEditKeywords
            // 
            this.lnkEditKeywords.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditKeywords.AutoSize = true;
            this.lnkEditKeywords.BackColor = System.Drawing.Color.Transparent;
            this.lnkEditKeywords.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkEditKeywords.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditKeywords.Location = new System.Drawing.Point(296, 166);
            this.lnkEditKeywords.Name = "lnkEditKeywords";
            this.lnkEditKeywords.Size = new System.Drawing.Size(24, 16);
            this.lnkEditKeywords.TabIndex = 5;
            this.lnkEditKeywords.TabStop = true;
            this.lnkEditKeywords.Text = "Edit";
            this.lnkEditKeywords.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkEditKeywords.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditKeywords_LinkClicked);
            // 
            // lnkOpenFile
            // 
            this.lnkOpenFile.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkOpenFile.AutoSize = true;
            this.lnkOpenFile.BackColor = System.Drawing.Color.Transparent;
            this.lnkOpenFile.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkOpenFile.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkOpenFile.Location = new System.Drawing.Point(288, 21);
            this.lnkOpenFile.Name = "lnkOpenFile";
            this.lnkOpenFile.Size = new System.Drawing.Size(32, 16);
            this.lnkOpenFile.TabIndex = 1;
            this.lnkOpenFile.TabStop = true;
            this.lnkOpenFile.Text = "Open";
            this.lnkOpenFile.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkOpenFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpenFile_LinkClicked);
            // 
            // chkPublished
            // 
            this.chkPublished.Enabled = false;
            this.chkPublished.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPublished.Location = new System.Drawing.Point(8, 62);
            this.chkPublished.Name = "chkPublished";
            this.chkPublished.Size = new System.Drawing.Size(176, 21);
            this.chkPublished.TabIndex = 17;
            this.chkPublished.Text = "Published";
            // 
            // chkShared
            // 
            this.chkShared.Enabled = false;
            this.chkShared.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShared.Location = new System.Drawing.Point(192, 42);
            this.chkShared.Name = "chkShared";
            this.chkShared.Size = new System.Drawing.Size(160, 20);
            this.chkShared.TabIndex = 16;
            this.chkShared.Text = "Shared";
            // 
            // chkPrivate
            // 
            this.chkPrivate.Enabled = false;
            this.chkPrivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrivate.Location = new System.Drawing.Point(8, 42);
            this.chkPrivate.Name = "chkPrivate";
            this.chkPrivate.Size = new System.Drawing.Size(176, 20);
            this.chkPrivate.TabIndex = 15;
            this.chkPrivate.Text = "Private";
            // 
            // chkUnarbussed
            // 
            this.chkUnarbussed.Enabled = false;
            this.chkUnarbussed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUnarbussed.Location = new System.Drawing.Point(192, 21);
            this.chkUnarbussed.Name = "chkUnarbussed";
            this.chkUnarbussed.Size = new System.Drawing.Size(160, 21);
            this.chkUnarbussed.TabIndex = 14;
            this.chkUnarbussed.Text = "Unarbussed";
            // 
            // chkArbussed
            // 
            this.chkArbussed.Enabled = false;
            this.chkArbussed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkArbussed.Location = new System.Drawing.Point(8, 21);
            this.chkArbussed.Name = "chkArbussed";
            this.chkArbussed.Size = new System.Drawing.Size(176, 21);
            this.chkArbussed.TabIndex = 13;
            this.chkArbussed.Text = "Arbussed";
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblDesc.Location = new System.Drawing.Point(16, 208);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(61, 16);
            this.lblDesc.TabIndex = 11;
            this.lblDesc.Text = "Description";
            // 
            // lblKeywords
            // 
            this.lblKeywords.AutoSize = true;
            this.lblKeywords.BackColor = System.Drawing.Color.Transparent;
            this.lblKeywords.Location = new System.Drawing.Point(16, 166);
            this.lblKeywords.Name = "lblKeywords";
            this.lblKeywords.Size = new System.Drawing.Size(56, 16);
            this.lblKeywords.TabIndex = 10;
            this.lblKeywords.Text = "KeyWords";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblLocation.Location = new System.Drawing.Point(16, 111);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(53, 16);
            this.lblLocation.TabIndex = 9;
            this.lblLocation.Text = "Location :";
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblFileName.Location = new System.Drawing.Point(16, 21);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(62, 16);
            this.lblFileName.TabIndex = 8;
            this.lblFileName.Text = "File Name :";
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDescription.Location = new System.Drawing.Point(16, 229);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(328, 28);
            this.txtDescription.TabIndex = 6;
            this.txtDescription.Text = "";
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(24, 42);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(24, 20);
            this.pbIcon.TabIndex = 34;
            this.pbIcon.TabStop = false;
            // 
            // txtLocation
            // 
            this.txtLocation.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLocation.Location = new System.Drawing.Point(16, 132);
            this.txtLocation.Multiline = true;
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size(328, 27);
            this.txtLocation.TabIndex = 3;
            this.txtLocation.Text = "";
            // 
            // txtFileName
            // 
            this.txtFileName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFileName.Location = new System.Drawing.Point(56, 42);
            this.txtFileName.Multiline = true;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(288, 20);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.Text = "";
            // 
            // txtKeywords
            // 
            this.txtKeywords.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.txtKeywords.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtKeywords.Location = new System.Drawing.Point(16, 187);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ReadOnly = true;
            this.txtKeywords.Size = new System.Drawing.Size(328, 21);
            this.txtKeywords.TabIndex = 4;
            this.txtKeywords.Text = "";
            // 
            // gbFileProperties
            // 
            this.gbFileProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.lblFileSize,
																							this.txtFileSize,
																							this.txtDescription,
																							this.lnkEditKeywords,
																							this.lnkOpenFile,
																							this.pbIcon,
																							this.lblDesc,
																							this.lblKeywords,
																							this.lblLocation,
																							this.lblFileName,
																							this.txtKeywords,
																							this.txtFileName,
																							this.lnkEditDesc,
																							this.txtLocation});
            this.gbFileProperties.Location = new System.Drawing.Point(16, 7);
            this.gbFileProperties.Name = "gbFileProperties";
            this.gbFileProperties.Size = new System.Drawing.Size(368, 263);
            this.gbFileProperties.TabIndex = 41;
            this.gbFileProperties.TabStop = false;
            this.gbFileProperties.Text = "File Properties";
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.BackColor = System.Drawing.Color.Transparent;
            this.lblFileSize.Location = new System.Drawing.Point(16, 62);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(54, 16);
            this.lblFileSize.TabIndex = 41;
            this.lblFileSize.Text = "File Size :";
            // 
            // txtFileSize
            // 
            this.txtFileSize.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.txtFileSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFileSize.Location = new System.Drawing.Point(16, 83);
            this.txtFileSize.Multiline = true;
            this.txtFileSize.Name = "txtFileSize";
            this.txtFileSize.ReadOnly = true;
            this.txtFileSize.Size = new System.Drawing.Size(160, 21);
            this.txtFileSize.TabIndex = 2;
            this.txtFileSize.Text = "";
            // 
            // gbLornenoStatus
            // 
            this.gbLornenoStatus.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.chkPublished,
																						 this.chkShared,
																						 this.chkPrivate,
																						 this.chkUnarbussed,
																						 this.chkArbussed});
            this.gbLornenoStatus.Location = new System.Drawing.Point(16, 277);
            this.gbLornenoStatus.Name = "gbLornenoStatus";
            this.gbLornenoStatus.Size = new System.Drawing.Size(368, 90);
            this.gbLornenoStatus.TabIndex = 40;
            this.gbLornenoStatus.TabStop = false;
            this.gbLornenoStatus.Text = "Lorneno Status";
            // 
            // btnClose
            // 
            this.btnClose.Active = true;
            this.btnClose.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnClose.GradientStyle = Lorneno.Windows.Controls.GradientStyles.BackwardDiagonal;
            this.btnClose.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnClose.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnClose.HoverColorB = System.Drawing.Color.White;
            this.btnClose.HoverImage = null;
            this.btnClose.InActiveImage = null;
            this.btnClose.Location = new System.Drawing.Point(224, 381);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnClose.NormalColorA = System.Drawing.Color.White;
            this.btnClose.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnClose.NormalImage = null;
            this.btnClose.Radius = 5;
            this.btnClose.Size = new System.Drawing.Size(136, 25);
            this.btnClose.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // LornenoFileProperties
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(394, 434);
            this.Controls.Add(this.gbFileProperties);
            this.Controls.Add(this.gbLornenoStatus);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LornenoFileProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Properties";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LornenoFileProperties_KeyPress);
            this.Load += new System.EventHandler(this.LornenoFileProperties_Load);
            this.gbFileProperties.ResumeLayout(false);
            this.gbLornenoStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Overwrites every designer text, including the text boxes, with resource strings;
        /// LoadProperties must run afterwards or these strings would replace the file's values.
        /// </summary>
        private void LoadStrings()
        {
            this.Text = FormStrings.LornenoFileProperties_Text;

            this.lblLocation.Text = FormStrings.LornenoFileProperties_lblLocation;
            this.chkArbussed.Text = FormStrings.LornenoFileProperties_chkArbussed;
            this.chkShared.Text = FormStrings.LornenoFileProperties_chkShared;
            this.chkPublished.Text = FormStrings.LornenoFileProperties_chkPublished;
            this.lnkEditDesc.Text = FormStrings.LornenoFileProperties_lnkEditDesc;
            this.txtFileName.Text = FormStrings.LornenoFileProperties_txtFileName;
            this.gbFileProperties.Text = FormStrings.LornenoFileProperties_gbFileProperties;
            this.gbLornenoStatus.Text = FormStrings.LornenoFileProperties_gbLornenoStatus;
            this.btnClose.Text = FormStrings.LornenoFileProperties_btnClose;
            this.lblKeywords.Text = FormStrings.LornenoFileProperties_lblKeywords;
            this.lnkOpenFile.Text = FormStrings.LornenoFileProperties_lnkOpenFile;
            this.lnkEditKeywords.Text = FormStrings.LornenoFileProperties_lnkEditKeywords;
            this.txtLocation.Text = FormStrings.LornenoFileProperties_txtLocation;
            this.chkPrivate.Text =FormStrings.LornenoFileProperties_chkPrivate;
            this.txtKeywords.Text = FormStrings.LornenoFileProperties_txtKeywords;
            this.chkUnarbussed.Text =  FormStrings.LornenoFileProperties_chkUnArbussed;
            this.lblDesc.Text =  FormStrings.LornenoFileProperties_lblDesc;
            this.lblFileName.Text = FormStrings.LornenoFileProperties_lblFileName;
            this.txtFileSize.Text = FormStrings.LornenoFileProperties_txtFileSize;
            this.txtDescription.Text = FormStrings.LornenoFileProperties_txtDescription;
            this.lblFileSize.Text = FormStrings.LornenoFileProperties_lblFileSize;
            this.ttp.SetToolTip(this.lblLocation, Tooltips.LornenoFileProperties_lblLocation);
            this.ttp.SetToolTip(this.chkArbussed, Tooltips.LornenoFileProperties_chkArbussed);
            this.ttp.SetToolTip(this.chkShared, Tooltips.LornenoFileProperties_chkShared);
            this.ttp.SetToolTip(this.chkPublished, Tooltips.LornenoFileProperties_chkPublished);
            this.ttp.SetToolTip(this.lnkEditDesc, Tooltips.LornenoFileProperties_lnkEditDesc);
            this.ttp.SetToolTip(this.txtFileName, Tooltips.LornenoFileProperties_txtFileName);
            this.ttp.SetToolTip(this.gbFileProperties, Tooltips.LornenoFileProperties_gbFileProperties);
            this.ttp.SetToolTip(this.gbLornenoStatus, Tooltips.LornenoFileProperties_gbLornenoStatus);
            this.ttp.SetToolTip(this.btnClose, Tooltips.LornenoFileProperties_btnClose);
            this.ttp.SetToolTip(this.lblKeywords, Tooltips.LornenoFileProperties_lblKeywords);
            this.ttp.SetToolTip(this.lnkOpenFile, Tooltips.LornenoFileProperties_lnkOpenFile);
            this.ttp.SetToolTip(this.lnkEditKeywords, Tooltips.LornenoFileProperties_lnkEditKeywords);
            this.ttp.SetToolTip(this.txtLocation, Tooltips.LornenoFileProperties_txtLocation);
            this.ttp.SetToolTip(this.chkPrivate, Tooltips.LornenoFileProperties_chkPrivate);
            this.ttp.SetToolTip(this.txtKeywords, Tooltips.LornenoFileProperties_txtKeywords);
            this.ttp.SetToolTip(this.chkUnarbussed, Tooltips.LornenoFileProperties_chkUnarbussed);
            this.ttp.SetToolTip(this.lblDesc, Tooltips.LornenoFileProperties_lblDesc);
            this.ttp.SetToolTip(this.lblFileName, Tooltips.LornenoFileProperties_lblFileName);
            this.ttp.SetToolTip(this.txtFileSize, Tooltips.LornenoFileProperties_txtFileSize);
            this.ttp.SetToolTip(this.txtDescription, Tooltips.LornenoFileProperties_txtDescription);
            this.ttp.SetToolTip(this.lblFileSize,Tooltips.LornenoFileProperties_lblFileSize);
        
        }

        /// <summary>
        /// Also reached from ProcessCmdKey for Enter and Escape, with a null EventArgs.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles both Edit links. The dialog receives the same _objAF reference, and afterwards
        /// both boxes are reread from _objAF, so edits appear only if the dialog changed that
        /// object. In multi-file mode the links are disabled.
        /// </summary>
        private void lnkEditKeywords_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (_objAF != null)
            {
                // Load the LornenoFile window
                LornenoKeywords objDlgKeywords = new LornenoKeywords(this._objAF);
                objDlgKeywords.ShowDialog();

                // check if user clicked OK
                if (objDlgKeywords.IsDialogResultOk)
                {
                    // Both fields are refreshed whichever link was clicked.
                    this.txtKeywords.Text = _objAF.Keywords;
                    this.txtDescription.Text = _objAF.Description;
                }

            }
        }

        /// <summary>
        /// Fills the controls from _objAF. In multi-file mode it uses the summary flags; for a
        /// single file it asks the privacy provider. A null _objAF leaves the resource strings in
        /// place.
        /// </summary>
        private void LoadProperties()
        {
            if (_objAF != null)
            {
                this.txtFileName.Text = _objAF.Name;
                this.txtLocation.Text = _objAF.ClientLocation;
                txtFileSize.Text = GetSpaceInCorrectUnits(_objAF.Size);
                this.txtKeywords.Text = _objAF.Keywords;
                this.txtDescription.Text = _objAF.Description;

                // Any state other than these two leaves both state boxes unchecked, which is what
                // happens when the files disagree in multi-file mode.
                switch (_objAF.FileState)
                {
                    case LornenoFileState.ARBUSSED:

                        this.chkArbussed.Checked = true;

                        break;

                    case LornenoFileState.UNARBUSSED:
                        this.chkUnarbussed.Checked = true;

                        break;

                }

                #region Set the privacy checkboxes
                // Private takes precedence: when it is set, Shared and Published are left
                // unchecked, whatever their flags hold. Example: three private files that are also
                // shared show only Private.
                if (bAreMultipleFiles)
                {
                    if (bArePrivate)
                    {
                        this.chkPrivate.Checked = true;
                    }
                    else
                    {
                        this.chkShared.Checked = bAreShared;
                        this.chkPublished.Checked = bArePublished;
                    }
                    // The placeholder location and description can't be opened or edited, so all
                    // three links are turned off.
                    this.lnkOpenFile.Enabled = false;
                    this.lnkEditKeywords.Enabled = false;
                    this.lnkEditDesc.Enabled = false;
                }
                else
                {
                    try
                    {
                        Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider objFilePrivacyStatus;

                        objFilePrivacyStatus = Lorneno.Client.BusinessObjects.FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();

                        if (objFilePrivacyStatus.IsPrivate(_objAF.LornenoFileID))
                        {
                            this.chkPrivate.Checked = true;
                        }
                        else
                        {
                            // Each property is a separate provider call keyed by LornenoFileID; a
                            // throw from the first call leaves both boxes unchecked.
                            this.chkPublished.Checked = objFilePrivacyStatus.IsPublished(_objAF.LornenoFileID);
                            this.chkShared.Checked = objFilePrivacyStatus.IsShared(_objAF.LornenoFileID);
                        }
                    }
                    catch (Lorneno.Client.BusinessObjects.FilePrivacyStatusProviderException objExcept)
                    {
                        ExceptionPublisher.Publish(objExcept);
                    }
                    catch (ArgumentException objArgExcept)
                    {
                        ExceptionPublisher.Publish(objArgExcept);
                    }
                }
                #endregion

                // Load the icon if it exists on the image list, else load the default icon
                IconList il = IconList.GetIconList();
                ImageList imgList = il.GetImageList();
                pbIcon.BackColor = Color.Transparent;
                // Skipped for several files, because ClientLocation then holds placeholder text,
                // not a path.
                if (!bAreMultipleFiles)
                {
                    try
                    {
                        // The extension is taken from ClientLocation with its leading dot removed
                        // before lookup, e.g. "report.doc" becomes "doc".
                        string extension = System.IO.Path.GetExtension(_objAF.ClientLocation);
                        extension = extension.TrimStart('.');
                        pbIcon.Image = imgList.Images[il.Get(extension)];
                    }
                    catch (Exception exc)
                    {
                        // Any failure in the lookup or indexing is published, and the picture box
                        // stays empty.
                        ExceptionPublisher.Publish(exc);
                    }
                }
           }
        }
        /// <summary>
        /// The order matters: strings first, then properties, so the file's values replace the
        /// placeholder texts from LoadStrings.
        /// </summary>
        private void LornenoFileProperties_Load(object sender, System.EventArgs e)
        {
         
            // Load the text onto the controls
            LoadStrings();

            // Load the Arbusfile properties onto the controls
            LoadProperties();

            
        }

        /// <summary>
        /// Sends _objAF to the list manager; any exception from creating the manager or updating is
        /// discarded without being published.
        /// </summary>
        private void UpdateLornenoFile()
        {
            try
            {
                Lorneno.Client.BusinessObjects.LornenoListManager objALM = Lorneno.Client.BusinessObjects.LornenoListManager.CreateLornenoListManager();

                objALM.UpdateLornenoFile(this._objAF);
            }
            catch (Exception)
            {
            }
        }

        private void lnkOpenFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens whatever path the location box shows, not _objAF directly.
            OpenFile(this.txtLocation.Text);
        }

        /// <summary>
        /// Tries the file's registered association first; on any failure it falls back to the Open
        /// With dialog, and only a failure there is published.
        /// </summary>
        private void OpenFile(string FileName)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo(FileName);
                si.UseShellExecute = true;
                System.Diagnostics.Process.Start(si);
            }
            catch (Exception)
            {
                try
                {
                    //The is usually caused by a unregistered file type
                    OpenAs(FileName);
                }
                catch (Exception excexc)
                {
                    ExceptionPublisher.Publish(excexc);
                }
            }
        }

        // Shows the "Open with" dialog when the file could not be opened by its association
        private static void OpenAs(string file)
        {
            // ShellExecuteEx requires the structure's size field to be set before the call.
            ShellExecuteInfo info = new ShellExecuteInfo();
            info.Size = Marshal.SizeOf(info);
            info.Verb = "openas";
            info.File = file;
            info.Show = SW_NORMAL;

            // A parameterless Win32Exception reads the last Win32 error, which SetLastError = true
            // on the import preserves.
            if (!ShellExecuteEx(ref info))
                throw new System.ComponentModel.Win32Exception();
        }

        [System.Runtime.InteropServices.DllImport("Shell32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecuteInfo);


        /// <summary>
        /// A key press with character code 18 opens a ReferencePoolDetails window without blocking
        /// this dialog; any other key is ignored.
        /// </summary>
        private void LornenoFileProperties_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
              int nCharStroke = (int)e.KeyChar;
            
                if(nCharStroke == 18)
                {
                    ReferencePoolDetails objReferencePoolDetails = new ReferencePoolDetails();
                    objReferencePoolDetails.Show();
                }
        }

        private void lnkConfigureLorneno_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Shown modally, so this returns only after that dialog closes.
            ConfigureLorneno objConfigureArus = new ConfigureLorneno();
            objConfigureArus.ShowDialog();
        }

        private void lnkConfigureArchive_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Shown modally, like the configure dialog above.
            ConfigureArchive objConfigureArchive = new ConfigureArchive();
            objConfigureArchive.ShowDialog();
        }

        /// <summary>
        /// Picks the largest unit below which the value falls, using powers of 1024. Sizes below
        /// 1024, negative ones included, are shown as raw bytes. Larger values are rounded to two
        /// places and then formatted with one decimal. Example: 1,500,000 bytes falls in the MB
        /// branch, 1500000/1048576 = 1.4305 rounds to 1.43 and shows as "1.4".
        /// </summary>
        private string GetSpaceInCorrectUnits(long lnSpace)
        {
            Decimal dSpace;

            if (lnSpace < 1024)
            {
                return UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_BYTES(lnSpace.ToString());
            }
            else if (lnSpace < 1048576)
            {
                // Near a boundary the rounding can reach the next unit's value: 1,048,575 bytes
                // gives 1023.999, which rounds to 1024.00 and shows as "1024.0" in KB.
                dSpace = Math.Round(lnSpace / (Decimal)1024, 2);
                return UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_KB(dSpace.ToString("0.0"));
            }
            else if (lnSpace < 1073741824)
            {
                dSpace = Math.Round(lnSpace / (Decimal)1048576, 2);
                return UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_MB(dSpace.ToString("0.0"));

            }
            else
            {
                dSpace = Math.Round(lnSpace / (Decimal)1073741824, 2);
                return UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_GB(dSpace.ToString("0.0"));
            }
        }

        /// <summary>
        /// Enter and Escape both close the dialog; returning true marks the key handled so the base
        /// class and controls don't process it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                this.btnClose_Click(this, null);
                return true;
            }

            if (keyData == Keys.Escape)
            {
                this.btnClose_Click(this, null);
                return true;
            }
            // All other keys follow normal form processing.
            return base.ProcessCmdKey(ref msg, keyData);

        }

    }
}
