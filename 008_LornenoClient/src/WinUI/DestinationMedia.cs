/*
 * Dialog in which the user picks where archives are written: a CD/DVD writer, a connected drive or
 * folder, or a network share. Each of the three choice buttons opens its own picker and checks the
 * result against the kind of drive it expects through ValidateDrive. On success it writes the path
 * into txtSelectedLocation and records the kind in _enMediaType; a network choice also keeps a
 * credential in _objAMC. Load fills the location label from stored media when an ID is given. OK
 * compares the chosen type and path with the starting media, asks before replacing it, and builds
 * a new ArchivalMedia that the caller reads through the properties once the dialog closes with its
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.IO;

using Lorneno.Client.Resources;
using Lorneno.Client.WinUI.Controls;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Microsoft.Win32;

using Lorneno.Common;

using Lorneno.Windows.Controls;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;


using System.Security.Principal;
using System.ComponentModel;
using System.Diagnostics;
using Lorneno.Client.BusinessObjects;

using DriveType = Lorneno.Common.DriveType;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for DestinationMedia.
	/// </summary>
	public class DestinationMedia : Lorneno.Windows.Forms.LonghornForm
	{
		#region Private Variables

        private Label lblSelectedLocation;
		private System.ComponentModel.IContainer components=null;
		/// <summary>
		/// Filled only when the media is supplied to the constructor (bShowDBArchivalMedia false).
		/// It holds the stored media for the ID, so OK can tell whether the user picked that same
		/// media again.
		/// </summary>
		ArchivalMedia _objActualArchivalMedia;
		private string _sArchivalMediaID;
		/// <summary>
		/// The media shown when the dialog opens, either read in Load or passed to the constructor.
		/// After a confirmed change OK replaces it with a newly built object, and Cancel sets it to
		/// null.
		/// </summary>
		private ArchivalMedia _objArchivalMedia;
		/// <summary>
		/// Credential for a network destination. The network button or the password prompt in
		/// ValidateDrive sets it, and a failed check clears it. On OK it is either tied to the new
		/// media ID or dropped for other media types.
		/// </summary>
		private ArchivalMediaCredential _objAMC;
		/// <summary>
		/// Stays false unless OK finds a different type or path and the user does not cancel the
		/// confirmation.
		/// </summary>
		private bool _bIsArchivalMediaChanged;
        private Label lblHeading;
        private ToolTip ttp;
        /// <summary>
        /// These folder paths are filled in both constructors and compared by IsNotAllowedFolder
        /// against the folder picked for connected media.
        /// </summary>
        private string strAdminToolsDir=string.Empty;
        private string strFontsDir=string.Empty;
        private Panel pnlRemovableMedia;
        private ColorButton lnkQuickArchive;
        private Label lblRemovableMedia;
        private PictureBox pictureBox1;
        private Label lblRemovableMediaHeader;
		
		private ColorButton lnkConnectedMedia;
        private Label lblConnectedMedia;
        private PictureBox pictureBox2;
        private Panel pnlConnectedMedia;
        private Panel pnlNetworkLocation;
        private ColorButton lnkNetworkLocation;
        private Label lblNetworkLocation;
        private PictureBox pictureBox3;
        private Label lblNetworkLocationHeader;
        private Label lblConnectedMediaHeader;
        private ColorButton btnOK;
        private ColorButton btnCancel;
        /// <summary>
        /// Although named like a text box, this is a Label. Its Text is the only record of the
        /// chosen path, and OK reads the path from it.
        /// </summary>
        private Label txtSelectedLocation;


        private string strAdminToolsDirVista;
		#endregion

		#region Call By Properties

		/// <summary>
		/// Read by the caller after the dialog closes, together with the ArchivalMedia and
		/// ArchivalMediaCredential properties.
		/// </summary>
		public bool isArchivalMediaChanged 
		{
			get
			{
				return _bIsArchivalMediaChanged;
			}
		}

		/// <summary>
		/// This Property give ArchivalMedia, if this Control is called from 
		/// the new Job Wizard, this property will give the Active media, which can be used in the next 
		/// screen of the wizard.
		/// incase this control is called through the Setting for cancelled archive jobs
		/// this propert will give the same Archive Media which was passed to this control through
		/// its constructor.
		/// </summary>
		public ArchivalMedia ArchivalMedia 
		{
			get
			{
				return _objArchivalMedia;
			}
			
		}

		/// <summary>
		/// After OK this is non-null only when the new media is a network path, and then its
		/// ArchivalMediaID equals the new media's ID.
		/// </summary>
		public ArchivalMediaCredential ArchivalMediaCredential 
		{
			get
			{
				return _objAMC;
			}
			
		}

		
		/// <summary>
		/// Stays None until one of the three pickers succeeds. If OK is pressed without using a
		/// picker, it compares None against the stored type.
		/// </summary>
		private MediaType _enMediaType = MediaType.None;
		/// <summary>
		/// True for the one-argument constructor, where Load reads the stored media into
		/// _objArchivalMedia. False when the media is supplied, where Load reads into
		/// _objActualArchivalMedia instead.
		/// </summary>
		private bool bShowDBArchivalMedia = true;
		#endregion
		
		/// <summary>
		/// Used when the dialog shows media already kept in the store. Passing null or an empty ID
		/// starts with no media and no store lookup.
		/// </summary>
		public DestinationMedia(string sArchivalMediaID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this._sArchivalMediaID=sArchivalMediaID;

			string strAdminToolsDirectory=UserMessages.CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORY;
            string strAdminToolsDirectoryVista = UserMessages.CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORYVISTA;
            string strFontsDirectory=UserMessages.CUSTOMIZESETTINGS_FONTSDIRECTORY;
			// Each of these paths is built from the Windows folder or the parent of a system
			// folder plus a localized folder name. They are later used to reject forbidden
			// destinations.
			strFontsDir= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows),strFontsDirectory);
			strAdminToolsDir=Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)),strAdminToolsDirectory);
            
            // Unlike the line above, this joins the folder name to the common application data
            // folder itself, not to its parent.
            strAdminToolsDirVista = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), strAdminToolsDirectoryVista);
		}

        /// <summary>
        /// Function to Set Control Font according to Config Settings
        /// </summary>
        /// 
        private void SetControlFont()
        {
            //Set the Font for Control

            //For Heading Label
            string strFontName = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            // The size is parsed with the invariant culture, so a configured value of 10.5 reads
            // as ten and a half even where the user's culture writes decimals with a comma.
            string strFontSize = System.Configuration.ConfigurationSettings.AppSettings["HeadingFontSize"];
            float fltFontSize = (float)(Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture));
            Font ctrlFont = new Font(strFontName, fltFontSize, FontStyle.Bold);


            //FO the heading Labels
            this.lblRemovableMediaHeader.Font = ctrlFont;
            // One bold font object is shared by all four heading labels.
            this.lblConnectedMediaHeader.Font = ctrlFont;
            this.lblNetworkLocationHeader.Font = ctrlFont;
            this.lblSelectedLocation.Font = ctrlFont;
           

            //For the Description Label
            strFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
            fltFontSize = (float)(Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture));
            // A second, regular-weight font at the default size goes only to the OK and Cancel
            // buttons. The picker buttons keep the form font set in LoadCustomControlFontInfo.
            ctrlFont = new Font(strFontName, fltFontSize, FontStyle.Regular);


            //For the Button
            this.btnOK.Font = ctrlFont;
            this.btnCancel.Font = ctrlFont;
            this.btnOK.TextAlignment = TextAlign.Center;
            this.btnCancel.TextAlignment = TextAlign.Center;
        }	
		
		/// <summary>
		/// Used when the caller already holds the media to show. The ID is still looked up in Load,
		/// but only to fill _objActualArchivalMedia for the comparison in OK.
		/// </summary>
		public DestinationMedia(string sArchivalMediaID,ArchivalMedia objAMToBeShown)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this._sArchivalMediaID=sArchivalMediaID;
			_objArchivalMedia=objAMToBeShown;
			this.bShowDBArchivalMedia=false;

			string strAdminToolsDirectory=UserMessages.CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORY;
            string strAdminToolsDirectoryVista = UserMessages.CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORYVISTA;
            string strFontsDirectory = UserMessages.CUSTOMIZESETTINGS_FONTSDIRECTORY;
			strFontsDir= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows),strFontsDirectory);
			strAdminToolsDir=Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)),strAdminToolsDirectory);
            
            strAdminToolsDirVista = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), strAdminToolsDirectoryVista);
		}
		
		/// <summary>
		/// Fonts and captions are set first because LoadString resets the location label. That
		/// reset must happen before the media path is written into the label below, or the path
		/// would be overwritten.
		/// </summary>
		private void DestinationMedia_Load(object sender, EventArgs e)
		{
			LoadCustomControlFontInfo();
			this.LoadString();

            //To set Control's Font from the Config Settings
            this.SetControlFont();

            try
			{
                // With no ID there is no store lookup, and the label keeps its default text, so OK
                // will demand a selection.
                if (this._sArchivalMediaID != null && this._sArchivalMediaID != string.Empty)
				{
					ArchivalJobManager objAJM=new ArchivalJobManager();

					//Incase the control shows the destination media for cancelled archival job
					if (bShowDBArchivalMedia)
					{	
						_objArchivalMedia=objAJM.GetArchivalMedia(this._sArchivalMediaID);
					}
						//incase the control shows the destination media for new archival job
					else
					{
						this._objActualArchivalMedia=objAJM.GetArchivalMedia(this._sArchivalMediaID);
					}

					objAJM=null;

					
				// When the media was supplied, this is the object passed to the constructor, so
				// the label shows that path rather than the stored one.
				if ( _objArchivalMedia != null )
					{
                        this.txtSelectedLocation.Text = _objArchivalMedia.MediaPath;
						
					}
				}
			}
			catch(Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalJobManagerInitException)
			{
				// Both kinds of store failure show the same warning and leave the form open with
				// the label's default text.
				System.Windows.Forms.MessageBox.Show(UserMessages.DESTINATIONMEDIA_ERR_DB,UserMessages.GLOBALS_APPLICATION_NAME,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			catch(Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalJobManagerException)
			{
                System.Windows.Forms.MessageBox.Show(UserMessages.DESTINATIONMEDIA_ERR_DB, UserMessages.GLOBALS_APPLICATION_NAME, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}

        }

        /// <summary>
        /// The three picker buttons take the form font, which the designer sets to 8.25 points;
        /// SetControlFont does not change them afterwards.
        /// </summary>
        private void LoadCustomControlFontInfo()
        {
            //Set the Inherit font for the Custome control
            this.lnkQuickArchive.Font = this.Font;
            this.lnkConnectedMedia.Font = this.Font;
            this.lnkNetworkLocation.Font = this.Font;
        }
        		
		/// <summary>
		/// Both sides are trimmed of separators at each end and compared without regard to case. If
		/// the fonts path is C:\Windows\Fonts, a pick of c:\windows\fonts\ matches and is refused.
		/// A subfolder such as C:\Windows\Fonts\Sub does not match and is allowed.
		/// </summary>
		private bool IsNotAllowedFolder(string strDirectory)
		{				       	
            if (string.Compare(strDirectory.Trim(Path.DirectorySeparatorChar), strFontsDir.Trim(Path.DirectorySeparatorChar), true) == 0)
            {
                return true;
            }


            if (string.Compare(strDirectory.Trim(Path.DirectorySeparatorChar), strAdminToolsDir.Trim(Path.DirectorySeparatorChar), true) == 0)
            {
                return true;
            }

            if (string.Compare(strDirectory.Trim(Path.DirectorySeparatorChar), strAdminToolsDirVista.Trim(Path.DirectorySeparatorChar), true) == 0)
            {
                return true;
            }
            return false;
        }

		
		/// <summary>
		/// Replaces the designer's text with resource strings for the title, headings, descriptions
		/// and buttons.
		/// </summary>
		private void LoadString()
		{
			this.Text=FormStrings.DestinationMedia_Text;
			

			lblHeading.Text=FormStrings.DestinationMedia_lblHeading;

			lnkConnectedMedia.Text=FormStrings.DestinationMedia_lnkConnectedMedia;
			btnCancel.Text=FormStrings.DestinationMedia_btnCancel;
            lblRemovableMedia.Text = FormStrings.DestinationMedia_lblRemovableMedia;
            lblSelectedLocation.Text = FormStrings.DestinationMedia_lblSelectedLocation;
			lnkNetworkLocation.Text=FormStrings.DestinationMedia_lnkNetworkLocation;
			lnkQuickArchive.Text=FormStrings.DestinationMedia_lnkQuickArchive;
					
			lblConnectedMedia.Text=FormStrings.DestinationMedia_lblConnectedMedia;
			lblNetworkLocation.Text=FormStrings.DestinationMedia_lblNetworkLocation;
			// This sets the location label to its default text, empty until a location is
			// chosen (OK checks for it). Load later replaces it with the media path when one exists.
			txtSelectedLocation.Text =FormStrings.DestinationMedia_txtSelectedLocation;
            
            				
            lblConnectedMediaHeader.Text=FormStrings.DestinationMedia_lblConnectedMediaHeader;
            lblRemovableMediaHeader.Text=FormStrings.DestinationMedia_lblRemovableMediaHeader;
            lblNetworkLocationHeader.Text=FormStrings.DestinationMedia_lblNetworkMediaHeader;
			btnOK.Text=FormStrings.DestinationMedia_btnOK;
		}

		
		#region windows generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Generated Code
		/// <summary>
		/// The three panels are docked to the top and added to the form in reverse order, so they
		/// stack as removable at 0, connected at 97 and network at 201. Each panel's button is
		/// wired to its picker handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DestinationMedia));
            this.lblSelectedLocation = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.pnlRemovableMedia = new System.Windows.Forms.Panel();
            this.lblRemovableMediaHeader = new System.Windows.Forms.Label();
            this.lnkQuickArchive = new Lorneno.Windows.Controls.ColorButton();
            this.lblRemovableMedia = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlConnectedMedia = new System.Windows.Forms.Panel();
            this.lblConnectedMediaHeader = new System.Windows.Forms.Label();
            this.lnkConnectedMedia = new Lorneno.Windows.Controls.ColorButton();
            this.lblConnectedMedia = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pnlNetworkLocation = new System.Windows.Forms.Panel();
            this.lblNetworkLocationHeader = new System.Windows.Forms.Label();
            this.lnkNetworkLocation = new Lorneno.Windows.Controls.ColorButton();
            this.lblNetworkLocation = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnOK = new Lorneno.Windows.Controls.ColorButton();
            this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
            this.txtSelectedLocation = new System.Windows.Forms.Label();
            this.pnlRemovableMedia.SuspendLayout();
            this.pnlConnectedMedia.SuspendLayout();
            this.pnlNetworkLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelectedLocation
            // 
            this.lblSelectedLocation.Location = new System.Drawing.Point(8, 320);
            this.lblSelectedLocation.Name = "lblSelectedLocation";
            this.lblSelectedLocation.Size = new System.Drawing.Size(424, 32);
            this.lblSelectedLocation.TabIndex = 42;
            this.lblSelectedLocation.Text = "Selected archival location";
            this.lblSelectedLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeading
            // 
            this.lblHeading.Location = new System.Drawing.Point(16, 14);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(408, 28);
            this.lblHeading.TabIndex = 48;
            this.lblHeading.Text = "Choose the archival media for archiving.";
            // 
            // pnlRemovableMedia
            // 
            this.pnlRemovableMedia.Controls.Add(this.lblRemovableMediaHeader);
            this.pnlRemovableMedia.Controls.Add(this.lnkQuickArchive);
            this.pnlRemovableMedia.Controls.Add(this.lblRemovableMedia);
            this.pnlRemovableMedia.Controls.Add(this.pictureBox1);
            this.pnlRemovableMedia.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRemovableMedia.Location = new System.Drawing.Point(0, 0);
            this.pnlRemovableMedia.Name = "pnlRemovableMedia";
            this.pnlRemovableMedia.Size = new System.Drawing.Size(442, 97);
            this.pnlRemovableMedia.TabIndex = 49;
            // 
            // lblRemovableMediaHeader
            // 
            this.lblRemovableMediaHeader.Location = new System.Drawing.Point(8, 7);
            this.lblRemovableMediaHeader.Name = "lblRemovableMediaHeader";
            this.lblRemovableMediaHeader.Size = new System.Drawing.Size(216, 16);
            this.lblRemovableMediaHeader.TabIndex = 48;
            this.lblRemovableMediaHeader.Text = "CD/DVD";
            // 
            // lnkQuickArchive
            // 
            this.lnkQuickArchive.Active = true;
            this.lnkQuickArchive.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Reduced;
            this.lnkQuickArchive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkQuickArchive.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lnkQuickArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lnkQuickArchive.GradientStyle = Lorneno.Windows.Controls.GradientStyles.DiagonalTopToBottom;
            this.lnkQuickArchive.HoverBorderColor = System.Drawing.Color.Gray;
            this.lnkQuickArchive.HoverColorA = System.Drawing.Color.Gainsboro;
            this.lnkQuickArchive.HoverColorB = System.Drawing.Color.White;
            this.lnkQuickArchive.HoverImage = null;
            this.lnkQuickArchive.InActiveImage = null;
            this.lnkQuickArchive.Location = new System.Drawing.Point(181, 64);
            this.lnkQuickArchive.Name = "lnkQuickArchive";
            this.lnkQuickArchive.NormalBorderColor = System.Drawing.Color.Gray;
            this.lnkQuickArchive.NormalColorA = System.Drawing.Color.White;
            this.lnkQuickArchive.NormalColorB = System.Drawing.Color.Gainsboro;
            this.lnkQuickArchive.NormalImage = null;
            this.lnkQuickArchive.Radius = 2;
            this.lnkQuickArchive.Size = new System.Drawing.Size(232, 30);
            this.lnkQuickArchive.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
            this.lnkQuickArchive.TabIndex = 47;
            this.lnkQuickArchive.Text = "Select CD/DVD Writer";
            this.lnkQuickArchive.Click += new System.EventHandler(this.btnRemovableMedia_Click);
            // 
            // lblRemovableMedia
            // 
            this.lblRemovableMedia.Location = new System.Drawing.Point(101, 27);
            this.lblRemovableMedia.Name = "lblRemovableMedia";
            this.lblRemovableMedia.Size = new System.Drawing.Size(312, 34);
            this.lblRemovableMedia.TabIndex = 45;
            this.lblRemovableMedia.Text = "Archive on CDs/DVDs including re-writables";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(29, 35);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(62, 62);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 46;
            this.pictureBox1.TabStop = false;
            // 
            // pnlConnectedMedia
            // 
            this.pnlConnectedMedia.Controls.Add(this.lblConnectedMediaHeader);
            this.pnlConnectedMedia.Controls.Add(this.lnkConnectedMedia);
            this.pnlConnectedMedia.Controls.Add(this.lblConnectedMedia);
            this.pnlConnectedMedia.Controls.Add(this.pictureBox2);
            this.pnlConnectedMedia.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConnectedMedia.Location = new System.Drawing.Point(0, 97);
            this.pnlConnectedMedia.Name = "pnlConnectedMedia";
            this.pnlConnectedMedia.Size = new System.Drawing.Size(442, 104);
            this.pnlConnectedMedia.TabIndex = 50;
            // 
            // lblConnectedMediaHeader
            // 
            this.lblConnectedMediaHeader.Location = new System.Drawing.Point(8, 7);
            this.lblConnectedMediaHeader.Name = "lblConnectedMediaHeader";
            this.lblConnectedMediaHeader.Size = new System.Drawing.Size(216, 16);
            this.lblConnectedMediaHeader.TabIndex = 49;
            this.lblConnectedMediaHeader.Text = "Connected Media";
            // 
            // lnkConnectedMedia
            // 
            this.lnkConnectedMedia.Active = true;
            this.lnkConnectedMedia.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Reduced;
            this.lnkConnectedMedia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkConnectedMedia.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lnkConnectedMedia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lnkConnectedMedia.GradientStyle = Lorneno.Windows.Controls.GradientStyles.DiagonalTopToBottom;
            this.lnkConnectedMedia.HoverBorderColor = System.Drawing.Color.Gray;
            this.lnkConnectedMedia.HoverColorA = System.Drawing.Color.Gainsboro;
            this.lnkConnectedMedia.HoverColorB = System.Drawing.Color.White;
            this.lnkConnectedMedia.HoverImage = null;
            this.lnkConnectedMedia.InActiveImage = null;
            this.lnkConnectedMedia.Location = new System.Drawing.Point(183, 71);
            this.lnkConnectedMedia.Name = "lnkConnectedMedia";
            this.lnkConnectedMedia.NormalBorderColor = System.Drawing.Color.Gray;
            this.lnkConnectedMedia.NormalColorA = System.Drawing.Color.White;
            this.lnkConnectedMedia.NormalColorB = System.Drawing.Color.Gainsboro;
            this.lnkConnectedMedia.NormalImage = null;
            this.lnkConnectedMedia.Radius = 2;
            this.lnkConnectedMedia.Size = new System.Drawing.Size(228, 30);
            this.lnkConnectedMedia.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
            this.lnkConnectedMedia.TabIndex = 47;
            this.lnkConnectedMedia.Text = "Select Connected Media";
            this.lnkConnectedMedia.Click += new System.EventHandler(this.btnLocalMedia_Click);
            // 
            // lblConnectedMedia
            // 
            this.lblConnectedMedia.Location = new System.Drawing.Point(103, 26);
            this.lblConnectedMedia.Name = "lblConnectedMedia";
            this.lblConnectedMedia.Size = new System.Drawing.Size(308, 48);
            this.lblConnectedMedia.TabIndex = 45;
            this.lblConnectedMedia.Text = "Archive on connected media such as thumb drives, external hard disks, local hard" +
                " disks (Not recommended)";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(31, 35);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(62, 62);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 46;
            this.pictureBox2.TabStop = false;
            // 
            // pnlNetworkLocation
            // 
            this.pnlNetworkLocation.Controls.Add(this.lblNetworkLocationHeader);
            this.pnlNetworkLocation.Controls.Add(this.lnkNetworkLocation);
            this.pnlNetworkLocation.Controls.Add(this.lblNetworkLocation);
            this.pnlNetworkLocation.Controls.Add(this.pictureBox3);
            this.pnlNetworkLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNetworkLocation.Location = new System.Drawing.Point(0, 201);
            this.pnlNetworkLocation.Name = "pnlNetworkLocation";
            this.pnlNetworkLocation.Size = new System.Drawing.Size(442, 104);
            this.pnlNetworkLocation.TabIndex = 51;
            // 
            // lblNetworkLocationHeader
            // 
            this.lblNetworkLocationHeader.Location = new System.Drawing.Point(8, 7);
            this.lblNetworkLocationHeader.Name = "lblNetworkLocationHeader";
            this.lblNetworkLocationHeader.Size = new System.Drawing.Size(216, 16);
            this.lblNetworkLocationHeader.TabIndex = 50;
            this.lblNetworkLocationHeader.Text = "Network Location";
            // 
            // lnkNetworkLocation
            // 
            this.lnkNetworkLocation.Active = true;
            this.lnkNetworkLocation.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Reduced;
            this.lnkNetworkLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkNetworkLocation.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lnkNetworkLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lnkNetworkLocation.GradientStyle = Lorneno.Windows.Controls.GradientStyles.DiagonalTopToBottom;
            this.lnkNetworkLocation.HoverBorderColor = System.Drawing.Color.Gray;
            this.lnkNetworkLocation.HoverColorA = System.Drawing.Color.Gainsboro;
            this.lnkNetworkLocation.HoverColorB = System.Drawing.Color.White;
            this.lnkNetworkLocation.HoverImage = null;
            this.lnkNetworkLocation.InActiveImage = null;
            this.lnkNetworkLocation.Location = new System.Drawing.Point(183, 71);
            this.lnkNetworkLocation.Name = "lnkNetworkLocation";
            this.lnkNetworkLocation.NormalBorderColor = System.Drawing.Color.Gray;
            this.lnkNetworkLocation.NormalColorA = System.Drawing.Color.White;
            this.lnkNetworkLocation.NormalColorB = System.Drawing.Color.Gainsboro;
            this.lnkNetworkLocation.NormalImage = null;
            this.lnkNetworkLocation.Radius = 2;
            this.lnkNetworkLocation.Size = new System.Drawing.Size(228, 30);
            this.lnkNetworkLocation.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
            this.lnkNetworkLocation.TabIndex = 47;
            this.lnkNetworkLocation.Text = "Select Network Location";
            this.lnkNetworkLocation.Click += new System.EventHandler(this.btnNetworkShare_Click);
            // 
            // lblNetworkLocation
            // 
            this.lblNetworkLocation.Location = new System.Drawing.Point(103, 27);
            this.lblNetworkLocation.Name = "lblNetworkLocation";
            this.lblNetworkLocation.Size = new System.Drawing.Size(308, 48);
            this.lblNetworkLocation.TabIndex = 45;
            this.lblNetworkLocation.Text = "Archive on any network locations such as networked drives and shares. Make sure t" +
                "hat you have proper permissions to write on the network location you select.";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(31, 35);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(62, 62);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 46;
            this.pictureBox3.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Active = true;
            this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Reduced;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.DiagonalTopToBottom;
            this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnOK.HoverColorB = System.Drawing.Color.White;
            this.btnOK.HoverImage = null;
            this.btnOK.InActiveImage = null;
            this.btnOK.Location = new System.Drawing.Point(144, 408);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnOK.NormalColorA = System.Drawing.Color.White;
            this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnOK.NormalImage = null;
            this.btnOK.Radius = 5;
            this.btnOK.Size = new System.Drawing.Size(136, 28);
            this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
            this.btnOK.TabIndex = 89;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Reduced;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.DiagonalTopToBottom;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnCancel.HoverColorB = System.Drawing.Color.White;
            this.btnCancel.HoverImage = null;
            this.btnCancel.InActiveImage = null;
            this.btnCancel.Location = new System.Drawing.Point(288, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnCancel.NormalImage = null;
            this.btnCancel.Radius = 5;
            this.btnCancel.Size = new System.Drawing.Size(136, 28);
            this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
            this.btnCancel.TabIndex = 90;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtSelectedLocation
            // 
            this.txtSelectedLocation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtSelectedLocation.Location = new System.Drawing.Point(8, 352);
            this.txtSelectedLocation.Name = "txtSelectedLocation";
            this.txtSelectedLocation.Size = new System.Drawing.Size(424, 48);
            this.txtSelectedLocation.TabIndex = 91;
            // 
            // DestinationMedia
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(442, 500);
            this.Controls.Add(this.lblSelectedLocation);
            this.Controls.Add(this.txtSelectedLocation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlNetworkLocation);
            this.Controls.Add(this.pnlConnectedMedia);
            this.Controls.Add(this.pnlRemovableMedia);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DestinationMedia";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Archival Media";
            this.Load += new System.EventHandler(this.DestinationMedia_Load);
            this.pnlRemovableMedia.ResumeLayout(false);
            this.pnlConnectedMedia.ResumeLayout(false);
            this.pnlNetworkLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
		
		#endregion

        #region btnRemovableMedia_Click()
        /// <summary>
        /// Accepts the CD/DVD picker's path only when ValidateDrive reports a removable drive at
        /// its root. The media type comes from the picker rather than being fixed here.
        /// </summary>
        private void btnRemovableMedia_Click(object sender, System.EventArgs e)
		{
			RemovableMediaForm objRM=new RemovableMediaForm();

			if (objRM.ShowDialog()==System.Windows.Forms.DialogResult.OK )
			{
                if (objRM.SelectedPath != null && objRM.SelectedPath.Length > 0)
                {
                    
                    if (ValidateDrive(objRM.SelectedPath, DriveType.Removable))
                    {
                        _enMediaType = objRM.MediaType;

                        try
                        {
                            // FullName gives the absolute form of the path. Any exception here is
                            // ignored, and the label then keeps its previous text.
                            DirectoryInfo di = new DirectoryInfo(objRM.SelectedPath);
                            this.txtSelectedLocation.Text = di.FullName;
                        }
                        catch { }
                    }
                    else
                    {
                        MessageBox.Show(UserMessages.DESTINATIONMEDIA_MEDIATYPE_MISMATCH_CD_DVD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
			}
		}
        #endregion
		
		#region btnLocalMedia_Click()
		/// <summary>
		/// Connected-media flow: folder browser, forbidden-folder check, existence check,
		/// drive-type check and write test. Each failure shows its own warning and returns before
		/// the label or media type changes.
		/// </summary>
		private void btnLocalMedia_Click(object sender, System.EventArgs e)
		{
            ShellFolderBrowser sfb = new ShellFolderBrowser();
            string strMessage = UserMessages.DESTINATIONMEDIA_SELECT_LOCATION;

            string selectFolderPath = string.Empty;

            sfb.BrowseFlags = BrowseFlags.ReturnOnlyFSDirs | BrowseFlags.ShowStatusText | BrowseFlags.Validate | BrowseFlags.NewDialogStyle;
            sfb.Title = strMessage;
            try
            {
                if (sfb.ShowDialog())
                {
                    // An empty path from a confirmed browser ends the handler without a message.
                    if (sfb.FolderPath == string.Empty) return;
                    selectFolderPath = sfb.FolderPath;

                    if (IsNotAllowedFolder(selectFolderPath))
                    {
                        MessageBox.Show(UserMessages.DESTINATIONMEDIA_INVALID_DIRECTORY, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }


                    // check if the folder the user created is a folder or created in the root. 
                    if (!Directory.Exists(selectFolderPath))
                    {
                        MessageBox.Show(UserMessages.DESTINATION_MEDIA_NOT_A_FOLDER_DESTINATION, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    


                    // A UNC path never passes this test, because ValidateDrive rejects paths that
                    // start with two backslashes for the Fixed kind.
                    if (ValidateDrive(selectFolderPath, DriveType.Fixed))
                    {
                        #region Another test to check folder's Write permission
                        //check the folder for write permission, becuse if not 
                        //on restore software was crashing while saving the file.
                        string strDestinationPath;
                        try
                        {
                            // Creating and deleting a GUID-named subfolder proves the folder can
                            // be written without touching existing content. If only the delete
                            // fails, that failure is ignored and the check still passes.
                            strDestinationPath = Path.Combine(selectFolderPath, System.Guid.NewGuid().ToString());

                            Directory.CreateDirectory(strDestinationPath);

                            try
                            {
                                Directory.Delete(strDestinationPath);
                            }
                            catch { }
                        }
                        catch (System.Exception ex)
                        {
                            // The message of the failed create, for example an access-denied text,
                            // is shown as it is.
                            MessageBox.Show(ex.Message, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        #endregion

                        if (Directory.Exists(selectFolderPath))
                        {
                            DirectoryInfo di = new DirectoryInfo(selectFolderPath);
                            this.txtSelectedLocation.Text = di.FullName;
                            this._enMediaType = MediaType.LocalMedia;
                        }
                    }
                    else
                    {
                        MessageBox.Show(UserMessages.DESTINATIONMEDIA_MEDIATYPE_MISMATCH_CONNECTED_MEDIA, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch(System.Runtime.InteropServices.COMException ex)
            {
                MessageBox.Show(UserMessages.DESTINATIONMEDIA_ERR_SELECT_DESTINATION_CONNECTED, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On a browser failure or any other unexpected exception the whole dialog closes
                // before the exception is published.
                this.Close();

                ExceptionPublisher.Publish(ex);
                return;  
            }
			catch(Exception ex)
			{
                MessageBox.Show(UserMessages.DESTINATIONMEDIA_ERR_SELECT_DESTINATION_CONNECTED, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();

                ExceptionPublisher.Publish(ex);
                return;
			}
		}
        #endregion
		
		#region btnNetworkShare_Click()
		private void btnNetworkShare_Click(object sender, System.EventArgs e)
		{
            // The share dialog's credential is stored before validation because ValidateDrive
            // reads _objAMC to decide whether to prompt and which account to impersonate.
            NetworkShare objNFS = new NetworkShare();
		
			if (objNFS.ShowDialog()==System.Windows.Forms.DialogResult.OK )
			{
				
				if ( objNFS.SelectedPath != null && objNFS.SelectedPath.Length>0 )
				{
					ArchivalMediaCredential objPrevAMC = this._objAMC;
					this._objAMC=new ArchivalMediaCredential();
					// Each network selection gets a fresh credential ID, so an earlier credential
					// object is never reused.
					this._objAMC.ArchivalMediaCredentialsID=System.Guid.NewGuid().ToString();
					this._objAMC.UserName=objNFS.UserName;
					this._objAMC.Password=objNFS.Password;
					this._objAMC.DomainName=objNFS.DomainName;

					this._objAMC.MachineName = objNFS.MachineName;

					if ( ValidateDrive(objNFS.SelectedPath, DriveType.Network))
					{
						this.txtSelectedLocation.Text=objNFS.SelectedPath;
						this._enMediaType=MediaType.NetworkPath;
					}
					else
					{
						// The previous credential is restored so that it stays with the
						// previous selection.
						_objAMC=objPrevAMC;
						MessageBox.Show(UserMessages.DESTINATIONMEDIA_MEDIATYPE_MISMATCH_NETWORK, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					}

				}
			}


        }
        #endregion

        #region ValidateDrive()
        /// <summary>
        /// Returns whether the path lies on the expected kind of drive. For a local path the root
        /// is tested, so D:\Backups\Jan is checked as D:\; a UNC path is passed whole. Fixed
        /// accepts any drive that is not network, removable or CD-ROM. Other kinds need an exact
        /// type match, except a UNC path of unknown type checked as Network, which goes through a
        /// credential and write test instead.
        /// </summary>
        private bool ValidateDrive(string path, DriveType enDriveType)
        {
            if (path == null || path == string.Empty) return false;

            string drivePath = path;

            if (enDriveType == DriveType.Fixed && path.StartsWith(@"\\"))
            {
                return false;
            }

            if (!drivePath.StartsWith(@"\\"))
            {
                drivePath = Path.GetPathRoot(path);
            }

            Lorneno.Common.DriveType realDriveType = Lorneno.Common.DriveManagement.GetDriveType(drivePath);
            // For example, with the Fixed kind a local disk root such as C:\ returns true here. A
            // USB stick reported as Removable falls through to the final comparison and fails,
            // since Removable is not Fixed.
            if (realDriveType != DriveType.Network && realDriveType != DriveType.Removable && realDriveType != DriveType.CDRom && enDriveType == DriveType.Fixed)
            {
                return true;
            }
            else if (enDriveType == DriveType.Network && drivePath.StartsWith(@"\\") && realDriveType == DriveType.Unknown)
            {
                // With no credential yet, the user is first asked whether to go on. Any answer
                // other than Yes ends validation as failed.
                if (_objAMC == null)
                {
                    if (MessageBox.Show(UserMessages.DESTINATIONMEDIA_ERR_NETWORK_ACCESS, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                // Loops until the write test succeeds or the password prompt is cancelled. Each
                // failure clears _objAMC, so the next pass prompts for an account again.
                while (true)
                {
                    if (_objAMC == null || _objAMC.UserName == null || _objAMC.UserName.Equals(string.Empty))
                    {
                        AskNetworkPassword anp = new AskNetworkPassword(string.Empty, false);
                        anp.ShowDialog();

                        if (anp.Canceled) { return false; }

                        _objAMC = new ArchivalMediaCredential();
                        _objAMC.DomainName = anp.Domain;
                        _objAMC.UserName = anp.UserName;
                        _objAMC.Password = anp.Password;
                        // Prompted credentials carry an empty machine name, so the Trim call below
                        // does not receive null for it.
                        _objAMC.MachineName = string.Empty;
                    }



                    try
                    {
                        // The write test runs as the impersonated account. The finally block
                        // undoes impersonation on every attempt, whether it succeeds, fails or
                        // returns.
                        ImpersonationHelper.ImpersonateUser(_objAMC.MachineName.Trim(), _objAMC.UserName.Trim(), _objAMC.Password.Trim());

                        // Check write permission
                        CheckWritePermission(drivePath);
                        return true;
                    }
                    catch (Win32Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                        _objAMC = null;
                        MessageBox.Show(ex.Message, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                        _objAMC = null;
                        MessageBox.Show(ex.Message, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        ImpersonationHelper.UndoImpersonation();
                    }
                }
            }

            // Reached for the Removable, CD-ROM and Network kinds when the path did not take the
            // UNC branch above, for example a drive letter mapped to a share.
            if (enDriveType == realDriveType)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region CheckWritePermission()
        private void CheckWritePermission(string strDestinationPath)
        {
            // Creates and deletes an empty GUID-named file directly under the path. Any I/O or
            // access failure propagates to the catch blocks in ValidateDrive.
            string strFile = Path.Combine(strDestinationPath, System.Guid.NewGuid().ToString());
            FileStream fs = File.Create(strFile);
            fs.Close();
            File.Delete(strFile);
        }
        #endregion
		
		/// <summary>
		/// Decides whether the chosen location differs from the starting media and sets
		/// DialogResult from that. The result is OK only when a new ArchivalMedia was built, Cancel
		/// when nothing changed or the user declined, and None to keep the dialog open when no
		/// location was chosen.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            
            #region Validation for selecting the archival media
            
            // The label counts as a selection only when it is non-empty and differs from its
            // default resource text.
            bool flag = true;

            this._bIsArchivalMediaChanged=false;

            //incase the textbox has some value in it...
            if (this.txtSelectedLocation.Text != "" && this.txtSelectedLocation.Text != FormStrings.DestinationMedia_txtSelectedLocation)
            {
                flag = true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(UserMessages.DESTINATIONMEDIA_SELECT_DESTINATION, UserMessages.GLOBALS_APPLICATION_NAME, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                flag = false;
            }

            #endregion

            if (_objArchivalMedia != null)
            {
                // Paths are lower-cased and passed through MendYourWays before comparing, so
                // C:/Data and c:\data\ count as equal. A change of type alone also marks the media
                // as changed.
                if ((_objArchivalMedia.ArchivalMediaType != _enMediaType) || ( this.MendYourWays( _objArchivalMedia.MediaPath.ToLower() ) != this.MendYourWays( this.txtSelectedLocation.Text.ToLower() ) ) )
                {
                    _bIsArchivalMediaChanged = true;
                }
                else
                {
                    _bIsArchivalMediaChanged = false;
                }

                //Bug #002976 existing Datafolder as changed destination Fixed
                if (_enMediaType == MediaType.None && MendYourWays(this.txtSelectedLocation.Text.ToLower()) == MendYourWays( _objArchivalMedia.MediaPath.ToLower()))
                {
                    // If no picker was used, the type is still None and differs from any stored
                    // type. An unchanged path therefore must not count as a change in that case.
                    _bIsArchivalMediaChanged = false;
                }
            }
            else
            {
                // With no starting media, any selection counts as a change.
                _bIsArchivalMediaChanged = true;
            }


            if (flag)
            {
                if (_bIsArchivalMediaChanged)
                {
                    if (_objArchivalMedia != null)
                    {
                        bool IsUserStillConfirmingChane = false;
                        if (bShowDBArchivalMedia == false)
                        {
                            // When the media was supplied, the confirmation is skipped if the
                            // selection equals the stored media in both type and path.
                            if (_objActualArchivalMedia != null && _objActualArchivalMedia.ArchivalMediaType == this._enMediaType && MendYourWays(_objActualArchivalMedia.MediaPath.ToLower()) == MendYourWays(this.txtSelectedLocation.Text.ToLower()))
                            {
                                IsUserStillConfirmingChane = true;
                            }

                        }

                        if (IsUserStillConfirmingChane == false)
                        {
                            // Declining the warning cancels the whole dialog and clears the media,
                            // not just this click.
                            if (System.Windows.Forms.MessageBox.Show(UserMessages.DESTINATIONMEDIA_CHANGE_MEDIA, UserMessages.GLOBALS_APPLICATION_NAME, System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
                            {
                                _bIsArchivalMediaChanged = false;
                                _objArchivalMedia = null;

                                this.DialogResult = DialogResult.Cancel;
                                return;
                            }
                        }

                        // Replacing media creates a new object with a fresh GUID rather than
                        // editing the starting one.
                        _objArchivalMedia = new ArchivalMedia();

                        _objArchivalMedia.ArchivalMediaID = System.Guid.NewGuid().ToString();
                        _objArchivalMedia.ArchivalMediaType = this._enMediaType;

                        _objArchivalMedia.MediaPath = this.txtSelectedLocation.Text;

                        if (_objArchivalMedia.ArchivalMediaType == MediaType.NetworkPath)
                        {
                            // The network credential is linked to the new media by its ID. For
                            // other types it is dropped, so the caller gets null.
                            _objAMC.ArchivalMediaID = _objArchivalMedia.ArchivalMediaID;
                        }
                        else
                        {
                            _objAMC = null;
                        }

                        this.DialogResult = DialogResult.OK;

                    }
                    else
                    {
                        _objArchivalMedia = new ArchivalMedia();
                        _objArchivalMedia.ArchivalMediaID = System.Guid.NewGuid().ToString();
                        _objArchivalMedia.ArchivalMediaType = this._enMediaType;

                        _objArchivalMedia.MediaPath = this.txtSelectedLocation.Text;

                        if (_objArchivalMedia.ArchivalMediaType == MediaType.NetworkPath)
                        {
                            _objAMC.ArchivalMediaID = _objArchivalMedia.ArchivalMediaID;
                        }
                        else
                        {
                            _objAMC = null;
                        }

                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // A valid but unchanged selection closes with Cancel, leaving the starting
                    // media in the ArchivalMedia property.
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                _bIsArchivalMediaChanged = false;
                // None keeps the modal form open so the user can still pick a location.
                this.DialogResult = DialogResult.None;
            }
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_bIsArchivalMediaChanged = false;
			_objArchivalMedia = null;
			// Because the media is cleared, the caller sees null from ArchivalMedia after Cancel
			// in both constructor modes.
			this.DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// This mehod gets the path of special folder
		/// it checks the path then it matches it with the
		/// SpecialFolder enum.
		/// If it finds match it returns
		/// that special path.
		/// otherwise it returns empty
		///</summary>
		private string SetTag(string path)
		{

			#region Enumerate special folder enum

			// Special folders are tried in enum order, and the first whose path is a prefix of the
			// given path wins. ApplicationData and ProgramFiles are never returned. The prefix
			// test is case-sensitive, so c:\windows\x does not match a folder reported as
			// C:\Windows.
			foreach ( Environment.SpecialFolder specialFolder in System.Enum.GetValues(typeof(Environment.SpecialFolder)))
			{
				if (specialFolder != Environment.SpecialFolder.ApplicationData && specialFolder != Environment.SpecialFolder.ProgramFiles)
				{
					string strSpecialFolder = System.Environment.GetFolderPath(specialFolder);
			
					if (path.StartsWith(strSpecialFolder))
					{
						return System.Enum.Format(typeof(Environment.SpecialFolder), specialFolder, "G");
					}
				}
			}
			#endregion

			return string.Empty;

		}

        /// <summary>
        /// Replaces alternate directory separators with the directory separator
        /// as well as add padding of \ at the end if not 
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        private string MendYourWays(string Path )
        {
            // For example, C:/Data becomes C:\Data\, and C:\Data\ comes back unchanged, so OK
            // treats the two as equal. Case is left alone here, and callers lower-case before
            // calling.
            Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());

            if (!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();
            }

            return Path;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // Enter runs the OK logic and then lets the base class handle the key as well.
                // Escape runs Cancel and reports the key as handled.
                case Keys.Enter: btnOK_Click(this, System.EventArgs.Empty);
                    break;
                case Keys.Escape: btnCancel_Click(this, null);
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);

        }

    }
}
