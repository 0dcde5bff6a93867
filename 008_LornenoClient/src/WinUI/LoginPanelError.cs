/*
 * A fixed dialog that shows the invalid e-mail ID warning and offers three buttons. The
 * constructor builds the controls and then overrides the button fonts from app settings. Load
 * replaces the designer captions with resource strings. Retry closes the dialog with
 * DialogResult.Retry. The other two buttons decrypt a URL from app settings, open it with
 * IExplore.exe and close the dialog.
 */
using System;
using System.Windows.Forms;
namespace Lorneno.Client.WinUI
{
	public class LoginPanelError : Lorneno.Windows.Forms.LonghornForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblMessage;
		private Lorneno.Client.BusinessObjects.ConfigurationManager objConfigurationManager;
		private System.Windows.Forms.ToolTip ttp;
		private Lorneno.Windows.Controls.ColorButton btnNewUser;
		private Lorneno.Windows.Controls.ColorButton btnForgotPassword;
		private Lorneno.Windows.Controls.ColorButton btnRetry;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public LoginPanelError()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			objConfigurationManager = Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
			// Must follow InitializeComponent, because the buttons it styles are created there.
			SetControlFont();
		}
		private void SetControlFont()
		{
			string strFontName= System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strFontSize= System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// The size setting is parsed with the invariant number format, so its decimal
			// separator must be a dot.
			float nFontSize =(float)System.Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture);
			// A size setting of 9.75 gives a 9.75-point regular font, replacing the designer's
			// Tahoma on all three buttons. One Font instance is shared by the three buttons.
			System.Drawing.Font font = new System.Drawing.Font(strFontName,nFontSize,System.Drawing.FontStyle.Regular);
			this.btnNewUser.Font = font;
			this.btnForgotPassword.Font = font;
			this.btnRetry.Font = font;
			this.btnNewUser.TextAlignment = Lorneno.Windows.Controls.TextAlign.HorCenterVerMiddle;
			this.btnForgotPassword.TextAlignment = Lorneno.Windows.Controls.TextAlign.HorCenterVerMiddle;
			this.btnRetry.TextAlignment = Lorneno.Windows.Controls.TextAlign.HorCenterVerMiddle;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the ToolTip, so disposing it releases the tooltip.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoginPanelError));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblMessage = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnRetry = new Lorneno.Windows.Controls.ColorButton();
			this.btnForgotPassword = new Lorneno.Windows.Controls.ColorButton();
			this.btnNewUser = new Lorneno.Windows.Controls.ColorButton();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblMessage);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.All = 10;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(444, 110);
			this.panel1.TabIndex = 0;
			// 
			// lblMessage
			// 
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Location = new System.Drawing.Point(10, 10);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(424, 90);
			this.lblMessage.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnRetry);
			this.panel2.Controls.Add(this.btnForgotPassword);
			this.panel2.Controls.Add(this.btnNewUser);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 110);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(444, 64);
			this.panel2.TabIndex = 1;
			// 
			// btnRetry
			// 
			this.btnRetry.Active = true;
			this.btnRetry.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RectangularWithRoundedCorners;
			this.btnRetry.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRetry.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRetry.GradientStyle = Lorneno.Windows.Controls.GradientStyles.VertBackwardDiagonal;
			this.btnRetry.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnRetry.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnRetry.HoverColorB = System.Drawing.Color.White;
			this.btnRetry.HoverImage = null;
			this.btnRetry.InActiveImage = null;
			this.btnRetry.Location = new System.Drawing.Point(296, 16);
			this.btnRetry.Name = "btnRetry";
			this.btnRetry.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnRetry.NormalColorA = System.Drawing.Color.White;
			this.btnRetry.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnRetry.NormalImage = null;
			this.btnRetry.Radius = 5;
			this.btnRetry.Size = new System.Drawing.Size(136, 27);
			this.btnRetry.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnRetry.Style = Lorneno.Windows.Controls.StyleType.Default;
			this.btnRetry.TabIndex = 35;
			this.btnRetry.Text = "Login";
			this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
			// 
			// btnForgotPassword
			// 
			this.btnForgotPassword.Active = true;
			this.btnForgotPassword.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RectangularWithRoundedCorners;
			this.btnForgotPassword.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnForgotPassword.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnForgotPassword.GradientStyle = Lorneno.Windows.Controls.GradientStyles.VertBackwardDiagonal;
			this.btnForgotPassword.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnForgotPassword.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnForgotPassword.HoverColorB = System.Drawing.Color.White;
			this.btnForgotPassword.HoverImage = null;
			this.btnForgotPassword.InActiveImage = null;
			this.btnForgotPassword.Location = new System.Drawing.Point(152, 16);
			this.btnForgotPassword.Name = "btnForgotPassword";
			this.btnForgotPassword.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnForgotPassword.NormalColorA = System.Drawing.Color.White;
			this.btnForgotPassword.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnForgotPassword.NormalImage = null;
			this.btnForgotPassword.Radius = 5;
			this.btnForgotPassword.Size = new System.Drawing.Size(136, 27);
			this.btnForgotPassword.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnForgotPassword.Style = Lorneno.Windows.Controls.StyleType.Default;
			this.btnForgotPassword.TabIndex = 34;
			this.btnForgotPassword.Text = "Login";
			this.btnForgotPassword.Click += new System.EventHandler(this.btnForgotPassword_Click);
			// 
			// btnNewUser
			// 
			this.btnNewUser.Active = true;
			this.btnNewUser.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RectangularWithRoundedCorners;
			this.btnNewUser.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNewUser.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnNewUser.GradientStyle = Lorneno.Windows.Controls.GradientStyles.VertBackwardDiagonal;
			this.btnNewUser.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnNewUser.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnNewUser.HoverColorB = System.Drawing.Color.White;
			this.btnNewUser.HoverImage = null;
			this.btnNewUser.InActiveImage = null;
			this.btnNewUser.Location = new System.Drawing.Point(8, 16);
			this.btnNewUser.Name = "btnNewUser";
			this.btnNewUser.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnNewUser.NormalColorA = System.Drawing.Color.White;
			this.btnNewUser.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnNewUser.NormalImage = null;
			this.btnNewUser.Radius = 5;
			this.btnNewUser.Size = new System.Drawing.Size(136, 27);
			this.btnNewUser.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnNewUser.Style = Lorneno.Windows.Controls.StyleType.Default;
			this.btnNewUser.TabIndex = 33;
			this.btnNewUser.Text = "Login";
			this.btnNewUser.Click += new System.EventHandler(this.btnNewUser_Click);
			// 
			// LoginPanelError
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(444, 174);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginPanelError";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Incorrect EMail ID or Password";
			this.Load += new System.EventHandler(this.LoginPanelError_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void LoginPanelError_Load(object sender, System.EventArgs e)
		{
			
			
			// Captions come from resources first, then the label receives the warning text.
			LoadString();
			string strInvalidEMailIDWarning = Lorneno.Client.Resources.UserMessages.WARN_INVALID_EMAILID;
			this.lblMessage.Text  = strInvalidEMailIDWarning;
		}
		private void LoadString()
		{
			this.Text = Lorneno.Client.Resources.FormStrings.LoginPanelError_Text;
			this.btnRetry.Text = Lorneno.Client.Resources.FormStrings.LoginPanelError_btnRetry;
			this.btnForgotPassword.Text = Lorneno.Client.Resources.FormStrings.LoginPanelError_btnForgotPassword;
			this.btnNewUser.Text = Lorneno.Client.Resources.FormStrings.LoginPanelError_btnNewUser;
		}
		
		private void btnNewUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The setting holds ciphertext that is decrypted with the general crypto settings
				// before use. A failure in reading, decrypting or launching is published, and the
				// dialog closes anyway without setting DialogResult.
				string regUrl = System.Configuration.ConfigurationSettings.AppSettings["RegistrationUrl"];
				Lorneno.Common.CryptoSettingsGenerator setting = new Lorneno.Common.CryptoSettingsGenerator();
				Lorneno.Common.CryptoSettings cryptosettings = setting.GetGeneralCryptoSettings();
				string url = Lorneno.Common.RijndaelCryptoHelper.Decrypt(regUrl,cryptosettings);
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("IExplore.exe",url));
			}
			catch(System.Exception ex)
			{
				Lorneno.Common.ExceptionPublisher.Publish(ex);
			}
			this.Close();
		}

		private void btnForgotPassword_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Same flow as btnNewUser_Click, reading the ForgotPassword setting instead.
				string regUrl = System.Configuration.ConfigurationSettings.AppSettings["ForgotPasswordUrl"];
				Lorneno.Common.CryptoSettingsGenerator setting = new Lorneno.Common.CryptoSettingsGenerator();
				Lorneno.Common.CryptoSettings cryptosettings = setting.GetGeneralCryptoSettings();
				string url = Lorneno.Common.RijndaelCryptoHelper.Decrypt(regUrl,cryptosettings);
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("IExplore.exe",url));
			}
			catch(Exception ex)
			{
				Lorneno.Common.ExceptionPublisher.Publish(ex);
			}
			this.Close();
		}

		private void btnRetry_Click(object sender, System.EventArgs e)
		{
			// This value lets the caller tell a retry apart from the other two buttons, which
			// leave DialogResult unset.
			this.DialogResult = DialogResult.Retry;
			this.Close();
		}
		private string GetResourceFilePath()
		{
			// The file name is appended with no separator, so ApplicationPath must end in a path
			// separator for the file to sit inside that folder.
			string resourcePath = Lorneno.Common.Constants.ApplicationPath + "resource.resources";
			return resourcePath;
		}
	}
}
