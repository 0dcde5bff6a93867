/*
 * Shows a fixed dialog saying storage is exceeded, with a button that opens a configured web
 * address and a Cancel button. The constructor builds the controls and then applies the configured
 * font, and the Load event swaps the designer captions for resource strings. Enter runs the
 * storage action and Escape cancels, both through ProcessCmdKey. Web addresses are kept encrypted
 * in the application settings and decrypted with the general Rijndael settings just before launch.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Lorneno.Windows.Controls;
using Lorneno.Common;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for SpaceExceeded.
	/// </summary>
	public class SpaceExceeded : Lorneno.Windows.Forms.LonghornForm
	{
		#region Class Members
		private System.Windows.Forms.ToolTip ttp;
		private System.Windows.Forms.Label lblDescription;
		private Lorneno.Windows.Controls.ColorButton btnExtendedSpace;
		private Lorneno.Windows.Controls.ColorButton btnCancel;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor
		public SpaceExceeded()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it writes to the buttons created there and
			// replaces their designer font.
			this.SetCOntrolFont();
		}

		private void SetCOntrolFont()
		{
			// If the size setting is missing, Convert turns null into 0, and the Font constructor
			// rejects a size of 0. Parsing uses the invariant culture, so '.' is always the decimal
			// separator.
			string fontName=System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string fontSize=System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			float size=Convert.ToSingle(Convert.ToDouble(fontSize, System.Globalization.CultureInfo.InvariantCulture));
			Font fontNormal=new Font(fontName, size, FontStyle.Regular);
			btnExtendedSpace.Font=fontNormal;
			btnCancel.Font=fontNormal;
			btnExtendedSpace.TextAlignment=TextAlign.Center;
			btnCancel.TextAlignment= TextAlign.Center;
			btnExtendedSpace.Active =true;
				
		}

		#endregion

		#region Dispose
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

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Lorneno.Client.WinUI.SpaceExceeded));
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.lblDescription = new System.Windows.Forms.Label();
			this.btnExtendedSpace = new Lorneno.Windows.Controls.ColorButton();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.SuspendLayout();
			this.lblDescription.Location = new System.Drawing.Point(16, 13);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(344, 75);
			this.lblDescription.TabIndex = 2;
			// 
			// btnExtendedSpace
			// 
			this.btnExtendedSpace.Active = true;
			this.btnExtendedSpace.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rectangle;
			this.btnExtendedSpace.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExtendedSpace.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnExtendedSpace.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExtendedSpace.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnExtendedSpace.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnExtendedSpace.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnExtendedSpace.HoverColorB = System.Drawing.Color.White;
			this.btnExtendedSpace.HoverImage = null;
			this.btnExtendedSpace.InActiveImage = null;
			this.btnExtendedSpace.Location = new System.Drawing.Point(40, 104);
			this.btnExtendedSpace.Name = "btnExtendedSpace";
			this.btnExtendedSpace.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnExtendedSpace.NormalColorA = System.Drawing.Color.White;
			this.btnExtendedSpace.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnExtendedSpace.NormalImage = null;
			this.btnExtendedSpace.Radius = 5;
			this.btnExtendedSpace.Size = new System.Drawing.Size(136, 28);
			this.btnExtendedSpace.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnExtendedSpace.TabIndex = 1001;
			this.btnExtendedSpace.Text = "Get more storage";
			this.btnExtendedSpace.Click += new System.EventHandler(this.btnExtendedSpace_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rectangle;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(200, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 1002;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SpaceExceeded
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(370, 155);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnExtendedSpace);
			this.Controls.Add(this.lblDescription);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpaceExceeded";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Space Exceeded";
			this.Load += new System.EventHandler(this.LoginPanelError_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region EventHandler 
		private void LoginPanelError_Load(object sender, System.EventArgs e)
		{
			// Runs on this form's Load event, so the resource captions replace the designer's
			// hard-coded texts before the dialog first appears.
			LoadString();
		}

		private void LoadString()
		{
			this.Text=FormStrings.SpaceExceeded_Text;
			lblDescription.Text=UserMessages.INFO_SPACE_EXCEEDED;
			btnExtendedSpace.Text=FormStrings.SpaceExceeded_btnExtendedSpace;
			btnCancel.Text=FormStrings.SpaceExceeded_btnCancel;
		
		}

		private void btnNewUser_Click(object sender, System.EventArgs e)
		{
			#region Open RegistrationUrl with existed IExplore
			try
			{
				// Reads the encrypted RegistrationUrl setting, decrypts it with the general crypto
				// settings and opens it in IExplore.exe; any failure is published, and the form
				// closes either way.
				string encryptedUrl=System.Configuration.ConfigurationSettings.AppSettings["RegistrationUrl"];
				//Decrypt
				CryptoSettingsGenerator cryptoSettingsGenerator=new CryptoSettingsGenerator();
				CryptoSettings settings=cryptoSettingsGenerator.GetGeneralCryptoSettings();
				string registrationUrl=RijndaelCryptoHelper.Decrypt(encryptedUrl, settings);
				Process.Start(new ProcessStartInfo("IExplore.exe",registrationUrl));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			#endregion
			
			this.Close();
		}

		private void btnForgotPassword_Click(object sender, System.EventArgs e)
		{
			#region Open ForgotPasswordUrl with existed IExplore
			try
			{
				// Same steps as the registration handler, but using the ForgotPasswordUrl setting.
				string encryptedUrl=System.Configuration.ConfigurationSettings.AppSettings["ForgotPasswordUrl"];
				//Decrypt
				CryptoSettingsGenerator cryptoSettingsGenerator=new CryptoSettingsGenerator();
				CryptoSettings settings=cryptoSettingsGenerator.GetGeneralCryptoSettings();
				string forgotPasswordUrl=RijndaelCryptoHelper.Decrypt(encryptedUrl, settings);

				Process.Start(new ProcessStartInfo("IExplore.exe",forgotPasswordUrl));
			}
			catch (Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			#endregion

			this.Close();
		}

		private void btnRetry_Click(object sender, System.EventArgs e)
		{
			// Closing with Retry lets a caller of ShowDialog tell this result apart from Cancel.
			this.DialogResult=System.Windows.Forms.DialogResult.Retry;
			this.Close();
		}

		private string GetResourceFilePath()
		{
			// Plain concatenation, so Constants.ApplicationPath needs its own trailing separator
			// for the file name to land inside that folder.
			string strlocalPath = Constants.ApplicationPath + "resource.resources";
			return strlocalPath;
				
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}

		protected override bool ProcessCmdKey(ref Message msg,Keys keyData)
		{
            // Enter and Escape are handled here before any focused control sees them; the handlers
            // ignore their arguments, so null event data is passed.
            if (keyData == Keys.Enter)
            {
                btnExtendedSpace_Click(this, null);
                return true;
            }
            else if ((keyData == Keys.Escape))
            {
                btnCancel_Click(this, null);
                return true;
            }
			return base.ProcessCmdKey(ref msg, keyData);

		}

		private void btnExtendedSpace_Click(object sender, System.EventArgs e)
		{
			#region get more storage
			try
			{
				
				// Unlike the other URL handlers, the decrypted value goes straight to
				// Process.Start, so the shell picks the program, and the form stays open; any
				// exception is discarded silently.
				string encryptedUrl=System.Configuration.ConfigurationSettings.AppSettings["GetMoreSpaceUrl"];
				//Decrypt
				CryptoSettingsGenerator cryptoSettingsGenerator=new CryptoSettingsGenerator();
				CryptoSettings settings=cryptoSettingsGenerator.GetGeneralCryptoSettings();
				string extendedSpaceUrl=RijndaelCryptoHelper.Decrypt(encryptedUrl, settings);
				Process proc=Process.Start(extendedSpaceUrl);
			}
			catch {}
			#endregion

		}



		#endregion
	}
}
