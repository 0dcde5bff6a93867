/*
 * Asks the user whether to overwrite rewritable media, keep its data (the "don't overwrite"
 * choice, enabled only when appending is possible), or cancel. The constructor stores the append
 * flag, builds the controls and applies fonts from the configuration file. On Load, the resource
 * strings replace the designer texts and the "don't overwrite" button is enabled or disabled by
 * the flag. Each button stores its choice and hides the form, and the caller then reads the
 * OverwriteOperation property.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	public class ConfirmOverwrite : Lorneno.Windows.Forms.LonghornForm
	{
		private Lorneno.Windows.Controls.ColorButton btnOverWrite;
		private Lorneno.Windows.Controls.ColorButton btnDonotOverwrite;		
		private Lorneno.Windows.Controls.ColorButton btnCancel;		
		private System.Windows.Forms.Label lblMessage;
		/// <summary>
		/// Set by the button handlers. If the form is closed without a button click, it keeps the
		/// enum's default value.
		/// </summary>
		private OverwriteOperation objOverwriteOperation;
		public OverwriteOperation OverwriteOperation
		{
			get
			{
				return objOverwriteOperation;
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Read only in the Load handler, so changing it after Load has no effect.
		/// </summary>
		private bool _IsMediaAppendPossible =false;

		public ConfirmOverwrite(bool IsMediaAppendPossible)
		{
			_IsMediaAppendPossible=IsMediaAppendPossible;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent, because the buttons do not exist before then; it
			// replaces the designer's Tahoma fonts.
			SetControlFont();
		}

		private void SetControlFont()
		{
			string strDefaultAplicationFont = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strFormTitleFontSize  = ConfigurationSettings.AppSettings["FormTitleFontSize"];
			string strAplicationFontSize = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// A missing setting converts to 0, and a font size of 0 makes the Font constructor
			// throw. Parsing uses the invariant culture.
			float fltAplicationFontSize = (float)Convert.ToDouble(strAplicationFontSize, System.Globalization.CultureInfo.InvariantCulture);

			float fltFormTitleFontSize = (float)Convert.ToDouble(strFormTitleFontSize, System.Globalization.CultureInfo.InvariantCulture);
			Font fntDefaultApplicationFont = new Font(strDefaultAplicationFont,fltAplicationFontSize,FontStyle.Regular);
			Font fntFormTitleFont = new Font(strDefaultAplicationFont,fltFormTitleFontSize,FontStyle.Regular);
			this.btnOverWrite.Font = fntDefaultApplicationFont;
			this.btnOverWrite.TextAlignment = Lorneno.Windows.Controls.TextAlign.Center;
			this.btnDonotOverwrite.Font = fntDefaultApplicationFont;
			this.btnDonotOverwrite.TextAlignment = Lorneno.Windows.Controls.TextAlign.Center;
			this.btnCancel.Font = fntDefaultApplicationFont;
			this.btnCancel.TextAlignment = Lorneno.Windows.Controls.TextAlign.Center;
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

		private void LoadString()
		{
			// Runs at Load, after the constructor, so these strings override the texts set in
			// InitializeComponent.
			this.Text					= FormStrings.ConfirmOverwrite_Text;
			this.btnOverWrite.Text		= FormStrings.ConfirmOverwrite_btnOverwrite;
			this.btnDonotOverwrite.Text = FormStrings.ConfirmOverwrite_btnDonotOverwrite;
			this.btnCancel.Text			= FormStrings.ConfirmOverwrite_brnCancel;
			this.lblMessage.Text		= FormStrings.ConfirmOverwrite_lblMessage;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfirmOverwrite));
			this.btnOverWrite = new Lorneno.Windows.Controls.ColorButton();
			this.btnDonotOverwrite = new Lorneno.Windows.Controls.ColorButton();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOverWrite
			// 
			this.btnOverWrite.Active = true;
			this.btnOverWrite.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Flat;
			this.btnOverWrite.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOverWrite.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOverWrite.GradientStyle = Lorneno.Windows.Controls.GradientStyles.DiagonalBackward;
			this.btnOverWrite.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnOverWrite.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnOverWrite.HoverColorB = System.Drawing.Color.White;
			this.btnOverWrite.HoverImage = null;
			this.btnOverWrite.InActiveImage = null;
			this.btnOverWrite.Location = new System.Drawing.Point(40, 96);
			this.btnOverWrite.Name = "btnOverWrite";
			this.btnOverWrite.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnOverWrite.NormalColorA = System.Drawing.Color.White;
			this.btnOverWrite.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnOverWrite.NormalImage = null;
			this.btnOverWrite.Radius = 5;
			this.btnOverWrite.Size = new System.Drawing.Size(136, 28);
			this.btnOverWrite.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnOverWrite.TabIndex = 54;
			this.btnOverWrite.Text = "OverWrite";
			this.btnOverWrite.Click += new System.EventHandler(this.btnOverWrite_Click);
			// 
			// btnDonotOverwrite
			// 
			this.btnDonotOverwrite.Active = true;
			this.btnDonotOverwrite.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Flat;
			this.btnDonotOverwrite.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDonotOverwrite.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDonotOverwrite.GradientStyle = Lorneno.Windows.Controls.GradientStyles.DiagonalBackward;
			this.btnDonotOverwrite.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnDonotOverwrite.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnDonotOverwrite.HoverColorB = System.Drawing.Color.White;
			this.btnDonotOverwrite.HoverImage = null;
			this.btnDonotOverwrite.InActiveImage = null;
			this.btnDonotOverwrite.Location = new System.Drawing.Point(216, 96);
			this.btnDonotOverwrite.Name = "btnDonotOverwrite";
			this.btnDonotOverwrite.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnDonotOverwrite.NormalColorA = System.Drawing.Color.White;
			this.btnDonotOverwrite.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnDonotOverwrite.NormalImage = null;
			this.btnDonotOverwrite.Radius = 5;
			this.btnDonotOverwrite.Size = new System.Drawing.Size(136, 28);
			this.btnDonotOverwrite.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnDonotOverwrite.TabIndex = 55;
			this.btnDonotOverwrite.Text = "Don\'tOverWrite";
			this.btnDonotOverwrite.Click += new System.EventHandler(this.btnDonotOverwrite_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Flat;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.DiagonalBackward;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(408, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 56;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(608, 72);
			this.lblMessage.TabIndex = 57;
			this.lblMessage.Text = "Media you have inserted is Rewritable media. You can either erase the media and W" +
				"rite new Data to it or you can append the Archival Backup to existing data in th" +
				"e media. ";
			// 
			// ConfirmOverwrite
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(618, 152);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDonotOverwrite);
			this.Controls.Add(this.btnOverWrite);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfirmOverwrite";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ConfirmOverwrite";
			this.Load += new System.EventHandler(this.ConfirmOverwrite_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hide rather than Close keeps the instance alive, so the caller can still read the chosen
		/// operation.
		/// </summary>
		private void btnOverWrite_Click(object sender, System.EventArgs e)
		{
			objOverwriteOperation = OverwriteOperation.Overwrite;
			this.Hide();
		}

		private void btnDonotOverwrite_Click(object sender, System.EventArgs e)
		{
			objOverwriteOperation = OverwriteOperation.DoNotOverWrite;
			this.Hide();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			objOverwriteOperation = OverwriteOperation.Cancel;
			this.Hide();
		}

		private void ConfirmOverwrite_Load(object sender, System.EventArgs e)
		{
			LoadString();
			// When append is impossible, the "don't overwrite" button is disabled, leaving only
			// Overwrite and Cancel.
			this.btnDonotOverwrite.Enabled =_IsMediaAppendPossible; 
		}
	}
}
