/*
 * Runs a three-page setup wizard. It checks a server address, logs a member in, and registers this
 * machine as a device, saving each result through a configuration manager. The pages sit in
 * _Controls, and the CurrentCounter setter shows one page at a time. MoveNext and MovePrevious
 * change the counter and raise events that the form subscribes to itself in Form1_Load, so the
 * work for each page runs when that page is entered. Login results come back through static
 * ServiceManager events, which either step the wizard back or load the member's devices. A
 * background Work thread drives the busy bar while calls run, and finishing saves the
 * configuration, sets DialogResult OK and disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.Security.Cryptography;
using System.IO;

using Microsoft.Win32;

using Lorneno.Client.BusinessObjects;
using ConfigurationManager = Lorneno.Client.BusinessObjects.ConfigurationManager;
using System.Reflection;
using Lorneno.Common;
using Lorneno.Client.Base;
using System.Threading;


namespace Lorneno.Client.WinUI
{
	public partial class LornenoWizard : Lorneno.Windows.Forms.LonghornForm
	{
		#region UI Components
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.FolderBrowserDialog dlgFolder;
		private System.Windows.Forms.Panel pnlMiddle;
        /// <summary>
        /// Wizard pages in display order, set by Initialize from Form1_Load; each index matches a
        /// CurrentCounter value, so index 0 is WizPage1 and index 2 is WizPage3.
        /// </summary>
        private Control[] _Controls;
        /// <summary>
        /// Backing delegates for the public events below; the form invokes them directly and also
        /// subscribes its own handlers to them in Form1_Load.
        /// </summary>
        private WizardEventHandler OnMoveNextEvent;
        private WizardEventHandler OnMovePreviousEvent;
        private WizardEventHandler OnResetEvent;
        private EventHandler OnFinishEvent;
        /// <summary>
        /// Index of the page on screen; change it only through CurrentCounter so the page
        /// visibility follows.
        /// </summary>
        private int _CurrentCounter = 0; 
        /// <summary>
        /// Command process that lists network machines; StartNetProc waits for the previous run
        /// before starting a new one.
        /// </summary>
        private System.Diagnostics.Process NetCmdProcess;
        /// <summary>
        /// Created in Initalize and used by the CreateErrorMessage overload that turns an error
        /// code into resource text.
        /// </summary>
        private ResReader objResReader;
        /// <summary>
        /// Created in Form1_Load after Reset; ShowUIText reads it, so no step text can be shown
        /// before it exists; it is also the lock object for proxy and page handling.
        /// </summary>
        private ConfigurationManager objConfigurationManager;
		private System.Windows.Forms.Label lblSteps1;
        private System.Windows.Forms.Label lblSteps2;
        private System.Windows.Forms.Label lblSteps3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel WizPage1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel pnlProxyDetails;
        private System.Windows.Forms.GroupBox gpbProxyDetails;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.TextBox txtDomainName;
        private System.Windows.Forms.Label lblDomainName;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtProxyServerName;
        private System.Windows.Forms.Label lblProxyServerName;
        private System.Windows.Forms.CheckBox chkAuthentication;
        private System.Windows.Forms.Label lblServerPort;
        private System.Windows.Forms.CheckBox chkProxySettings;
        private System.Windows.Forms.Panel pnlShowProxySettings;
        private System.Windows.Forms.CheckBox chkEnterProxy;
        private System.Windows.Forms.RadioButton rdbAddProxyManually;
        private System.Windows.Forms.RadioButton rdbAddProxyAutomatically;
        private System.Windows.Forms.Panel pnlServerDetails;
        private System.Windows.Forms.GroupBox gpbServerDetails;
        private System.Windows.Forms.CheckBox chkSecure1;       
        private System.Windows.Forms.TextBox txtService;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ListView lvw;
        private System.Windows.Forms.ColumnHeader clmName;
        private System.Windows.Forms.ColumnHeader clmIP;
        private System.Windows.Forms.ColumnHeader clmDesc;
		private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Panel WizPage2;
        private System.Windows.Forms.Panel pnlnewUser;
        private System.Windows.Forms.CheckBox chkRememberMe;
        private System.Windows.Forms.TextBox txtEmailID;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Panel WizPage3;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel pnlAlreadyAddedDeviceandDescription;
        private System.Windows.Forms.Panel pnlAlreadyAddedDevice;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton rdbAlreadyAddedDevice;
        private System.Windows.Forms.Panel pnlAddNewDevice;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rdbAddNewDevice;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox picStep3;
        private System.Windows.Forms.PictureBox picStep2;
        private System.Windows.Forms.PictureBox picStep1;
       
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRegLastName;
        private System.Windows.Forms.TextBox txtRegFirstName;
        private System.Windows.Forms.TextBox txtRegConfirmPassword;
        private System.Windows.Forms.TextBox txtRegPassword;
        private System.Windows.Forms.TextBox txtRegEmail;
        private System.Windows.Forms.Label lblRegLastName;
        private System.Windows.Forms.Label lblRegFirstName;
        private System.Windows.Forms.Label lblRegConfirm;
        private System.Windows.Forms.Label lblRegPassword;
        private System.Windows.Forms.Label lblRegEmail;
        
        private System.Windows.Forms.Panel pnlLogin;
        private System.Windows.Forms.LinkLabel lnkLogin;
        private System.Windows.Forms.LinkLabel lnkCreateAccount;
        private System.Windows.Forms.Label lblLogin;

        private System.Windows.Forms.Label lblRegister;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Panel pnlRegistrationSummary;
        private System.Windows.Forms.Label lblSummarySpaceAvailable;
        private System.Windows.Forms.Label lblSummaryPassword;
        private System.Windows.Forms.Label lblSummaryEmail;
        private System.Windows.Forms.Label lblSummaryValidUpto;
        private System.Windows.Forms.Label lblNewUsertext;

        private Lorneno.Windows.Controls.BusyBar _BarGrid;


        private System.Windows.Forms.Panel pnlHeader;
        private Lorneno.Windows.Controls.PainterInstall _PainterGrid;
        private System.Windows.Forms.Label lblEmailID;
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.Label lblServerName;
        
        private System.Windows.Forms.Label lblAccountInfo;
        private System.Windows.Forms.Label lblLoginInfo;        

        private System.Windows.Forms.Label lblInfoValidUpto;
        private System.Windows.Forms.Label lblInfoSpaceAvail;
        private System.Windows.Forms.Label lblInfoPwd;
        private System.Windows.Forms.Label lblInfoEmailID;        
        private System.Windows.Forms.Label lblCongrats;
        #endregion
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.Label lblLoginDetails;
        private System.Windows.Forms.Panel pnlHeading;
        private System.Windows.Forms.Label lblSelectLornenoServer;
        private System.Windows.Forms.ToolTip ttp;
        /// <summary>
        /// Replaced with a new instance each time the device page is entered; Login and the
        /// AddDevice call in MoveNext both use it.
        /// </summary>
        private ServiceManager objServiceManager;
        /// <summary>
        /// Devices returned for the member in ServiceManager_OnLoginSuccess; FillComboBox adds
        /// their names in array order, so a combo index is also an index into this array.
        /// </summary>
        private Device[] arrAlreadyAddedDevices;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel pnlHeaderDescription;

        /// <summary>
        /// Set after AddDevice succeeds, so pressing Finish again does not add a second device.
        /// </summary>
        private bool bDeviceAdded = false;
        /// <summary>
        /// Set by the faulty SOAP header handler so that ServiceManager_OnLogin skips its own
        /// connection dialog once, then clears it.
        /// </summary>
        private bool bLoginCredentialError = false;
        /// <summary>
        /// Null when no busy-bar worker is running; ShowProgress starts one only in that case and
        /// HideProgress stops it and nulls it again.
        /// </summary>
        private Work _Work = null;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Panel pnlNewDevice;
        private System.Windows.Forms.Label lblEx;
        private System.Windows.Forms.Label lblDeviceDesc;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.TextBox txtDeviceDescription;
        private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.Label lblNewDevice;
        private System.Windows.Forms.Panel pnlAddedDevice;
        private System.Windows.Forms.Label lblAlreadyAddedDesc;
        private System.Windows.Forms.TextBox txtAlreadyAddedDesc;
        private System.Windows.Forms.ComboBox cmbAlreadyAddedDevices;
        private System.Windows.Forms.Label lblAlreadyAddedName;
        private System.Windows.Forms.Label lblAlreadyAddeddevice;        
        private Lorneno.Windows.Controls.ColorButton btnBack;
        private Lorneno.Windows.Controls.ColorButton btnNext;
        private Lorneno.Windows.Controls.ColorButton btnCancel; 
        /// <summary>
        /// Set by LornenoWizard_OnFinish; the Closing handler skips the quit prompt when it is
        /// true.
        /// </summary>
        private bool HasWizardCompleted = false;
        private System.Net.WebRequest wr;
        /// <summary>
        /// Member returned on login success; its MemberID is stamped on a newly created device in
        /// MoveNext.
        /// </summary>
        private Member _objMember = new Member();
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbNewUserDetails;
        /// <summary>
        /// When true, entering the device page returns before any login, and
        /// ServiceManager_OnLoginSuccess fills the registration summary; the lnkLogin handler sets
        /// it back to false.
        /// </summary>
        private bool IsInRegistermode = false;


		#region Constructor
        public LornenoWizard()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent because it sets fonts on controls that only exist
			// from then on.
			SetControlFont() ;
			Initalize();		
			
		}
		#endregion


		private void SetControlFont()
		{
			string sFontName= ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string sHeadingFontSize= ConfigurationSettings.AppSettings["HeadingFontSize"];
			string sFormTitleFontSize= ConfigurationSettings.AppSettings["FormTitleFontSize"];

			// A setting of "12" becomes 12f here and is the bold size for the radio buttons below.
			float HeadingFontSize= (float)Convert.ToDouble(sHeadingFontSize, System.Globalization.CultureInfo.InvariantCulture);
			float FormTitleFontSize= (float)Convert.ToDouble(sFormTitleFontSize, System.Globalization.CultureInfo.InvariantCulture);

			Font LabelFont = new Font(sFontName,HeadingFontSize ,FontStyle.Bold);
			Font TitleFont = new Font(sFontName,FormTitleFontSize ,FontStyle.Bold);

			string sDefaultApplicationFontSize= ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			float DefaultApplicationFontSize= (float)Convert.ToDouble(sDefaultApplicationFontSize, System.Globalization.CultureInfo.InvariantCulture);

			Font ButtonFont = new Font(sFontName,DefaultApplicationFontSize ,FontStyle.Regular);

			// LoadCustomControlFontInfo in Form1_Load later sets these three buttons to the form's
			// own font.
			btnBack.Font = ButtonFont;
			btnNext.Font = ButtonFont;
			btnCancel.Font = ButtonFont;
			btnBack.TextAlignment	= Lorneno.Windows.Controls.TextAlign.MiddleCenter;
			btnCancel.TextAlignment	= Lorneno.Windows.Controls.TextAlign.MiddleCenter;
			btnNext.TextAlignment	= Lorneno.Windows.Controls.TextAlign.MiddleCenter;


			// The two device-choice radio buttons get the bold heading font and the header label
			// gets the title font.
			rdbAddNewDevice.Font = LabelFont;
			rdbAlreadyAddedDevice.Font = LabelFont;
			lblHeading.Font = TitleFont;
		}
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LornenoWizard));
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
			this.btnNext = new Lorneno.Windows.Controls.ColorButton();
			this.btnBack = new Lorneno.Windows.Controls.ColorButton();
			this._BarGrid = new Lorneno.Windows.Controls.BusyBar();
			this._PainterGrid = new Lorneno.Windows.Controls.PainterInstall();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.pnlHeaderDescription = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblHeading = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lblSteps3 = new System.Windows.Forms.Label();
			this.picStep3 = new System.Windows.Forms.PictureBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.lblSteps2 = new System.Windows.Forms.Label();
			this.picStep2 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblSteps1 = new System.Windows.Forms.Label();
			this.picStep1 = new System.Windows.Forms.PictureBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.pnlMiddle = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.WizPage2 = new System.Windows.Forms.Panel();
			this.pnlRegistrationSummary = new System.Windows.Forms.Panel();
			this.lblAccountInfo = new System.Windows.Forms.Label();
			this.lblLoginInfo = new System.Windows.Forms.Label();
			this.lblSummaryValidUpto = new System.Windows.Forms.Label();
			this.lblSummarySpaceAvailable = new System.Windows.Forms.Label();
			this.lblSummaryPassword = new System.Windows.Forms.Label();
			this.lblSummaryEmail = new System.Windows.Forms.Label();
			this.lblInfoValidUpto = new System.Windows.Forms.Label();
			this.lblInfoSpaceAvail = new System.Windows.Forms.Label();
			this.lblInfoPwd = new System.Windows.Forms.Label();
			this.lblInfoEmailID = new System.Windows.Forms.Label();
			this.lblCongrats = new System.Windows.Forms.Label();
			this.pnlnewUser = new System.Windows.Forms.Panel();
			this.lblRegLastName = new System.Windows.Forms.Label();
			this.txtRegLastName = new System.Windows.Forms.TextBox();
			this.lblRegFirstName = new System.Windows.Forms.Label();
			this.txtRegFirstName = new System.Windows.Forms.TextBox();
			this.lblRegConfirm = new System.Windows.Forms.Label();
			this.txtRegConfirmPassword = new System.Windows.Forms.TextBox();
			this.lblRegPassword = new System.Windows.Forms.Label();
			this.txtRegPassword = new System.Windows.Forms.TextBox();
			this.lblRegEmail = new System.Windows.Forms.Label();
			this.txtRegEmail = new System.Windows.Forms.TextBox();
			this.lnkLogin = new System.Windows.Forms.LinkLabel();
			this.lblLogin = new System.Windows.Forms.Label();
			this.lblNewUsertext = new System.Windows.Forms.Label();
			this.pnlLogin = new System.Windows.Forms.Panel();
			this.lbNewUserDetails = new System.Windows.Forms.Label();
			this.lnkCreateAccount = new System.Windows.Forms.LinkLabel();
			this.lblRegister = new System.Windows.Forms.Label();
			this.chkRememberMe = new System.Windows.Forms.CheckBox();
			this.lblPwd = new System.Windows.Forms.Label();
			this.lblEmailID = new System.Windows.Forms.Label();
			this.txtEmailID = new System.Windows.Forms.TextBox();
			this.txtPwd = new System.Windows.Forms.TextBox();
			this.lblLoginDetails = new System.Windows.Forms.Label();
			this.WizPage3 = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.pnlAlreadyAddedDeviceandDescription = new System.Windows.Forms.Panel();
			this.pnlAlreadyAddedDevice = new System.Windows.Forms.Panel();
			this.pnlAddedDevice = new System.Windows.Forms.Panel();
			this.lblAlreadyAddedDesc = new System.Windows.Forms.Label();
			this.txtAlreadyAddedDesc = new System.Windows.Forms.TextBox();
			this.cmbAlreadyAddedDevices = new System.Windows.Forms.ComboBox();
			this.lblAlreadyAddedName = new System.Windows.Forms.Label();
			this.lblAlreadyAddeddevice = new System.Windows.Forms.Label();
			this.panel10 = new System.Windows.Forms.Panel();
			this.rdbAlreadyAddedDevice = new System.Windows.Forms.RadioButton();
			this.pnlAddNewDevice = new System.Windows.Forms.Panel();
			this.pnlNewDevice = new System.Windows.Forms.Panel();
			this.lblEx = new System.Windows.Forms.Label();
			this.lblDeviceDesc = new System.Windows.Forms.Label();
			this.lblDeviceName = new System.Windows.Forms.Label();
			this.txtDeviceDescription = new System.Windows.Forms.TextBox();
			this.txtDeviceName = new System.Windows.Forms.TextBox();
			this.lblNewDevice = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rdbAddNewDevice = new System.Windows.Forms.RadioButton();
			this.WizPage1 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pnlProxyDetails = new System.Windows.Forms.Panel();
			this.gpbProxyDetails = new System.Windows.Forms.GroupBox();
			this.txtServerPort = new System.Windows.Forms.TextBox();
			this.txtDomainName = new System.Windows.Forms.TextBox();
			this.lblDomainName = new System.Windows.Forms.Label();
			this.btnReset = new System.Windows.Forms.Button();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.txtProxyServerName = new System.Windows.Forms.TextBox();
			this.lblProxyServerName = new System.Windows.Forms.Label();
			this.chkAuthentication = new System.Windows.Forms.CheckBox();
			this.lblServerPort = new System.Windows.Forms.Label();
			this.chkProxySettings = new System.Windows.Forms.CheckBox();
			this.pnlShowProxySettings = new System.Windows.Forms.Panel();
			this.chkEnterProxy = new System.Windows.Forms.CheckBox();
			this.rdbAddProxyManually = new System.Windows.Forms.RadioButton();
			this.rdbAddProxyAutomatically = new System.Windows.Forms.RadioButton();
			this.pnlServerDetails = new System.Windows.Forms.Panel();
			this.gpbServerDetails = new System.Windows.Forms.GroupBox();
			this.chkSecure1 = new System.Windows.Forms.CheckBox();
			this.txtService = new System.Windows.Forms.TextBox();
			this.lblService = new System.Windows.Forms.Label();
			this.txtServerName = new System.Windows.Forms.TextBox();
			this.lblServerName = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.lvw = new System.Windows.Forms.ListView();
			this.clmName = new System.Windows.Forms.ColumnHeader();
			this.clmIP = new System.Windows.Forms.ColumnHeader();
			this.clmDesc = new System.Windows.Forms.ColumnHeader();
			this.lblSelectLornenoServer = new System.Windows.Forms.Label();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pnlHeading = new System.Windows.Forms.Panel();
			this.label41 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._BarGrid)).BeginInit();
			this.pnlHeader.SuspendLayout();
			this.pnlHeaderDescription.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlMiddle.SuspendLayout();
			this.panel4.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.WizPage2.SuspendLayout();
			this.pnlRegistrationSummary.SuspendLayout();
			this.pnlnewUser.SuspendLayout();
			this.pnlLogin.SuspendLayout();
			this.WizPage3.SuspendLayout();
			this.panel9.SuspendLayout();
			this.pnlAlreadyAddedDeviceandDescription.SuspendLayout();
			this.pnlAlreadyAddedDevice.SuspendLayout();
			this.pnlAddedDevice.SuspendLayout();
			this.panel10.SuspendLayout();
			this.pnlAddNewDevice.SuspendLayout();
			this.pnlNewDevice.SuspendLayout();
			this.panel3.SuspendLayout();
			this.WizPage1.SuspendLayout();
			this.panel5.SuspendLayout();
			this.pnlProxyDetails.SuspendLayout();
			this.gpbProxyDetails.SuspendLayout();
			this.pnlShowProxySettings.SuspendLayout();
			this.pnlServerDetails.SuspendLayout();
			this.gpbServerDetails.SuspendLayout();
			this.pnlHeading.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnNext);
			this.panel2.Controls.Add(this.btnBack);
			this.panel2.Controls.Add(this._BarGrid);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 462);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(444, 56);
			this.panel2.TabIndex = 78;
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Pill;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnCancel.HoverColorB = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.InActiveImage = null;
			this.btnCancel.Location = new System.Drawing.Point(326, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnCancel.NormalImage = null;
			this.btnCancel.Radius = 5;
			this.btnCancel.Size = new System.Drawing.Size(110, 28);
			this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnCancel.TabIndex = 90;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnNext
			// 
			this.btnNext.Active = true;
			this.btnNext.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Pill;
			this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnNext.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnNext.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnNext.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnNext.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnNext.HoverColorB = System.Drawing.Color.White;
			this.btnNext.HoverImage = null;
			this.btnNext.InActiveImage = null;
			this.btnNext.Location = new System.Drawing.Point(211, 8);
			this.btnNext.Name = "btnNext";
			this.btnNext.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnNext.NormalColorA = System.Drawing.Color.White;
			this.btnNext.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnNext.NormalImage = null;
			this.btnNext.Radius = 5;
			this.btnNext.Size = new System.Drawing.Size(110, 28);
			this.btnNext.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnNext.TabIndex = 89;
			this.btnNext.Text = "Next";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnBack
			// 
			this.btnBack.Active = true;
			this.btnBack.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Pill;
			this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnBack.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBack.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnBack.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnBack.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnBack.HoverColorB = System.Drawing.Color.White;
			this.btnBack.HoverImage = null;
			this.btnBack.InActiveImage = null;
			this.btnBack.Location = new System.Drawing.Point(96, 8);
			this.btnBack.Name = "btnBack";
			this.btnBack.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnBack.NormalColorA = System.Drawing.Color.White;
			this.btnBack.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnBack.NormalImage = null;
			this.btnBack.Radius = 5;
			this.btnBack.Size = new System.Drawing.Size(110, 28);
			this.btnBack.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnBack.TabIndex = 88;
			this.btnBack.Text = "Back";
			this.btnBack.Click += new System.EventHandler(this.button2_Click);
			// 
			// _BarGrid
			// 
			this._BarGrid.BackColor = System.Drawing.Color.White;
			this._BarGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._BarGrid.Bounce = true;
			this._BarGrid.Location = new System.Drawing.Point(8, 8);
			this._BarGrid.Name = "_BarGrid";
			this._BarGrid.PainterObject = this._PainterGrid;
			this._BarGrid.Size = new System.Drawing.Size(80, 27);
			this._BarGrid.TabIndex = 79;
			// 
			// _PainterGrid
			// 
			this._PainterGrid.BackColor = System.Drawing.Color.Gainsboro;
			this._PainterGrid.BackOutlineColor = System.Drawing.Color.Silver;
			this._PainterGrid.ForeColor = System.Drawing.Color.Maroon;
			this._PainterGrid.ForeOutlineColor = System.Drawing.Color.White;
			// 
			// pnlHeader
			// 
			this.pnlHeader.BackColor = System.Drawing.Color.DimGray;
			this.pnlHeader.Controls.Add(this.pnlHeaderDescription);
			this.pnlHeader.Controls.Add(this.label15);
			this.pnlHeader.Controls.Add(this.panel7);
			this.pnlHeader.Controls.Add(this.panel6);
			this.pnlHeader.Controls.Add(this.panel1);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(444, 42);
			this.pnlHeader.TabIndex = 77;
			this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
			// 
			// pnlHeaderDescription
			// 
			this.pnlHeaderDescription.BackColor = System.Drawing.Color.Transparent;
			this.pnlHeaderDescription.Controls.Add(this.pictureBox2);
			this.pnlHeaderDescription.Controls.Add(this.lblHeading);
			this.pnlHeaderDescription.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlHeaderDescription.DockPadding.Left = 5;
			this.pnlHeaderDescription.DockPadding.Top = 13;
			this.pnlHeaderDescription.Location = new System.Drawing.Point(0, 0);
			this.pnlHeaderDescription.Name = "pnlHeaderDescription";
			this.pnlHeaderDescription.Size = new System.Drawing.Size(312, 41);
			this.pnlHeaderDescription.TabIndex = 99;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(5, 13);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(204, 28);
			this.pictureBox2.TabIndex = 105;
			this.pictureBox2.TabStop = false;
			// 
			// lblHeading
			// 
			this.lblHeading.AutoSize = true;
			this.lblHeading.BackColor = System.Drawing.Color.Transparent;
			this.lblHeading.ForeColor = System.Drawing.Color.White;
			this.lblHeading.Location = new System.Drawing.Point(16, 8);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(81, 18);
			this.lblHeading.TabIndex = 103;
			this.lblHeading.Text = "ZenleRen Backup";
			this.lblHeading.Visible = false;
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.PaleGoldenrod;
			this.label15.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label15.Location = new System.Drawing.Point(0, 41);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(444, 1);
			this.label15.TabIndex = 31;
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.Transparent;
			this.panel7.Controls.Add(this.lblSteps3);
			this.panel7.Controls.Add(this.picStep3);
			this.panel7.Location = new System.Drawing.Point(416, -9);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(168, 111);
			this.panel7.TabIndex = 37;
			this.panel7.Visible = false;
			// 
			// lblSteps3
			// 
			this.lblSteps3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblSteps3.ForeColor = System.Drawing.Color.White;
			this.lblSteps3.Location = new System.Drawing.Point(0, 91);
			this.lblSteps3.Name = "lblSteps3";
			this.lblSteps3.Size = new System.Drawing.Size(168, 20);
			this.lblSteps3.TabIndex = 2;
			this.lblSteps3.Text = "Identify Device";
			this.lblSteps3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// picStep3
			// 
			this.picStep3.BackColor = System.Drawing.Color.Transparent;
			this.picStep3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picStep3.Image = ((System.Drawing.Image)(resources.GetObject("picStep3.Image")));
			this.picStep3.Location = new System.Drawing.Point(0, 0);
			this.picStep3.Name = "picStep3";
			this.picStep3.Size = new System.Drawing.Size(168, 111);
			this.picStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picStep3.TabIndex = 34;
			this.picStep3.TabStop = false;
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.Transparent;
			this.panel6.Controls.Add(this.lblSteps2);
			this.panel6.Controls.Add(this.picStep2);
			this.panel6.Location = new System.Drawing.Point(216, -9);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(168, 111);
			this.panel6.TabIndex = 36;
			this.panel6.Visible = false;
			// 
			// lblSteps2
			// 
			this.lblSteps2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblSteps2.ForeColor = System.Drawing.Color.White;
			this.lblSteps2.Location = new System.Drawing.Point(0, 91);
			this.lblSteps2.Name = "lblSteps2";
			this.lblSteps2.Size = new System.Drawing.Size(168, 20);
			this.lblSteps2.TabIndex = 1;
			this.lblSteps2.Text = "Login";
			this.lblSteps2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// picStep2
			// 
			this.picStep2.BackColor = System.Drawing.Color.Transparent;
			this.picStep2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picStep2.Image = ((System.Drawing.Image)(resources.GetObject("picStep2.Image")));
			this.picStep2.Location = new System.Drawing.Point(0, 0);
			this.picStep2.Name = "picStep2";
			this.picStep2.Size = new System.Drawing.Size(168, 111);
			this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picStep2.TabIndex = 33;
			this.picStep2.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.lblSteps1);
			this.panel1.Controls.Add(this.picStep1);
			this.panel1.Location = new System.Drawing.Point(16, -9);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(168, 111);
			this.panel1.TabIndex = 35;
			this.panel1.Visible = false;
			// 
			// lblSteps1
			// 
			this.lblSteps1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblSteps1.ForeColor = System.Drawing.Color.White;
			this.lblSteps1.Location = new System.Drawing.Point(0, 91);
			this.lblSteps1.Name = "lblSteps1";
			this.lblSteps1.Size = new System.Drawing.Size(168, 20);
			this.lblSteps1.TabIndex = 0;
			this.lblSteps1.Text = "Connect";
			this.lblSteps1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// picStep1
			// 
			this.picStep1.BackColor = System.Drawing.Color.Transparent;
			this.picStep1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picStep1.Image = ((System.Drawing.Image)(resources.GetObject("picStep1.Image")));
			this.picStep1.Location = new System.Drawing.Point(0, 0);
			this.picStep1.Name = "picStep1";
			this.picStep1.Size = new System.Drawing.Size(168, 111);
			this.picStep1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picStep1.TabIndex = 32;
			this.picStep1.TabStop = false;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(16, 7);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(416, 89);
			this.lblDescription.TabIndex = 0;
			// 
			// pnlMiddle
			// 
			this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
			this.pnlMiddle.Controls.Add(this.panel4);
			this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMiddle.Location = new System.Drawing.Point(0, 144);
			this.pnlMiddle.Name = "pnlMiddle";
			this.pnlMiddle.Size = new System.Drawing.Size(444, 318);
			this.pnlMiddle.TabIndex = 80;
			this.pnlMiddle.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMiddle_Paint);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.Transparent;
			this.panel4.Controls.Add(this.pnlRight);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.ForeColor = System.Drawing.Color.Black;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(444, 318);
			this.panel4.TabIndex = 1;
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = System.Drawing.Color.Transparent;
			this.pnlRight.Controls.Add(this.WizPage2);
			this.pnlRight.Controls.Add(this.WizPage3);
			this.pnlRight.Controls.Add(this.WizPage1);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.ForeColor = System.Drawing.Color.Black;
			this.pnlRight.Location = new System.Drawing.Point(0, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(444, 318);
			this.pnlRight.TabIndex = 2;
			// 
			// WizPage2
			// 
			this.WizPage2.BackColor = System.Drawing.Color.Transparent;
			this.WizPage2.Controls.Add(this.pnlRegistrationSummary);
			this.WizPage2.Controls.Add(this.pnlnewUser);
			this.WizPage2.Controls.Add(this.pnlLogin);
			this.WizPage2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WizPage2.Location = new System.Drawing.Point(0, 0);
			this.WizPage2.Name = "WizPage2";
			this.WizPage2.Size = new System.Drawing.Size(444, 318);
			this.WizPage2.TabIndex = 19;
			// 
			// pnlRegistrationSummary
			// 
			this.pnlRegistrationSummary.BackColor = System.Drawing.Color.Transparent;
			this.pnlRegistrationSummary.Controls.Add(this.lblAccountInfo);
			this.pnlRegistrationSummary.Controls.Add(this.lblLoginInfo);
			this.pnlRegistrationSummary.Controls.Add(this.lblSummaryValidUpto);
			this.pnlRegistrationSummary.Controls.Add(this.lblSummarySpaceAvailable);
			this.pnlRegistrationSummary.Controls.Add(this.lblSummaryPassword);
			this.pnlRegistrationSummary.Controls.Add(this.lblSummaryEmail);
			this.pnlRegistrationSummary.Controls.Add(this.lblInfoValidUpto);
			this.pnlRegistrationSummary.Controls.Add(this.lblInfoSpaceAvail);
			this.pnlRegistrationSummary.Controls.Add(this.lblInfoPwd);
			this.pnlRegistrationSummary.Controls.Add(this.lblInfoEmailID);
			this.pnlRegistrationSummary.Controls.Add(this.lblCongrats);
			this.pnlRegistrationSummary.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRegistrationSummary.ForeColor = System.Drawing.Color.Black;
			this.pnlRegistrationSummary.Location = new System.Drawing.Point(0, 440);
			this.pnlRegistrationSummary.Name = "pnlRegistrationSummary";
			this.pnlRegistrationSummary.Size = new System.Drawing.Size(444, 162);
			this.pnlRegistrationSummary.TabIndex = 44;
			this.pnlRegistrationSummary.Visible = false;
			// 
			// lblAccountInfo
			// 
			this.lblAccountInfo.Location = new System.Drawing.Point(224, 43);
			this.lblAccountInfo.Name = "lblAccountInfo";
			this.lblAccountInfo.Size = new System.Drawing.Size(144, 24);
			this.lblAccountInfo.TabIndex = 61;
			this.lblAccountInfo.Text = "Account Information";
			// 
			// lblLoginInfo
			// 
			this.lblLoginInfo.Location = new System.Drawing.Point(24, 43);
			this.lblLoginInfo.Name = "lblLoginInfo";
			this.lblLoginInfo.Size = new System.Drawing.Size(144, 24);
			this.lblLoginInfo.TabIndex = 60;
			this.lblLoginInfo.Text = "Login Information";
			// 
			// lblSummaryValidUpto
			// 
			this.lblSummaryValidUpto.AutoSize = true;
			this.lblSummaryValidUpto.BackColor = System.Drawing.Color.Transparent;
			this.lblSummaryValidUpto.ForeColor = System.Drawing.Color.Black;
			this.lblSummaryValidUpto.Location = new System.Drawing.Point(328, 85);
			this.lblSummaryValidUpto.Name = "lblSummaryValidUpto";
			this.lblSummaryValidUpto.Size = new System.Drawing.Size(0, 18);
			this.lblSummaryValidUpto.TabIndex = 59;
			// 
			// lblSummarySpaceAvailable
			// 
			this.lblSummarySpaceAvailable.AutoSize = true;
			this.lblSummarySpaceAvailable.BackColor = System.Drawing.Color.Transparent;
			this.lblSummarySpaceAvailable.ForeColor = System.Drawing.Color.Black;
			this.lblSummarySpaceAvailable.Location = new System.Drawing.Point(328, 68);
			this.lblSummarySpaceAvailable.Name = "lblSummarySpaceAvailable";
			this.lblSummarySpaceAvailable.Size = new System.Drawing.Size(0, 18);
			this.lblSummarySpaceAvailable.TabIndex = 58;
			// 
			// lblSummaryPassword
			// 
			this.lblSummaryPassword.AutoSize = true;
			this.lblSummaryPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblSummaryPassword.ForeColor = System.Drawing.Color.Black;
			this.lblSummaryPassword.Location = new System.Drawing.Point(96, 85);
			this.lblSummaryPassword.Name = "lblSummaryPassword";
			this.lblSummaryPassword.Size = new System.Drawing.Size(0, 18);
			this.lblSummaryPassword.TabIndex = 57;
			// 
			// lblSummaryEmail
			// 
			this.lblSummaryEmail.AutoSize = true;
			this.lblSummaryEmail.BackColor = System.Drawing.Color.Transparent;
			this.lblSummaryEmail.ForeColor = System.Drawing.Color.Black;
			this.lblSummaryEmail.Location = new System.Drawing.Point(96, 68);
			this.lblSummaryEmail.Name = "lblSummaryEmail";
			this.lblSummaryEmail.Size = new System.Drawing.Size(0, 18);
			this.lblSummaryEmail.TabIndex = 56;
			// 
			// lblInfoValidUpto
			// 
			this.lblInfoValidUpto.AutoSize = true;
			this.lblInfoValidUpto.BackColor = System.Drawing.Color.Transparent;
			this.lblInfoValidUpto.ForeColor = System.Drawing.Color.Black;
			this.lblInfoValidUpto.Location = new System.Drawing.Point(232, 85);
			this.lblInfoValidUpto.Name = "lblInfoValidUpto";
			this.lblInfoValidUpto.Size = new System.Drawing.Size(55, 18);
			this.lblInfoValidUpto.TabIndex = 55;
			this.lblInfoValidUpto.Text = "Valid Upto";
			// 
			// lblInfoSpaceAvail
			// 
			this.lblInfoSpaceAvail.AutoSize = true;
			this.lblInfoSpaceAvail.BackColor = System.Drawing.Color.Transparent;
			this.lblInfoSpaceAvail.ForeColor = System.Drawing.Color.Black;
			this.lblInfoSpaceAvail.Location = new System.Drawing.Point(232, 68);
			this.lblInfoSpaceAvail.Name = "lblInfoSpaceAvail";
			this.lblInfoSpaceAvail.Size = new System.Drawing.Size(83, 18);
			this.lblInfoSpaceAvail.TabIndex = 53;
			this.lblInfoSpaceAvail.Text = "Space Avalaible";
			// 
			// lblInfoPwd
			// 
			this.lblInfoPwd.AutoSize = true;
			this.lblInfoPwd.BackColor = System.Drawing.Color.Transparent;
			this.lblInfoPwd.ForeColor = System.Drawing.Color.Black;
			this.lblInfoPwd.Location = new System.Drawing.Point(24, 85);
			this.lblInfoPwd.Name = "lblInfoPwd";
			this.lblInfoPwd.Size = new System.Drawing.Size(52, 18);
			this.lblInfoPwd.TabIndex = 49;
			this.lblInfoPwd.Text = "Password";
			// 
			// lblInfoEmailID
			// 
			this.lblInfoEmailID.AutoSize = true;
			this.lblInfoEmailID.BackColor = System.Drawing.Color.Transparent;
			this.lblInfoEmailID.ForeColor = System.Drawing.Color.Black;
			this.lblInfoEmailID.Location = new System.Drawing.Point(24, 68);
			this.lblInfoEmailID.Name = "lblInfoEmailID";
			this.lblInfoEmailID.Size = new System.Drawing.Size(46, 18);
			this.lblInfoEmailID.TabIndex = 47;
			this.lblInfoEmailID.Text = "Email ID";
			// 
			// lblCongrats
			// 
			this.lblCongrats.BackColor = System.Drawing.Color.Transparent;
			this.lblCongrats.ForeColor = System.Drawing.Color.Black;
			this.lblCongrats.Location = new System.Drawing.Point(16, 8);
			this.lblCongrats.Name = "lblCongrats";
			this.lblCongrats.Size = new System.Drawing.Size(424, 35);
			this.lblCongrats.TabIndex = 13;
			this.lblCongrats.Text = "Congratulation! You have successfully registered an Lorneno account for yourself. Y" +
				"our account details are given below";
			// 
			// pnlnewUser
			// 
			this.pnlnewUser.Controls.Add(this.lblRegLastName);
			this.pnlnewUser.Controls.Add(this.txtRegLastName);
			this.pnlnewUser.Controls.Add(this.lblRegFirstName);
			this.pnlnewUser.Controls.Add(this.txtRegFirstName);
			this.pnlnewUser.Controls.Add(this.lblRegConfirm);
			this.pnlnewUser.Controls.Add(this.txtRegConfirmPassword);
			this.pnlnewUser.Controls.Add(this.lblRegPassword);
			this.pnlnewUser.Controls.Add(this.txtRegPassword);
			this.pnlnewUser.Controls.Add(this.lblRegEmail);
			this.pnlnewUser.Controls.Add(this.txtRegEmail);
			this.pnlnewUser.Controls.Add(this.lnkLogin);
			this.pnlnewUser.Controls.Add(this.lblLogin);
			this.pnlnewUser.Controls.Add(this.lblNewUsertext);
			this.pnlnewUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlnewUser.Location = new System.Drawing.Point(0, 277);
			this.pnlnewUser.Name = "pnlnewUser";
			this.pnlnewUser.Size = new System.Drawing.Size(444, 163);
			this.pnlnewUser.TabIndex = 43;
			this.pnlnewUser.Visible = false;
			// 
			// lblRegLastName
			// 
			this.lblRegLastName.AutoSize = true;
			this.lblRegLastName.BackColor = System.Drawing.Color.Transparent;
			this.lblRegLastName.Location = new System.Drawing.Point(232, 68);
			this.lblRegLastName.Name = "lblRegLastName";
			this.lblRegLastName.Size = new System.Drawing.Size(57, 18);
			this.lblRegLastName.TabIndex = 55;
			this.lblRegLastName.Text = "Last Name";
			// 
			// txtRegLastName
			// 
			this.txtRegLastName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRegLastName.Location = new System.Drawing.Point(304, 68);
			this.txtRegLastName.Name = "txtRegLastName";
			this.txtRegLastName.Size = new System.Drawing.Size(128, 22);
			this.txtRegLastName.TabIndex = 8;
			this.txtRegLastName.Text = "";
			// 
			// lblRegFirstName
			// 
			this.lblRegFirstName.AutoSize = true;
			this.lblRegFirstName.BackColor = System.Drawing.Color.Transparent;
			this.lblRegFirstName.Location = new System.Drawing.Point(232, 35);
			this.lblRegFirstName.Name = "lblRegFirstName";
			this.lblRegFirstName.Size = new System.Drawing.Size(65, 18);
			this.lblRegFirstName.TabIndex = 53;
			this.lblRegFirstName.Text = "First Name *";
			// 
			// txtRegFirstName
			// 
			this.txtRegFirstName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRegFirstName.Location = new System.Drawing.Point(304, 35);
			this.txtRegFirstName.Name = "txtRegFirstName";
			this.txtRegFirstName.Size = new System.Drawing.Size(128, 22);
			this.txtRegFirstName.TabIndex = 7;
			this.txtRegFirstName.Text = "";
			// 
			// lblRegConfirm
			// 
			this.lblRegConfirm.AutoSize = true;
			this.lblRegConfirm.BackColor = System.Drawing.Color.Transparent;
			this.lblRegConfirm.Location = new System.Drawing.Point(24, 103);
			this.lblRegConfirm.Name = "lblRegConfirm";
			this.lblRegConfirm.Size = new System.Drawing.Size(50, 18);
			this.lblRegConfirm.TabIndex = 51;
			this.lblRegConfirm.Text = "Confirm *";
			// 
			// txtRegConfirmPassword
			// 
			this.txtRegConfirmPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRegConfirmPassword.Location = new System.Drawing.Point(96, 103);
			this.txtRegConfirmPassword.Name = "txtRegConfirmPassword";
			this.txtRegConfirmPassword.PasswordChar = '*';
			this.txtRegConfirmPassword.Size = new System.Drawing.Size(128, 22);
			this.txtRegConfirmPassword.TabIndex = 6;
			this.txtRegConfirmPassword.Text = "";
			// 
			// lblRegPassword
			// 
			this.lblRegPassword.AutoSize = true;
			this.lblRegPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblRegPassword.Location = new System.Drawing.Point(24, 68);
			this.lblRegPassword.Name = "lblRegPassword";
			this.lblRegPassword.Size = new System.Drawing.Size(60, 18);
			this.lblRegPassword.TabIndex = 49;
			this.lblRegPassword.Text = "Password *";
			// 
			// txtRegPassword
			// 
			this.txtRegPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRegPassword.Location = new System.Drawing.Point(96, 68);
			this.txtRegPassword.Name = "txtRegPassword";
			this.txtRegPassword.PasswordChar = '*';
			this.txtRegPassword.Size = new System.Drawing.Size(128, 22);
			this.txtRegPassword.TabIndex = 5;
			this.txtRegPassword.Text = "";
			// 
			// lblRegEmail
			// 
			this.lblRegEmail.AutoSize = true;
			this.lblRegEmail.BackColor = System.Drawing.Color.Transparent;
			this.lblRegEmail.Location = new System.Drawing.Point(24, 35);
			this.lblRegEmail.Name = "lblRegEmail";
			this.lblRegEmail.Size = new System.Drawing.Size(53, 18);
			this.lblRegEmail.TabIndex = 47;
			this.lblRegEmail.Text = "Email ID *";
			// 
			// txtRegEmail
			// 
			this.txtRegEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRegEmail.Location = new System.Drawing.Point(96, 35);
			this.txtRegEmail.Name = "txtRegEmail";
			this.txtRegEmail.Size = new System.Drawing.Size(128, 22);
			this.txtRegEmail.TabIndex = 4;
			this.txtRegEmail.Text = "";
			// 
			// lnkLogin
			// 
			this.lnkLogin.AutoSize = true;
			this.lnkLogin.BackColor = System.Drawing.Color.Transparent;
			this.lnkLogin.Location = new System.Drawing.Point(24, 137);
			this.lnkLogin.Name = "lnkLogin";
			this.lnkLogin.Size = new System.Drawing.Size(53, 18);
			this.lnkLogin.TabIndex = 5;
			this.lnkLogin.TabStop = true;
			this.lnkLogin.Text = "Click here";
			this.lnkLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRegister_LinkClicked_1);
			// 
			// lblLogin
			// 
			this.lblLogin.AutoSize = true;
			this.lblLogin.BackColor = System.Drawing.Color.Transparent;
			this.lblLogin.Location = new System.Drawing.Point(72, 137);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(226, 18);
			this.lblLogin.TabIndex = 14;
			this.lblLogin.Text = " to login if you already have an Lorneno account";
			// 
			// lblNewUsertext
			// 
			this.lblNewUsertext.AutoSize = true;
			this.lblNewUsertext.BackColor = System.Drawing.Color.Transparent;
			this.lblNewUsertext.Location = new System.Drawing.Point(16, 8);
			this.lblNewUsertext.Name = "lblNewUsertext";
			this.lblNewUsertext.Size = new System.Drawing.Size(345, 18);
			this.lblNewUsertext.TabIndex = 13;
			this.lblNewUsertext.Text = "New User? Fill in the details below. Field marked with * are mandatory";
			// 
			// pnlLogin
			// 
			this.pnlLogin.Controls.Add(this.lbNewUserDetails);
			this.pnlLogin.Controls.Add(this.lnkCreateAccount);
			this.pnlLogin.Controls.Add(this.lblRegister);
			this.pnlLogin.Controls.Add(this.chkRememberMe);
			this.pnlLogin.Controls.Add(this.lblPwd);
			this.pnlLogin.Controls.Add(this.lblEmailID);
			this.pnlLogin.Controls.Add(this.txtEmailID);
			this.pnlLogin.Controls.Add(this.txtPwd);
			this.pnlLogin.Controls.Add(this.lblLoginDetails);
			this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLogin.Location = new System.Drawing.Point(0, 0);
			this.pnlLogin.Name = "pnlLogin";
			this.pnlLogin.Size = new System.Drawing.Size(444, 277);
			this.pnlLogin.TabIndex = 42;
			// 
			// lbNewUserDetails
			// 
			this.lbNewUserDetails.AutoSize = true;
			this.lbNewUserDetails.Location = new System.Drawing.Point(32, 72);
			this.lbNewUserDetails.Name = "lbNewUserDetails";
			this.lbNewUserDetails.Size = new System.Drawing.Size(96, 18);
			this.lbNewUserDetails.TabIndex = 49;
			this.lbNewUserDetails.Text = "Enter your email id";
			// 
			// lnkCreateAccount
			// 
			this.lnkCreateAccount.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCreateAccount.AutoSize = true;
			this.lnkCreateAccount.BackColor = System.Drawing.Color.Transparent;
			this.lnkCreateAccount.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkCreateAccount.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCreateAccount.Location = new System.Drawing.Point(32, 28);
			this.lnkCreateAccount.Name = "lnkCreateAccount";
			this.lnkCreateAccount.Size = new System.Drawing.Size(53, 18);
			this.lnkCreateAccount.TabIndex = 47;
			this.lnkCreateAccount.TabStop = true;
			this.lnkCreateAccount.Text = "Click here";
			this.lnkCreateAccount.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkCreateAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCreateAccount_LinkClicked);
			// 
			// lblRegister
			// 
			this.lblRegister.AutoSize = true;
			this.lblRegister.BackColor = System.Drawing.Color.Transparent;
			this.lblRegister.Location = new System.Drawing.Point(16, 9);
			this.lblRegister.Name = "lblRegister";
			this.lblRegister.Size = new System.Drawing.Size(148, 18);
			this.lblRegister.TabIndex = 48;
			this.lblRegister.Text = " to create your Lorneno account";
			// 
			// chkRememberMe
			// 
			this.chkRememberMe.Location = new System.Drawing.Point(32, 216);
			this.chkRememberMe.Name = "chkRememberMe";
			this.chkRememberMe.Size = new System.Drawing.Size(296, 37);
			this.chkRememberMe.TabIndex = 2;
			this.chkRememberMe.Text = "Log me on automatically";
			// 
			// lblPwd
			// 
			this.lblPwd.AutoSize = true;
			this.lblPwd.BackColor = System.Drawing.Color.Transparent;
			this.lblPwd.Location = new System.Drawing.Point(32, 160);
			this.lblPwd.Name = "lblPwd";
			this.lblPwd.Size = new System.Drawing.Size(52, 18);
			this.lblPwd.TabIndex = 46;
			this.lblPwd.Text = "Password";
			// 
			// lblEmailID
			// 
			this.lblEmailID.AutoSize = true;
			this.lblEmailID.BackColor = System.Drawing.Color.Transparent;
			this.lblEmailID.Location = new System.Drawing.Point(32, 96);
			this.lblEmailID.Name = "lblEmailID";
			this.lblEmailID.Size = new System.Drawing.Size(46, 18);
			this.lblEmailID.TabIndex = 45;
			this.lblEmailID.Text = "Email ID";
			// 
			// txtEmailID
			// 
			this.txtEmailID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEmailID.Location = new System.Drawing.Point(32, 120);
			this.txtEmailID.Name = "txtEmailID";
			this.txtEmailID.Size = new System.Drawing.Size(232, 22);
			this.txtEmailID.TabIndex = 0;
			this.txtEmailID.Text = "";
			this.txtEmailID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmailID_KeyPress);
			// 
			// txtPwd
			// 
			this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPwd.Location = new System.Drawing.Point(32, 184);
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.PasswordChar = '*';
			this.txtPwd.Size = new System.Drawing.Size(232, 22);
			this.txtPwd.TabIndex = 1;
			this.txtPwd.Text = "";
			this.txtPwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPwd_KeyPress);
			// 
			// lblLoginDetails
			// 
			this.lblLoginDetails.Location = new System.Drawing.Point(16, 56);
			this.lblLoginDetails.Name = "lblLoginDetails";
			this.lblLoginDetails.Size = new System.Drawing.Size(392, 16);
			this.lblLoginDetails.TabIndex = 42;
			this.lblLoginDetails.Text = "Please enter your Lorneno account details to login.";
			// 
			// WizPage3
			// 
			this.WizPage3.BackColor = System.Drawing.Color.Transparent;
			this.WizPage3.Controls.Add(this.panel9);
			this.WizPage3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WizPage3.Location = new System.Drawing.Point(0, 0);
			this.WizPage3.Name = "WizPage3";
			this.WizPage3.Size = new System.Drawing.Size(444, 318);
			this.WizPage3.TabIndex = 20;
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.pnlAlreadyAddedDeviceandDescription);
			this.panel9.Controls.Add(this.pnlAddNewDevice);
			this.panel9.Controls.Add(this.panel3);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(0, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(444, 462);
			this.panel9.TabIndex = 60;
			// 
			// pnlAlreadyAddedDeviceandDescription
			// 
			this.pnlAlreadyAddedDeviceandDescription.Controls.Add(this.pnlAlreadyAddedDevice);
			this.pnlAlreadyAddedDeviceandDescription.Controls.Add(this.panel10);
			this.pnlAlreadyAddedDeviceandDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAlreadyAddedDeviceandDescription.Location = new System.Drawing.Point(0, 144);
			this.pnlAlreadyAddedDeviceandDescription.Name = "pnlAlreadyAddedDeviceandDescription";
			this.pnlAlreadyAddedDeviceandDescription.Size = new System.Drawing.Size(444, 318);
			this.pnlAlreadyAddedDeviceandDescription.TabIndex = 2;
			this.pnlAlreadyAddedDeviceandDescription.Visible = false;
			// 
			// pnlAlreadyAddedDevice
			// 
			this.pnlAlreadyAddedDevice.Controls.Add(this.pnlAddedDevice);
			this.pnlAlreadyAddedDevice.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAlreadyAddedDevice.Enabled = false;
			this.pnlAlreadyAddedDevice.Location = new System.Drawing.Point(0, 37);
			this.pnlAlreadyAddedDevice.Name = "pnlAlreadyAddedDevice";
			this.pnlAlreadyAddedDevice.Size = new System.Drawing.Size(444, 166);
			this.pnlAlreadyAddedDevice.TabIndex = 7;
			// 
			// pnlAddedDevice
			// 
			this.pnlAddedDevice.Controls.Add(this.lblAlreadyAddedDesc);
			this.pnlAddedDevice.Controls.Add(this.txtAlreadyAddedDesc);
			this.pnlAddedDevice.Controls.Add(this.cmbAlreadyAddedDevices);
			this.pnlAddedDevice.Controls.Add(this.lblAlreadyAddedName);
			this.pnlAddedDevice.Controls.Add(this.lblAlreadyAddeddevice);
			this.pnlAddedDevice.Location = new System.Drawing.Point(24, 0);
			this.pnlAddedDevice.Name = "pnlAddedDevice";
			this.pnlAddedDevice.Size = new System.Drawing.Size(544, 56);
			this.pnlAddedDevice.TabIndex = 0;
			// 
			// lblAlreadyAddedDesc
			// 
			this.lblAlreadyAddedDesc.AutoSize = true;
			this.lblAlreadyAddedDesc.BackColor = System.Drawing.Color.Transparent;
			this.lblAlreadyAddedDesc.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAlreadyAddedDesc.ForeColor = System.Drawing.Color.Black;
			this.lblAlreadyAddedDesc.Location = new System.Drawing.Point(16, 80);
			this.lblAlreadyAddedDesc.Name = "lblAlreadyAddedDesc";
			this.lblAlreadyAddedDesc.Size = new System.Drawing.Size(61, 18);
			this.lblAlreadyAddedDesc.TabIndex = 54;
			this.lblAlreadyAddedDesc.Text = "Description";
			// 
			// txtAlreadyAddedDesc
			// 
			this.txtAlreadyAddedDesc.BackColor = System.Drawing.Color.White;
			this.txtAlreadyAddedDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAlreadyAddedDesc.Enabled = false;
			this.txtAlreadyAddedDesc.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAlreadyAddedDesc.Location = new System.Drawing.Point(16, 107);
			this.txtAlreadyAddedDesc.MaxLength = 200;
			this.txtAlreadyAddedDesc.Name = "txtAlreadyAddedDesc";
			this.txtAlreadyAddedDesc.Size = new System.Drawing.Size(488, 22);
			this.txtAlreadyAddedDesc.TabIndex = 53;
			this.txtAlreadyAddedDesc.Text = "";
			// 
			// cmbAlreadyAddedDevices
			// 
			this.cmbAlreadyAddedDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlreadyAddedDevices.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbAlreadyAddedDevices.ItemHeight = 15;
			this.cmbAlreadyAddedDevices.Location = new System.Drawing.Point(16, 24);
			this.cmbAlreadyAddedDevices.Name = "cmbAlreadyAddedDevices";
			this.cmbAlreadyAddedDevices.Size = new System.Drawing.Size(232, 23);
			this.cmbAlreadyAddedDevices.TabIndex = 52;
			this.cmbAlreadyAddedDevices.SelectedIndexChanged += new System.EventHandler(this.cmbAlreadyAddedDevices_SelectedIndexChanged);
			// 
			// lblAlreadyAddedName
			// 
			this.lblAlreadyAddedName.AutoSize = true;
			this.lblAlreadyAddedName.BackColor = System.Drawing.Color.Transparent;
			this.lblAlreadyAddedName.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAlreadyAddedName.ForeColor = System.Drawing.Color.Black;
			this.lblAlreadyAddedName.Location = new System.Drawing.Point(16, 0);
			this.lblAlreadyAddedName.Name = "lblAlreadyAddedName";
			this.lblAlreadyAddedName.Size = new System.Drawing.Size(34, 18);
			this.lblAlreadyAddedName.TabIndex = 51;
			this.lblAlreadyAddedName.Text = "Name";
			// 
			// lblAlreadyAddeddevice
			// 
			this.lblAlreadyAddeddevice.BackColor = System.Drawing.Color.Transparent;
			this.lblAlreadyAddeddevice.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAlreadyAddeddevice.ForeColor = System.Drawing.Color.Black;
			this.lblAlreadyAddeddevice.Location = new System.Drawing.Point(432, 52);
			this.lblAlreadyAddeddevice.Name = "lblAlreadyAddeddevice";
			this.lblAlreadyAddeddevice.Size = new System.Drawing.Size(72, 37);
			this.lblAlreadyAddeddevice.TabIndex = 50;
			this.lblAlreadyAddeddevice.Text = "If you have already added this device, select it from existing devices shown bel" +
				"ow";
			this.lblAlreadyAddeddevice.Visible = false;
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.rdbAlreadyAddedDevice);
			this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel10.Location = new System.Drawing.Point(0, 0);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(444, 37);
			this.panel10.TabIndex = 6;
			// 
			// rdbAlreadyAddedDevice
			// 
			this.rdbAlreadyAddedDevice.Location = new System.Drawing.Point(16, 9);
			this.rdbAlreadyAddedDevice.Name = "rdbAlreadyAddedDevice";
			this.rdbAlreadyAddedDevice.Size = new System.Drawing.Size(408, 26);
			this.rdbAlreadyAddedDevice.TabIndex = 1;
			this.rdbAlreadyAddedDevice.Text = "I have already added this device";
			this.rdbAlreadyAddedDevice.CheckedChanged += new System.EventHandler(this.rdbAlreadyAddedDevice_CheckedChanged);
			// 
			// pnlAddNewDevice
			// 
			this.pnlAddNewDevice.Controls.Add(this.pnlNewDevice);
			this.pnlAddNewDevice.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAddNewDevice.Enabled = false;
			this.pnlAddNewDevice.Location = new System.Drawing.Point(0, 37);
			this.pnlAddNewDevice.Name = "pnlAddNewDevice";
			this.pnlAddNewDevice.Size = new System.Drawing.Size(444, 107);
			this.pnlAddNewDevice.TabIndex = 1;
			// 
			// pnlNewDevice
			// 
			this.pnlNewDevice.Controls.Add(this.lblEx);
			this.pnlNewDevice.Controls.Add(this.lblDeviceDesc);
			this.pnlNewDevice.Controls.Add(this.lblDeviceName);
			this.pnlNewDevice.Controls.Add(this.txtDeviceDescription);
			this.pnlNewDevice.Controls.Add(this.txtDeviceName);
			this.pnlNewDevice.Controls.Add(this.lblNewDevice);
			this.pnlNewDevice.Location = new System.Drawing.Point(24, 0);
			this.pnlNewDevice.Name = "pnlNewDevice";
			this.pnlNewDevice.Size = new System.Drawing.Size(408, 104);
			this.pnlNewDevice.TabIndex = 0;
			// 
			// lblEx
			// 
			this.lblEx.BackColor = System.Drawing.Color.Transparent;
			this.lblEx.Location = new System.Drawing.Point(16, 56);
			this.lblEx.Name = "lblEx";
			this.lblEx.Size = new System.Drawing.Size(384, 40);
			this.lblEx.TabIndex = 53;
			this.lblEx.Text = "e.g. OfficePC";
			// 
			// lblDeviceDesc
			// 
			this.lblDeviceDesc.AutoSize = true;
			this.lblDeviceDesc.BackColor = System.Drawing.Color.Transparent;
			this.lblDeviceDesc.Location = new System.Drawing.Point(16, 88);
			this.lblDeviceDesc.Name = "lblDeviceDesc";
			this.lblDeviceDesc.Size = new System.Drawing.Size(59, 18);
			this.lblDeviceDesc.TabIndex = 52;
			this.lblDeviceDesc.Text = "Description";
			this.lblDeviceDesc.Visible = false;
			// 
			// lblDeviceName
			// 
			this.lblDeviceName.AutoSize = true;
			this.lblDeviceName.BackColor = System.Drawing.Color.Transparent;
			this.lblDeviceName.Location = new System.Drawing.Point(16, 0);
			this.lblDeviceName.Name = "lblDeviceName";
			this.lblDeviceName.Size = new System.Drawing.Size(33, 18);
			this.lblDeviceName.TabIndex = 51;
			this.lblDeviceName.Text = "Name";
			// 
			// txtDeviceDescription
			// 
			this.txtDeviceDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDeviceDescription.Location = new System.Drawing.Point(16, 112);
			this.txtDeviceDescription.MaxLength = 200;
			this.txtDeviceDescription.Name = "txtDeviceDescription";
			this.txtDeviceDescription.Size = new System.Drawing.Size(488, 22);
			this.txtDeviceDescription.TabIndex = 50;
			this.txtDeviceDescription.Text = "";
			// 
			// txtDeviceName
			// 
			this.txtDeviceName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDeviceName.Location = new System.Drawing.Point(16, 24);
			this.txtDeviceName.MaxLength = 50;
			this.txtDeviceName.Name = "txtDeviceName";
			this.txtDeviceName.Size = new System.Drawing.Size(240, 22);
			this.txtDeviceName.TabIndex = 49;
			this.txtDeviceName.Text = "";
			// 
			// lblNewDevice
			// 
			this.lblNewDevice.BackColor = System.Drawing.Color.Transparent;
			this.lblNewDevice.Location = new System.Drawing.Point(448, 33);
			this.lblNewDevice.Name = "lblNewDevice";
			this.lblNewDevice.Size = new System.Drawing.Size(80, 57);
			this.lblNewDevice.TabIndex = 48;
			this.lblNewDevice.Text = "If you are installing Lorneno for the first time on this, assign a name to this de" +
				"vice";
			this.lblNewDevice.Visible = false;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.rdbAddNewDevice);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(444, 37);
			this.panel3.TabIndex = 50;
			// 
			// rdbAddNewDevice
			// 
			this.rdbAddNewDevice.BackColor = System.Drawing.Color.Transparent;
			this.rdbAddNewDevice.Checked = true;
			this.rdbAddNewDevice.Enabled = false;
			this.rdbAddNewDevice.ForeColor = System.Drawing.Color.Black;
			this.rdbAddNewDevice.Location = new System.Drawing.Point(16, 9);
			this.rdbAddNewDevice.Name = "rdbAddNewDevice";
			this.rdbAddNewDevice.Size = new System.Drawing.Size(416, 26);
			this.rdbAddNewDevice.TabIndex = 8;
			this.rdbAddNewDevice.TabStop = true;
			this.rdbAddNewDevice.Text = "This is a new device";
			this.rdbAddNewDevice.CheckedChanged += new System.EventHandler(this.rdbAddNewDevice_CheckedChanged);
			// 
			// WizPage1
			// 
			this.WizPage1.Controls.Add(this.panel5);
			this.WizPage1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WizPage1.Location = new System.Drawing.Point(0, 0);
			this.WizPage1.Name = "WizPage1";
			this.WizPage1.Size = new System.Drawing.Size(444, 318);
			this.WizPage1.TabIndex = 18;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.pnlProxyDetails);
			this.panel5.Controls.Add(this.pnlShowProxySettings);
			this.panel5.Controls.Add(this.pnlServerDetails);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(444, 318);
			this.panel5.TabIndex = 0;
			// 
			// pnlProxyDetails
			// 
			this.pnlProxyDetails.Controls.Add(this.gpbProxyDetails);
			this.pnlProxyDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProxyDetails.Location = new System.Drawing.Point(0, 62);
			this.pnlProxyDetails.Name = "pnlProxyDetails";
			this.pnlProxyDetails.Size = new System.Drawing.Size(444, 353);
			this.pnlProxyDetails.TabIndex = 78;
			this.pnlProxyDetails.Visible = false;
			// 
			// gpbProxyDetails
			// 
			this.gpbProxyDetails.Controls.Add(this.txtServerPort);
			this.gpbProxyDetails.Controls.Add(this.txtDomainName);
			this.gpbProxyDetails.Controls.Add(this.lblDomainName);
			this.gpbProxyDetails.Controls.Add(this.btnReset);
			this.gpbProxyDetails.Controls.Add(this.lblPassword);
			this.gpbProxyDetails.Controls.Add(this.lblUserName);
			this.gpbProxyDetails.Controls.Add(this.txtPassword);
			this.gpbProxyDetails.Controls.Add(this.txtUserName);
			this.gpbProxyDetails.Controls.Add(this.txtProxyServerName);
			this.gpbProxyDetails.Controls.Add(this.lblProxyServerName);
			this.gpbProxyDetails.Controls.Add(this.chkAuthentication);
			this.gpbProxyDetails.Controls.Add(this.lblServerPort);
			this.gpbProxyDetails.Controls.Add(this.chkProxySettings);
			this.gpbProxyDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gpbProxyDetails.Location = new System.Drawing.Point(32, 0);
			this.gpbProxyDetails.Name = "gpbProxyDetails";
			this.gpbProxyDetails.Size = new System.Drawing.Size(536, 314);
			this.gpbProxyDetails.TabIndex = 74;
			this.gpbProxyDetails.TabStop = false;
			this.gpbProxyDetails.Text = "Proxy Details";
			this.gpbProxyDetails.Visible = false;
			// 
			// txtServerPort
			// 
			this.txtServerPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtServerPort.Location = new System.Drawing.Point(16, 92);
			this.txtServerPort.Name = "txtServerPort";
			this.txtServerPort.Size = new System.Drawing.Size(96, 22);
			this.txtServerPort.TabIndex = 68;
			this.txtServerPort.Text = "";
			// 
			// txtDomainName
			// 
			this.txtDomainName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDomainName.Location = new System.Drawing.Point(160, 92);
			this.txtDomainName.Name = "txtDomainName";
			this.txtDomainName.Size = new System.Drawing.Size(144, 22);
			this.txtDomainName.TabIndex = 80;
			this.txtDomainName.Text = "";
			// 
			// lblDomainName
			// 
			this.lblDomainName.AutoSize = true;
			this.lblDomainName.Location = new System.Drawing.Point(160, 65);
			this.lblDomainName.Name = "lblDomainName";
			this.lblDomainName.Size = new System.Drawing.Size(42, 18);
			this.lblDomainName.TabIndex = 79;
			this.lblDomainName.Text = "Domain";
			// 
			// btnReset
			// 
			this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReset.Location = new System.Drawing.Point(392, 258);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(120, 37);
			this.btnReset.TabIndex = 73;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(16, 240);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(52, 18);
			this.lblPassword.TabIndex = 78;
			this.lblPassword.Text = "Password";
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new System.Drawing.Point(16, 175);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(60, 18);
			this.lblUserName.TabIndex = 77;
			this.lblUserName.Text = "User Name";
			// 
			// txtPassword
			// 
			this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword.Location = new System.Drawing.Point(16, 268);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(184, 22);
			this.txtPassword.TabIndex = 72;
			this.txtPassword.Text = "";
			// 
			// txtUserName
			// 
			this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUserName.Location = new System.Drawing.Point(16, 203);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(184, 22);
			this.txtUserName.TabIndex = 71;
			this.txtUserName.Text = "";
			// 
			// txtProxyServerName
			// 
			this.txtProxyServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProxyServerName.Location = new System.Drawing.Point(328, 92);
			this.txtProxyServerName.Name = "txtProxyServerName";
			this.txtProxyServerName.Size = new System.Drawing.Size(144, 22);
			this.txtProxyServerName.TabIndex = 69;
			this.txtProxyServerName.Text = "";
			// 
			// lblProxyServerName
			// 
			this.lblProxyServerName.AutoSize = true;
			this.lblProxyServerName.Location = new System.Drawing.Point(328, 65);
			this.lblProxyServerName.Name = "lblProxyServerName";
			this.lblProxyServerName.Size = new System.Drawing.Size(36, 18);
			this.lblProxyServerName.TabIndex = 76;
			this.lblProxyServerName.Text = "Server";
			// 
			// chkAuthentication
			// 
			this.chkAuthentication.Location = new System.Drawing.Point(16, 138);
			this.chkAuthentication.Name = "chkAuthentication";
			this.chkAuthentication.Size = new System.Drawing.Size(336, 27);
			this.chkAuthentication.TabIndex = 70;
			this.chkAuthentication.Text = "Authentication Required";
			this.chkAuthentication.CheckedChanged += new System.EventHandler(this.chkAuthentication_CheckedChanged);
			// 
			// lblServerPort
			// 
			this.lblServerPort.AutoSize = true;
			this.lblServerPort.Location = new System.Drawing.Point(11, 65);
			this.lblServerPort.Name = "lblServerPort";
			this.lblServerPort.Size = new System.Drawing.Size(63, 18);
			this.lblServerPort.TabIndex = 75;
			this.lblServerPort.Text = "Server Port:";
			// 
			// chkProxySettings
			// 
			this.chkProxySettings.Location = new System.Drawing.Point(11, 37);
			this.chkProxySettings.Name = "chkProxySettings";
			this.chkProxySettings.Size = new System.Drawing.Size(448, 17);
			this.chkProxySettings.TabIndex = 67;
			this.chkProxySettings.Text = "Use Proxy server to connect to MBACK Server.";
			this.chkProxySettings.CheckedChanged += new System.EventHandler(this.chkProxySettings_CheckedChanged);
			// 
			// pnlShowProxySettings
			// 
			this.pnlShowProxySettings.Controls.Add(this.chkEnterProxy);
			this.pnlShowProxySettings.Controls.Add(this.rdbAddProxyManually);
			this.pnlShowProxySettings.Controls.Add(this.rdbAddProxyAutomatically);
			this.pnlShowProxySettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlShowProxySettings.Location = new System.Drawing.Point(0, 37);
			this.pnlShowProxySettings.Name = "pnlShowProxySettings";
			this.pnlShowProxySettings.Size = new System.Drawing.Size(444, 25);
			this.pnlShowProxySettings.TabIndex = 77;
			// 
			// chkEnterProxy
			// 
			this.chkEnterProxy.Location = new System.Drawing.Point(24, -2);
			this.chkEnterProxy.Name = "chkEnterProxy";
			this.chkEnterProxy.Size = new System.Drawing.Size(520, 25);
			this.chkEnterProxy.TabIndex = 7;
			this.chkEnterProxy.Text = "Click here to specify proxy details";
			this.chkEnterProxy.Visible = false;
			this.chkEnterProxy.CheckedChanged += new System.EventHandler(this.chkEnterProxy_CheckedChanged);
			// 
			// rdbAddProxyManually
			// 
			this.rdbAddProxyManually.Location = new System.Drawing.Point(425, 6);
			this.rdbAddProxyManually.Name = "rdbAddProxyManually";
			this.rdbAddProxyManually.Size = new System.Drawing.Size(40, 25);
			this.rdbAddProxyManually.TabIndex = 6;
			this.rdbAddProxyManually.Text = "Use manually added proxy";
			this.rdbAddProxyManually.Visible = false;
			this.rdbAddProxyManually.CheckedChanged += new System.EventHandler(this.rdbAddProxyManually_CheckedChanged);
			// 
			// rdbAddProxyAutomatically
			// 
			this.rdbAddProxyAutomatically.Checked = true;
			this.rdbAddProxyAutomatically.Location = new System.Drawing.Point(369, 3);
			this.rdbAddProxyAutomatically.Name = "rdbAddProxyAutomatically";
			this.rdbAddProxyAutomatically.Size = new System.Drawing.Size(48, 26);
			this.rdbAddProxyAutomatically.TabIndex = 5;
			this.rdbAddProxyAutomatically.TabStop = true;
			this.rdbAddProxyAutomatically.Text = "Detect proxy automatically";
			this.rdbAddProxyAutomatically.Visible = false;
			this.rdbAddProxyAutomatically.CheckedChanged += new System.EventHandler(this.rdbAddProxyAutomatically_CheckedChanged);
			// 
			// pnlServerDetails
			// 
			this.pnlServerDetails.Controls.Add(this.gpbServerDetails);
			this.pnlServerDetails.Controls.Add(this.lblSelectLornenoServer);
			this.pnlServerDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlServerDetails.Location = new System.Drawing.Point(0, 0);
			this.pnlServerDetails.Name = "pnlServerDetails";
			this.pnlServerDetails.Size = new System.Drawing.Size(444, 37);
			this.pnlServerDetails.TabIndex = 74;
			// 
			// gpbServerDetails
			// 
			this.gpbServerDetails.Controls.Add(this.chkSecure1);
			this.gpbServerDetails.Controls.Add(this.txtService);
			this.gpbServerDetails.Controls.Add(this.lblService);
			this.gpbServerDetails.Controls.Add(this.txtServerName);
			this.gpbServerDetails.Controls.Add(this.lblServerName);
			this.gpbServerDetails.Controls.Add(this.btnRefresh);
			this.gpbServerDetails.Controls.Add(this.lvw);
			this.gpbServerDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gpbServerDetails.Location = new System.Drawing.Point(8, 17);
			this.gpbServerDetails.Name = "gpbServerDetails";
			this.gpbServerDetails.Size = new System.Drawing.Size(464, 215);
			this.gpbServerDetails.TabIndex = 73;
			this.gpbServerDetails.TabStop = false;
			this.gpbServerDetails.Text = "Lorneno Server Details";
			this.gpbServerDetails.Visible = false;
			// 
			// chkSecure1
			// 
			this.chkSecure1.Location = new System.Drawing.Point(8, 195);
			this.chkSecure1.Name = "chkSecure1";
			this.chkSecure1.Size = new System.Drawing.Size(456, 17);
			this.chkSecure1.TabIndex = 77;
			this.chkSecure1.Text = "Check if Lorneno Server is hosted on secure website. e.g. https://Server...";
			this.chkSecure1.CheckedChanged += new System.EventHandler(this.chkSecure1_CheckedChanged_1);
			// 
			// txtService
			// 
			this.txtService.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtService.Location = new System.Drawing.Point(192, 170);
			this.txtService.Name = "txtService";
			this.txtService.Size = new System.Drawing.Size(264, 22);
			this.txtService.TabIndex = 200;
			this.txtService.Text = "";
			this.txtService.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtService_KeyPress);
			// 
			// lblService
			// 
			this.lblService.AutoSize = true;
			this.lblService.Location = new System.Drawing.Point(8, 170);
			this.lblService.Name = "lblService";
			this.lblService.Size = new System.Drawing.Size(41, 18);
			this.lblService.TabIndex = 76;
			this.lblService.Text = "Service";
			// 
			// txtServerName
			// 
			this.txtServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtServerName.Location = new System.Drawing.Point(192, 143);
			this.txtServerName.Name = "txtServerName";
			this.txtServerName.Size = new System.Drawing.Size(264, 22);
			this.txtServerName.TabIndex = 0;
			this.txtServerName.Text = "";
			this.txtServerName.TextChanged += new System.EventHandler(this.txtServerName_TextChanged_1);
			// 
			// lblServerName
			// 
			this.lblServerName.Location = new System.Drawing.Point(8, 143);
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.Size = new System.Drawing.Size(147, 17);
			this.lblServerName.TabIndex = 74;
			this.lblServerName.Text = "Server Name or IP Address";
			// 
			// btnRefresh
			// 
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRefresh.Location = new System.Drawing.Point(376, 10);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(72, 22);
			this.btnRefresh.TabIndex = 71;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click_1);
			// 
			// lvw
			// 
			this.lvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				  this.clmName,
																				  this.clmIP,
																				  this.clmDesc});
			this.lvw.Location = new System.Drawing.Point(8, 38);
			this.lvw.Name = "lvw";
			this.lvw.Size = new System.Drawing.Size(448, 99);
			this.lvw.TabIndex = 72;
			this.lvw.View = System.Windows.Forms.View.Details;
			this.lvw.SelectedIndexChanged += new System.EventHandler(this.lvw_SelectedIndexChanged_2);
			// 
			// clmName
			// 
			this.clmName.Text = "Name";
			this.clmName.Width = 150;
			// 
			// clmIP
			// 
			this.clmIP.Text = "IP Address";
			this.clmIP.Width = 115;
			// 
			// clmDesc
			// 
			this.clmDesc.Text = "Description";
			this.clmDesc.Width = 179;
			// 
			// lblSelectLornenoServer
			// 
			this.lblSelectLornenoServer.AutoSize = true;
			this.lblSelectLornenoServer.Location = new System.Drawing.Point(8, 0);
			this.lblSelectLornenoServer.Name = "lblSelectLornenoServer";
			this.lblSelectLornenoServer.Size = new System.Drawing.Size(244, 18);
			this.lblSelectLornenoServer.TabIndex = 74;
			this.lblSelectLornenoServer.Text = "Select your LornenoServer from the list given below";
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "File Type";
			this.columnHeader1.Width = 426;
			// 
			// groupBox2
			// 
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(3, 17);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(468, 143);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "groupBox2";
			this.groupBox2.Visible = false;
			// 
			// pnlHeading
			// 
			this.pnlHeading.BackColor = System.Drawing.Color.Transparent;
			this.pnlHeading.Controls.Add(this.label41);
			this.pnlHeading.Controls.Add(this.label7);
			this.pnlHeading.Controls.Add(this.lblDescription);
			this.pnlHeading.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeading.Location = new System.Drawing.Point(0, 42);
			this.pnlHeading.Name = "pnlHeading";
			this.pnlHeading.Size = new System.Drawing.Size(444, 102);
			this.pnlHeading.TabIndex = 81;
			// 
			// label41
			// 
			this.label41.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label41.Location = new System.Drawing.Point(0, 100);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(444, 1);
			this.label41.TabIndex = 33;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.PaleGoldenrod;
			this.label7.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label7.Location = new System.Drawing.Point(0, 101);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(444, 1);
			this.label7.TabIndex = 31;
			// 
			// LornenoWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(444, 518);
			this.Controls.Add(this.pnlMiddle);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnlHeading);
			this.Controls.Add(this.pnlHeader);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LornenoWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Zenleren Data Backup";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.LornenoWizard_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.LornenoWizard_Paint);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._BarGrid)).EndInit();
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeaderDescription.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlMiddle.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.WizPage2.ResumeLayout(false);
			this.pnlRegistrationSummary.ResumeLayout(false);
			this.pnlnewUser.ResumeLayout(false);
			this.pnlLogin.ResumeLayout(false);
			this.WizPage3.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.pnlAlreadyAddedDeviceandDescription.ResumeLayout(false);
			this.pnlAlreadyAddedDevice.ResumeLayout(false);
			this.pnlAddedDevice.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.pnlAddNewDevice.ResumeLayout(false);
			this.pnlNewDevice.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.WizPage1.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.pnlProxyDetails.ResumeLayout(false);
			this.gpbProxyDetails.ResumeLayout(false);
			this.pnlShowProxySettings.ResumeLayout(false);
			this.pnlServerDetails.ResumeLayout(false);
			this.gpbServerDetails.ResumeLayout(false);
			this.pnlHeading.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Property
        /// <summary>
        /// Reading returns the stored index; writing first switches the visible page through
        /// DisplayControls and then stores the new index.
        /// </summary>
        private int CurrentCounter
        {
            get
            {
                return _CurrentCounter;
            }
            set
            {
                DisplayControls(value);
                _CurrentCounter	= value;
            }
        }
		#endregion
		#region Method
        /// <summary>
        /// Shows the page at ctr and hides the others. The loop stops at Length-1, so the last page
        /// is never changed here. With ctr 2 and three pages, pages 0 and 1 are hidden and sent
        /// back, which leaves WizPage3, docked Fill in the same panel, as the one seen. With ctr 0,
        /// WizPage1 is brought to the front and covers it.
        /// </summary>
        private void DisplayControls(int ctr)
        {
            for (int i = 0; i < _Controls.Length-1; i++)
            {
                if (ctr == i)
                {
                    _Controls[i].Visible = true;
                    _Controls[i].BringToFront();
                }
                else
                {
                    _Controls[i].Visible = false;
                    _Controls[i].SendToBack();
                }
            }
			// Each page switch stops the busy bar, including the steps back that error paths make.
			HideProgress();
			// Lets pending paint messages run so the new page is drawn before the caller goes on
			// to slow work.
			Application.DoEvents();
        }
        /// <summary>
        /// Must run before any navigation, because Reset, MoveNext and DisplayControls all index
        /// into this array.
        /// </summary>
        public void Initialize(Control[] arrControls)
        {
            _Controls = arrControls;
        }
        
        /// <summary>
        /// Returns to the first page through the property, so the pages are redrawn, then raises
        /// OnReset with that page and index 0.
        /// </summary>
        public void Reset()
        {
            CurrentCounter = 0;
            if(OnResetEvent != null)
                OnResetEvent(_Controls[0], 0);
        }
        /// <summary>
        /// Custom accessors forward to the private delegate, so the class can raise the event by
        /// calling the delegate.
        /// </summary>
        public event WizardEventHandler OnMoveNext
        {
            add
            {
                OnMoveNextEvent += value;
            }
            remove
            {
                OnMoveNextEvent -= value;
            }
        }
        public event WizardEventHandler OnMovePrevious
        {
            add
            {
                OnMovePreviousEvent += value;
            }
            remove
            {
                OnMovePreviousEvent -= value;
            }
        }
        public event WizardEventHandler OnReset
        {
            add
            {
                OnResetEvent += value;
            }
            remove
            {
                OnResetEvent -= value;
            }
        }
        public event EventHandler OnFinish
        {
            add
            {
                OnFinishEvent += value;
            }
            remove
            {
                OnFinishEvent -= value;
            }
        }
        /// <summary>
        /// Sets the step images, description text and button labels for one page index; an index
        /// other than 0, 1 or 2 changes nothing. Image loads are wrapped in an empty catch so a
        /// missing image still lets the text update. Any other exception is published and not
        /// rethrown.
        /// </summary>
        private void ShowUIText(int CurrentCounter)
        {
            try
            {
                if (CurrentCounter == 0)
                {

                    try
                    {

                        picStep3.Image = Lorneno.Client.Resources.Images.IMG_STEP3;

                        picStep2.Image = Lorneno.Client.Resources.Images.IMG_STEP2;

                        picStep1.Image = Lorneno.Client.Resources.Images.IMG_STEP1_HIGHLIGHT;
                    }
                    catch { }
                    // The stored application type picks the first-step description; it is compared
                    // as the enum member's name string, the same form PersistApplicationType
                    // writes.
                    ConfigApplication objConfApp = objConfigurationManager.GetApplicationConfiguration();
                    if (objConfApp.ApplicatonType == ApplicationType.LornenoEnterprise.ToString())
                    {
                        this.lblDescription.Text = Resources.UserMessages.ARBUSWIZARD_INFO_DESCRIPTION_STEP1_ENT;
                    }
                    else
                    {
                        string sDescriptionStep1NextVersion = Resources.UserMessages.ARBUSWIZARD_INFO_DESCRIPTION_STEP1_WORLD;
                        
                        this.lblDescription.Text = sDescriptionStep1NextVersion;
                    }
                    // The first page hides Back.
                    btnBack.Visible = false;
                    btnNext.Text	= Resources.UserMessages.ARBUSWIZARD_NEXT_BUTTON;
                }
                if (CurrentCounter == 1)
                {

                    try
                    {

                        picStep3.Image = Lorneno.Client.Resources.Images.IMG_STEP3;

                        picStep2.Image = Lorneno.Client.Resources.Images.IMG_STEP2_HIGHLIGHT;

                        picStep1.Image = Lorneno.Client.Resources.Images.IMG_STEP1;
                    }
                    catch { }

                    lblDescription.Text			= Resources.UserMessages.ARBUSWIZARD_INFO_DESCRIPTION_STEP2;
                    // The login page also hides Back, in line with MovePrevious, which never
                    // leaves index 1.
                    btnBack.Visible = false;
                    btnBack.Enabled = true;
                    btnNext.Text				= Resources.UserMessages.ARBUSWIZARD_NEXT_BUTTON;
                }
                if (CurrentCounter == 2)
                {

                    try
                    {

                        picStep3.Image = Lorneno.Client.Resources.Images.IMG_STEP3_HIGHLIGHT;

                        picStep2.Image = Lorneno.Client.Resources.Images.IMG_STEP2;

                        picStep1.Image = Lorneno.Client.Resources.Images.IMG_STEP1;
                    }
                    catch { }
                    lblDescription.Text		= Resources.UserMessages.ARBUSWIZARD_INFO_DESCRIPTION_STEP3 ;
                    btnBack.Enabled			= true;
                    txtEmailID.Focus();
                    // On the last page Next is relabelled with the finish text.
                    btnNext.Text			= Resources.UserMessages.ARBUSWIZARD_FINISH_BUTTON;
                }
            }
            catch(Exception ex)
            {
                Lorneno.Common.ExceptionPublisher.Publish(ex); 
            }
        }
        /// <summary>
        /// Advances the wizard or completes it. With three pages, counter 0 goes to 1 and 1 goes to
        /// 2, and each step raises OnMoveNext with the page just entered. At index 2 the device
        /// step runs and, if it succeeds, OnFinish is raised. A counter above the last index only
        /// raises OnFinish.
        /// </summary>
        public void MoveNext()
        {
            if (CurrentCounter < (_Controls.Length - 1))
            {
                // Set through the property so the new page is visible before the handlers run; a
                // handler that calls MovePrevious then simply steps back.
                CurrentCounter += 1;
                ShowUIText(CurrentCounter);
                // Repaints the new page before the OnMoveNext handler starts work that may block
                // on network calls.
                Application.DoEvents();
                if (OnMoveNextEvent != null)
                    OnMoveNextEvent(_Controls[CurrentCounter], CurrentCounter);
            }
            else if (CurrentCounter == _Controls.Length - 1)
            {
                // Choosing an existing device copies its id, name and description into the device
                // configuration and finishes without calling the server. This relies on
                // FillComboBox having set SelectedIndex to 0, so the index is valid.
                if (rdbAlreadyAddedDevice.Checked)
                {
                    //move to the end
                    Device objSelectedDevice = arrAlreadyAddedDevices[cmbAlreadyAddedDevices.SelectedIndex];
                    ConfigDeviceInformation objConfDeviceInformation = new ConfigDeviceInformation();
                    objConfDeviceInformation.DeviceID = objSelectedDevice.DeviceID;
                    objConfDeviceInformation.DeviceName = objSelectedDevice.Name;
                    objConfDeviceInformation.Description = objSelectedDevice.Description;
                    
                    objConfigurationManager.SetDeviceConfiguration(objConfDeviceInformation);
                    OnFinishEvent(this, null);

                    return;
                }

                ShowUIText(CurrentCounter);
                // A new device needs a non-blank name; on failure the user stays on the page with
                // a warning.
                if (CheckDeviceValidity() == false)
                {
                    Notifier.ShowWarningMessage(this, Resources.UserMessages.ARBUSWIZARD_WARN_DEVICE_DETAILS, Resources.UserMessages.MSG_MSGBOX_CAPTION);
                    return;
                }

                // Every new device gets a fresh GUID string as its id, plus the OS version and
                // machine name of this computer.
                Device objDevice = new Device();
               
                objDevice.MemberID		= _objMember.MemberID;
                objDevice.Description	= (this.txtDeviceDescription.Text).Trim();
                objDevice.Name			= (this.txtDeviceName.Text).Trim();
                objDevice.DeviceID		= System.Guid.NewGuid().ToString();
                objDevice.OSVersion		= System.Environment.OSVersion.Version.ToString();
                objDevice.SystemName	= System.Environment.MachineName;


                // Once bDeviceAdded is true, a later Finish on this page skips the whole add and
                // finish block.
                if (bDeviceAdded == false)
                {
                    try
                    {
                        ShowProgress();
                        Member objMember = new Member();
                        // The member id is read from the membership configuration written in
                        // ServiceManager_OnLoginSuccess, not from _objMember.
                        objMember.MemberID = objConfigurationManager.GetMemberShipConfiguration().MemberID;
                        objServiceManager.AddDevice(objMember, objDevice);
                    }
                    catch (Lorneno.Common.WebAccessException)
                    {
                        // A web access failure steps back from index 2 to the login page before
                        // showing the error.
                        this.MovePrevious();
                        string strMessage = Resources.UserMessages.ARBUSWIZARD_ERR_ADD_DEVICE;
                        Notifier.ShowErrorMessage(this, strMessage, Resources.UserMessages.MSG_MSGBOX_CAPTION);

                        return;
                    }
                    
                    catch(Lorneno.Common.LornenoServerException exAE)
                    {
                        //Lorneno Server Exception
                        this.MovePrevious();
                        // The message shown is the inner exception's, so this relies on the server
                        // exception carrying one.
                        Notifier.ShowErrorMessage(this, exAE.InnerException.Message, Resources.UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    catch (Lorneno.Common.InvalidSoapHeaderException)
                    {
                        // For a SOAP header error the wizard stays on the device page.
                        Notifier.ShowExclamationMessage(this, Resources.UserMessages.WEBCALL_SoapHeader_Error, Resources.UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    finally
                    {
                        // Runs on the early returns as well, so the busy bar always stops after
                        // the add attempt.
                        HideProgress();
                        Application.DoEvents();
                    }
                    // The device configuration is written only after the server accepted the
                    // device, and then the wizard finishes.
                    ConfigDeviceInformation objConfDeviceInformation = new ConfigDeviceInformation();
                    objConfDeviceInformation.DeviceID = objDevice.DeviceID;
                    objConfDeviceInformation.DeviceName = objDevice.Name;
                    objConfDeviceInformation.Description = objDevice.Description;
                    objConfigurationManager.SetDeviceConfiguration(objConfDeviceInformation);
                    
                    bDeviceAdded = true;
                    OnFinishEvent(this, null);
                }
            }
            else
            {        
                OnFinishEvent(this, null);
            }
        }
        /// <summary>
        /// Steps back one page and raises OnMovePrevious. At index 1 it returns at once, so the
        /// login page never leads back to the server page, and at index 0 nothing happens. Error
        /// paths call this while on the login page and so stay put.
        /// </summary>
        public void MovePrevious()
        {
            if (CurrentCounter > 0)
            {
                if (CurrentCounter == 1)
                    return;
                CurrentCounter -= 1;
                ShowUIText(CurrentCounter);
                if (OnMovePreviousEvent != null)
                    OnMovePreviousEvent(_Controls[CurrentCounter], CurrentCounter);
            }
        }
        /// <summary>
        /// Creates the resource reader that maps error codes to text for CreateErrorMessage.
        /// </summary>
        private void Initalize()
        {
            objResReader = new ResReader("Lorneno.Client.Resources.LornenoRes", Assembly.GetAssembly(typeof(Lorneno.Client.Resources.CultureProvider)));


        }
        /// <summary>
        /// Replaces the designer text with localized resource strings, including the initial Text
        /// of several input boxes, so those fields start with whatever the resources hold.
        /// </summary>
        private void LoadString()
        {
			#region Automatic generated code

            this.Text = Resources.UserMessages.APPLICATIONNAME;
            this.btnReset.Text = Resources.FormStrings.LornenoWizard_btnReset;
            this.lblInfoSpaceAvail.Text = Resources.FormStrings.LornenoWizard_lblInfoSpaceAvail;
            this.btnCancel.Text = Resources.FormStrings.LornenoWizard_btnCancel;
            this.lblRegister.Text = Resources.FormStrings.LornenoWizard_lblRegister;
            this.groupBox2.Text = Resources.FormStrings.LornenoWizard_groupBox2;
            this.clmDesc.Text = Resources.FormStrings.LornenoWizard_clmDesc;
            this.btnRefresh.Text = Resources.FormStrings.LornenoWizard_btnRefresh;
            this.lblInfoEmailID.Text = Resources.FormStrings.LornenoWizard_lblInfoEmailID;
            this.lblEmailID.Text = Resources.FormStrings.LornenoWizard_lblEmailID;
            this.txtServerPort.Text = Resources.FormStrings.LornenoWizard_txtServerPort;
            this.lblNewDevice.Text = Resources.FormStrings.LornenoWizard_lblNewDevice;
            this.txtRegPassword.Text = Resources.FormStrings.LornenoWizard_txtRegPassword;
            this.lblPwd.Text = Resources.FormStrings.LornenoWizard_lblPwd;
            this.chkRememberMe.Text = Resources.FormStrings.LornenoWizard_chkRememberMe;
            this.lblSelectLornenoServer.Text = Resources.FormStrings.LornenoWizard_lblSelectLornenoServer;
            this.txtEmailID.Text = Resources.FormStrings.LornenoWizard_txtEmailID;
            this.chkSecure1.Text = Resources.FormStrings.LornenoWizard_chkSecure1;
            this.chkEnterProxy.Text = Resources.FormStrings.LornenoWizard_chkEnterProxy;
            this.txtDeviceName.Text = Resources.FormStrings.LornenoWizard_txtDeviceName;
            this.lnkLogin.Text = Resources.FormStrings.LornenoWizard_lnkLogin;
            this.lblAlreadyAddedName.Text = Resources.FormStrings.LornenoWizard_lblAlreadyAddedName;
            this.lblProxyServerName.Text = Resources.FormStrings.LornenoWizard_lblProxyServerName;
            this.txtServerName.Text = Resources.FormStrings.LornenoWizard_txtServerName;
            this.lblLoginInfo.Text = Resources.FormStrings.LornenoWizard_lblLoginInfo;
            this.btnNext.Text = Resources.FormStrings.LornenoWizard_btnNext;
            this.lblRegPassword.Text = Resources.FormStrings.LornenoWizard_lblRegPassword;
            this.lblRegEmail.Text = Resources.FormStrings.LornenoWizard_lblRegEmail;
            this.txtService.Text = Resources.FormStrings.LornenoWizard_txtService;
            this.lblRegConfirm.Text = Resources.FormStrings.LornenoWizard_lblRegConfirm;
            this.lblInfoValidUpto.Text = Resources.FormStrings.LornenoWizard_lblInfoValidUpto;
            this.columnHeader1.Text = Resources.FormStrings.LornenoWizard_columnHeader1;
            this.lblAlreadyAddedDesc.Text = Resources.FormStrings.LornenoWizard_lblAlreadyAddedDesc;
            this.lblRegLastName.Text = Resources.FormStrings.LornenoWizard_lblRegLastName;
            this.txtPassword.Text = Resources.FormStrings.LornenoWizard_txtPassword;
            this.lblLoginDetails.Text = Resources.FormStrings.LornenoWizard_lblLoginDetails;
            this.lblPassword.Text = Resources.FormStrings.LornenoWizard_lblPassword;
            this.clmName.Text = Resources.FormStrings.LornenoWizard_clmName;
            this.rdbAddProxyAutomatically.Text = Resources.FormStrings.LornenoWizard_rdbAddProxyAutomatically;
            this.lblSteps1.Text = Resources.FormStrings.LornenoWizard_lblSteps1;
            this.btnBack.Text = Resources.FormStrings.LornenoWizard_btnBack;
            this.lblSteps2.Text = Resources.FormStrings.LornenoWizard_lblSteps2;
            this.txtDeviceDescription.Text = Resources.FormStrings.LornenoWizard_txtDeviceDescription;
            this.chkProxySettings.Text = Resources.FormStrings.LornenoWizard_chkProxySettings;
            this.lblService.Text = Resources.FormStrings.LornenoWizard_lblService;
            this.lblAlreadyAddeddevice.Text = Resources.FormStrings.LornenoWizard_lblAlreadyAddeddevice;
            this.txtRegLastName.Text = Resources.FormStrings.LornenoWizard_txtRegLastName;
            this.lblDomainName.Text = Resources.FormStrings.LornenoWizard_lblDomainName;
            this.rdbAddNewDevice.Text = Resources.FormStrings.LornenoWizard_rdbAddNewDevice;
            this.txtRegEmail.Text = Resources.FormStrings.LornenoWizard_txtRegEmail;
            this.rdbAddProxyManually.Text = Resources.FormStrings.LornenoWizard_rdbAddProxyManually;
            this.txtUserName.Text = Resources.FormStrings.LornenoWizard_txtUserName;
            this.lnkCreateAccount.Text = Resources.FormStrings.LornenoWizard_lnkCreateAccount;
            this.txtProxyServerName.Text = Resources.FormStrings.LornenoWizard_txtProxyServerName;
            this.gpbServerDetails.Text = Resources.FormStrings.LornenoWizard_gpbServerDetails;
            this.clmIP.Text = Resources.FormStrings.LornenoWizard_clmIP;
            this.lblSteps3.Text = Resources.FormStrings.LornenoWizard_lblSteps3;
            this.txtPwd.Text = Resources.FormStrings.LornenoWizard_txtPwd;
            this.lblDeviceName.Text = Resources.FormStrings.LornenoWizard_lblDeviceName;
            this.lblServerName.Text = Resources.FormStrings.LornenoWizard_lblServerName;
            this.txtAlreadyAddedDesc.Text = Resources.FormStrings.LornenoWizard_txtAlreadyAddedDesc;
            this.lblUserName.Text = Resources.FormStrings.LornenoWizard_lblUserName;
            this.lblCongrats.Text = Resources.FormStrings.LornenoWizard_lblCongrats;
            this.txtDomainName.Text = Resources.FormStrings.LornenoWizard_txtDomainName;
            this.txtRegFirstName.Text = Resources.FormStrings.LornenoWizard_txtRegFirstName;
            this.lblAccountInfo.Text = Resources.FormStrings.LornenoWizard_lblAccountInfo;
            this.gpbProxyDetails.Text = Resources.FormStrings.LornenoWizard_gpbProxyDetails;
            this.rdbAlreadyAddedDevice.Text = Resources.FormStrings.LornenoWizard_rdbAlreadyAddedDevice;
            this.lblInfoPwd.Text = Resources.FormStrings.LornenoWizard_lblInfoPwd;
            this.chkAuthentication.Text = Resources.FormStrings.LornenoWizard_chkAuthentication;
            this.txtRegConfirmPassword.Text = Resources.FormStrings.LornenoWizard_txtRegConfirmPassword;
            this.lblEx.Text = Resources.FormStrings.LornenoWizard_lblEx;
            this.lblDeviceDesc.Text = Resources.FormStrings.LornenoWizard_lblDeviceDesc;
            this.lblServerPort.Text = Resources.FormStrings.LornenoWizard_lblServerPort;
            this.lblNewUsertext.Text = Resources.FormStrings.LornenoWizard_lblNewUsertext;
            this.lblLogin.Text = Resources.FormStrings.LornenoWizard_lblLogin;
            this.lblRegFirstName.Text = Resources.FormStrings.LornenoWizard_lblRegFirstName;
            this.lblHeading.Text = Resources.FormStrings.MainPanel_lblHeading;
			this.lbNewUserDetails.Text = Resources.FormStrings.LornenoWizard_lbNewUserDetails;
            #endregion
		}
        /// <summary>
        /// Load order matters. Fonts and strings are applied first, the page array must be set
        /// before Reset indexes it, and the own handlers are attached before Reset raises OnReset.
        /// The configuration manager is created before ShowUIText(0), which reads it. The closing
        /// MoveNext moves straight to the login page and raises OnMoveNext for WizPage2.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {		
			
			LoadCustomControlFontInfo();
            LoadString();
            AttachWebCallManagerEvents();
			
            // The array order defines the page indexes used everywhere: server, login, device.
            Control[] arrControls = {WizPage1, WizPage2,WizPage3};
            Initialize(arrControls);

            LoadSkinData();
           
            OnMoveNextEvent += new WizardEventHandler(LornenoWizard_OnMoveNext);
            OnMovePreviousEvent += new WizardEventHandler(LornenoWizard_OnMovePrevious);
            OnFinishEvent += new EventHandler(LornenoWizard_OnFinish);
            OnResetEvent += new WizardEventHandler(LornenoWizard_OnReset);

			txtEmailID.Focus();
			txtEmailID.TabIndex = 1;
            Reset();

            // Static events outlive the form, so LornenoWizard_Closing removes these two
            // subscriptions.
            ServiceManager.OnLogin += new ServiceManager.LoginStatusHandler(ServiceManager_OnLogin);
            ServiceManager.OnLoginSuccess += new ServiceManager.MemberHandler(ServiceManager_OnLoginSuccess);
            objConfigurationManager = ConfigurationManager.CreateConfiguration();
            // A non-empty WebServer setting fixes the server: the server panel is hidden, its
            // fields are filled from the setting, and the proxy fields are disabled. The key must
            // exist, or .Length throws on null.
            if (ConfigurationSettings.AppSettings["WebServer"].Length != 0)
            {
                pnlServerDetails.Hide();
                LoadServerDetails();
                EnableDisableAuthenticateInformation(false);
                EnableDisableProxyInformation(false);
                PersistApplicationType(ApplicationType.LornenoWorld);
            }
            ShowUIText(0);
            // With the counter at 0 this moves to index 1 and raises OnMoveNext with WizPage2,
            // which runs the server check when no server is configured.
            this.MoveNext();
        } 
        
		/// <summary>
		/// Gives the three navigation buttons the form's font, replacing the one set in
		/// SetControlFont.
		/// </summary>
		private void LoadCustomControlFontInfo()
		{
			
			btnBack.Font = this.Font;
			btnNext.Font = this.Font;
			btnCancel.Font= this.Font;


		}
        /// <summary>
        /// Paints a linear gradient over the control's whole client area, from StartColor to
        /// EndColor in the given direction; drawing errors are ignored.
        /// </summary>
        private void FillGradient(Control ctrl, System.Windows.Forms.PaintEventArgs e, Color StartColor, Color EndColor, System.Drawing.Drawing2D.LinearGradientMode GradientMode)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle r = new Rectangle(0, 0, ctrl.Width, ctrl.Height);
                System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(r, StartColor, EndColor, GradientMode);
                g.FillRectangle(b, r);
            }
            catch
            {
            }
        }
        private void lnkAddAllowedFilter_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            
        }
        /// <summary>
        /// Handle the Next button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			MoveNext();
            
		}
        /// <summary>
        /// Handle the Back button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, System.EventArgs e)
        {
            MovePrevious();
        }
		#region Wizard Page Step Events
        /// <summary>
        /// Runs the work for the page just entered. Entering WizPage2 checks and saves the server
        /// settings. Entering WizPage3 starts the login.
        /// </summary>
        private void LornenoWizard_OnMoveNext(Control ctrl, int counter)
        {
            switch (ctrl.Name)
            {
				case "WizPage1":
                    lock (objConfigurationManager)
                    {
                        if (ConfigurationSettings.AppSettings["WebServer"].Length != 0)
                        {
                            pnlServerDetails.Hide();
                            LoadServerDetails();
                            EnableDisableAuthenticateInformation(false);
                            EnableDisableProxyInformation(false);
                            PersistApplicationType(ApplicationType.LornenoWorld);

                            if (pnlProxyDetails.Visible == false)
                            {
                                MoveNext();
                            }
                            return; 
                        }
                    }
                    break;
                case "WizPage2":
                    // Puts the cursor in the email box on arrival at the login page.
                    txtEmailID.Focus();
                    lock (objConfigurationManager)
                    {
                        // Server settings are checked only when no fixed server is set in the
                        // application settings.
                        if (ConfigurationSettings.AppSettings["WebServer"].Length == 0)
                        {
                            pnlServerDetails.Show();
                            // This check only requires a non-blank service URL.
                            if (CheckServerDetailsValidity() == false)
                            {
                                // At index 1, MovePrevious returns without a page change, so the
                                // user stays on the login page while the warning shows.
                                this.MovePrevious();
                                Notifier.ShowExclamationMessage(this, Resources.UserMessages.ARBUSWIZARD_ERR_INVALIDSERVER, Resources.UserMessages.MSG_MSGBOX_CAPTION);
                                return;
                            }
                            // Makes a real request to the service URL and reports its own
                            // failures, returning normally either way, so the save below still
                            // runs.
                            ValidateServerSettings();

                            try
                            {
                                // The save writes the proxy information that
                                // ValidateServerSettings stored on success; a
                                // ConfigurationSaveException is published, then the user is
                                // warned.
                                objConfigurationManager.Save();
                            }
                            catch (ConfigurationSaveException exCS)
                            {
                                ExceptionPublisher.Publish(exCS);
                                this.MovePrevious();
                                Notifier.ShowErrorMessage(this, Resources.UserMessages.ARBUSAGENT_ERR_CONFIG_SAVE, Resources.UserMessages.MSG_MSGBOX_CAPTION);
                            }

                        }

                    }
                    break;
                case "WizPage3":
                    txtEmailID.Focus();
                    // The busy bar started here is stopped by the finally blocks of the login
                    // result handlers, or by DisplayControls when a step back switches page.
                    ShowProgress();
                    // A fresh service manager is created for every attempt; MoveNext later uses
                    // this same instance to add the device.
                    objServiceManager = new ServiceManager();
                    // In register mode no login is made from this page.
                    if (IsInRegistermode == true) return;

                    // Blank email or password sends the user back with a notice before any server
                    // call.
                    if (CheckLoginValidity() == false)
                    {
                        this.MovePrevious();
                        Notifier.ShowExclamationMessage(this, Resources.UserMessages.ARBUSWIZARD_LOGINPANEL_INFO, Resources.UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    Login();
                    break;
				
			}
		}

        #region Web call manager events
        /// <summary>
        /// Subscribes to the static SOAP header error event; detaching with a new delegate works
        /// because delegates compare equal by target and method.
        /// </summary>
        private void AttachWebCallManagerEvents()
        {
            WebCallManager.OnFaultySoapHeaderError += new ErrorHandler(WebCallManager_OnFaultySoapHeaderError);
        }
        private void DetachWebCallManagerEvents()
        {
            WebCallManager.OnFaultySoapHeaderError -= new ErrorHandler(WebCallManager_OnFaultySoapHeaderError);
        }        

        /// <summary>
        /// Reacts once per failed attempt. It sets bLoginCredentialError, steps back, restores the
        /// login-step text and warns. ServiceManager_OnLogin then sees the flag, skips its own
        /// dialog and clears it.
        /// </summary>
        private void WebCallManager_OnFaultySoapHeaderError(Exception ex)
        {
            if (bLoginCredentialError == false)
            {
                bLoginCredentialError = true;
                this.MovePrevious();
                ShowUIText(1);
                Notifier.ShowExclamationMessage(this, Resources.UserMessages.WEBCALL_SoapHeader_Error, Resources.UserMessages.MSG_MSGBOX_CAPTION);
            }
        }
        #endregion
		#region Progress Bar

        /// <summary>
        /// Shows the bar and starts at most one worker; a second call while running only shows the
        /// bar again.
        /// </summary>
        private void ShowProgress()
        {
			_BarGrid.Show();
            if (_Work == null)
            {
                _Work = new Work();
                _Work.Step +=new EventHandler(_Work_Step);
                _Work.Start();
            }
        }
		/// <summary>
		/// Hides the bar and asks the worker to stop; the thread ends after its current wait, and
		/// nulling the field lets the next ShowProgress start a new worker.
		/// </summary>
		private void HideProgress()
        {
			_BarGrid.Hide();
			if (_Work!=null)
            {
                _Work.Stop();
                _Work = null;
            }
        }
        /// <summary>
        /// Raised on the worker thread. BeginInvoke posts the step to the UI thread without
        /// waiting, and any failure to post, such as after the form's handle is gone, is ignored.
        /// </summary>
        private void _Work_Step(object sender, EventArgs args)
        {
            // Cross-thread excecution of SOAP method- WebService must not be called in another thread
            try
            {
                // Call BusyBarPerformStep(_BarGrid) 
                BeginInvoke(_BusyBarPerformStepDelegate, new BusyBarPerformStepArgs(_BarGrid));
            }
            catch
            { }
            
        }

        // _BusyBarPerformStepDelegate
        private BusyBarPerformStepDelegate _BusyBarPerformStepDelegate = new BusyBarPerformStepDelegate(BusyBarPerformStep);

        // BusyBarPerformStepDelegate 
        private delegate void BusyBarPerformStepDelegate(BusyBarPerformStepArgs args);

        /// <summary>
        /// Static so the delegate field above can be created in a field initializer; it needs only
        /// the bar passed in the arguments.
        /// </summary>
        private static void BusyBarPerformStep(BusyBarPerformStepArgs args)
        {
            args.BusyBar.PerformStep();
        }       

        /// <summary>
        /// Carries the busy bar to the posted delegate, so the static step method knows which bar
        /// to advance.
        /// </summary>
        class BusyBarPerformStepArgs
        {
            public Lorneno.Windows.Controls.BusyBar BusyBar;
            public BusyBarPerformStepArgs(Lorneno.Windows.Controls.BusyBar busyBar) { this.BusyBar = busyBar; }
        }
		#endregion
        /// <summary>
        /// True only when both the email and the password contain something other than whitespace.
        /// </summary>
        private bool CheckLoginValidity()
        {
            if (txtEmailID.Text.Trim().Length == 0 || txtPwd.Text.Trim().Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only when the device name is not blank after trimming.
        /// </summary>
        private bool CheckDeviceValidity()
        {
            if (txtDeviceName.Text.Trim().Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashes the text for sending as a password. The string is encoded as UTF-16 little
        /// endian, so "ab" gives 4 bytes, then hashed with MD5 via CryptoConfig.
        /// BitConverter.ToString formats the 16-byte digest as uppercase hex pairs joined by
        /// hyphens, 47 characters, for example bytes 0x0A and 0xFF give "0A-FF". The receiving side
        /// must expect exactly this text form.
        /// </summary>
        private string HashIt(string sText)
        {
            UnicodeEncoding UE = new UnicodeEncoding();
            byte[] HashValue, MessageBytes = UE.GetBytes(sText);
            HashAlgorithm HashAlg = CryptoConfig.CreateFromName("MD5") as HashAlgorithm;
            HashValue = HashAlg.ComputeHash(MessageBytes);
            string HashStr = BitConverter.ToString(HashValue);
            return HashStr;
        }
        /// <summary>
        /// Sends the trimmed email and the hashed trimmed password. Success and failure statuses
        /// come back through ServiceManager.OnLogin and OnLoginSuccess, and any exception thrown by
        /// the call itself shows a generic login error with code 11.0.
        /// </summary>
        private void Login()
        {
            Member objMember = new Member();
            objMember.LoginID = txtEmailID.Text.Trim();
            objMember.Password = HashIt((txtPwd.Text.Trim()));
            try
            {

                objServiceManager.Login(objMember);
            }
            catch (Exception)
            {
                // With no inner exception, the details part carries the error code and an empty
                // message.
                string strErrorMessage = CreateErrorMessage(Resources.UserMessages.ERR_LOGIN, "11.0", null);
                Notifier.ShowErrorMessage(this, strErrorMessage, Resources.UserMessages.MSG_MSGBOX_CAPTION);
                return;
            }
        }
        /// <summary>
        /// Returning to the login page puts the cursor back in the email box.
        /// </summary>
        private void LornenoWizard_OnMovePrevious(Control ctrl, int counter)
        {
            switch (ctrl.Name)
            {
                case "WizPage2":
                    txtEmailID.Focus();
                    break;
            }
        }

        /// <summary>
        /// Clears every server and proxy field; unchecking a box that was checked also fires its
        /// CheckedChanged handler, which disables the fields tied to it.
        /// </summary>
        private void ResetServerSettings()
        {
            txtServerName.Text = string.Empty;
            txtService.Text = string.Empty;
            chkSecure1.Checked = false;
            chkProxySettings.Checked = false;
            txtProxyServerName.Text = string.Empty;
            txtServerPort.Text = string.Empty;
            chkAuthentication.Checked = false;
            txtUserName.Text = string.Empty;
            txtPassword.Text = string.Empty;
        }        
        private void LornenoWizard_OnReset(Control ctrl, int counter)
        {
            switch (ctrl.Name)
            {
                case "WizPage3":
                    break;
            }
        }
        #region onlogin
        /// <summary>
        /// Maps the login status to a reaction. An invalid web service password and an unknown
        /// error step back and show the connection dialog, unless a SOAP header error already did,
        /// and they always clear that flag for the next attempt. Invalid credentials step back,
        /// clear the password and show the login error dialog. A deactivated account shows an error
        /// and exits the application. The busy bar stops in every case.
        /// </summary>
        private void ServiceManager_OnLogin(LoginStatus enLoginStatus)
        {
            try
            {
                if (enLoginStatus == LoginStatus.InvalidWebServicePassword)
                {
                    if (bLoginCredentialError == false)
                    {
                        // From the device page this returns to the login page; ShowUIText(1) then
                        // restores its description and buttons.
                        this.MovePrevious();
                        ConnectionError objConnError = new ConnectionError();
                        objConnError.ShowDialog(this);
                        ShowUIText(1);
                    }
                    bLoginCredentialError = false;
                    return; 
                }
                else if (enLoginStatus == LoginStatus.InvalidLoginCredentials)
                {
                    this.MovePrevious();
                    ShowUIText(1);
                    ResetLoginControls();
                    LoginPanelError objConnError = new LoginPanelError();
                    objConnError.ShowDialog(this);
                    return;
                }
                else if (enLoginStatus == LoginStatus.AccountDeActivated)
                {
                    this.MovePrevious();
                    ShowUIText(1);
                    // The format fills the application name into the message, and 11.3 is the code
                    // shown in the details.
                    string strErrorMessage = CreateErrorMessage(string.Format(Resources.UserMessages.ERR_ACCOUNT_DEACTIVATED, Resources.UserMessages.APPLICATIONNAME), "11.3", null);
                    Notifier.ShowErrorMessage(this, strErrorMessage, Resources.UserMessages.MSG_MSGBOX_CAPTION);
                    Application.Exit();
                }
                else if (enLoginStatus == LoginStatus.UnknownError)
                {
                    if (bLoginCredentialError == false)
                    {
                        this.MovePrevious();
                        ConnectionError objConnError = new ConnectionError();
                        objConnError.ShowDialog(this);
                        ShowUIText(1);
                    }
                    bLoginCredentialError = false;
                }
            }
            finally
            {
                HideProgress();
            }
        }          
      
        /// <summary>
        /// Clears the login password and puts focus back in the email box for another attempt.
        /// </summary>
        private void ResetLoginControls()
        {
            txtPwd.Text = string.Empty;
            txtUserName.Name = string.Empty;
            txtEmailID.Focus();
        }
        #endregion
        /// <summary>
        /// Unless the wizard finished or Cancel already set Abort, asks whether to quit; No sets
        /// DialogResult to None and returns early, Yes sets Abort. The later lines remove the
        /// static event subscriptions made in Form1_Load so those events no longer refer to this
        /// form.
        /// </summary>
        private void LornenoWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (HasWizardCompleted == false && this.DialogResult != DialogResult.Abort)
            {
                DialogResult objUResult = MessageBox.Show(Resources.UserMessages.ARBUSWIZARD_MSG_QUIT_WIZARD, Resources.UserMessages.MSG_MSGBOX_CAPTION,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (objUResult == DialogResult.No)
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
                else
                    this.DialogResult = DialogResult.Abort; 
            }
            DetachWebCallManagerEvents();
            ServiceManager.OnLogin -= new ServiceManager.LoginStatusHandler(ServiceManager_OnLogin);
            ServiceManager.OnLoginSuccess -= new ServiceManager.MemberHandler(ServiceManager_OnLoginSuccess);

        }
        
        #region member login success
        /// <summary>
        /// Handles a good login. In register mode it first fills the summary with membership
        /// details. It then keeps the member, writes membership and auto-login settings, and
        /// fetches the member's devices. Web or server errors on that fetch are published and leave
        /// the previous array in place, null on the first try. New-device entry is enabled in every
        /// case, and the existing-device panel is shown only for a non-empty list.
        /// </summary>
        private void ServiceManager_OnLoginSuccess(Member objMember)
        {
            try
            {
                if (IsInRegistermode == true)
                {
                    ServiceManager objSM = new ServiceManager();
                    MemberShip objMemberShip = objSM.GetMemberShipSync(objMember);
                    
                    lblSummaryEmail.Text = objMember.LoginID;
                    lblSummaryPassword.Text = txtPassword.Text.Trim();
                    // Converts allocated space from bytes to megabytes by dividing by 1048576, so
                    // 524288000 shows as 500 followed by the MB label.
                    lblSummarySpaceAvailable.Text = Decimal.Divide(Decimal.Parse(objMemberShip.SpaceAllocated.ToString()), 1048576).ToString() + " " + Resources.UserMessages.GLOBALS_MB;
                    // The format gives the abbreviated month, the day without padding and a
                    // two-digit year.
                    lblSummaryValidUpto.Text = objMemberShip.ExpirationDate.ToString("MMM d, yy");
                    pnlRegistrationSummary.Show();

                }
                _objMember = objMember;

                if (chkRememberMe.Checked == true)
                {
                    // Both branches store the same membership fields; the only difference is that
                    // here AutoLogin is written as true from the checked box.
                    InsertSettingForAutoLogin(_objMember);

                }
                else
                {
                    InsertMemberDetails(_objMember);

                }
                ServiceManager objSM_Device = new ServiceManager();
                try
                {
                    arrAlreadyAddedDevices = objSM_Device.GetDevices(_objMember.MemberID);
                }
                catch (Lorneno.Common.WebAccessException exWA)
                {
                    ExceptionPublisher.Publish(exWA);
                }
                catch (Lorneno.Common.LornenoServerException exLorneno)
                {
                    ExceptionPublisher.Publish(exLorneno);
                }
                finally
                {
                    //Devices should be allowed to create only when member is authenticated
                    rdbAddNewDevice.Enabled = true;
                    pnlAddNewDevice.Enabled = true;
                    txtDeviceName.Focus();
                }

                // An empty array leaves the panel's visibility as it was; only a null array hides
                // it.
                if (arrAlreadyAddedDevices != null)
                {
                    if (arrAlreadyAddedDevices.Length != 0)
                    {
                        pnlAlreadyAddedDeviceandDescription.Visible = true;
                        LoadDeviceDetails();
                    }
                }
                else
                {                    
                    pnlAlreadyAddedDeviceandDescription.Visible = false;
                }
            }
            finally
            {
                this.HideProgress();
            }
        }


		/// <summary>
		/// Lists the device names in array order and selects the first, which raises
		/// SelectedIndexChanged and fills the description. The array must hold at least one device,
		/// because SelectedIndex 0 on an empty list throws.
		/// </summary>
		private void FillComboBox(Device[] arrDevices)
		{
			cmbAlreadyAddedDevices.Items.Clear();
			foreach(Device objDevice in arrDevices)
			{
				cmbAlreadyAddedDevices.Items.Add(objDevice.Name);
			}
			cmbAlreadyAddedDevices.SelectedIndex = 0;
			
		}
        /// <summary>
        /// Loads the device details if already present
        /// </summary>
		private void LoadDeviceDetails()
		{
            // Fills the combo and shows the first device's description, the same text the
            // SelectedIndexChanged handler has already set.
            FillComboBox(arrAlreadyAddedDevices);
			txtAlreadyAddedDesc.Text = arrAlreadyAddedDevices[cmbAlreadyAddedDevices.SelectedIndex].Description;
		}
        #endregion



        /// <summary>
        /// Writes AutoLogin from the box, true on this path, and copies the member's ids, login,
        /// first name and password into the membership configuration; the values are only saved to
        /// disk when the configuration manager's Save is called.
        /// </summary>
        private void InsertSettingForAutoLogin(Member objMember)
        {
            ConfigApplication objConfiguration = objConfigurationManager.GetApplicationConfiguration();
            objConfiguration.AutoLogin = chkRememberMe.Checked;
            objConfigurationManager.SetApplicationConfiguration(objConfiguration);

            ConfigMemberShip objMemberShipConfiguration = objConfigurationManager.GetMemberShipConfiguration();
            objMemberShipConfiguration.MemberID = objMember.MemberID;
            objMemberShipConfiguration.MemberShipID = objMember.MemberShipID;
            objMemberShipConfiguration.LoginID = objMember.LoginID;
            objMemberShipConfiguration.MemberName = objMember.FirstName;
            objMemberShipConfiguration.Password = objMember.Password;
            objConfigurationManager.SetMemberShipConfiguration(objMemberShipConfiguration);
        }
        /// <summary>
        /// Stores the same membership fields as InsertSettingForAutoLogin, with AutoLogin written
        /// as false from the unchecked box.
        /// </summary>
        private void InsertMemberDetails(Member objMember)
        {
            ConfigMemberShip objMemberShipConfiguration = objConfigurationManager.GetMemberShipConfiguration();
            objMemberShipConfiguration.MemberID = objMember.MemberID;
            objMemberShipConfiguration.LoginID = objMember.LoginID;
            objMemberShipConfiguration.MemberShipID = objMember.MemberShipID;
            objMemberShipConfiguration.MemberName = objMember.FirstName;
            objMemberShipConfiguration.Password = objMember.Password;

            ConfigApplication objConfiguration = objConfigurationManager.GetApplicationConfiguration();
            objConfiguration.AutoLogin = chkRememberMe.Checked;
            objConfigurationManager.SetApplicationConfiguration(objConfiguration);
            objConfigurationManager.SetMemberShipConfiguration(objMemberShipConfiguration);            
        }
        /// <summary>
        /// Saves the configuration; a save failure is only published and the wizard still
        /// completes. HasWizardCompleted is set before Dispose so the Closing handler does not ask
        /// to quit. DialogResult OK tells the caller that setup ended normally.
        /// </summary>
        private void LornenoWizard_OnFinish(object sender, EventArgs e)
        {
            try
            {
                //Saving the configuration
                objConfigurationManager.Save();
            }
            catch (ConfigurationSaveException exCS)
            {
				ExceptionPublisher.Publish(exCS); 
            }
            btnNext.Text = Resources.UserMessages.ARBUSWIZARD_FINISH_BUTTON;
            HasWizardCompleted = true;

            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }
		#endregion

		private void LornenoWizard_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void pnlMiddle_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}
        private void objServiceManager_OnError(Exception ex)
        {
            Notifier.ShowExclamationMessage(this, Resources.UserMessages.ERR_SERVICENOTRUNNING, Resources.UserMessages.MSG_MSGBOX_CAPTION);
        }

        private void lnkRegister_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string strRegistrationUrl = ConfigurationSettings.AppSettings["RegistrationUrl"];
                CryptoSettingsGenerator objCSG = new CryptoSettingsGenerator();
                CryptoSettings objCS = objCSG.GetGeneralCryptoSettings();
                string decryptedUrl = RijndaelCryptoHelper.Decrypt(strRegistrationUrl, objCS);
                System.Diagnostics.Process.Start(new ProcessStartInfo("IExplore.exe", decryptedUrl));

            }

            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
        }
        /// <summary>
        /// Makes sure a pc.txt file exists in the startup folder, then runs net view through cmd
        /// with its output redirected into that file. NetCmdProcess_exited reads the file when the
        /// process ends. If the file cannot be created, a message is shown but the command still
        /// runs.
        /// </summary>
        private void NetCommand()
        {
            EventHandler procExit = new EventHandler(this.NetCmdProcess_exited);
            string PCTxt = System.IO.Path.Combine(Application.StartupPath, "pc.txt");
            if (!File.Exists(PCTxt))
            {
                try
                {
                    FileStream fs = new FileStream(PCTxt, FileMode.Create, FileAccess.ReadWrite);
                    fs.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to create pc.txt. Error" + e.Message,
                        "LORNENO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The path is wrapped in quotes so a startup folder with spaces survives the shell
            // redirection.
            PCTxt = " \"" + PCTxt + "\"";
            this.StartNetProc(ref this.NetCmdProcess, "/C  net view > " + PCTxt, ref procExit);

        }

        /// <summary>
        /// Waits for any earlier process to end, which blocks the UI thread, so two runs do not
        /// write the file at once. It then starts cmd hidden with the given arguments. Exited is
        /// raised only because EnableRaisingEvents is set. UseShellExecute must be false for
        /// RedirectStandardOutput. A failure to start is published and logged to the console.
        /// </summary>
        private void StartNetProc(ref Process NetCmdProc, String strCommand, ref EventHandler EvH)
        {
            if (NetCmdProc != null)
            {
                NetCmdProc.WaitForExit();
            }

            NetCmdProc = new Process();
            NetCmdProc.Exited += EvH;
            NetCmdProc.StartInfo.FileName = "cmd";
            NetCmdProc.StartInfo.Arguments = strCommand;
            NetCmdProc.StartInfo.RedirectStandardOutput = true;
            NetCmdProc.StartInfo.UseShellExecute = false;
            NetCmdProc.StartInfo.CreateNoWindow = true;
            NetCmdProc.EnableRaisingEvents = true;

            try
            {
                NetCmdProc.Start();
            }
            catch (Exception e)
            {
                ExceptionPublisher.Publish(e); 
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// The Exited event arrives on another thread, so the handler re-posts itself to the UI
        /// thread before touching the list.
        /// </summary>
        private void NetCmdProcess_exited(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.NetCmdProcess_exited), new object[] { sender, e });
                return;
            }
            try
            {
                string PCTxt = System.IO.Path.Combine(Application.StartupPath, "pc.txt");
                StreamReader sr = new StreamReader(PCTxt);
                lock (sr)
                {
                    int n = 0;
                    String strLine = "x";
                    lvw.Items.Clear();
                    // Reads lines until end of file or a line starting with "The command". Each
                    // line starting with a backslash is one machine: for a line "\\HOST1   Office
                    // box" the name is the text from index 2 up to the first space, "HOST1", and
                    // the description is the rest trimmed, "Office box". A name line with no space
                    // makes Substring throw, which the outer catch reports.
                    do
                    {
                        strLine = sr.ReadLine();
                        if (strLine == null)
                        {
                            break;
                        }
                        if (strLine.StartsWith("\\"))
                        {
                            n++;
                            string strPC = strLine.Substring(2, strLine.IndexOf(" ") - 2);
                            string strIP = "";
                            try
                            {
                                // A name that does not resolve leaves the IP column empty or null;
                                // the machine is still listed.
                                strIP = GetIP(strPC);
                            }
                            catch (Exception ex)
                            {
                                ExceptionPublisher.Publish(ex);
                                Console.WriteLine(ex.Message);
                            }

                            string strBeschreibung = strLine.Substring(strLine.IndexOf(" "));
                            AddPcToList(strPC, strIP, strBeschreibung.Trim());
                        }
                    }
                    while (!strLine.StartsWith("The command"));

                    // When no machine was found, the local machine is listed with the description
                    // "Local Machine" so the list is never empty.
                    if (lvw.Items.Count == 0)
                    {
                        AddPcToList(Environment.MachineName,
                            GetIP(Environment.MachineName), "Local Machine");
                    }

                    sr.Close();
                }
            }
            catch (Exception exc)
            {
                ExceptionPublisher.Publish(exc);

                // Any read or parse failure is published and the user is told to type the server
                // name by hand.
                MessageBox.Show(("Exception occured while searching for MBACK Server. Please enter the IP Address or Name of the Lorneno Server in the Text Area provided below and Press Ok" +
                    Environment.NewLine + Environment.NewLine +
                    "Exception Details:" + Environment.NewLine +
                    exc.Message), "MSG_MSGBOX_CAPTION",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void buttonGetPCs_Click_1(object sender, System.EventArgs e)
        {
            NetCommand();
        }

        /// <summary>
        /// Resolves a machine name through DNS and returns the first address as text; socket and
        /// security errors are published and give null.
        /// </summary>
        private string GetIP(string PcName)
        {

            System.Net.IPHostEntry ipaddress = null;
            try
            {
                ipaddress = System.Net.Dns.GetHostByName(PcName);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                ExceptionPublisher.Publish(ex);

                return null;
            }
            catch (System.Security.SecurityException e2)
            {
                ExceptionPublisher.Publish(e2);
                return null;
            }


            return ipaddress.AddressList[0].ToString();
        }

        /// <summary>
        /// Adds one row whose text and two sub-items match the Name, IP Address and Description
        /// columns, using image index 0.
        /// </summary>
        private void AddPcToList(string PC, string IP, string Beschreibung)
        {
            ListViewItem vItem = new ListViewItem(PC, 0);
            vItem.SubItems.Add(IP);
            vItem.SubItems.Add(Beschreibung);
            lvw.Items.Add(vItem);
        }

        private void NetShowShare_exited(object sender, EventArgs e)
        {
            string PCTxt = System.IO.Path.Combine(Application.StartupPath, "pc.txt");
            StreamReader sr = new StreamReader(PCTxt);
            String strLine = sr.ReadToEnd();
            sr.Close();
        }
		
		/// <summary>
		/// Only checks that the service URL box is not blank after trimming.
		/// </summary>
		private bool CheckServerDetailsValidity()
		{
            if (txtService.Text.Trim() != string.Empty)
			{
				return true;
			}
			return false;
		}
        /// <summary>
        /// Connecting to the specified Lorneno Server. In case when proxy is specified and we get the corresponding error it will be handled
        /// </summary>
        private void ValidateServerSettings()
        {
            try
            {
                // A blank URL shows a warning and returns before any request, and the finally
                // below still hides the bar.
                string strURL = txtService.Text.Trim();
                if (strURL == String.Empty)
                {
                    MessageBox.Show(Resources.UserMessages.ARBUSWIZARD_ERR_LORNENO_SERVER_ADDRESS_EMPTY, Resources.UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                wr = WebRequest.Create(strURL);

                // Proxy selection: with the details box unchecked the system default proxy and
                // default credentials are used. With it checked and the proxy box checked, an
                // explicit proxy is built from host and port. With it checked and the proxy box
                // clear, the request keeps its own default.
                if (chkEnterProxy.Checked)
                {
                    if (chkProxySettings.Checked)
                    {
                        // The port text must parse as an integer, so "8080" gives 8080; an empty
                        // or non-numeric port throws FormatException, which the catch below
                        // reports as a connection error.
                        WebProxy p = new WebProxy(txtProxyServerName.Text.Trim(), int.Parse(txtServerPort.Text.Trim()));
                        if (chkAuthentication.Checked)
                        {
                            // With authentication checked, the user name, password and domain
                            // boxes become the proxy credentials; otherwise the current Windows
                            // credentials are used.
                            NetworkCredential n = new NetworkCredential(txtUserName.Text.Trim(), txtPassword.Text.Trim(), txtDomainName.Text.Trim());
                            p.Credentials = n;
                        }
                        else
                        {
                            p.Credentials = CredentialCache.DefaultCredentials;
                        }
                        wr.Proxy = p;
                    }
                }
                else
                {
                    wr.Proxy = WebProxy.GetDefaultProxy();
                    wr.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }

                ShowProgress();
                // GetResponse forces a real round trip to the server; the proxy settings are
                // persisted only if it succeeds.
                WebResponse wrp = wr.GetResponse();
                PersistProxyInformation();
            }
            catch (Exception exc)
            {
                // Every failure, whether bad URL, bad port or HTTP error, is published, steps
                // back, clears the proxy password and shows one connection warning.
                ExceptionPublisher.Publish(exc);
                this.MovePrevious();
                txtPassword.Text = string.Empty;
                MessageBox.Show(Resources.UserMessages.ARBUSWIZARD_ERR_CONNECTING, Resources.UserMessages.MSG_MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                HideProgress();
            }
        }
        /// <summary>
        /// Copies the proxy checkbox and fields into the proxy configuration under the manager
        /// lock; user name and password are stored only when authentication is checked and are
        /// emptied otherwise.
        /// </summary>
        private void PersistProxyInformation()
        {
            ConfigProxyInformation objproxyObject;
            lock (objConfigurationManager)
            {
                objproxyObject = objConfigurationManager.GetProxyInformation();

                objproxyObject.ProxyMode = chkProxySettings.Checked;
                objproxyObject.ServerPort = txtServerPort.Text.Trim();
                objproxyObject.ProxyServerName = txtProxyServerName.Text.Trim();
                objproxyObject.DomainName = txtDomainName.Text.Trim();
                if (chkAuthentication.Checked)
                {
                    objproxyObject.ProxyUserName = txtUserName.Text.Trim();
                    objproxyObject.ProxyPassword = txtPassword.Text.Trim();
                }
                else
                {
                    objproxyObject.ProxyUserName = string.Empty;
                    objproxyObject.ProxyPassword = string.Empty;
                }
                objConfigurationManager.SetProxyInformation(objproxyObject);
            }
        }

        /// <summary>
        /// Stores the application type as the enum member's name, which ShowUIText compares
        /// against, together with the application name from the settings.
        /// </summary>
        private void PersistApplicationType(ApplicationType enApplicationType)
        {
            ConfigApplication objConfigApplication = objConfigurationManager.GetApplicationConfiguration();
            objConfigApplication.ApplicatonType = enApplicationType.ToString();
            objConfigApplication .ApplicationName = ConfigurationSettings.AppSettings["ApplicationName"];
            objConfigurationManager.SetApplicationConfiguration(objConfigApplication);
        }

        /// <summary>
        /// Builds the service URL from the server name: the HOSTNAME token in the template is
        /// replaced by the trimmed name, with https when the secure box is checked and http
        /// otherwise.
        /// </summary>
        private void txtServerName_TextChanged(object sender, System.EventArgs e)
        {
            string strURL;
            if (chkSecure1.Checked == true)
            {
                strURL = "https://HOSTNAME/LornenoServer/arbusworld.asmx";
            }
            else
            {
                strURL = "http://HOSTNAME/LornenoServer/arbusworld.asmx";
            }

            strURL = strURL.Replace("HOSTNAME", txtServerName.Text.Trim());
            txtService.Text = strURL;
        }
        #region Controls enable/disable methods

        /// <summary>
        /// Turns the proxy host, port and domain fields and their labels on or off together.
        /// </summary>
        private void EnableDisableProxyInformation(bool enable)
        {
            txtServerPort.Enabled = enable;
            txtProxyServerName.Enabled = enable;
            txtDomainName.Enabled = enable;
            lblServerPort.Enabled = enable;
            lblProxyServerName.Enabled = enable;
            lblDomainName.Enabled = enable;
        }

        /// <summary>
        /// Turns the proxy user name and password fields and their labels on or off together.
        /// </summary>
        private void EnableDisableAuthenticateInformation(bool enable)
        {
            txtUserName.Enabled = enable;
            txtPassword.Enabled = enable;
            lblUserName.Enabled = enable;
            lblPassword.Enabled = enable;
        }
        #endregion

        /// <summary>
        /// Setting txtServerName first fires its TextChanged handler, which writes a built URL into
        /// txtService; the next line then overwrites that with the raw configured value, so this
        /// order decides what ends up in the service box.
        /// </summary>
        private void LoadServerDetails()
        {
            txtServerName.Text = ConfigurationSettings.AppSettings["WebServer"];
            txtService.Text = ConfigurationSettings.AppSettings["WebServer"];
        }
        /// <summary>
        /// Enables the proxy host, port and domain fields only while the box is checked and moves
        /// focus to the port field.
        /// </summary>
        private void chkProxySettings_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox checkBox = (System.Windows.Forms.CheckBox)sender;
            txtServerPort.Enabled = checkBox.Checked;
            txtServerPort.Focus();
            txtProxyServerName.Enabled = checkBox.Checked;
            txtDomainName.Enabled = checkBox.Checked;
            lblServerPort.Enabled = checkBox.Checked;
            lblProxyServerName.Enabled = checkBox.Checked;
            lblDomainName.Enabled = checkBox.Checked;
        }

        /// <summary>
        /// Enables the proxy user name and password fields only while authentication is checked.
        /// </summary>
        private void chkAuthentication_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox checkBox = (System.Windows.Forms.CheckBox)sender;
            txtUserName.Enabled = checkBox.Checked;
            txtUserName.Focus();
            txtPassword.Enabled = checkBox.Checked;
            lblUserName.Enabled = checkBox.Checked;
            lblPassword.Enabled = checkBox.Checked;
        }

        private void chkSecure1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (txtServerName.Text.Trim().Length != 0)
            {
                txtServerName_TextChanged(null, null);
            }
        }

        private void btnReset_Click(object sender, System.EventArgs e)
        {
            ResetServerSettings();
        }

        private void lvw_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvw.SelectedItems.Count > 0)
                txtServerName.Text = lvw.SelectedItems[0].Text.Trim();
        }

        /// <summary>
        /// Rebuilds the service URL from the server name on every keystroke, so typing "srv1" sets
        /// the service box to the template with srv1 as host.
        /// </summary>
        private void txtServerName_TextChanged_1(object sender, System.EventArgs e)
        {
            string strURL;
            if (chkSecure1.Checked == true)
            {
                strURL = "https://HOSTNAME/LornenoServer/arbusworld.asmx";
            }
            else
            {
                strURL = "http://HOSTNAME/LornenoServer/arbusworld.asmx";
            }

            strURL = strURL.Replace("HOSTNAME", txtServerName.Text.Trim());
            txtService.Text = strURL;
        }

        /// <summary>
        /// Rebuilds the URL with the new scheme only when a server name is present, so toggling
        /// with an empty name keeps what is in the service box.
        /// </summary>
        private void chkSecure1_CheckedChanged_1(object sender, System.EventArgs e)
        {
            if (txtServerName.Text.Trim().Length != 0)
            {
                txtServerName_TextChanged(null, null);
            }
        }

        /// <summary>
        /// Starts a new network listing; the list is refilled when the command ends.
        /// </summary>
        private void btnRefresh_Click_1(object sender, System.EventArgs e)
        {
            NetCommand();
        }

        /// <summary>
        /// Shows the proxy details panel only while the manual proxy option is selected.
        /// </summary>
        private void rdbAddProxyManually_CheckedChanged(object sender, System.EventArgs e)
        {
            pnlProxyDetails.Visible = rdbAddProxyManually.Checked;
        }
        #region Error Message
        /// <summary>
        /// Joins the message, a blank line and a details block. Without an inner exception the
        /// block holds the code and an empty message; with one it holds the exception type and its
        /// message.
        /// </summary>
        private string CreateErrorMessage(string strErrorMesage, string strErrorCode, Exception innerException)
        {
            string strMessage = string.Empty;
            if (innerException == null)
            {
                strMessage = strErrorMesage + Environment.NewLine + Environment.NewLine
                    + CreateExceptionDetails(strErrorCode, string.Empty);
                return strMessage;
            }
            strMessage = strErrorMesage + Environment.NewLine + Environment.NewLine
                + CreateExceptionDetails(strErrorCode, innerException.Message, innerException);
            return strMessage;
        }
        private string CreateErrorMessage(string strErrorCode, Exception innerException)
        {
            string strMessage = string.Empty;
            if (innerException == null)
            {
				strMessage = objResReader.GetText(strErrorCode) + Environment.NewLine + Environment.NewLine
                    + CreateExceptionDetails(strErrorCode, string.Empty);
                return strMessage;
            }
			strMessage = objResReader.GetText(strErrorCode) + Environment.NewLine + Environment.NewLine
                + CreateExceptionDetails(strErrorCode, innerException.Message, innerException);
            return strMessage;
        }
        /// <summary>
        /// Details block: a caption line, a blank line, the formatted error code, then the
        /// formatted inner message.
        /// </summary>
        private string CreateExceptionDetails(string strErrorCode, string strInnerException)
        {
            string strDetails;
            strDetails = Resources.UserMessages.MSG_ERROR_DETAILS_CAPTION + Environment.NewLine +
                Environment.NewLine + string.Format(Resources.UserMessages.ERROR_Code, strErrorCode) + Environment.NewLine +
                string.Format(Resources.UserMessages.ERROR_MSG, strInnerException);
            return strDetails;

        }
        private string CreateExceptionDetails(string strMessage,string strErrorCode, string strInnerException)
        {
            string strDetails;
            strDetails = strMessage + Environment.NewLine +Environment.NewLine
                 + Resources.UserMessages.ERROR_DETAILS + Environment.NewLine + 
                string.Format(Resources.UserMessages.ERROR_Code, strErrorCode)+ Environment.NewLine +
                string.Format(Resources.UserMessages.ERROR_MSG, strInnerException);
            return strDetails;
        }
        /// <summary>
        /// Details block naming the exception's runtime type instead of a code, followed by its
        /// message.
        /// </summary>
        private string CreateExceptionDetails(string strErrorCode, string strInnerException, Exception ex)
        {
            string strDetails;
            strDetails = Resources.UserMessages.MSG_ERROR_DETAILS_CAPTION + Environment.NewLine +
               string.Format(Resources.UserMessages.ERROR_TYPE, ex.GetType().ToString()) + Environment.NewLine +
                string.Format(Resources.UserMessages.ERROR_MSG, strInnerException);
            return strDetails;
        }
        #endregion
        #region register dialog
        /// <summary>
        /// Leaves register mode and swaps the new-user panel for the login panel.
        /// </summary>
        private void lnkRegister_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.IsInRegistermode = false;
            pnlnewUser.Hide();
            pnlLogin.Show();
        }
        #endregion
        #endregion

        /// <summary>
        /// The two device radio buttons sit in different panels, so Windows Forms does not make
        /// them exclusive; each handler sets the other to the opposite value and enables the
        /// matching panel. The mutual calls stop because setting Checked to its current value
        /// raises no further event.
        /// </summary>
        private void rdbAlreadyAddedDevice_CheckedChanged(object sender, System.EventArgs e)
        {
            rdbAddNewDevice.Checked = !rdbAlreadyAddedDevice.Checked;
            pnlAlreadyAddedDevice.Enabled = rdbAlreadyAddedDevice.Checked;
            pnlAddNewDevice.Enabled = rdbAddNewDevice.Checked;

            if (rdbAlreadyAddedDevice.Checked == true)
                cmbAlreadyAddedDevices.Focus();
        }

        /// <summary>
        /// Mirror of the handler above: choosing a new device clears the existing choice, enables
        /// the name panel and focuses the name box.
        /// </summary>
        private void rdbAddNewDevice_CheckedChanged(object sender, System.EventArgs e)
        {
            rdbAlreadyAddedDevice.Checked = !rdbAddNewDevice.Checked;
            pnlAlreadyAddedDevice.Enabled = rdbAlreadyAddedDevice.Checked;
            pnlAddNewDevice.Enabled = rdbAddNewDevice.Checked;

            if (rdbAddNewDevice.Checked == true)
                txtDeviceName.Focus();
            
        }

        /// <summary>
        /// The combo index is also an index into arrAlreadyAddedDevices, because FillComboBox adds
        /// the names in array order.
        /// </summary>
        private void cmbAlreadyAddedDevices_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtAlreadyAddedDesc.Text = arrAlreadyAddedDevices[cmbAlreadyAddedDevices.SelectedIndex].Description;
        }

        private void gpbAddNewDevice_Enter(object sender, System.EventArgs e)
        {        
        }
        
        /// <summary>
        /// Picking a discovered machine copies its name into the server box, which in turn rebuilds
        /// the service URL.
        /// </summary>
        private void lvw_SelectedIndexChanged_2(object sender, System.EventArgs e)
        {
            if (lvw.SelectedItems.Count > 0)
                txtServerName.Text = lvw.SelectedItems[0].Text.Trim();
        }

        /// <summary>
        /// Setting a DialogResult other than None closes a modal form; Abort also makes the Closing
        /// handler skip its second prompt.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult objUResult = MessageBox.Show(Resources.UserMessages.ARBUSWIZARD_MSG_QUIT_WIZARD, Resources.UserMessages.MSG_MSGBOX_CAPTION,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (objUResult == DialogResult.No)
                this.DialogResult = DialogResult.None;
            else
                this.DialogResult = DialogResult.Abort; 
        }

        /// <summary>
        /// Enter in the email box advances the wizard like Next.
        /// </summary>
        private void txtEmailID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\r':
                    {
                        this.MoveNext();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Enter in the password box advances the wizard, which starts the login from the login
        /// page.
        /// </summary>
        private void txtPwd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\r':
                    {
                        this.MoveNext();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }


        #region Control Key Press for entering in various textboxes and numeric boxes
        /// <summary>
        /// Enter in the service box advances the wizard.
        /// </summary>
        private void txtService_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\r':
                    {
                        this.MoveNext();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void txtDeviceName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\r':
                    {
                        this.MoveNext();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void txtDeviceDescription_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\r':
                    {
                        this.MoveNext();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        #endregion 
        private string GetResourceFilePath()
        {
            string path = Constants.ApplicationPath + "resource.resources";
            return path;
        }

        /// <summary>
        /// Maps the details box onto the two proxy radio buttons; selecting the manual one also
        /// shows the proxy details panel through its own handler.
        /// </summary>
        private void chkEnterProxy_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkEnterProxy.Checked == false)
            {
                rdbAddProxyAutomatically.Checked = true;
            }
            else
            {
                rdbAddProxyManually.Checked = true;
            }
        }

        private void rdbAddProxyAutomatically_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            DialogResult objUResult = MessageBox.Show(Resources.UserMessages.ARBUSWIZARD_MSG_QUIT_WIZARD, Resources.UserMessages.MSG_MSGBOX_CAPTION,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (objUResult == DialogResult.No)
                this.DialogResult = DialogResult.None;
        }
        #region Create account
        /// <summary>
        /// Reads the registration URL from the application settings, where it is stored encrypted,
        /// decrypts it with the general crypto settings and opens it in an external process; any
        /// failure is only published.
        /// </summary>
        private void lnkCreateAccount_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string strRegistrationUrl = ConfigurationSettings.AppSettings["RegistrationUrl"];
                CryptoSettingsGenerator objCSG = new CryptoSettingsGenerator();
                CryptoSettings objCS = objCSG.GetGeneralCryptoSettings();
                string decryptedUrl = RijndaelCryptoHelper.Decrypt(strRegistrationUrl, objCS);
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("IExplore.exe", decryptedUrl));
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
        }

        #endregion
        #region Service exception
        private void objSM_Config_OnError(Exception ex)
        {
           
            Notifier.ShowExclamationMessage(this, Resources.UserMessages.ERR_SERVICENOTRUNNING,
                Resources.UserMessages.MSG_MSGBOX_CAPTION);
        }


        private void objSM_Register_OnError(Exception ex)
        {
     
            Notifier.ShowExclamationMessage(this, Resources.UserMessages.ERR_SERVICENOTRUNNING,
                Resources.UserMessages.MSG_MSGBOX_CAPTION);
            
        }
        #endregion
        private System.Drawing.Rectangle TitleRect;
        private System.Drawing.Drawing2D.LinearGradientBrush TitleBrush;
        private System.Drawing.Drawing2D.ColorBlend TitleBlend;

        /// <summary>
        /// Draws the header only when TitleRect has a non-zero width and height.
        /// </summary>
        private void pnlHeader_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (TitleRect.Width != 0 && TitleRect.Height != 0)
            {
                FilleHeader(e.Graphics);
            }
        }
        /// <summary>
        /// Runs before the focused control sees the key, so Enter anywhere on the form acts as Next
        /// and Escape as Cancel; returning true marks the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == System.Windows.Forms.Keys.Enter)
            {
                btnNext_Click(this, null);
                return true;
            }

            if (keyData == System.Windows.Forms.Keys.Escape)
            {
                btnCancel_Click(this, null);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void lnkProxy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.chkEnterProxy.Checked = true;
        }
        #region Workder class

        // Work class runs a worker thread which reports BusyBarPerformStep()
        class Work
        {
            /// <summary>
            /// The step that the progress bar performs. A value of 10 reports that the 
            /// Busybar knob moves 10 milliseconds.
            /// </summary>
            int _Interval = 10;
            /// <summary>
            /// Milliseconds the worker waits between Step events; at the default of 10, Step is
            /// raised at most about a hundred times a second.
            /// </summary>
            public int Interval { get { return _Interval; } set { _Interval = value; } }
            
            // Thread 
            Thread _Thread = null;
            public Thread Thread { get { return _Thread; } }

            /// <summary>
            /// Volatile allows you to declare a thread-safe field that do not need to be
			/// locked when it can be read by several threads but it is modified by only
			/// one thread
            /// </summary>
            volatile bool _Stop = false;

            /// <summary>
            /// Raised on the worker thread, not the UI thread; the form's handler marshals the bar
            /// update with BeginInvoke.
            /// </summary>
            public event EventHandler Step;

            public Work()
            {
            }
            /// <summary>
            /// Starts thread
            /// </summary>
            public void Start()
            {
                // A low-priority background thread, so a worker that is still running does not
                // keep the process alive after the forms close.
                _Thread = new Thread(new ThreadStart(DoWork));
                _Thread.Priority = ThreadPriority.Lowest;
                _Thread.IsBackground = true;
                _Thread.Name = "Worker";
                _Thread.Start();
            }
            /// <summary>
            /// Only sets the flag; the loop notices it after its current wait, so one more Step may
            /// still be raised.
            /// </summary>
            public void Stop()
            {
                _Stop = true;
            }

            /// <summary>
            /// Gets the current busybar progress until _Stop is set to true
            /// </summary>
            void DoWork()
            {
                // Raises Step, then waits in 1 ms sleeps until Interval milliseconds have passed,
                // and repeats until Stop is set; the do-while form means at least one Step is
                // raised even after an immediate Stop.
                do
                {
                    if (Step != null)
                    {
                        // Calls LornenoWizard._Work_Step(), which calls BusyBar.PerformStep() 
                        Step(this, EventArgs.Empty);
                    }

					// pass the busybar for this amount of milliseconds
					DateTime n1 = DateTime.Now;
					TimeSpan span;
					
					do
					{
						Thread.Sleep(1);
						span = DateTime.Now - n1;
					
					} while (span.TotalMilliseconds < _Interval);						
				
				} while (!_Stop);
            }
        }
        #endregion
    }
}
