/*
 * Shows a fixed confirmation dialog before a backup run, listing how many files are pending, their
 * total size, the membership space allocated and the space left after the run; Continue closes it
 * with DialogResult.OK and Cancel with DialogResult.Cancel. The parameterless constructor leaves
 * the counts to be fetched on Load, while the two-argument constructor takes them from the caller
 * and skips fetching. On Load, localized text and tooltips are applied first, then the list and
 * configuration managers are created and the figures are filled in. Every byte count is formatted
 * through GetSpaceInCorrectUnits.
 */
#region namespaces

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI;
using Lorneno.Windows.Controls ;

#endregion

namespace Lorneno.Client.WinUI.Confirmation
{
	/// <summary>
	/// Asks the user to confirm the backup before it starts.
	/// </summary>
	public class ConfirmLorneno : Lorneno.Windows.Forms.LonghornForm
	{
		#region members

		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblTotalSize;
		private System.Windows.Forms.Label lblTotalSizeCaption;
		private System.Windows.Forms.Label lblTotalFiles;
		private System.Windows.Forms.Label lblTotalFilesCaption;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblSpaceLeft;
		private System.Windows.Forms.Label lblSpaceLeftCaption;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblSpaceAllocatedCaption;
		private System.Windows.Forms.Label lblSpaceAllocated;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label lblWarning;
		private System.Windows.Forms.Label lblNote;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private Lorneno.Windows.Controls.ColorButton btnContinue;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Both managers stay null until ConfirmLorneno_Load creates them.
		/// </summary>
		private LornenoListManager objALM=null;
		private ConfigurationManager objConfigMgr=null;
		/// <summary>
		/// Pending byte total, either passed to the second constructor or fetched on Load when
		/// _bFetchDetails is true.
		/// </summary>
		private long _lTotalArbussableSize = 0;
		private int _iTotalFiles = 0;
		/// <summary>
		/// True for the parameterless constructor so Load queries the list manager; the second
		/// constructor clears it so the caller's figures are shown as given.
		/// </summary>
		private bool _bFetchDetails = true;
		private System.Windows.Forms.ToolTip ttp;

		#endregion

		#region Constructor/Destructor

		public ConfirmLorneno()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Load the proper label font from the application configuration
			//
			this.SetControlFont();

		}

		/// <summary>
		/// Sets the Control Font depends on default font for Lorneno
		/// </summary>
		private void SetControlFont()
		{
			string szFontFamily			= 
				System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string szTitleFontSize		= 
				System.Configuration.ConfigurationSettings.AppSettings["FormTitleFontSize"];
			string szDefaultFontSize	= 
				System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];

			float fDefaultFontSize		= (float)Convert.ToDouble(szDefaultFontSize, System.Globalization.CultureInfo.InvariantCulture);
			float fTitleFontSize		= (float)Convert.ToDouble(szTitleFontSize, System.Globalization.CultureInfo.InvariantCulture);

			Font defaultFont			= new Font(szFontFamily, fDefaultFontSize, FontStyle.Regular);
			Font titleFont				= new Font(szFontFamily, fTitleFontSize, FontStyle.Regular);

			// Four TextAlign flags are OR'd into one value for each button.
			this.btnContinue.TextAlignment	= ((Lorneno.Windows.Controls.TextAlign)(((
				((Lorneno.Windows.Controls.TextAlign.MiddleLeft | Lorneno.Windows.Controls.TextAlign.MiddleRight) 
				| Lorneno.Windows.Controls.TextAlign.TopCenter) 
				| Lorneno.Windows.Controls.TextAlign.BottomCenter))));			
			
			((System.Windows.Forms.Control)this.btnContinue).Font	= defaultFont;
			this.btnCancel.TextAlignment	= ((Lorneno.Windows.Controls.TextAlign)(((
				((Lorneno.Windows.Controls.TextAlign.MiddleLeft | Lorneno.Windows.Controls.TextAlign.MiddleRight) 
				| Lorneno.Windows.Controls.TextAlign.TopCenter) 
				| Lorneno.Windows.Controls.TextAlign.BottomCenter))));			
				
			((System.Windows.Forms.Control)this.btnCancel).Font	= defaultFont;
		}


		public ConfirmLorneno(int iTotalFiles,long lTotalDataToLorneno)
		{
			// These are stored before InitializeComponent and are only read later, in the Load
			// handler.
			this._lTotalArbussableSize = lTotalDataToLorneno;
			this._iTotalFiles = iTotalFiles;
			this._bFetchDetails = false;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			//
			// Load the proper label font from the application configuration
			//
			this.SetControlFont();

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

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfirmLorneno));
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblTotalSize = new System.Windows.Forms.Label();
			this.lblTotalSizeCaption = new System.Windows.Forms.Label();
			this.lblTotalFiles = new System.Windows.Forms.Label();
			this.lblTotalFilesCaption = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblSpaceLeftCaption = new System.Windows.Forms.Label();
			this.lblSpaceLeft = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lblSpaceAllocatedCaption = new System.Windows.Forms.Label();
			this.lblSpaceAllocated = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lblWarning = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.btnContinue = new Lorneno.Windows.Controls.ColorButton();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDescription.Location = new System.Drawing.Point(5, 5);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(380, 42);
			this.lblDescription.TabIndex = 23;
			this.lblDescription.Text = "Arbussing will run with there details. To start arbussing, click \'Continue\'. To " +
				"cancel arbussing click \'Cancel\'";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTotalSize
			// 
			this.lblTotalSize.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblTotalSize.Location = new System.Drawing.Point(188, 0);
			this.lblTotalSize.Name = "lblTotalSize";
			this.lblTotalSize.Size = new System.Drawing.Size(192, 24);
			this.lblTotalSize.TabIndex = 40;
			this.lblTotalSize.Text = "Total Size";
			this.lblTotalSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTotalSizeCaption
			// 
			this.lblTotalSizeCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTotalSizeCaption.Location = new System.Drawing.Point(0, 0);
			this.lblTotalSizeCaption.Name = "lblTotalSizeCaption";
			this.lblTotalSizeCaption.Size = new System.Drawing.Size(188, 24);
			this.lblTotalSizeCaption.TabIndex = 39;
			this.lblTotalSizeCaption.Text = "Total Size";
			this.lblTotalSizeCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTotalFiles
			// 
			this.lblTotalFiles.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblTotalFiles.ForeColor = System.Drawing.Color.Red;
			this.lblTotalFiles.Location = new System.Drawing.Point(188, 0);
			this.lblTotalFiles.Name = "lblTotalFiles";
			this.lblTotalFiles.Size = new System.Drawing.Size(192, 24);
			this.lblTotalFiles.TabIndex = 0;
			this.lblTotalFiles.Text = "Total File(s)";
			this.lblTotalFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTotalFilesCaption
			// 
			this.lblTotalFilesCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTotalFilesCaption.ForeColor = System.Drawing.Color.Red;
			this.lblTotalFilesCaption.Location = new System.Drawing.Point(0, 0);
			this.lblTotalFilesCaption.Name = "lblTotalFilesCaption";
			this.lblTotalFilesCaption.Size = new System.Drawing.Size(188, 24);
			this.lblTotalFilesCaption.TabIndex = 1;
			this.lblTotalFilesCaption.Text = "Total File(s)";
			this.lblTotalFilesCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblTotalFilesCaption);
			this.panel1.Controls.Add(this.lblTotalFiles);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(5, 47);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(380, 24);
			this.panel1.TabIndex = 48;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lblTotalSizeCaption);
			this.panel2.Controls.Add(this.lblTotalSize);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(5, 71);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(380, 24);
			this.panel2.TabIndex = 49;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lblSpaceLeftCaption);
			this.panel3.Controls.Add(this.lblSpaceLeft);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(5, 95);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(380, 24);
			this.panel3.TabIndex = 1;
			// 
			// lblSpaceLeftCaption
			// 
			this.lblSpaceLeftCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSpaceLeftCaption.Location = new System.Drawing.Point(0, 0);
			this.lblSpaceLeftCaption.Name = "lblSpaceLeftCaption";
			this.lblSpaceLeftCaption.Size = new System.Drawing.Size(188, 24);
			this.lblSpaceLeftCaption.TabIndex = 50;
			this.lblSpaceLeftCaption.Text = "Space Left After Arbussing";
			this.lblSpaceLeftCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSpaceLeft
			// 
			this.lblSpaceLeft.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblSpaceLeft.Location = new System.Drawing.Point(188, 0);
			this.lblSpaceLeft.Name = "lblSpaceLeft";
			this.lblSpaceLeft.Size = new System.Drawing.Size(192, 24);
			this.lblSpaceLeft.TabIndex = 50;
			this.lblSpaceLeft.Text = "Space Left";
			this.lblSpaceLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.lblSpaceAllocatedCaption);
			this.panel4.Controls.Add(this.lblSpaceAllocated);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(5, 119);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(380, 25);
			this.panel4.TabIndex = 0;
			// 
			// lblSpaceAllocatedCaption
			// 
			this.lblSpaceAllocatedCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSpaceAllocatedCaption.Location = new System.Drawing.Point(0, 0);
			this.lblSpaceAllocatedCaption.Name = "lblSpaceAllocatedCaption";
			this.lblSpaceAllocatedCaption.Size = new System.Drawing.Size(188, 25);
			this.lblSpaceAllocatedCaption.TabIndex = 50;
			this.lblSpaceAllocatedCaption.Text = "Total Space Allocated";
			this.lblSpaceAllocatedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSpaceAllocated
			// 
			this.lblSpaceAllocated.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblSpaceAllocated.Location = new System.Drawing.Point(188, 0);
			this.lblSpaceAllocated.Name = "lblSpaceAllocated";
			this.lblSpaceAllocated.Size = new System.Drawing.Size(192, 25);
			this.lblSpaceAllocated.TabIndex = 50;
			this.lblSpaceAllocated.Text = "Space Allocated";
			this.lblSpaceAllocated.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lblWarning);
			this.panel5.Controls.Add(this.lblNote);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(5, 144);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(380, 24);
			this.panel5.TabIndex = 50;
			this.panel5.Visible = false;
			// 
			// lblWarning
			// 
			this.lblWarning.Location = new System.Drawing.Point(24, 48);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(492, 31);
			this.lblWarning.TabIndex = 46;
			this.lblWarning.Text = "*Warning:";
			// 
			// lblNote
			// 
			this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNote.Location = new System.Drawing.Point(0, 0);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(380, 24);
			this.lblNote.TabIndex = 45;
			this.lblNote.Text = "*Note:";
			// 
			// btnContinue
			// 
			this.btnContinue.Active = true;
			this.btnContinue.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundRapidFire;
			this.btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnContinue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btnContinue.GradientStyle = Lorneno.Windows.Controls.GradientStyles.OutToIn;
			this.btnContinue.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnContinue.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnContinue.HoverColorB = System.Drawing.Color.White;
			this.btnContinue.HoverImage = null;
			this.btnContinue.InActiveImage = null;
			this.btnContinue.Location = new System.Drawing.Point(96, 192);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnContinue.NormalColorA = System.Drawing.Color.White;
			this.btnContinue.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnContinue.NormalImage = null;
			this.btnContinue.Radius = 5;
			this.btnContinue.Size = new System.Drawing.Size(136, 28);
			this.btnContinue.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.High;
			this.btnContinue.TabIndex = 48;
			this.btnContinue.Text = "Continue";
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundRapidFire;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.OutToIn;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(240, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.High;
			this.btnCancel.TabIndex = 47;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ConfirmLorneno
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(390, 238);
			this.ControlBox = false;
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnContinue);
			this.DockPadding.All = 5;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfirmLorneno";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Confirm Online Backup";
			this.Load += new System.EventHandler(this.ConfirmLorneno_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Load All string
		/// <summary>
		/// This will load culture specific strings in message boxes, buttons and other UI items
		/// </summary>
		private void LoadString()
		{
			// Replaces the designer's placeholder captions with resource strings; the value labels
			// are left alone because the Load handler fills them right after this call.
			this.Text															= FormStrings.ConfirmLorneno_Text;
			this.lblDescription.Text											= FormStrings.ConfirmLorneno_lblDescription_Text;
			this.lblNote.Text													= FormStrings.ConfirmLorneno_lblNote_Text;
			this.lblSpaceAllocatedCaption.Text									= FormStrings.ConfirmLorneno_lblSpaceAllocatedCaption_Text;
			this.lblSpaceLeftCaption.Text										= FormStrings.ConfirmLorneno_lblSpaceLeftCaption_Text;
			this.lblTotalFilesCaption.Text										= FormStrings.ConfirmLorneno_lblTotalFilesCaption_Text;
			this.lblTotalSizeCaption.Text										= FormStrings.ConfirmLorneno_lblTotalSizeCaption_Text;
			this.lblWarning.Text												= FormStrings.ConfirmLorneno_lblWarning_Text;
			this.btnCancel.Text													= FormStrings.ConfirmLorneno_btnCancel_Text;
			this.btnContinue.Text												= FormStrings.ConfirmLorneno_btnContinue_Text;			
			
			// Every captioned label and both buttons get a resource tooltip.
			this.ttp.SetToolTip(this.lblDescription, Tooltips.ConfirmLorneno_lblDescription);
			this.ttp.SetToolTip(this.lblNote, Tooltips.ConfirmLorneno_lblNote);
			this.ttp.SetToolTip(this.lblSpaceAllocatedCaption, Tooltips.ConfirmLorneno_lblSpaceAllocatedCaption);
			this.ttp.SetToolTip(this.lblSpaceLeftCaption, Tooltips.ConfirmLorneno_lblSpaceLeftCaption);
			this.ttp.SetToolTip(this.lblTotalFilesCaption, Tooltips.ConfirmLorneno_lblTotalFilesCaption);
			this.ttp.SetToolTip(this.lblTotalSizeCaption, Tooltips.ConfirmLorneno_lblTotalSizeCaption);
			this.ttp.SetToolTip(this.lblWarning, Tooltips.ConfirmLorneno_lblWarning);
			this.ttp.SetToolTip(this.btnCancel, Tooltips.ConfirmLorneno_btnCancel);
			this.ttp.SetToolTip(this.btnContinue, Tooltips.ConfirmLorneno_btnContinue);
		}		
		#endregion

		#region buttons
		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			// The caller reads this DialogResult from ShowDialog to decide whether the run starts.
			this.DialogResult	= System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult	= System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}
		#endregion

		#region Load Event of Form
		private void ConfirmLorneno_Load(object sender, System.EventArgs e)
		{
			this.LoadString();

			// If either manager fails with one of the two caught exceptions, Load returns early
			// and the value labels keep their designer placeholders such as "Total File(s)"; other
			// exception types propagate.
			try
			{
				objALM = LornenoListManager.CreateLornenoListManager();
				objConfigMgr = ConfigurationManager.CreateConfiguration();
			}
			catch(LornenoListMgrInitException )
			{
				return;
			}
			catch(ConfigurationLoadException )
			{
				return;
			}

			if(this._bFetchDetails)
			{
				// The file count is the number of files the list manager returns for state
				// LornenoNone.
				this._iTotalFiles = this.objALM.GetLornenoFiles(Lorneno.Client.Base.LornenoFileState.LornenoNone).Count;
				this._lTotalArbussableSize = objALM.GetUnArbussedData();
			}

			this.lblTotalFiles.Text		=		this._iTotalFiles.ToString();
			this.lblTotalSize.Text		=		this.GetSpaceInCorrectUnits(this._lTotalArbussableSize);

			long lMembershipSpace		=		this.objConfigMgr.GetMemberShipConfiguration().SpaceProvided;
			this.lblSpaceAllocated.Text	=		this.GetSpaceInCorrectUnits(lMembershipSpace);

			// Left = provided − (occupied + pending); for example 1,048,576 − (524,288 + 786,432)
			// = −262,144 bytes.
			long lSpaceLeft				=		this.objConfigMgr.GetMemberShipConfiguration().SpaceProvided - 
				(this.objConfigMgr.GetMemberShipConfiguration().SpaceOccupied + this._lTotalArbussableSize);

			// A negative result is shown in red, as in the example above.
			if(lSpaceLeft < 0)
			{
				this.lblSpaceLeft.ForeColor	= System.Drawing.Color.Red;
				// The value is negated before formatting because any negative number is below 1024
				// and would be reported as plain bytes. −262,144 becomes 262,144, which formats as
				// "256.0" in KB, and a minus sign is prefixed.
				this.lblSpaceLeft.Text		= "-" + GetSpaceInCorrectUnits(lSpaceLeft * -1 ); 
			}
			else
				this.lblSpaceLeft.Text		= this.GetSpaceInCorrectUnits(lSpaceLeft);
		}

		#endregion

		#region Load Course Control Font Info
		/// <summary>
		/// Copies the form's own font onto both buttons.
		/// </summary>
		private void LoadCustomControlFontInfo()
		{
			this.btnContinue.Font = this.Font;
			this.btnCancel.Font = this.Font;
		}
		#endregion

		#region GetSpaceInCorrectUnits
		/// <summary>
		/// This method tells perfect KB, MB or GB.
		/// </summary>
		private string GetSpaceInCorrectUnits(long lnSpace)
		{
			// Picks the unit by thresholds of 1024, 1,048,576 and 1,073,741,824 bytes, divides by
			// that unit, rounds to two places, then prints one decimal. For example, 1536 becomes
			// "1.5" KB, and 1,600,000 becomes 1.53 and then "1.5" MB. The decimal separator
			// follows the current culture.
			string szReturnValue;
			decimal decSpace	= lnSpace;

			if( lnSpace < 1024 )
			{
				// Values under 1024, including zero and negatives, are passed unscaled.
				szReturnValue = UserMessages.SIZE_BYTES(lnSpace.ToString());
			}
			else if(lnSpace < 1024 * 1024 )
			{
				decSpace = System.Math.Round(decSpace/ new decimal(1024), 2);
				szReturnValue = UserMessages.SIZE_KB(decSpace.ToString("0.0"));
			}
			else if(lnSpace < 1024 * 1024 * 1024 )
			{
				decSpace = System.Math.Round(decSpace/ new decimal(1048576), 2);
				szReturnValue = UserMessages.SIZE_MB(decSpace.ToString("0.0"));
			}
			else
			{
				decSpace = System.Math.Round(decSpace/ new decimal(1024 * 1024 * 1024), 2);
				szReturnValue = UserMessages.SIZE_GB(decSpace.ToString("0.0"));
			}
			return szReturnValue;
		}

		#endregion
	}
}
