/*
 * A dialog that shows a file's name and lets the user edit its keywords and description. The
 * constructor builds the controls and applies the configured button font. On load, resource
 * captions and tooltips are filled in, and then the boxes are overwritten with the file's current
 * values when a file was passed. OK compares the trimmed text with those values and saves through
 * the list manager, then synchronizes, only when something changed. The outcome is read after the
 * form hides, through DialogResult, IsDialogResultOk, Keywords and Description.
 */
#region Using
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Lorneno.Client.Base;
using Lorneno.Server;
using Lorneno.Client.Resources;
using Lorneno.Windows.Forms;
using Lorneno.Client.BusinessObjects;
using Lorneno.Interfacing.Library;
using Lorneno.Interfacing;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;

using Lorneno.Client.PersonalArchivalEngine.Base;
using Microsoft.ApplicationBlocks.Updater;
using System.Configuration;

#endregion

namespace Lorneno.Client.WinUI
{
	public class LornenoKeywords : Lorneno.Windows.Forms.LonghornForm
	{
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtKeywords;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.Label lblKeywords;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.ToolTip ttp;
		private Lorneno.Windows.Controls.ColorButton btnDone;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		/// <summary>
		/// The file being edited, which may be null. In that case the boxes keep resource text and
		/// OK never saves. Its Keywords and Description are assigned before the save is attempted.
		/// </summary>
		private Lorneno.Client.Base.LornenoFile _objAF;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Becomes true only after both the save and the synchronize return; every other exit path
		/// sets it false.
		/// </summary>
		private bool _IsDialogResultOK=false;
		/// <summary>
		/// These two fields receive the untrimmed box contents only after a successful save;
		/// otherwise they stay empty.
		/// </summary>
		private string _sKeywords=string.Empty;
		private string _sDescription=string.Empty;

		#region constructor & properties

		public LornenoKeywords(Lorneno.Client.Base.LornenoFile objAF)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must follow InitializeComponent, because it writes to buttons that method
			// creates, replacing their Tahoma font.
			SetCOntrolFont();
			_objAF = objAF;
		}

		private void SetCOntrolFont()
		{
			// The size is parsed with the invariant culture, so its decimal separator must be a
			// dot.
			string sFontFamily = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string sVal = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			float fVal = (float)Convert.ToDouble(sVal, System.Globalization.CultureInfo.InvariantCulture);
			
			Font LornenoControlFont = new Font(sFontFamily, fVal, FontStyle.Regular );

			this.btnDone.Font = LornenoControlFont;
			this.btnCancel.Font = LornenoControlFont;

			this.btnDone.TextAlignment = Lorneno.Windows.Controls.TextAlign.BottomCenter;
			this.btnCancel.TextAlignment = Lorneno.Windows.Controls.TextAlign.BottomCenter;
		}

		#endregion Constructor & Properties

		#region program properties
		/// <summary>
		/// Set by the button handlers and read by the caller once the dialog has hidden itself.
		/// </summary>
		public bool IsDialogResultOk
		{
			get { return _IsDialogResultOK; }
			set { _IsDialogResultOK = value; }
		}
		
		public string Keywords
		{
			get {return _sKeywords;}
			set {_sKeywords = value; }
		}
		public string Description
		{
			get {return _sDescription;}
			set {_sDescription = value;}
		}
		
		#endregion program properties

		#region Windows Designer Generated Codes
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LornenoKeywords));
			this.lblFileName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblKeywords = new System.Windows.Forms.Label();
			this.txtKeywords = new System.Windows.Forms.TextBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.btnDone = new Lorneno.Windows.Controls.ColorButton();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.SuspendLayout();
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point(16, 8);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(56, 18);
			this.lblFileName.TabIndex = 0;
			this.lblFileName.Text = "File Name";
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtName.Location = new System.Drawing.Point(16, 32);
			this.txtName.Multiline = true;
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(360, 28);
			this.txtName.TabIndex = 10;
			this.txtName.Text = "";
			// 
			// lblKeywords
			// 
			this.lblKeywords.AutoSize = true;
			this.lblKeywords.Location = new System.Drawing.Point(16, 72);
			this.lblKeywords.Name = "lblKeywords";
			this.lblKeywords.Size = new System.Drawing.Size(54, 18);
			this.lblKeywords.TabIndex = 2;
			this.lblKeywords.Text = "Keywords";
			// 
			// txtKeywords
			// 
			this.txtKeywords.Location = new System.Drawing.Point(16, 96);
			this.txtKeywords.MaxLength = 200;
			this.txtKeywords.Multiline = true;
			this.txtKeywords.Name = "txtKeywords";
			this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKeywords.Size = new System.Drawing.Size(360, 56);
			this.txtKeywords.TabIndex = 3;
			this.txtKeywords.Text = "";
			// 
			// lblDesc
			// 
			this.lblDesc.AutoSize = true;
			this.lblDesc.Location = new System.Drawing.Point(16, 160);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(61, 18);
			this.lblDesc.TabIndex = 4;
			this.lblDesc.Text = "Description";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(16, 184);
			this.txtDescription.MaxLength = 500;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(360, 136);
			this.txtDescription.TabIndex = 5;
			this.txtDescription.Text = "";
			// 
			// btnDone
			// 
			this.btnDone.Active = true;
			this.btnDone.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDone.GradientStyle = Lorneno.Windows.Controls.GradientStyles.BottomToTop;
			this.btnDone.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnDone.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnDone.HoverColorB = System.Drawing.Color.White;
			this.btnDone.HoverImage = null;
			this.btnDone.InActiveImage = null;
			this.btnDone.Location = new System.Drawing.Point(88, 336);
			this.btnDone.Name = "btnDone";
			this.btnDone.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnDone.NormalColorA = System.Drawing.Color.White;
			this.btnDone.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnDone.NormalImage = null;
			this.btnDone.Radius = 5;
			this.btnDone.Size = new System.Drawing.Size(136, 28);
			this.btnDone.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnDone.TabIndex = 90;
			this.btnDone.Text = "OK";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.BottomToTop;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(232, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 91;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// LornenoKeywords
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(394, 382);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtKeywords);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.lblKeywords);
			this.Controls.Add(this.lblFileName);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LornenoKeywords";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lorneno Keywords";
			this.Load += new System.EventHandler(this.LornenoKeywords_Load);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		#endregion Windows Designer Generated Codes

		#region event handlers

		#region helper methods

		/// <summary>
		/// Replaces designer captions with resource strings. It also writes text into all three
		/// text boxes, which Load then overwrites when a file is present.
		/// </summary>
		private void LoadStrings()
		{
			this.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_Text;
			this.btnDone.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_btnDone;
			this.lblDesc.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_lblDesc;
			this.txtKeywords.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_txtKeywords;
			this.btnCancel.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_btnCancel;
			this.lblFileName.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_lblFileName;
			this.txtDescription.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_txtDescription;
			this.txtName.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_txtName;
			this.lblKeywords.Text = Lorneno.Client.Resources.FormStrings.LornenoKeywords_lblKeywords;

			this.ttp.SetToolTip(this.btnDone,Lorneno.Client.Resources.Tooltips.LornenoKeywords_btnDone);
			this.ttp.SetToolTip(this.lblDesc,Lorneno.Client.Resources.Tooltips.LornenoKeywords_lblDesc);
			this.ttp.SetToolTip(this.txtKeywords,Lorneno.Client.Resources.Tooltips.LornenoKeywords_txtKeywords);
			this.ttp.SetToolTip(this.btnCancel,Lorneno.Client.Resources.Tooltips.LornenoKeywords_btnCancel);
			this.ttp.SetToolTip(this.lblFileName,Lorneno.Client.Resources.Tooltips.LornenoKeywords_lblFileName);
			this.ttp.SetToolTip(this.txtDescription,Lorneno.Client.Resources.Tooltips.LornenoKeywords_txtDescription);
			this.ttp.SetToolTip(this.txtName,Lorneno.Client.Resources.Tooltips.LornenoKeywords_txtName);
			this.ttp.SetToolTip(this.lblKeywords,Lorneno.Client.Resources.Tooltips.LornenoKeywords_lblKeywords);
		}
		#endregion helper modules

		#region buttons
		private void LornenoKeywords_Load(object sender, System.EventArgs e)
		{
			LoadStrings();
			// With no file, the boxes keep whatever LoadStrings put in them.
			if(_objAF!= null)
			{
				this.txtName.Text = _objAF.Name;
				this.txtKeywords.Text = _objAF.Keywords;
				this.txtDescription.Text = _objAF.Description;
			}
		}

		private void btnDone_Click(object sender, System.EventArgs e)
		{
			
			if(_objAF!= null)
			{
				bool bUpdate = false;
				// The comparison uses trimmed text, so a stored "a b" against a box holding "a b
				// " counts as unchanged.
				if(_objAF.Keywords!=this.txtKeywords.Text.Trim())
				{
					// When the stored value is null and the box is blank, the outer test passes
					// (null differs from ""), but this check fails. As a result, pressing OK does
					// not turn a null field into an empty string.
					if(_objAF.Keywords!=null || this.txtKeywords.Text.Trim() != string.Empty)
					{
						bUpdate = true;
						_objAF.Keywords = this.txtKeywords.Text.Trim();
					}
				}
				if(_objAF.Description!=this.txtDescription.Text.Trim())
				{
					if(_objAF.Description!=null || this.txtDescription.Text.Trim()!=string.Empty)
					{
						bUpdate = true;
						_objAF.Description = this.txtDescription.Text.Trim();
					}
				}
				// The update runs before the synchronize. If either throws, the user sees a
				// warning and the dialog closes with Cancel.
				if(bUpdate==true)
				{
					try
					{
						LornenoListManager objLornenoManager = LornenoListManager.CreateLornenoListManager();
						objLornenoManager.UpdateLornenoFile(_objAF);
						
						Synchronizer obj = Synchronizer.CreateSynchronizer();
						obj.Synchronize(_objAF);

						// These are stored untrimmed, unlike the values written to the file.
						_sKeywords = this.txtKeywords.Text;
						_sDescription = this.txtDescription.Text;
						this.DialogResult = DialogResult.OK;
						IsDialogResultOk = true;
						// Hide leaves the form undisposed, so the caller can still read its
						// properties.
						this.Hide();
					}
					catch(Exception)
					{
						MessageBox.Show(Lorneno.Client.Resources.UserMessages.ARUSKEYWORDS_ERR_UPDATE,Lorneno.Client.Resources.UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.DialogResult = DialogResult.Cancel;
						IsDialogResultOk = false;
						this.Hide();
					}
				}
				else
				{
					// With nothing changed, the user is asked whether to leave. Answering No keeps
					// the dialog open for more editing.
					if(MessageBox.Show(Lorneno.Client.Resources.UserMessages.ARBUSKEYWORDS_NO_EDIT,Lorneno.Client.Resources.UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.YesNo,MessageBoxIcon.Question)
						==DialogResult.Yes)
					{
						this.DialogResult = DialogResult.Cancel;
						IsDialogResultOk = false;
						this.Hide();
					}
				}
			}
			else
			{
				// This is the same confirmation, shown when no file was supplied.
				if(MessageBox.Show(Lorneno.Client.Resources.UserMessages.ARBUSKEYWORDS_NO_EDIT,Lorneno.Client.Resources.UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.YesNo,MessageBoxIcon.Question)
					==DialogResult.Yes)
				{
					this.DialogResult = DialogResult.Cancel;
					IsDialogResultOk = false;
					this.Hide();
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			IsDialogResultOk = false;
			this.Hide();
		}

		#endregion buttons

		#region hot key commands
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape)	
			{
				// Escape is caught here, ahead of the focused control, and routed to the cancel
				// path. Returning true marks the key as handled, while any other key gets default
				// processing.
				btnCancel_Click(this, null);
				return true;
			}
			
			return base.ProcessCmdKey(ref msg, keyData);
		}	
	
		#endregion hot key commands

		#endregion event handlers
	}
}
