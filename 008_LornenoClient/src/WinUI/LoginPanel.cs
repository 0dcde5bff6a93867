/*
 * A login dialog that collects an email ID and password, validates them, and hands a Member to a
 * ServiceManager. The static OnLogin and OnLoginSuccess events of ServiceManager report the
 * outcome back to the form. When the stored application configuration has AutoLogin set, the form
 * hides itself on Load and logs in with saved membership credentials instead of waiting for input.
 * A successful login writes the member details and the auto-login choice to the configuration and
 * closes with DialogResult.Yes; failures either reset the fields, show a message, or end the
 * process. StartWait and EndWait lock and unlock the inputs around each request, and the static
 * event subscriptions made on Load are removed when the form closes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Configuration;
using System.Data;
using System.Text;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Diagnostics;

using Lorneno.Client.BusinessObjects;
using ConfigurationManager = Lorneno.Client.BusinessObjects.ConfigurationManager;
using Lorneno.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Windows.Controls;
using Lorneno.Common;
using Lorneno.Client.Resources;
using System.Data.SqlClient;

namespace Lorneno.Client.WinUI
{
    /// <summary>
    /// One instance is shared through Create, since the constructor is private; the static
    /// frmLoginPanel holds it after the first call.
    /// </summary>
    public class LoginPanel : LonghornForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Replaced by a fresh ServiceManager on every login attempt, both manual and automatic;
        /// Closing detaches OnError from whichever instance is current.
        /// </summary>
        ServiceManager objServiceManager;
        /// <summary>
        /// Assigned only in LoginPanel_Load, so AutoLogin and the two configuration writers depend
        /// on Load having run first.
        /// </summary>
        ConfigurationManager objConfigMgr;
        /// <summary>
        /// Login Form
        /// </summary>
        public static LoginPanel frmLoginPanel;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlLogin;
        private System.Windows.Forms.TextBox txtEmailID;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox chkRememberMe;
        private System.Windows.Forms.LinkLabel lnkRegister;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblEmailid;
        private System.Windows.Forms.Label lblCreate;
        private System.Windows.Forms.Label lblNewUser;
        private System.Windows.Forms.ToolTip ttp;
        private ColorButton btnOK;
        private ColorButton btnCancel;
        private LinkLabel lnkPasswordHelp;
        private Panel pnlHeaderDescription;
        private PictureBox pictureBox2;
        private Label label1;

        /// <summary>
        /// Looks up error text by code for the CreateErrorMessage overload that takes only a code,
        /// and supplies the "ERROR_MESSAGE" format used by the three-argument
        /// CreateExceptionDetails.
        /// </summary>
        private ResReader objResReader;
        private Rectangle TitleRect;
        private LinearGradientBrush TitleBrush;
        private ColorBlend TitleBlend;
        /// <summary>
        /// Set once the faulty SOAP header message has been shown, so ServiceManager_OnLogin skips
        /// its Failed prompt for the same attempt; Login clears it before each manual request.
        /// </summary>
        private bool bLoginCredentialError = false;

        #region Private Constructor

        private LoginPanel()
        {
            // InitializeComponent must run first because SetControlFont assigns fonts to controls
            // it creates.
            InitializeComponent();
            objResReader = new ResReader("Lorneno.Client.Resources.LornenoRes", Assembly.GetAssembly(typeof(CultureProvider)));
            SetControlFont();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the existing form if one was made earlier, so repeated calls share the same
        /// controls and state rather than building a new dialog.
        /// </summary>
        public static LoginPanel Create()
        {
            
                if (frmLoginPanel == null)
                {
                    frmLoginPanel = new LoginPanel();
                }
                return frmLoginPanel;
            
        }

        #endregion

        #region Dispose(bool disposing)

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a 36-pixel header docked at the top and a gray panel filling the rest, whose
        /// 5-pixel padding leaves a border around the white login panel. btnOK is the AcceptButton
        /// with DialogResult.None, so pressing it does not close the form by itself; btnCancel is
        /// the CancelButton and carries DialogResult.Cancel. The texts set here are replaced by
        /// LoadString on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoginPanel));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlHeaderDescription = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.lnkPasswordHelp = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
            this.btnOK = new Lorneno.Windows.Controls.ColorButton();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblEmailid = new System.Windows.Forms.Label();
            this.txtEmailID = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkRememberMe = new System.Windows.Forms.CheckBox();
            this.lnkRegister = new System.Windows.Forms.LinkLabel();
            this.lblNewUser = new System.Windows.Forms.Label();
            this.lblCreate = new System.Windows.Forms.Label();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHeader.SuspendLayout();
            this.pnlHeaderDescription.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.DimGray;
            this.pnlHeader.Controls.Add(this.pnlHeaderDescription);
            this.pnlHeader.Controls.Add(this.lblHeading);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(394, 36);
            this.pnlHeader.TabIndex = 5;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
            // 
            // pnlHeaderDescription
            // 
            this.pnlHeaderDescription.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeaderDescription.Controls.Add(this.pictureBox2);
            this.pnlHeaderDescription.Controls.Add(this.label1);
            this.pnlHeaderDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeaderDescription.DockPadding.Left = 5;
            this.pnlHeaderDescription.DockPadding.Top = 5;
            this.pnlHeaderDescription.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderDescription.Name = "pnlHeaderDescription";
            this.pnlHeaderDescription.Size = new System.Drawing.Size(394, 35);
            this.pnlHeaderDescription.TabIndex = 405;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(389, 30);
            this.pictureBox2.TabIndex = 104;
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 18);
            this.label1.TabIndex = 103;
            this.label1.Text = "ZenleRen Backup";
            this.label1.Visible = false;
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.BackColor = System.Drawing.Color.Transparent;
            this.lblHeading.ForeColor = System.Drawing.Color.White;
            this.lblHeading.Location = new System.Drawing.Point(8, 12);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(84, 18);
            this.lblHeading.TabIndex = 404;
            this.lblHeading.Text = "ZenleRen Backup";
            this.lblHeading.Visible = false;
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblHeader.Location = new System.Drawing.Point(0, 35);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(394, 1);
            this.lblHeader.TabIndex = 403;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(115)), ((System.Byte)(115)), ((System.Byte)(115)));
            this.panel1.Controls.Add(this.pnlLogin);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.DockPadding.Bottom = 5;
            this.panel1.DockPadding.Left = 5;
            this.panel1.DockPadding.Right = 5;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(394, 382);
            this.panel1.TabIndex = 6;
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.White;
            this.pnlLogin.Controls.Add(this.lnkPasswordHelp);
            this.pnlLogin.Controls.Add(this.btnCancel);
            this.pnlLogin.Controls.Add(this.btnOK);
            this.pnlLogin.Controls.Add(this.lblPassword);
            this.pnlLogin.Controls.Add(this.lblEmailid);
            this.pnlLogin.Controls.Add(this.txtEmailID);
            this.pnlLogin.Controls.Add(this.txtPassword);
            this.pnlLogin.Controls.Add(this.chkRememberMe);
            this.pnlLogin.Controls.Add(this.lnkRegister);
            this.pnlLogin.Controls.Add(this.lblNewUser);
            this.pnlLogin.Controls.Add(this.lblCreate);
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogin.Location = new System.Drawing.Point(5, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(384, 377);
            this.pnlLogin.TabIndex = 201;
            this.pnlLogin.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLogin_Paint);
            // 
            // lnkPasswordHelp
            // 
            this.lnkPasswordHelp.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkPasswordHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkPasswordHelp.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkPasswordHelp.Location = new System.Drawing.Point(58, 118);
            this.lnkPasswordHelp.Name = "lnkPasswordHelp";
            this.lnkPasswordHelp.Size = new System.Drawing.Size(254, 24);
            this.lnkPasswordHelp.TabIndex = 401;
            this.lnkPasswordHelp.TabStop = true;
            this.lnkPasswordHelp.Text = "Password Help";
            this.lnkPasswordHelp.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkPasswordHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPasswordHelp_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundedButton;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Diagonal;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnCancel.HoverColorB = System.Drawing.Color.White;
            this.btnCancel.HoverImage = null;
            this.btnCancel.InActiveImage = null;
            this.btnCancel.Location = new System.Drawing.Point(202, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnCancel.NormalImage = null;
            this.btnCancel.Radius = 5;
            this.btnCancel.Size = new System.Drawing.Size(136, 28);
            this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Active = true;
            this.btnOK.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.RoundedButton;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnOK.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Diagonal;
            this.btnOK.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnOK.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnOK.HoverColorB = System.Drawing.Color.White;
            this.btnOK.HoverImage = null;
            this.btnOK.InActiveImage = null;
            this.btnOK.Location = new System.Drawing.Point(58, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnOK.NormalColorA = System.Drawing.Color.White;
            this.btnOK.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnOK.NormalImage = null;
            this.btnOK.Radius = 5;
            this.btnOK.Size = new System.Drawing.Size(136, 28);
            this.btnOK.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AntiAlias;
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = "Login";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Location = new System.Drawing.Point(58, 66);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(54, 18);
            this.lblPassword.TabIndex = 30;
            this.lblPassword.Text = "Password";
            // 
            // lblEmailid
            // 
            this.lblEmailid.AutoSize = true;
            this.lblEmailid.BackColor = System.Drawing.Color.Transparent;
            this.lblEmailid.Location = new System.Drawing.Point(58, 16);
            this.lblEmailid.Name = "lblEmailid";
            this.lblEmailid.Size = new System.Drawing.Size(47, 18);
            this.lblEmailid.TabIndex = 29;
            this.lblEmailid.Text = "Email ID";
            // 
            // txtEmailID
            // 
            this.txtEmailID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmailID.Location = new System.Drawing.Point(58, 38);
            this.txtEmailID.Name = "txtEmailID";
            this.txtEmailID.Size = new System.Drawing.Size(280, 22);
            this.txtEmailID.TabIndex = 0;
            this.txtEmailID.Text = "";
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassword.Location = new System.Drawing.Point(58, 88);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(280, 22);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.Text = "";
            // 
            // chkRememberMe
            // 
            this.chkRememberMe.BackColor = System.Drawing.Color.Transparent;
            this.chkRememberMe.Location = new System.Drawing.Point(58, 142);
            this.chkRememberMe.Name = "chkRememberMe";
            this.chkRememberMe.Size = new System.Drawing.Size(254, 24);
            this.chkRememberMe.TabIndex = 2;
            this.chkRememberMe.Text = "Log me on automatically";
            // 
            // lnkRegister
            // 
            this.lnkRegister.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkRegister.BackColor = System.Drawing.Color.Transparent;
            this.lnkRegister.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkRegister.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkRegister.Location = new System.Drawing.Point(58, 222);
            this.lnkRegister.Name = "lnkRegister";
            this.lnkRegister.Size = new System.Drawing.Size(236, 18);
            this.lnkRegister.TabIndex = 99;
            this.lnkRegister.TabStop = true;
            this.lnkRegister.Text = "New User? Click here";
            this.lnkRegister.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkRegister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRegister_LinkClicked_1);
            // 
            // lblNewUser
            // 
            this.lblNewUser.AutoSize = true;
            this.lblNewUser.BackColor = System.Drawing.Color.Transparent;
            this.lblNewUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNewUser.ForeColor = System.Drawing.Color.Black;
            this.lblNewUser.Location = new System.Drawing.Point(58, 206);
            this.lblNewUser.Name = "lblNewUser";
            this.lblNewUser.Size = new System.Drawing.Size(60, 18);
            this.lblNewUser.TabIndex = 400;
            this.lblNewUser.Text = "New User?";
            this.lblNewUser.Click += new System.EventHandler(this.lblNewUser_Click);
            // 
            // lblCreate
            // 
            this.lblCreate.BackColor = System.Drawing.Color.Transparent;
            this.lblCreate.Location = new System.Drawing.Point(58, 244);
            this.lblCreate.Name = "lblCreate";
            this.lblCreate.Size = new System.Drawing.Size(198, 18);
            this.lblCreate.TabIndex = 14;
            this.lblCreate.Text = " to create your MBACK account";
            this.lblCreate.Visible = false;
            // 
            // LoginPanel
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.BackColor = System.Drawing.Color.DimGray;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 418);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlHeader);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginPanel";
            this.ShowCaption = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lorneno Login";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LoginPanel_Closing);
            this.Load += new System.EventHandler(this.LoginPanel_Load);
            this.Closed += new System.EventHandler(this.LoginPanel_Closed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LoginPanel_Paint);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeaderDescription.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlLogin.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region SetControlFont()

        /// <summary>
        /// Settings are parsed with the invariant culture, so a size such as 9.5 must use a dot
        /// whatever the user's locale. A missing size setting converts to 0, and the Font
        /// constructor rejects a size of 0 with an ArgumentException, which would escape the
        /// constructor. Only the two buttons and lblHeading get the configured fonts; other
        /// controls keep the form font.
        /// </summary>
        private void SetControlFont()
        {
            string fontName = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            string titleFontSize = ConfigurationSettings.AppSettings["FormTitleFontSize"];
            string controlFontSize = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
            Double dControlFontSize = Convert.ToDouble(controlFontSize, System.Globalization.CultureInfo.InvariantCulture);
            Double dTitleFontSize = Convert.ToDouble(titleFontSize, System.Globalization.CultureInfo.InvariantCulture);
            System.Drawing.Font ControlFont = new System.Drawing.Font(fontName, (float)dControlFontSize, FontStyle.Regular);
            System.Drawing.Font TitleFont = new System.Drawing.Font(fontName, (float)dTitleFontSize, FontStyle.Bold);
            btnOK.Font = ControlFont;
            btnCancel.Font = ControlFont;
            btnOK.TextAlignment = TextAlign.Center;
            btnCancel.TextAlignment = TextAlign.Center;

            lblHeading.Font = TitleFont;
        }

        #endregion

        /// <summary>
        /// Called after LoadString on Load and after WrongCredentials, so both text boxes end up
        /// empty and the check box unchecked even if the resource strings put text in them.
        /// </summary>
        private void Reset()
        {
            txtPassword.Text = String.Empty;
            txtEmailID.Text = String.Empty;
            txtEmailID.Focus();
            chkRememberMe.Checked = false;
        }

        /// <summary>
        /// Order matters here: the WebCallManager handler is attached before any login can start,
        /// and the ServiceManager events are attached before AutoLogin sends its request, so the
        /// reply is not missed.
        /// </summary>
        private void LoginPanel_Load(object sender, System.EventArgs e)
        {
            LoadString();

            AttachWebCallManagerEvents();

            lock(this)
            {
            Reset();
            LoadSkinData();
            objConfigMgr = ConfigurationManager.CreateConfiguration();
            ServiceManager.OnLogin += new ServiceManager.LoginStatusHandler(this.ServiceManager_OnLogin);
            ServiceManager.OnLoginSuccess += new ServiceManager.MemberHandler(ServiceManager_OnLoginSuccess);
            ConfigApplication objConfig = objConfigMgr.GetApplicationConfiguration();
            // With AutoLogin the form is hidden before the stored credentials are sent, and the
            // outcome is handled by the same ServiceManager_OnLogin and OnLoginSuccess handlers as
            // a manual login.
            if (objConfig.AutoLogin)
            {
                this.Hide();
                AutoLogin();
            }
            }
        }

        private void LoadString()
        {
            this.Text = FormStrings.LoginPanel_Text;
            lblPassword.Text = FormStrings.LoginPanel_lblPassword;
            txtPassword.Text = FormStrings.LoginPanel_txtPassword;
            lnkRegister.Text = FormStrings.LoginPanel_lnkRegister;
            txtEmailID.Text = FormStrings.LoginPanel_txtEmailID;
            chkRememberMe.Text = FormStrings.LoginPanel_chkRememberMe;
            lblEmailid.Text = FormStrings.LoginPanel_lblEmailid;
            lblNewUser.Text = FormStrings.LoginPanel_lblNewUser;
            lblCreate.Text = FormStrings.LoginPanel_lblCreate;
            btnCancel.Text = FormStrings.LoginPanel_btnCancel;
            lblHeading.Text = FormStrings.LoginPanel_lblHeading;
            btnOK.Text = FormStrings.LoginPanel_btnOK;
            lnkPasswordHelp.Text = FormStrings.LoginPanel_lnkPasswordHelp;
        }

        /// <summary>
        /// Removing a handler that Closing already removed does nothing, so running both detach
        /// steps has no extra effect.
        /// </summary>
        private void LoginPanel_Closed(object sender, System.EventArgs e)
        {
            ServiceManager.OnLogin -= new ServiceManager.LoginStatusHandler(this.ServiceManager_OnLogin);
        }

        /// <summary>
        /// Validation failures stop here with a message and leave the inputs enabled. Each attempt
        /// gets a new ServiceManager with the error handler attached before Login uses it.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (CheckValidity() == false) return;

            objServiceManager = new ServiceManager();
            objServiceManager.OnError -= new ErrorHandler(objServiceManager_OnError);
            // Removing before adding keeps the handler attached at most once on this instance.
            objServiceManager.OnError += new ErrorHandler(objServiceManager_OnError);


            Login();
        }

        private void AttachWebCallManagerEvents()
        {
            WebCallManager.OnFaultySoapHeaderError += new ErrorHandler(WebCallManager_OnFaultySoapHeaderError);
        }

        private void DetachWebCallManagerEvents()
        {
            WebCallManager.OnFaultySoapHeaderError -= new ErrorHandler(WebCallManager_OnFaultySoapHeaderError);
        }

        /// <summary>
        /// The flag makes the message appear once per attempt even if several calls raise the
        /// fault. Clearing the password and calling EndWait let the user retype and retry. Any
        /// exception from showing the message is written to the console rather than propagated.
        /// </summary>
        private void WebCallManager_OnFaultySoapHeaderError(Exception ex)
        {
            if (!this.bLoginCredentialError)
            {
                this.bLoginCredentialError = true;
                txtPassword.Text = string.Empty;
                this.EndWait();

                try
                {
                    Notifier.ShowExclamationMessage(this,
                        UserMessages.WEBCALL_SoapHeader_Error,
                        UserMessages.MSG_MSGBOX_CAPTION);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc.Message);
                }
            }
        }

        /// <summary>
        /// Builds one message listing every problem, with the LOGINPANEL_CORRECT_INFO header added
        /// once. For example, an empty email and an empty password give the header, a blank line,
        /// EMPTY_EMAILID, a newline, then EMPTY_PASSWORD. A valid email with an empty password
        /// gives the header, a blank line, then EMPTY_PASSWORD. The email format is checked only
        /// when the email is not empty, and the method returns true only when no message was built.
        /// </summary>
        private bool CheckValidity()
        {
            string msgMandatoryFields = string.Empty;

            string emailID = txtEmailID.Text;
            string password = txtPassword.Text;

            if (emailID.Length == 0)
            {
                msgMandatoryFields = UserMessages.LOGINPANEL_CORRECT_INFO + System.Environment.NewLine + System.Environment.NewLine;
                msgMandatoryFields = msgMandatoryFields + UserMessages.LOGINPANEL_EMPTY_EMAILID + System.Environment.NewLine;
            }
            else if (Helper.IsvalidEmailFormat(emailID) == false)
            {
                msgMandatoryFields = UserMessages.LOGINPANEL_CORRECT_INFO + System.Environment.NewLine + System.Environment.NewLine;
                msgMandatoryFields = msgMandatoryFields + UserMessages.LOGINPANEL_INCORRECT_EMAILID + System.Environment.NewLine;
            }

            if (password.Length == 0)
            {
                // The StartsWith test tells whether an email problem already added the header, so
                // it is not written twice.
                if (!msgMandatoryFields.StartsWith(UserMessages.LOGINPANEL_CORRECT_INFO))
                {
                    msgMandatoryFields = UserMessages.LOGINPANEL_CORRECT_INFO + System.Environment.NewLine + System.Environment.NewLine;
                }
                msgMandatoryFields += UserMessages.LOGINPANEL_EMPTY_PASSWORD;
            }

            if (msgMandatoryFields != string.Empty)
            {
                Notifier.ShowExclamationMessage(this, msgMandatoryFields, UserMessages.MSG_MSGBOX_CAPTION);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Marks the global connection state as disconnected before closing with Cancel; Escape
        /// reaches here too through ProcessCmdKey.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Globals.IsConnected = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Covert given string into a hash string using HashAlgorithm MD5
        /// </summary>
        /// <param name="sText">TextString to be hashed</param>
        /// <returns>Hashed string</returns>
        private string HashIt(string sText)
        {
            // UnicodeEncoding writes UTF-16 little-endian, two bytes per character, so "ab"
            // becomes 61 00 62 00 before hashing. BitConverter.ToString renders the 16-byte MD5
            // digest as uppercase hex pairs joined by hyphens, 16×2 + 15 = 47 characters. Changing
            // the encoding or the text form changes every hash sent by Login.
            UnicodeEncoding oEncoding = new UnicodeEncoding();
            // Convert string to byte array
            byte[] bytValue = oEncoding.GetBytes(sText);
            //Hash it and convert to string
            byte[] bytHash = ((HashAlgorithm)CryptoConfig.CreateFromName("MD5")).ComputeHash(bytValue);
            //Convert hashed value back into string
            string sHashValue = BitConverter.ToString(bytHash);
            //return hashed value
            return sHashValue;
        }

        /// <summary>
        /// Uses the saved membership LoginID and Password as they are, without HashIt, and shows
        /// them in the inputs with the check box ticked. Unlike Login, it does not clear
        /// bLoginCredentialError before sending.
        /// </summary>
        private void AutoLogin()
        {
            Member objMember = new Member();
            ConfigMemberShip objConfig = objConfigMgr.GetMemberShipConfiguration();
            objMember.LoginID = objConfig.LoginID;
            objMember.Password = objConfig.Password;
            txtEmailID.Text = objMember.LoginID;
            txtPassword.Text = objMember.Password;
            chkRememberMe.Checked = true;

            this.StartWait();
            objServiceManager = new ServiceManager();
            objServiceManager.OnError -= new ErrorHandler(objServiceManager_OnError);
            objServiceManager.OnError += new ErrorHandler(objServiceManager_OnError);

            objServiceManager.Login(objMember);
        }

        /// <summary>
        /// Only the hash of the typed password is placed in the Member; the plain text stays in the
        /// text box. The flag is cleared before StartWait so that a fault from this attempt can
        /// show its message again.
        /// </summary>
        private void Login()
        {
            Member objMember = new Member();
            objMember.LoginID = txtEmailID.Text;
            objMember.Password = this.HashIt(txtPassword.Text);

            this.bLoginCredentialError = false;
            this.StartWait();
            objServiceManager.Login(objMember);
        }

        /// <summary>
        /// Runs after a successful login with the box unchecked; it still saves the member and
        /// password and writes AutoLogin as false. A ConfigurationSaveException is published and
        /// swallowed so the login still completes, while other exceptions from Save propagate out
        /// of ServiceManager_OnLoginSuccess.
        /// </summary>
        private void InsertMemberDetails(Member objMember)
        {
            ConfigMemberShip objConfig = objConfigMgr.GetMemberShipConfiguration();
            objConfig.MemberID = objMember.MemberID;
            objConfig.LoginID = objMember.LoginID;
            objConfig.MemberShipID = objMember.MemberShipID;
            objConfig.MemberName = objMember.FirstName;
            objConfig.Password = objMember.Password;
            ConfigApplication objConfigApp = objConfigMgr.GetApplicationConfiguration();
            objConfigApp.AutoLogin = chkRememberMe.Checked;
            objConfigMgr.SetApplicationConfiguration(objConfigApp);
            objConfigMgr.SetMemberShipConfiguration(objConfig);
            try
            {
                objConfigMgr.Save();
            }
            catch (ConfigurationSaveException confSaveEx)
            {
                ExceptionPublisher.Publish(confSaveEx);
            }

        }

        /// <summary>
        /// Writes the same membership fields as InsertMemberDetails, setting the application
        /// configuration first. With the box checked, AutoLogin becomes true, so the next Load logs
        /// in automatically.
        /// </summary>
        private void InsertSettingForAutoLogin(Member objMember)
        {
            ConfigApplication objConfig = objConfigMgr.GetApplicationConfiguration();
            objConfig.AutoLogin = chkRememberMe.Checked;
            objConfigMgr.SetApplicationConfiguration(objConfig);

            ConfigMemberShip objMemberConfig = objConfigMgr.GetMemberShipConfiguration();
            objMemberConfig.MemberID = objMember.MemberID;
            objMemberConfig.MemberShipID = objMember.MemberShipID;
            objMemberConfig.LoginID = objMember.LoginID;
            objMemberConfig.MemberName = objMember.FirstName;
            objMemberConfig.Password = objMember.Password;

            objConfigMgr.SetMemberShipConfiguration(objMemberConfig);
            try
            {
                objConfigMgr.Save();
            }
            catch (ConfigurationSaveException confSaveEx)
            {
                ExceptionPublisher.Publish(confSaveEx);
            }
        }

        /// <summary>
        /// EndWait runs first so the inputs are usable whatever the outcome. Statuses other than
        /// the four handled here only re-enable the inputs.
        /// </summary>
        private void ServiceManager_OnLogin(LoginStatus enLoginStatus)
        {
            EndWait();

            if (enLoginStatus == LoginStatus.Failed)
            {
                // When the SOAP header message was already shown for this attempt, the Yes/No
                // prompt is skipped and the form stays open for another try.
                if (!this.bLoginCredentialError)
                {
                    DialogResult dlgResult;
                    dlgResult = System.Windows.Forms.MessageBox.Show(string.Format(UserMessages.LOGINPANEL_QUESTION, UserMessages.APPLICATIONNAME), UserMessages.MSG_MSGBOX_CAPTION, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
                    // Yes closes the dialog with Cancel. No ends the whole process at once with
                    // exit code 0, without raising the form's Closing or Closed events.
                    if (dlgResult == DialogResult.Yes)
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                    else
                    {
                        Environment.Exit(0);
                    }
                }
            }
            else if (enLoginStatus == LoginStatus.WrongCredentials)
            {
                // Fields are cleared before the modal error dialog so the user starts from empty
                // inputs after dismissing it.
                Reset();
                LoginPanelError loginPanelError = new LoginPanelError();
                loginPanelError.ShowDialog(this);
            }
            else if (enLoginStatus == LoginStatus.AccountDeactivated)
            {
                string strErrorMsg = string.Format(UserMessages.ERR_ACCOUNT_DEACTIVATED, UserMessages.APPLICATIONNAME);
                // Passes null as the inner exception, so the text is the message, a blank line,
                // then the details block with code 11.3 and an empty message line.
                string sMessage = CreateErrorMessage(strErrorMsg, "11.3", null);
                Notifier.ShowInfoMessage(this, sMessage, UserMessages.MSG_MSGBOX_CAPTION);
                Environment.Exit(0);
            }
            else if(enLoginStatus == LoginStatus.ServerNotRunning)
            {
                string strErrorMsg = UserMessages.ERR_SERVICENOTRUNNING;
                Notifier.ShowErrorMessage(this, strErrorMsg, UserMessages.MSG_MSGBOX_CAPTION);
                // The form stays open after this, with inputs re-enabled by EndWait.
                ConnectionManager.PublishServerDisconnection();
            }
        }

        #region StartWait(),EndWait()

        /// <summary>
        /// btnCancel stays enabled, so the user can still cancel while a request is pending;
        /// ProcessCmdKey also checks btnOK.Enabled to block Enter during the wait.
        /// </summary>
        private void StartWait()
        {
            btnOK.Enabled = false;
            txtEmailID.Enabled = false;
            txtPassword.Enabled = false;
            chkRememberMe.Enabled = false;
        }

        private void EndWait()
        {
            btnOK.Enabled = true;
            txtEmailID.Enabled = true;
            txtPassword.Enabled = true;
            chkRememberMe.Enabled = true;
        }

        #endregion

        private void ShowFailureMessage(string Message, string CaptionMessage)
        {
            MessageBox.Show(this, Message, CaptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void txtEmailID_Enter(object sender, System.EventArgs e)
        {
            this.txtEmailID.SelectAll();
        }

        private void txtPassword_Enter(object sender, System.EventArgs e)
        {
            this.txtPassword.SelectAll();
        }

        /// <summary>
        /// DialogResult.Yes marks success for the code that showed the dialog, distinct from the
        /// Cancel used by the cancel button and the Failed prompt.
        /// </summary>
        private void ServiceManager_OnLoginSuccess(Member objMember)
        {
            if (chkRememberMe.Checked == true)
                InsertSettingForAutoLogin(objMember);
            else
                InsertMemberDetails(objMember);

            DialogResult = DialogResult.Yes;
            Close();
        }

        private void FillGradient(Control ctrl, PaintEventArgs e, Color StartColor, Color EndColor, LinearGradientMode GradientMode)
        {
        }

        private void pnlnewUser_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void LoginPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
           
        }


        private void pnlLogin_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            FillGradient(pnlLogin, e, Color.DarkKhaki, Color.FromArgb(240, 240, 213), LinearGradientMode.Vertical);
        }

        private void chkRememberMe_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// RegistrationUrl is stored encrypted in app settings and decrypted with the general
        /// crypto settings before being passed as an argument to IExplore.exe. Any failure,
        /// including a missing setting or a decrypt error, is published instead of shown.
        /// </summary>
        private void lnkRegister_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string RegistrationUrl = System.Configuration.ConfigurationSettings.AppSettings["RegistrationUrl"];
                CryptoSettingsGenerator objCryptoSettingsGen = new CryptoSettingsGenerator();
                CryptoSettings settings = objCryptoSettingsGen.GetGeneralCryptoSettings();
                string strUrl = RijndaelCryptoHelper.Decrypt(RegistrationUrl, settings); ;
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("IExplore.exe", strUrl));
            }
            catch (Exception exp)
            {
                ExceptionPublisher.Publish(exp);
            }
        }
        
        /// <summary>
        /// Only LornenoServerException is published; any other exception type is ignored here.
        /// </summary>
        private void objServiceManager_OnError(Exception ex)
        {
            LornenoServerException lornenoException = ex as LornenoServerException;
            if (lornenoException != null)
            {
                ExceptionPublisher.Publish(lornenoException);
                return;
            }
        }

        /// <summary>
        /// Uses the given text as the message. With no inner exception, the details come from the
        /// two-argument CreateExceptionDetails, which include the error code. With an inner
        /// exception, the three-argument form shows the exception type and message instead of the
        /// code.
        /// </summary>
        private string CreateErrorMessage(string strErrorMesage, string strErrorCode, Exception innerException)
        {
            string strException = String.Empty;
            if (innerException == null)
            {
                strException = strErrorMesage + System.Environment.NewLine + System.Environment.NewLine +
                CreateExceptionDetails(strErrorCode, String.Empty);
                return strException;
            }
            else
            {
                strException = strErrorMesage + System.Environment.NewLine + System.Environment.NewLine +
                    CreateExceptionDetails(strErrorCode, innerException.Message, innerException);
                return strException;
            }
        }

        /// <summary>
        /// Same layout as the other overload, but the message text is looked up from objResReader
        /// using the error code as the key.
        /// </summary>
        private string CreateErrorMessage(string strErrorCode, Exception innerException)
        {
            string strException = String.Empty;
            if (innerException == null)
            {
                strException = objResReader.GetText(strErrorCode) + System.Environment.NewLine + System.Environment.NewLine +
                                CreateExceptionDetails(strErrorCode, String.Empty);
                return strException;
            }
            else
            {
                strException = objResReader.GetText(strErrorCode) + System.Environment.NewLine + System.Environment.NewLine +
                    CreateExceptionDetails(strErrorCode, innerException.Message, innerException);
                return strException;
            }
        }

        /// <summary>
        /// Example for code "11.3" and empty text: the caption, a blank line, the ERROR_Code line
        /// formatted with 11.3, then the ERROR_MSG line with nothing inserted.
        /// </summary>
        private string CreateExceptionDetails(string strErrorCode, string strInnerException)
        {
            string strErrorDetails = UserMessages.MSG_ERROR_DETAILS_CAPTION + System.Environment.NewLine + System.Environment.NewLine +
                String.Format(UserMessages.ERROR_Code, strErrorCode) + System.Environment.NewLine +
                String.Format(UserMessages.ERROR_MSG, strInnerException);
            return strErrorDetails;
        }

        /// <summary>
        /// Detaching on Closing keeps the static ServiceManager and WebCallManager events from
        /// holding this form and calling into it after it closes. Removal through a new delegate
        /// works because delegates for the same method and target compare equal.
        /// </summary>
        private void LoginPanel_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DetachWebCallManagerEvents();
            ServiceManager.OnLogin -= this.ServiceManager_OnLogin;
            ServiceManager.OnLoginSuccess -= new ServiceManager.MemberHandler(ServiceManager_OnLoginSuccess);

            if (objServiceManager != null)
                objServiceManager.OnError -= new ErrorHandler(objServiceManager_OnError);
        }

        /// <summary>
        /// Puts a single newline after the caption where the two-argument version has two, and
        /// takes its message format from objResReader rather than UserMessages.
        /// </summary>
        private string CreateExceptionDetails(string strErrorCode, string strInnerException, Exception ex)
        {
            string strErrorDetails = UserMessages.MSG_ERROR_DETAILS_CAPTION + System.Environment.NewLine +
                String.Format(UserMessages.ERROR_TYPE, ex.GetType().ToString()) + System.Environment.NewLine +
                String.Format(objResReader.GetText("ERROR_MESSAGE"), strInnerException);
            return strErrorDetails;
        }

        /// <summary>
        /// FilleHeader runs only when TitleRect has a nonzero width and height.
        /// </summary>
        private void pnlHeader_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (this.TitleRect.Width != 0 && this.TitleRect.Height != 0)
            {
                this.FilleHeader(e.Graphics);
            }
        }

        /// <summary>
        /// Unlike the registration handlers, this passes the decrypted URL straight to
        /// Process.Start, which opens it with the shell's default handler. Every exception is
        /// discarded without being published.
        /// </summary>
        private void lnkPasswordHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string ForgotPasswordUrl = System.Configuration.ConfigurationSettings.AppSettings["ForgotPasswordUrl"];
                CryptoSettingsGenerator objCryptoSettingsGen = new CryptoSettingsGenerator();
                CryptoSettings settings = objCryptoSettingsGen.GetGeneralCryptoSettings();
                string strUrl = RijndaelCryptoHelper.Decrypt(ForgotPasswordUrl, settings); ;
                Process.Start(strUrl); 
            }
            catch { }
        }

        /// <summary>
        /// Same steps as lnkRegister_LinkClicked_1, so clicking the New User label and the register
        /// link behave alike.
        /// </summary>
        private void lblNewUser_Click(object sender, System.EventArgs e)
        {
            try
            {
                string RegistrationUrl = System.Configuration.ConfigurationSettings.AppSettings["RegistrationUrl"];
                CryptoSettingsGenerator objCryptoSettingsGen = new CryptoSettingsGenerator();
                CryptoSettings settings = objCryptoSettingsGen.GetGeneralCryptoSettings();
                string strUrl = RijndaelCryptoHelper.Decrypt(RegistrationUrl, settings); ;
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("IExplore.exe", strUrl));
            }
            catch (Exception exp)
            {
                ExceptionPublisher.Publish(exp);
            }
        }

        /// <summary>
        /// Enter is consumed even while btnOK is disabled, so a pending request cannot be sent
        /// twice and the AcceptButton does not also fire. Escape always cancels, including during a
        /// wait, and sets IsConnected to false through btnCancel_Click. Other keys go to the base
        /// form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData == Keys.Enter))
            {
                if (btnOK.Enabled)
                    btnOK_Click(this, null);
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                btnCancel_Click(this, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
