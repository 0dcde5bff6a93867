/*
 * Shows a fixed dialog that asks for a domain, user name and password. The constructor builds the
 * controls, replaces their texts with resource strings, then applies the caller's domain and
 * whether it may be edited, and finally sets the button font from app settings. OK copies the
 * three boxes into private fields. Cancel, or a close that came from neither button, sets all
 * three to empty strings and marks the dialog canceled. The caller reads UserName, Password,
 * Domain and Canceled after the dialog has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using Lorneno.Client.Resources;
using Lorneno.Windows.Controls;

namespace Lorneno.Client.WinUI.Controls
{
	public class AskNetworkPassword : Lorneno.Windows.Forms.LonghornForm
	{
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.TextBox txtDomain;
		private System.ComponentModel.IContainer components;
		private bool _bIsCanceled=false;
		private string _strUserName;
		private string _strPassword;
		private System.Windows.Forms.Label lblExample;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.GroupBox gbNetworkCredentials;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.ToolTip ttp;
		private System.Windows.Forms.Label lblMessage;
		private ColorButton btnOK;
		private ColorButton btnCancel;
		private string _strDomain;
		/// <summary>
		/// UserName, Password and Domain stay null until a button or the closing handler assigns
		/// them. After OK they hold the box contents; after a cancel they are empty strings.
		/// </summary>
		public string UserName
		{
			get
			{
				return _strUserName;
			}
		}

		public string Password
		{
			get
			{
				return _strPassword;
			}
		}

		public string Domain
		{
			get
			{
				return _strDomain;
			}
		}

		/// <summary>
		/// Reads false before closing and after OK; true after Cancel or any close that did not
		/// come through a button.
		/// </summary>
		public bool Canceled
		{
			get
			{
				return _bIsCanceled;
			}
		}
		/// <summary>
		/// Set by the button handlers so the Closing handler can tell a button close from any other
		/// close and leave the values chosen by OK intact.
		/// </summary>
		private bool IsCancelClick = false;
		private bool IsOkClick = false;

		#region Public Methods
		public AskNetworkPassword(string sDomain,bool bAllowChangeDomain)
		{
			InitializeComponent();
			LoadString();
			this.txtDomain.Enabled = bAllowChangeDomain;
			// This must follow LoadString, which overwrites the domain box text with a resource
			// string; set earlier, the caller's domain would be lost.
			this.txtDomain.Text = sDomain;
			SetControlFont();
		}
		#endregion

		#region Protected Methods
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
		#endregion

		#region Windows Forms Methods
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AskNetworkPassword));
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblExample = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblDomain = new System.Windows.Forms.Label();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.lblUsername = new System.Windows.Forms.Label();
			this.gbNetworkCredentials = new System.Windows.Forms.GroupBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOK = new Lorneno.Windows.Controls.ColorButton();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.gbNetworkCredentials.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(24, 184);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(216, 22);
			this.txtUserName.TabIndex = 2;
			this.txtUserName.Text = "";
			// 
			// lblExample
			// 
			this.lblExample.AutoSize = true;
			this.lblExample.Location = new System.Drawing.Point(24, 80);
			this.lblExample.Name = "lblExample";
			this.lblExample.Size = new System.Drawing.Size(126, 18);
			this.lblExample.TabIndex = 1;
			this.lblExample.Text = "e.g. abc.mywebsite.com";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(24, 208);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(54, 18);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "Password";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(24, 232);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(216, 22);
			this.txtPassword.TabIndex = 3;
			this.txtPassword.Text = "";
			// 
			// lblDomain
			// 
			this.lblDomain.AutoSize = true;
			this.lblDomain.Location = new System.Drawing.Point(24, 32);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(43, 18);
			this.lblDomain.TabIndex = 7;
			this.lblDomain.Text = "Domain";
			// 
			// txtDomain
			// 
			this.txtDomain.Location = new System.Drawing.Point(24, 56);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(208, 22);
			this.txtDomain.TabIndex = 1;
			this.txtDomain.Text = "";
			// 
			// lblUsername
			// 
			this.lblUsername.AutoSize = true;
			this.lblUsername.Location = new System.Drawing.Point(24, 160);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(56, 18);
			this.lblUsername.TabIndex = 11;
			this.lblUsername.Text = "Username";
			// 
			// gbNetworkCredentials
			// 
			this.gbNetworkCredentials.Controls.Add(this.lblNote);
			this.gbNetworkCredentials.Controls.Add(this.lblDomain);
			this.gbNetworkCredentials.Controls.Add(this.txtDomain);
			this.gbNetworkCredentials.Controls.Add(this.lblExample);
			this.gbNetworkCredentials.Controls.Add(this.lblUsername);
			this.gbNetworkCredentials.Controls.Add(this.txtUserName);
			this.gbNetworkCredentials.Controls.Add(this.lblPassword);
			this.gbNetworkCredentials.Controls.Add(this.txtPassword);
			this.gbNetworkCredentials.Location = new System.Drawing.Point(16, 80);
			this.gbNetworkCredentials.Name = "gbNetworkCredentials";
			this.gbNetworkCredentials.Size = new System.Drawing.Size(400, 272);
			this.gbNetworkCredentials.TabIndex = 12;
			this.gbNetworkCredentials.TabStop = false;
			this.gbNetworkCredentials.Text = "Network Credentials";
			// 
			// lblNote
			// 
			this.lblNote.Location = new System.Drawing.Point(24, 104);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(312, 48);
			this.lblNote.TabIndex = 8;
			this.lblNote.Text = "Note: In case of computers in the workgroup, enter the computer name e.g. \'Server" +
				"\'";
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(400, 56);
			this.lblMessage.TabIndex = 15;
			// 
			// btnOK
			// 
			this.btnOK.Active = true;
			this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundedButton;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
			this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.BackwardDiagonal;
			this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnOK.HoverColorB = System.Drawing.Color.White;
			this.btnOK.HoverImage = null;
			this.btnOK.InActiveImage = null;
			this.btnOK.Location = new System.Drawing.Point(136, 360);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnOK.NormalColorA = System.Drawing.Color.White;
			this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnOK.NormalImage = null;
			this.btnOK.Radius = 5;
			this.btnOK.Size = new System.Drawing.Size(136, 28);
			this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
			this.btnOK.TabIndex = 16;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundedButton;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.BackwardDiagonal;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(280, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// AskNetworkPassword
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(434, 406);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.gbNetworkCredentials);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AskNetworkPassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Network Password";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AskNetworkPassword_Closing);
			this.Load += new System.EventHandler(this.AskNetworkPassword_Load);
			this.gbNetworkCredentials.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void LoadString()
		{
			this.Text=FormStrings.AskNetworkPassword_Text;
			this.gbNetworkCredentials.Text=FormStrings.AskNetworkPassword_gbNetworkCredentials;
			this.lblUsername.Text=FormStrings.LornenoAdvancedOptions_lblUserName;
			this.lblPassword.Text=FormStrings.AskNetworkPassword_lblPassword;
			this.txtPassword.Text=FormStrings.AskNetworkPassword_txtPassword;
			this.txtUserName.Text=FormStrings.AskNetworkPassword_txtUserName;
			this.btnCancel.Text=FormStrings.AskNetworkPassword_btnCancel;
			this.txtDomain.Text=FormStrings.AskNetworkPassword_txtDomain;
			this.btnOK.Text=FormStrings.AskNetworkPassword_btnOK;
			this.lblNote.Text=FormStrings.AskNetworkPassword_lblNote;
			this.lblDomain.Text=FormStrings.AskNetworkPassword_lblDomain;
			this.lblExample.Text=FormStrings.AskNetworkPassword_lblExample;
			this.lblMessage.Text=UserMessages.ASKNETWORKPASSWORD_MESSAGE;
		}
		#region Private Methods
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_strUserName="";
			_strPassword="";
			_strDomain="";
			_bIsCanceled=true;
			IsCancelClick=true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Values are taken exactly as typed, with no trimming or checks, so empty boxes give
			// empty strings rather than null.
			_strUserName = this.txtUserName.Text;
			_strPassword = this.txtPassword.Text;
			_strDomain = this.txtDomain.Text;
			_bIsCanceled = false;
			IsOkClick = true;
			this.Close();
		}
		#endregion

		private void AskNetworkPassword_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Neither button set its flag, so the close came from elsewhere, such as the title
			// bar, and is treated like Cancel.
			if(IsCancelClick==false && IsOkClick==false)
			{
				_strUserName="";
				_strPassword="";
				_strDomain="";
				_bIsCanceled=true;
				IsCancelClick=true;
				this.Close();
			}
		}
		#region SetControlFont
		private void SetControlFont ()
		{
			string strFontFamily= ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strFontSize= ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			// InvariantCulture makes a setting such as 8.25 parse the same on locales that use a
			// comma as the decimal separator. A missing size key converts to 0, which the Font
			// constructor rejects.
			float fFontSize=(float)Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture);
			System.Drawing.Font fonColorBtn=new System.Drawing.Font(strFontFamily,fFontSize,FontStyle.Regular);
			btnOK.Font=fonColorBtn;
			btnCancel.Font=fonColorBtn;

			btnOK.TextAlignment=TextAlign.Center;
			btnCancel.TextAlignment=TextAlign.Center;

		}
		#endregion SetControlFont

		private void AskNetworkPassword_Load(object sender, System.EventArgs e)
		{
		}
	}
}
