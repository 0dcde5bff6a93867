/*
 * Shows a confirmation dialog with the estimated archive size, the destination, the media count
 * and the compression and encryption state before archiving starts. One of the two data
 * constructors stores the sizes, the media and the option flags; the Load event then loads
 * localized strings, estimates the required space and lets DrawText fill the labels for the media
 * type. Each Turn On/Turn Off link changes its flag, recomputes the estimate and redraws. Turning
 * an option off is refused when the destination lies inside a source location and the other option
 * is already off. Continue writes both flags back to the archival job and returns OK; Cancel
 * returns Cancel, and Enter and Escape map to these two.
 */
using System;
using System.Drawing;
using System.Configuration;
using System.ComponentModel;
using System.Windows.Forms;
using Lorneno.Windows.Forms;
using Lorneno.Windows.Controls;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Common;

using System.IO;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// A fixed dialog that reads and writes its own fields only; the caller learns the outcome from
	/// DialogResult.
	/// </summary>
	public class ConfirmArchival : LonghornForm
	{
		private System.Windows.Forms.Label lblEncryption;
		private System.Windows.Forms.Label lblCompression;
		private System.Windows.Forms.Label lblTotalSize;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblDescription;
		private Lorneno.Windows.Controls.ColorButton btnContinue;
		private System.Windows.Forms.Label lblTotalSizeDisplay;
		private System.Windows.Forms.Label lblArchivalLocationDisplay;
		private System.Windows.Forms.Label lblCompressionDisplay;
		private System.Windows.Forms.Label lblEncryptionDisplay;
		private System.Windows.Forms.ToolTip ttp;
		private System.Windows.Forms.Label lblWarning;

		/// <summary>
		/// Estimated bytes after the compression and encryption estimates.
		/// ComputeEstimateSpaceRequired writes it, and DrawText and ComputeCDDVDUsage read it.
		/// </summary>
		long lnSpaceRequired=0;
		/// <summary>
		/// Raw total from the constructor, and the starting point of every estimate.
		/// </summary>
		long lnTotalFilesSize=0;
		/// <summary>
		/// Free bytes at the destination, set only by the connected/removable constructor. It stays
		/// 0 on the CD/DVD path, where DrawText hides the destination-size row.
		/// </summary>
		long lnSpaceAvailable=0;
		/// <summary>
		/// Disc counts passed in by the CD/DVD constructor and recomputed by ComputeCDDVDUsage
		/// after an option is toggled.
		/// </summary>
		int iCDMediaRequired = 0;
		int	iDVDMediaRequired = 0;

		ArchivalMedia objArchivalMedia = null;
		bool isCompressionEnabled = false;
		/// <summary>
		/// When true, DrawText shows lblWarning as its last step, overriding any earlier hide. Only
		/// the connected/removable constructor sets it.
		/// </summary>
		bool hasArchivalTypeChanged = false;
		private Label lblMediaRequiredDisplay;
		private Label lblDestinationSizeDisplay;
		private Label lblDestinationSize;
		private Label lblMediaRequired;
		private TextBox txtArchivalDestination;
		private ColorButton btnCancel;
		private LinkLabel lnkCompressionTurnON;
		private LinkLabel lnkCompressionTurnOff;

		private System.ComponentModel.IContainer components = null;

		private LinkLabel lblEncryptionTurnOn;
		private LinkLabel lblEncryptionTurnOff;
	
		private bool isEncryptionEnabled = false;

		/// <summary>
		/// Builds the controls and fonts only; every data field keeps its default value.
		/// </summary>
		public ConfirmArchival()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Initialize the form with the user preferred font.
			//
			SetControlFont();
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

		/// <summary>
		/// Method to modify the font of all the controls.
		/// </summary>
		#region
		private void SetControlFont()
		{
			// The font name and sizes come from the application's appSettings section.
			string strControlFontName	=	ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strTitleFontSize		=	ConfigurationSettings.AppSettings["FormTitleFontSize"];
			string strControlFontSize	=	ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// Parsing with the invariant culture makes a value such as "9.5" read the same under
			// any regional setting.
			System.Single fltControlFontSize = (System.Single)Convert.ToDouble(strControlFontSize, System.Globalization.CultureInfo.InvariantCulture);
			System.Single fltTitleFontSize	= (System.Single)Convert.ToDouble(strTitleFontSize, System.Globalization.CultureInfo.InvariantCulture);
			//
			// Retrieving the fonts from the configuration file.
			//
			Font fntControlFont = new Font( strControlFontName,fltControlFontSize,FontStyle.Regular);
			Font fntTitleFont =  new Font(strControlFontName,fltTitleFontSize,FontStyle.Regular);

			// Only the two buttons receive the configured font; the labels keep their designer
			// fonts.
			btnContinue.Font  = fntControlFont;
			btnContinue.TextAlignment = TextAlign.Center;

			btnCancel.Font = fntControlFont;
			btnCancel.TextAlignment = TextAlign.Center;

		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfirmArchival));
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblTotalSizeDisplay = new System.Windows.Forms.Label();
			this.lblArchivalLocationDisplay = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.lblCompressionDisplay = new System.Windows.Forms.Label();
			this.lblEncryptionDisplay = new System.Windows.Forms.Label();
			this.btnContinue = new Lorneno.Windows.Controls.ColorButton();
			this.lblEncryption = new System.Windows.Forms.Label();
			this.lblCompression = new System.Windows.Forms.Label();
			this.lblTotalSize = new System.Windows.Forms.Label();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.lblWarning = new System.Windows.Forms.Label();
			this.lblMediaRequiredDisplay = new System.Windows.Forms.Label();
			this.lblDestinationSizeDisplay = new System.Windows.Forms.Label();
			this.lblDestinationSize = new System.Windows.Forms.Label();
			this.lblMediaRequired = new System.Windows.Forms.Label();
			this.txtArchivalDestination = new System.Windows.Forms.TextBox();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.lnkCompressionTurnON = new System.Windows.Forms.LinkLabel();
			this.lnkCompressionTurnOff = new System.Windows.Forms.LinkLabel();
			this.lblEncryptionTurnOn = new System.Windows.Forms.LinkLabel();
			this.lblEncryptionTurnOff = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 12);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(372, 42);
			this.lblDescription.TabIndex = 22;
			this.lblDescription.Text = "Archiving will run with these settings. To start your archiving, click \'Continue\'" +
				". To change settings or cancel the backup process click \'Cancel\'.";
			// 
			// lblTotalSizeDisplay
			// 
			this.lblTotalSizeDisplay.ForeColor = System.Drawing.Color.Red;
			this.lblTotalSizeDisplay.Location = new System.Drawing.Point(12, 60);
			this.lblTotalSizeDisplay.Name = "lblTotalSizeDisplay";
			this.lblTotalSizeDisplay.Size = new System.Drawing.Size(216, 20);
			this.lblTotalSizeDisplay.TabIndex = 23;
			this.lblTotalSizeDisplay.Text = "Total Size";
			// 
			// lblArchivalLocationDisplay
			// 
			this.lblArchivalLocationDisplay.Location = new System.Drawing.Point(12, 108);
			this.lblArchivalLocationDisplay.Name = "lblArchivalLocationDisplay";
			this.lblArchivalLocationDisplay.Size = new System.Drawing.Size(216, 20);
			this.lblArchivalLocationDisplay.TabIndex = 24;
			this.lblArchivalLocationDisplay.Text = "Archival Location";
			// 
			// lblNote
			// 
			this.lblNote.Location = new System.Drawing.Point(12, 240);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(432, 44);
			this.lblNote.TabIndex = 25;
			this.lblNote.Text = "*Note:";
			// 
			// lblCompressionDisplay
			// 
			this.lblCompressionDisplay.Location = new System.Drawing.Point(12, 192);
			this.lblCompressionDisplay.Name = "lblCompressionDisplay";
			this.lblCompressionDisplay.Size = new System.Drawing.Size(216, 20);
			this.lblCompressionDisplay.TabIndex = 26;
			this.lblCompressionDisplay.Text = "Compression";
			// 
			// lblEncryptionDisplay
			// 
			this.lblEncryptionDisplay.Location = new System.Drawing.Point(12, 216);
			this.lblEncryptionDisplay.Name = "lblEncryptionDisplay";
			this.lblEncryptionDisplay.Size = new System.Drawing.Size(216, 20);
			this.lblEncryptionDisplay.TabIndex = 27;
			this.lblEncryptionDisplay.Text = "Encryption";
			// 
			// btnContinue
			// 
			this.btnContinue.Active = true;
			this.btnContinue.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnContinue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btnContinue.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnContinue.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnContinue.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnContinue.HoverColorB = System.Drawing.Color.White;
			this.btnContinue.HoverImage = null;
			this.btnContinue.InActiveImage = null;
			this.btnContinue.Location = new System.Drawing.Point(132, 348);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnContinue.NormalColorA = System.Drawing.Color.White;
			this.btnContinue.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnContinue.NormalImage = null;
			this.btnContinue.Radius = 5;
			this.btnContinue.Size = new System.Drawing.Size(136, 28);
			this.btnContinue.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnContinue.TabIndex = 28;
			this.btnContinue.Text = "Continue";
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// lblEncryption
			// 
			this.lblEncryption.Location = new System.Drawing.Point(240, 216);
			this.lblEncryption.Name = "lblEncryption";
			this.lblEncryption.Size = new System.Drawing.Size(120, 20);
			this.lblEncryption.TabIndex = 33;
			// 
			// lblCompression
			// 
			this.lblCompression.Location = new System.Drawing.Point(240, 192);
			this.lblCompression.Name = "lblCompression";
			this.lblCompression.Size = new System.Drawing.Size(120, 20);
			this.lblCompression.TabIndex = 32;
			// 
			// lblTotalSize
			// 
			this.lblTotalSize.ForeColor = System.Drawing.Color.Red;
			this.lblTotalSize.Location = new System.Drawing.Point(240, 60);
			this.lblTotalSize.Name = "lblTotalSize";
			this.lblTotalSize.Size = new System.Drawing.Size(204, 20);
			this.lblTotalSize.TabIndex = 30;
			// 
			// lblWarning
			// 
			this.lblWarning.Location = new System.Drawing.Point(12, 300);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(432, 44);
			this.lblWarning.TabIndex = 34;
			this.lblWarning.Text = "*Warning:";
			// 
			// lblMediaRequiredDisplay
			// 
			this.lblMediaRequiredDisplay.Location = new System.Drawing.Point(12, 168);
			this.lblMediaRequiredDisplay.Name = "lblMediaRequiredDisplay";
			this.lblMediaRequiredDisplay.Size = new System.Drawing.Size(216, 20);
			this.lblMediaRequiredDisplay.TabIndex = 35;
			this.lblMediaRequiredDisplay.Text = "Media Requirement";
			// 
			// lblDestinationSizeDisplay
			// 
			this.lblDestinationSizeDisplay.Location = new System.Drawing.Point(12, 84);
			this.lblDestinationSizeDisplay.Name = "lblDestinationSizeDisplay";
			this.lblDestinationSizeDisplay.Size = new System.Drawing.Size(216, 20);
			this.lblDestinationSizeDisplay.TabIndex = 36;
			this.lblDestinationSizeDisplay.Text = "Destination Space";
			// 
			// lblDestinationSize
			// 
			this.lblDestinationSize.Location = new System.Drawing.Point(240, 84);
			this.lblDestinationSize.Name = "lblDestinationSize";
			this.lblDestinationSize.Size = new System.Drawing.Size(204, 20);
			this.lblDestinationSize.TabIndex = 37;
			// 
			// lblMediaRequired
			// 
			this.lblMediaRequired.Location = new System.Drawing.Point(240, 168);
			this.lblMediaRequired.Name = "lblMediaRequired";
			this.lblMediaRequired.Size = new System.Drawing.Size(204, 20);
			this.lblMediaRequired.TabIndex = 38;
			// 
			// txtArchivalDestination
			// 
			this.txtArchivalDestination.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.txtArchivalDestination.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtArchivalDestination.Location = new System.Drawing.Point(240, 108);
			this.txtArchivalDestination.Multiline = true;
			this.txtArchivalDestination.Name = "txtArchivalDestination";
			this.txtArchivalDestination.ReadOnly = true;
			this.txtArchivalDestination.Size = new System.Drawing.Size(204, 52);
			this.txtArchivalDestination.TabIndex = 39;
			this.txtArchivalDestination.Text = "";
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(276, 348);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 40;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lnkCompressionTurnON
			// 
			this.lnkCompressionTurnON.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCompressionTurnON.AutoSize = true;
			this.lnkCompressionTurnON.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lnkCompressionTurnON.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCompressionTurnON.Location = new System.Drawing.Point(360, 192);
			this.lnkCompressionTurnON.Name = "lnkCompressionTurnON";
			this.lnkCompressionTurnON.Size = new System.Drawing.Size(46, 16);
			this.lnkCompressionTurnON.TabIndex = 41;
			this.lnkCompressionTurnON.TabStop = true;
			this.lnkCompressionTurnON.Text = "Turn On";
			this.lnkCompressionTurnON.Visible = false;
			this.lnkCompressionTurnON.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCompressionTurnON.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCompressionTurnON_LinkClicked);
			// 
			// lnkCompressionTurnOff
			// 
			this.lnkCompressionTurnOff.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCompressionTurnOff.AutoSize = true;
			this.lnkCompressionTurnOff.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lnkCompressionTurnOff.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCompressionTurnOff.Location = new System.Drawing.Point(360, 192);
			this.lnkCompressionTurnOff.Name = "lnkCompressionTurnOff";
			this.lnkCompressionTurnOff.Size = new System.Drawing.Size(46, 16);
			this.lnkCompressionTurnOff.TabIndex = 42;
			this.lnkCompressionTurnOff.TabStop = true;
			this.lnkCompressionTurnOff.Text = "Turn Off";
			this.lnkCompressionTurnOff.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCompressionTurnOff.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCompressionTurnOff_LinkClicked);
			// 
			// lblEncryptionTurnOn
			// 
			this.lblEncryptionTurnOn.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lblEncryptionTurnOn.AutoSize = true;
			this.lblEncryptionTurnOn.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lblEncryptionTurnOn.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lblEncryptionTurnOn.Location = new System.Drawing.Point(360, 216);
			this.lblEncryptionTurnOn.Name = "lblEncryptionTurnOn";
			this.lblEncryptionTurnOn.Size = new System.Drawing.Size(46, 16);
			this.lblEncryptionTurnOn.TabIndex = 43;
			this.lblEncryptionTurnOn.TabStop = true;
			this.lblEncryptionTurnOn.Text = "Turn On";
			this.lblEncryptionTurnOn.Visible = false;
			this.lblEncryptionTurnOn.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lblEncryptionTurnOn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEncryptionTurnOn_LinkClicked);
			// 
			// lblEncryptionTurnOff
			// 
			this.lblEncryptionTurnOff.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lblEncryptionTurnOff.AutoSize = true;
			this.lblEncryptionTurnOff.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lblEncryptionTurnOff.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lblEncryptionTurnOff.Location = new System.Drawing.Point(360, 216);
			this.lblEncryptionTurnOff.Name = "lblEncryptionTurnOff";
			this.lblEncryptionTurnOff.Size = new System.Drawing.Size(46, 16);
			this.lblEncryptionTurnOff.TabIndex = 44;
			this.lblEncryptionTurnOff.TabStop = true;
			this.lblEncryptionTurnOff.Text = "Turn Off";
			this.lblEncryptionTurnOff.Visible = false;
			this.lblEncryptionTurnOff.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lblEncryptionTurnOff.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEncryptionTurnOff_LinkClicked);
			// 
			// ConfirmArchival
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(450, 382);
			this.ControlBox = false;
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtArchivalDestination);
			this.Controls.Add(this.lblMediaRequired);
			this.Controls.Add(this.lblDestinationSize);
			this.Controls.Add(this.lblDestinationSizeDisplay);
			this.Controls.Add(this.lblMediaRequiredDisplay);
			this.Controls.Add(this.lblEncryption);
			this.Controls.Add(this.lblCompression);
			this.Controls.Add(this.lblTotalSize);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.lblEncryptionDisplay);
			this.Controls.Add(this.lblCompressionDisplay);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lblArchivalLocationDisplay);
			this.Controls.Add(this.lblTotalSizeDisplay);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lnkCompressionTurnON);
			this.Controls.Add(this.lnkCompressionTurnOff);
			this.Controls.Add(this.lblEncryptionTurnOff);
			this.Controls.Add(this.lblEncryptionTurnOn);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfirmArchival";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Confirm Archiving";
			this.Load += new System.EventHandler(this.ConfirmArchival_Load);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Draw the controls with the given text. Display the estimated values.
		/// </summary>
		#region
		private void ConfirmArchival_Load(object sender, System.EventArgs e)
		{
			// LoadString runs first because DrawText later replaces some of the texts it sets,
			// such as lblNote and lblWarning. The estimate must exist before DrawText formats
			// lnSpaceRequired. The disc counts shown at this point are the ones the constructor
			// received.
			LoadString();
			ComputeEstimateSpaceRequired();
			DrawText();  
		}
		#endregion

		/// <summary>
		/// Draw the controls with the given text. Display values differently in case of Connected, Removable, CD 
		/// archival. 
		/// </summary>
		#region
		
		private void DrawText()
		{
			// Connected and Removable media show the required size against the free space. Every
			// other media type shows disc counts instead.
			if( objArchivalMedia.ArchivalMediaType == MediaType.Connected || objArchivalMedia.ArchivalMediaType == MediaType.Removable)
			{
				lblTotalSize.Text = GetSpaceInCorrectUnits(lnSpaceRequired);				
				lblDestinationSize.Text = GetSpaceInCorrectUnits(lnSpaceAvailable);
				txtArchivalDestination.Text = objArchivalMedia.MediaPath;

				lblMediaRequiredDisplay.Hide();
				lblMediaRequired.Hide();

				// For example, 5 GB required against 4 GB free shows the insufficient-space
				// warning and appends "**" to the free-space text.
				if(lnSpaceRequired > lnSpaceAvailable) 
				{
					lblWarning.Text = "**"+UserMessages.ARCHIVALAGENT_ERR_ARCHIVAL_INSUFFICIENT_SPACE;
					lblDestinationSize.Text = lblDestinationSize.Text +"**";
					lblWarning.Show();
				}
				else
				{
					lblWarning.Hide();
				}

			}
			else
			{
				lblTotalSize.Text = GetSpaceInCorrectUnits(lnSpaceRequired);				
				string lString;
				// CD media lists only the CD count. Any other media type lists both counts,
				// separated by " / ".
				if(objArchivalMedia.ArchivalMediaType == MediaType.CD)
				{
					lString = UserMessages.CD_REQUIRED(iCDMediaRequired.ToString());
				}
				else
				{
					lString = UserMessages.CD_REQUIRED(iCDMediaRequired.ToString())+ " / " + UserMessages.DVD_REQUIRED(iDVDMediaRequired.ToString());
				}
				// The asterisk marks a disc count that rests on the compression estimate and spans
				// more than one disc.
				if( (iCDMediaRequired > 1 || iDVDMediaRequired > 1 ) && isCompressionEnabled)
				{
					lString+="*";					
					lblNote.Text = UserMessages.CONTINUEARCHIVAL_CD_DVD_NOTE;
					lblNote.Show();
				}
				else
				{  
					lblNote.Hide();
				}
				lblMediaRequired.Text = lString;
				txtArchivalDestination.Text = objArchivalMedia.MediaPath;

				lblDestinationSizeDisplay.Hide();
				lblDestinationSize.Hide();
				lblWarning.Hide();
			}			

			// This block can replace the note set above. On connected and removable media, a star
			// is appended to the total size to point at the note.
			if(isCompressionEnabled)
			{
				lblCompression.Text = UserMessages.OPTION_ENABLED;
				lblCompression.ForeColor = Color.Green;

				if( objArchivalMedia.ArchivalMediaType == MediaType.Connected || objArchivalMedia.ArchivalMediaType == MediaType.Removable) 
				{
					lblTotalSize.Text  = lblTotalSize.Text + "*";					
					lblNote.Text = UserMessages.CONTINUEARCHIVAL_CONNECTED_NOTE;
					lblNote.Show();
				}
				else if((objArchivalMedia.ArchivalMediaType == MediaType.CD || objArchivalMedia.ArchivalMediaType == MediaType.DVD) && (iCDMediaRequired )> 1  )
				{   
					lblNote.Text = UserMessages.CONTINUEARCHIVAL_CD_DVD_NOTE;
					lblNote.Show();
				}
			}
			else
			{
				lblCompression.Text = UserMessages.OPTION_DISABLED;
				lblCompression.ForeColor = Color.Red;
				lblNote.Hide();
			}

			// Only the colours set in this block survive. The text is replaced just below by the
			// FormStrings values.
			if(isEncryptionEnabled)
			{
				lblEncryption.Text = UserMessages.OPTION_ENABLED;
				lblEncryption.ForeColor = Color.Green;
			}
			else
			{
				lblEncryption.Text = UserMessages.OPTION_DISABLED;
				lblEncryption.ForeColor = Color.Red;
			}						
			//Setting encryption options
			if(isEncryptionEnabled)
			{
				lblEncryption.Text = FormStrings.ConformArchival_TurnOn;
				// Only the matching link is shown here. The click handlers hide the opposite link
				// when the state flips.
				lblEncryptionTurnOff.Visible = true;
			}
			else
			{
				lblEncryption.Text = FormStrings.ConformArchival_TurnOff;
				lblEncryptionTurnOn.Visible = true;
			}

			//Setting compression options
			if(isCompressionEnabled)
			{
				lblCompression.Text = FormStrings.ConformArchival_TurnOn;
				lnkCompressionTurnOff.Visible = true;
			}
			else
			{
				lblCompression.Text = FormStrings.ConformArchival_TurnOff;
				lnkCompressionTurnON.Visible = true;
			}
						
			// This runs after both branches above, so the warning appears even where they hid it.
			// It shows whatever text lblWarning last received, from LoadString or from the
			// insufficient-space branch.
			if(hasArchivalTypeChanged)
			{
				lblWarning.Show();
			}
		}

		#endregion

		/// <summary>
		/// Constructor for connected, removable archival. 
		/// </summary>
		/// <param name="totalFilesSize"> totalFilesSize</param>
		/// <param name="spaceAvailable"> spaceAvailable</param>
		/// <param name="archivalMedia"> archivalMedia object, contains information about media being used for archival</param>
		/// <param name="compressionEnabled"> Whether compression is enabled or not</param>
		/// <param name="encryptionEnabled">Whether encryption is enabled or not.</param>
		/// <param name="HasArchivalTypeChanged"> Whether archival type has been changed or not.</param>
		public ConfirmArchival(long totalFilesSize, long spaceAvailable, ArchivalMedia archivalMedia, bool compressionEnabled, bool encryptionEnabled,bool HasArchivalTypeChanged)
		{
			// The fields are stored before InitializeComponent. Nothing is computed until the Load
			// event fires.
			lnTotalFilesSize = totalFilesSize;			
			lnSpaceAvailable = spaceAvailable;
			objArchivalMedia = archivalMedia;			
			isCompressionEnabled = compressionEnabled;
			isEncryptionEnabled = encryptionEnabled;
			hasArchivalTypeChanged = HasArchivalTypeChanged;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Initialize the form with the user preferred font.
			//
			SetControlFont();
			btnContinue.TextAlignment = TextAlign.Center;
			btnCancel.TextAlignment = TextAlign.Center;
		}
		
		/// <summary>
		/// Constructor for archival to CD/CD+DVD.
		/// </summary>
		/// <param name="totalFilesSize"> totalFilesSize</param>
		/// <param name="cdMediaRequired"> Number of CDs required</param>
		/// <param name="dvdMediaRequired"> Number of DVDs required</param>
		/// <param name="archivalMedia"> archivalMedia object, contains information about media being used for archival</param>
		/// <param name="compressionEnabled"> Whether compression is enabled or not</param>
		/// <param name="encryptionEnabled"> Whether encryption is enabled or not.</param>
		public ConfirmArchival(long totalFilesSize, int cdMediaRequired, int dvdMediaRequired, ArchivalMedia archivalMedia, bool compressionEnabled, bool encryptionEnabled)
		{
			// For CD/DVD archival, lnSpaceAvailable and hasArchivalTypeChanged keep their
			// defaults.
			lnTotalFilesSize = totalFilesSize;			
			iCDMediaRequired = cdMediaRequired;
			iDVDMediaRequired = dvdMediaRequired;
			objArchivalMedia = archivalMedia;			
			isCompressionEnabled = compressionEnabled;
			isEncryptionEnabled = encryptionEnabled;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SetControlFont();
			btnContinue.TextAlignment = TextAlign.Center;
			btnCancel.TextAlignment = TextAlign.Center;
		}

		/// <summary>
		/// Loads strings from the FormString.cs
		/// </summary>
		private void LoadString()
		{
			// These strings replace the designer texts. lblCompression and lblEncryption are not
			// set here because DrawText fills them.
			this.Text								= FormStrings.ConfirmArchival_Text;
			btnCancel.Text							= FormStrings.ConfirmArchival_btnCancel;
			lblCompressionDisplay.Text				= FormStrings.ConfirmArchival_lblCompressionDisplay;
			lblArchivalLocationDisplay.Text			= FormStrings.ConfirmArchival_lblArchivalLocationDisplay;
			btnContinue.Text						= FormStrings.ConfirmArchival_btnContinue;
			lblEncryptionDisplay.Text				= FormStrings.ConfirmArchival_lblEncryptionDisplay;
			lblDescription.Text						= FormStrings.ConfirmArchival_lblDescription;
			lblNote.Text							= FormStrings.ConfirmArchival_lblNote;
			lblWarning.Text							= FormStrings.ConfirmArchival_lblWarning;
			lblTotalSizeDisplay.Text				= FormStrings.ConfirmArchival_lblTotalSizeDisplay;
			lblMediaRequiredDisplay.Text			= FormStrings.ConfirmArchival_lblMediaRequiredDisplay;
			lblDestinationSizeDisplay.Text			= FormStrings.ConfirmArchival_lblDestinationSizeDisplay;
			lnkCompressionTurnON.Text				= FormStrings.ConfirmArchival_lnkCompressionTurnOn;
			lnkCompressionTurnOff.Text				= FormStrings.ConfirmArchival_lnkCompressionTurnOff;
			lblEncryptionTurnOn.Text				= FormStrings.ConfirmArchival_lnkEncryptionTurnOn;
			lblEncryptionTurnOff.Text				= FormStrings.ConfirmArchival_lnkEncryptionTurnOff;
		
			//tooltips
			ttp.SetToolTip(btnCancel						,Tooltips.ConfirmArchival_btnCancel);
			ttp.SetToolTip(lblCompressionDisplay			,Tooltips.ConfirmArchival_lblCompressionDisplay);
			ttp.SetToolTip(lblArchivalLocationDisplay		,Tooltips.ConfirmArchival_lblArchivalLocationDisplay);
			ttp.SetToolTip(btnContinue						,Tooltips.ConfirmArchival_btnContinue);
			ttp.SetToolTip(lblEncryptionDisplay				,Tooltips.ConfirmArchival_lblEncryptionDisplay);
			ttp.SetToolTip(lblDescription					,Tooltips.ConfirmArchival_lblDescription);
			ttp.SetToolTip(lblNote							,Tooltips.ConfirmArchival_lblNote);
			ttp.SetToolTip(lblWarning						,Tooltips.ConfirmArchival_lblWarning);
			ttp.SetToolTip(lblTotalSizeDisplay				,Tooltips.ConfirmArchival_lblTotalSizeDisplay);
			ttp.SetToolTip(lnkCompressionTurnON				,Tooltips.ConfirmArchival_lnkCompressionTurnOn);
			ttp.SetToolTip(lnkCompressionTurnOff			,Tooltips.ConfirmArchival_lnkCompressionTurnOff);
			ttp.SetToolTip(lblEncryptionTurnOn				,Tooltips.ConfirmArchival_lnkEncryptionTurnOn);
			ttp.SetToolTip(lblEncryptionTurnOff				,Tooltips.ConfirmArchival_lnkEncryptionTurnOff);
		}
		#region
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without touching the stored job.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Persists the two flags to the stored archival job, then closes with OK.
		/// </summary>
		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			//Update the encryption, compression settings back to db.
			try
			{
				// A new manager fetches the current job. Any exception while reading or saving is
				// swallowed, so the dialog still closes with OK.
				ArchivalJobManager jobMgr = new ArchivalJobManager();
                ArchivalJob archivalJob = jobMgr.GetArchivalJob();
				// With no job record, nothing is saved.
				if(archivalJob != null)
				{
					archivalJob.IsEncryptionRequired = isEncryptionEnabled;
					archivalJob.IsCompressionRequired = isCompressionEnabled;
					jobMgr.UpdateArchivalJob(archivalJob);
				}
			}
			catch
			{
			}
			
			DialogResult = DialogResult.OK;
			Close();
		}

			
		/// <summary>
		/// Picks the largest unit the value reaches: below 1024 it shows bytes, below 1048576 KB,
		/// below 1073741824 MB, and GB otherwise. For example, 1572864 bytes divided by 1048576
		/// gives 1.5, shown as "1.5" MB.
		/// </summary>
		private string GetSpaceInCorrectUnits(long  lnSpace)
		{
			string returnString;
			decimal lnActSpace = lnSpace;
			// Zero and negative values fall into the bytes branch unchanged.
			if(lnSpace < 1024L)
			{
				returnString =  UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_BYTES(lnSpace.ToString());
			}
			else if(lnSpace < 1048576L)
			{
				// The value is rounded to two places, but the "0.0" format then shows only one.
				lnActSpace = Math.Round((lnActSpace/1024),2);					
				returnString = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_KB(lnActSpace.ToString("0.0"));
			}
			else if(lnSpace < 1073741824L)
			{
				lnActSpace = Math.Round((lnActSpace/1048576),2);					
				returnString = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_MB(lnActSpace.ToString("0.0"));
			}
			else
			{
				lnActSpace = Math.Round((lnActSpace/1073741824),2);					
				returnString = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_GB(lnActSpace.ToString("0.0"));
			}
			return returnString;
		}	
		#endregion
		/// <summary>
		/// Turns off compression.
		/// </summary>
		#region
		private void lnkCompressionTurnOff_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{			 
			// When the check fails, the flag stays as it is and a message box explains why.
			if(CanCompressionBeTurnedOff())
			{
				lblCompression.Text = FormStrings.ConformArchival_TurnOff;
				lnkCompressionTurnOff.Visible = false;
				lnkCompressionTurnON.Visible = true;

				// The flag must change before the recomputation below, because
				// ComputeEstimateSpaceRequired reads it. Since it is now false, the colour check
				// always picks red.
				isCompressionEnabled = false;
			
				if(isCompressionEnabled)
					lblCompression.ForeColor = Color.Green;
				else
					lblCompression.ForeColor = Color.Red;
                  
				// The order matters: the space estimate comes first, the disc counts are derived
				// from it, and DrawText then shows both.
				ComputeEstimateSpaceRequired();
				ComputeCDDVDUsage();
				DrawText();
			}
			else
			{
				Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_UNCHECKING_ADVANCED_OPTIONS,UserMessages.MSG_MSGBOX_CAPTION);
			}
		}

		/// <summary>
		/// Turns on compression.
		/// </summary>
		private void lnkCompressionTurnON_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// No restriction applies to turning compression on. The estimate and disc counts are
			// redone as in the off handler.
			lblCompression.Text = FormStrings.ConformArchival_TurnOn;
			lnkCompressionTurnON.Visible = false;
			lnkCompressionTurnOff.Visible = true;
			isCompressionEnabled = true;
			
			if(isCompressionEnabled)
				lblCompression.ForeColor = Color.Green;
			else
				lblCompression.ForeColor = Color.Red;
			ComputeEstimateSpaceRequired();
			ComputeCDDVDUsage();
			DrawText();
		}

		/// <summary>
		/// Turns off encryption.
		/// </summary>
		private void lblEncryptionTurnOff_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Mirrors the compression-off handler, with the check based on whether compression is
			// still enabled.
			if(CanEncryptionBeTurnedOff())
			{
				lblEncryption.Text = FormStrings.ConformArchival_TurnOff;
				lblEncryptionTurnOff.Visible = false;
				lblEncryptionTurnOn.Visible = true;

				isEncryptionEnabled = false;

				if(isEncryptionEnabled)
					lblEncryption.ForeColor = Color.Green;
				else
					lblEncryption.ForeColor = Color.Red;

				ComputeEstimateSpaceRequired();
				ComputeCDDVDUsage();
				DrawText();
			}
			else
			{
				Notifier.ShowInfoMessage(this,UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_UNCHECKING_ADVANCED_OPTIONS,UserMessages.MSG_MSGBOX_CAPTION);
			}
		}

		/// <summary>
		/// Computes the required no. of CD/DVDs during archival. 
		/// </summary>
		private void ComputeCDDVDUsage()
		{
			// DVD jobs fill both counts; every other type fills only the CD count. Example: with a
			// CDSize of 700, 1500 MB required gives 1500/700 = 2.14, which Ceiling raises to 3
			// CDs.
			long maxCDSize;
			if (objArchivalMedia.ArchivalMediaType == MediaType.DVD) 
			{						
				maxCDSize = GetRemovableMediaSpace(MediaType.CD);
				long maxDVDSize = GetRemovableMediaSpace(MediaType.DVD);						
				this.iCDMediaRequired = (int)Math.Ceiling((double)lnSpaceRequired/(double)maxCDSize );
				this.iDVDMediaRequired = (int)Math.Ceiling((double)lnSpaceRequired/(double)maxDVDSize );
			}
			else 
			{
				maxCDSize = GetRemovableMediaSpace(MediaType.CD);
				this.iCDMediaRequired = (int)Math.Ceiling((double)lnSpaceRequired/(double)maxCDSize );
			}
		}

		/// <summary>
		/// Turns on encryption.
		/// Updates the UI
		/// Computes the space required during archival. 
		/// </summary>
		private void lblEncryptionTurnOn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{			
			// Turns encryption on and redraws from a fresh space estimate.
			lblEncryption.Text = FormStrings.ConformArchival_TurnOn;
			lblEncryptionTurnOn.Visible = false;
			lblEncryptionTurnOff.Visible = true;
			isEncryptionEnabled = true;
			
			if(isEncryptionEnabled)
				lblEncryption.ForeColor = Color.Green;
			else
				lblEncryption.ForeColor = Color.Red;
			ComputeEstimateSpaceRequired();
			DrawText();
		}

		/// <summary>
		/// Checks if compression can be turned off.
		/// </summary>
		/// <returns>true - no other option exist for archival.</returns>
		private bool CanCompressionBeTurnedOff() 
		{
			{
				// Turning compression off is allowed when the destination is outside every source
				// location, or when encryption stays on. A destination inside a source must keep
				// at least one of the two options.
				if(IsDestinationSameAsSource() == false) 
				{
					return true;
				}
				else if(isEncryptionEnabled)
				{
					return true;
				}
			}			
			return false;
		}

		/// <summary>
		/// Checks if encryption can be turned off.
		/// </summary>
		/// <returns>true - no other option exist for archival.</returns>
		private bool CanEncryptionBeTurnedOff() 
		{			
			{				
				// The same rule as CanCompressionBeTurnedOff, with the roles of compression and
				// encryption swapped.
				if(IsDestinationSameAsSource() == false) 				
				{						
					return true;				
				}			
				else if(isCompressionEnabled)
				{					
					return true;				
				}			
			}			
			return false;
		}
	
		/// <summary>
		/// Checks whether destination is same as source.
		/// </summary>
		private bool IsDestinationSameAsSource() 
		{
			// Returns false when there is no job or a source location fails to match. Only the two
			// manager exceptions are caught and published; after them it also returns false, and
			// any other exception propagates.
			try
			{
				//Retriveing the all the source drives based on the backup type
				ArchivalJobManager objBkupJobsMgr	= new ArchivalJobManager();
				ArchivalJob archivalJob = objBkupJobsMgr.GetArchivalJob();
                
				if(archivalJob != null)
				{
					// Paths are lower-cased and stripped of leading and trailing backslashes so
					// that case and trailing separators do not matter.
					string lDestPath = objArchivalMedia.MediaPath.ToLower().Trim('\\');
					SourceLocation[] sourceLocs = (SourceLocation[])objBkupJobsMgr.GetSourceLocations(archivalJob.ArchivalJobID);
					foreach( SourceLocation sourceLoc in sourceLocs)
					{
						string sourceLocPath = sourceLoc.Path.ToLower().Trim('\\');
						// A prefix match counts too. For example, source "C:\Data\" becomes
						// "c:\data", and destination "C:\Data\Arch" becomes "c:\data\arch", which
						// starts with it.
						if(sourceLocPath == lDestPath || lDestPath.StartsWith(sourceLocPath) == true)
						{
							return true;
						}
					}
				}
			}
			catch(ArchivalJobManagerInitException ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			catch(ArchivalJobManagerException ex)
			{
				ExceptionPublisher.Publish(ex);
			}

			return false;
		}

		/// <summary>
		/// Function to calculate the estimated compressed value 
		/// and the size required to encrypt
		/// </summary>
		private void ComputeEstimateSpaceRequired()
		{
			// The compression estimate is applied first and the encryption overhead is added to
			// the compressed size. Example: 10000000 at 60 percent gives 6000000; with chunk 3000
			// and overhead 8, that is 2000 chunks × 8 = 16000, for 6016000.
			long retval = lnTotalFilesSize;
			if(isCompressionEnabled == true)
			{
				retval = EstimateJobSizeAfterCompression(retval);
			}
			if(isEncryptionEnabled == true)
			{
				retval = EstimateJobSizeAfterEncryption(retval);
			}
			lnSpaceRequired = retval;
		}
		
		private long EstimateJobSizeAfterCompression(long totalSize)
		{
			int perc = 100;
            
			try
			{       
				// The setting is a percentage of the original size. The default of 100 is kept
				// only when the conversion throws; a missing key converts to 0.
				perc = Convert.ToInt32(ConfigurationSettings.AppSettings["CompressionEstimation"]);
			}
			catch(ConfigurationException ex) 
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				ExceptionPublisher.Publish(ex);
			}
			catch (ArgumentException ex) 
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				ExceptionPublisher.Publish(ex);
			}
			catch (FormatException ex) 
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				ExceptionPublisher.Publish(ex);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				ExceptionPublisher.Publish(ex);
			}

			// Multiplying before dividing keeps integer precision: 999 × 60 / 100 = 599.
			long retSize = totalSize * perc/100;
			return retSize;
		}
		
		private long EstimateJobSizeAfterEncryption(long totalSize)
		{
			int chunkSize = 3000;
			int fixedSecDataSize = 8;

			try
			{       
				// Both values are read in one try block. If the first conversion throws, the
				// second is never read and keeps its default of 8.
				chunkSize = Convert.ToInt32(ConfigurationSettings.AppSettings["EncryptionChunkSize"]);
				fixedSecDataSize = Convert.ToInt32(ConfigurationSettings.AppSettings["EncryptionOverhead"]);
			}
			catch(ConfigurationException ex) 
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				ExceptionPublisher.Publish(ex);
			}
			catch (ArgumentException ex) 
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				ExceptionPublisher.Publish(ex);
			}
			catch (FormatException ex) 
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				ExceptionPublisher.Publish(ex);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				ExceptionPublisher.Publish(ex);
			}

			// Integer division means a partial chunk adds no overhead. For example, 5999 / 3000 =
			// 1 adds 8 bytes.
			long retSize = totalSize / chunkSize ;
			totalSize += retSize * fixedSecDataSize;
			return totalSize;
		}
		
		/// <summary>
		/// The CDSize and DVDSize settings are in megabytes. Any other media type yields 0.
		/// </summary>
		private long GetRemovableMediaSpace(MediaType mediaType)
		{
			long retval = 0;
			if(mediaType == MediaType.CD)
			{
				retval = Convert.ToInt64(ConfigurationSettings.AppSettings["CDSize"]);
			}
			else if(mediaType == MediaType.DVD)
			{
				retval = Convert.ToInt64(ConfigurationSettings.AppSettings["DVDSize"]);
			}
			else
			{
				retval = 0;
			}
			
			//multiplying with 1024*1024 to convert MB into bytes 
			return retval * 1024 * 1024;
		}
		#endregion
		#region
		/// <summary>
		/// Enter and Escape are caught before any control handles them, so Enter triggers Continue
		/// even when Cancel or a link has focus. Returning true stops further processing, and the
		/// handlers ignore the null event arguments.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Enter )
			{
				btnContinue_Click(this,null);
				return true;
			}
			if(keyData == Keys.Escape)
			{
				btnCancel_Click(this,null);
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#endregion
	}
}
