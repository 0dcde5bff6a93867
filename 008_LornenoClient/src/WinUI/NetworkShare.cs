#region Using directives
using System;
using System.Drawing;
using System.Configuration;
using System.ComponentModel;
using System.Windows.Forms;
using Lorneno.Client.Resources;
using Lorneno.Windows.Controls;
using Lorneno.Windows.Forms;

#endregion

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for NetworkShare.
	/// </summary>
	public class NetworkShare : LonghornForm
	{
		/// <summary>
		/// Exposes the network path picker, which raises the selection event that keeps the chosen
		/// path and the OK button in step.
		/// </summary>
		private NetworkSelect ctlNeworkSelect;
		private System.Windows.Forms.GroupBox gbNetworkShare;
		private System.Windows.Forms.ToolTip ttp;
		private ColorButton btnOK;
		private ColorButton btnCancel;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		string _sSelectedPath;		// Holds selected network path.
		string _sUserName;			// Hold logged in user name
		string _sPassword;			// Hold logged in password
		string _sDomainName;		// Holds logged in domain name
		string _sMachineName;		// Holds logged in machine name

		/// <summary>
		/// SetControlFont must run after InitializeComponent, since it overwrites the button fonts
		/// the designer code sets.
		/// </summary>
		public NetworkShare()
		{
			InitializeComponent();
			SetControlFont();
		}

		//*****************************
		//** Public Methods & Properties
		//*****************************


		public string SelectedPath
		{
			set
			{
				_sSelectedPath = value;
			}
			get
			{
				return _sSelectedPath;
			}
		}

		/// <summary>
		/// To get the User Name
		/// </summary>
		public string UserName
		{
			get 
			{
				return _sUserName;
			}
		}
		/// <summary>
		/// To get the Password
		/// </summary>
		public string Password
		{
			get 
			{
				return _sPassword;
			}
		}
		/// <summary>
		/// To get the Domain Name
		/// </summary>
		public string DomainName
		{
			get 
			{
				return _sDomainName;
			}
		}
		/// <summary>
		/// To get the Machine Name
		/// </summary>
		public string MachineName
		{
			get 
			{
				return _sMachineName;
			}
		}


		//********************************
		//** Windows Generated Items
		//********************************
		private void NetworkShare_Load(object sender, System.EventArgs e)
		{
			LoadString();
			LoadNetwork();
		}

		/// <summary>
		/// Sets the control Font
		/// </summary>
		private void SetControlFont()
		{
			string strFontName = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strFontSize = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			float fontSize = (float)(Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture));
			Font defaultFont = new Font(strFontName,fontSize,FontStyle.Regular);
			btnOK.Font = defaultFont;
			btnCancel.Font = defaultFont;

			btnOK.TextAlignment = TextAlign.Center;
			btnCancel.TextAlignment = TextAlign.Center;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NetworkShare));
			this.ctlNeworkSelect = new Lorneno.Client.WinUI.NetworkSelect();
			this.gbNetworkShare = new System.Windows.Forms.GroupBox();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.btnOK = new Lorneno.Windows.Controls.ColorButton();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.gbNetworkShare.SuspendLayout();
			this.SuspendLayout();
			// 
			// ctlNeworkSelect
			// 
			this.ctlNeworkSelect.Location = new System.Drawing.Point(16, 32);
			this.ctlNeworkSelect.Name = "ctlNeworkSelect";
			this.ctlNeworkSelect.SelectedPath = null;
			this.ctlNeworkSelect.Size = new System.Drawing.Size(312, 192);
			this.ctlNeworkSelect.TabIndex = 0;
			// 
			// gbNetworkShare
			// 
			this.gbNetworkShare.Controls.Add(this.ctlNeworkSelect);
			this.gbNetworkShare.Location = new System.Drawing.Point(16, 16);
			this.gbNetworkShare.Name = "gbNetworkShare";
			this.gbNetworkShare.Size = new System.Drawing.Size(344, 240);
			this.gbNetworkShare.TabIndex = 4;
			this.gbNetworkShare.TabStop = false;
			this.gbNetworkShare.Text = "Select a network location";
			// 
			// btnOK
			// 
			this.btnOK.Active = true;
			this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.TriPath;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
			this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnOK.HoverColorB = System.Drawing.Color.White;
			this.btnOK.HoverImage = null;
			this.btnOK.InActiveImage = null;
			this.btnOK.Location = new System.Drawing.Point(72, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnOK.NormalColorA = System.Drawing.Color.White;
			this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnOK.NormalImage = null;
			this.btnOK.Radius = 5;
			this.btnOK.Size = new System.Drawing.Size(136, 32);
			this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.TriPath;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F);
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(216, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(136, 32);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// NetworkShare
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(370, 318);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbNetworkShare);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NetworkShare";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Network Share";
			this.Load += new System.EventHandler(this.NetworkShare_Load);
			this.gbNetworkShare.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This function is called on form load. It will set up NetworkSelect.
		/// </summary>
		private void LoadNetwork()
		{
			// The handler is attached before the browse starts, so no selection change raised
			// during it is missed.
			ctlNeworkSelect.NetworkSeletedIndexChanged += new Lorneno.Client.WinUI.NetworkSeletedIndexChangedEventHandler(this.ctlNeworkSelect_NetworkSeletedIndexChanged);
			ctlNeworkSelect.SeekThroughDomains(false,true,true,true,false);
		}

		/// <summary>
		/// To check if an item is selected in the NetworkSelect. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ctlNeworkSelect_NetworkSeletedIndexChanged(object sender, NetworkSeletedIndexChangedEventArgs e)
		{
			// OK is enabled only for a non-empty path; a null or empty path still replaces the
			// stored one, so the last selection always wins.
			if (e.SelectedPath!=null&&e.SelectedPath.Length>0)
			{
				btnOK.Enabled = true;
				_sSelectedPath = e.SelectedPath;
			}
			else
			{
				btnOK.Enabled = false;
				_sSelectedPath = e.SelectedPath;
			}
		}

		/// <summary>
		/// Click event for OK button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The current user, password, domain and machine are read only at OK, so a cancelled
			// dialog leaves them null.
			_sUserName = ctlNeworkSelect.GetCurrentUserName();
			_sPassword = ctlNeworkSelect.GetCurrentPassword();
			_sDomainName = ctlNeworkSelect.GetCurrentDomain();
			_sMachineName = ctlNeworkSelect.GetCurrentComputer();

			// Set dialog result to Ok
			DialogResult = DialogResult.OK;
			// Hide keeps the form object alive so the caller can still read the properties after
			// ShowDialog returns.
			Hide();
		}

		/// <summary>
		/// Click event for Cancel button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Set selected path to empty
			_sSelectedPath = string.Empty;

			// Set dialog result to cancel
			DialogResult = DialogResult.Cancel;
			// After Cancel, SelectedPath is empty rather than null, while the credentials keep any
			// values from an earlier OK.
			Hide();
		}

		/// <summary>
		/// Sets the strings to the form's controls from ApplicationStrings.FormStrings
		/// </summary>
		private void LoadString()
		{
			// Load Title Text
			this.Text = FormStrings.NetworkShare_Text;

			// Load Button's caption
			btnCancel.Text = FormStrings.NetworkShare_btnCancel;
			gbNetworkShare.Text = FormStrings.NetworkShare_gbNetworkShare;
			btnOK.Text = FormStrings.NetworkShare_btnOK;
		}


	}
}
