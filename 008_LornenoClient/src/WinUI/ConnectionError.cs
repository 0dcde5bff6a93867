/*
 * Shows a fixed dialog when the client cannot reach its web server, offering Retry, Cancel and a
 * link that expands a proxy settings panel. The isProxyDetailsShown flag ties the parts together:
 * the link handler flips it and resizes the form, Retry acts only while it is true, and
 * PrepareProxyInformation reads it as the proxy mode. With the panel open, Retry first sends a
 * request to the configured WebServer through the entered proxy. Only if that request succeeds are
 * the settings saved through ConfigurationManager, after which the form closes. Enter and Escape
 * are routed to the Retry and Cancel handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Configuration;

using Lorneno.Common;

using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.Base;
using Lorneno.Windows.Forms;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
    /// <summary>
    /// Summary description for ConnectionError.
    /// </summary>
    public class ConnectionError : Lorneno.Windows.Forms.LonghornForm
    {
        #region Windows Items
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblMsgConnection;
        private System.Windows.Forms.Label lblMsgProxy;
        private System.Windows.Forms.Label lblMsgFirewall;
        private System.Windows.Forms.CheckBox chkAuthentication;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.GroupBox grpProxy;
        private Lorneno.Windows.Controls.ColorButton btnRetry;
        private Lorneno.Windows.Controls.ColorButton btnCancel;
        private System.Windows.Forms.ToolTip ttp;
        private System.Windows.Forms.LinkLabel lnkProxy;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtProxyServerName;
        private System.Windows.Forms.TextBox txtServerPort;
        private TextBox txtDomainName;
        private Label lblDomainName;
        #endregion
        /// <summary>
        /// True while the proxy group is visible. It decides the link text, the form height,
        /// whether Retry does anything, and the ProxyMode that gets saved.
        /// </summary>
        private bool isProxyDetailsShown;
        /// <summary>
        /// Set by ValidateServerSettings to the request for the configured server; each validation
        /// replaces it.
        /// </summary>
        private WebRequest wr = null;

        public ConnectionError()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Starts compact at 300 pixels tall, overriding the designer's 486-pixel client
            // height, so the hidden proxy group at y=232 falls outside the form. Setting the flag
            // to false matches grpProxy.Visible=false from the designer.
            this.Size = new System.Drawing.Size(this.Size.Width, 300);
            isProxyDetailsShown = false;
            SetControlFont();
        }

        private void SetControlFont()
        {
            // Font name and sizes come from app settings. The sizes are parsed with the invariant
            // culture, so "9.75" reads the same in every locale; a non-numeric value throws
            // FormatException out of the constructor.
            string strFontName = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            string strFontTitleName = System.Configuration.ConfigurationSettings.AppSettings["FormTitleFontSize"];
            string strFontSize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
            float fFontSize = Convert.ToSingle(strFontSize, System.Globalization.CultureInfo.InvariantCulture);
            float fFontSizeTitle = Convert.ToSingle(strFontTitleName, System.Globalization.CultureInfo.InvariantCulture);
            Font currFont = new Font(strFontName, fFontSize, FontStyle.Regular);
            Font titleFont = new Font(strFontName, fFontSizeTitle, FontStyle.Bold);
            // Only the two buttons take the configured font, which replaces the Tahoma font
            // assigned in InitializeComponent.
            this.btnRetry.Font = currFont;
            this.btnCancel.Font = currFont;
            this.btnRetry.TextAlignment = Lorneno.Windows.Controls.TextAlign.TopCenter;
            this.btnCancel.TextAlignment = Lorneno.Windows.Controls.TextAlign.TopCenter;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so it is released only on an explicit Dispose and not
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectionError));
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblMsgConnection = new System.Windows.Forms.Label();
            this.lblMsgProxy = new System.Windows.Forms.Label();
            this.lblMsgFirewall = new System.Windows.Forms.Label();
            this.txtProxyServerName = new System.Windows.Forms.TextBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.chkAuthentication = new System.Windows.Forms.CheckBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.grpProxy = new System.Windows.Forms.GroupBox();
            this.txtDomainName = new System.Windows.Forms.TextBox();
            this.lblDomainName = new System.Windows.Forms.Label();
            this.lblHost = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.ttp = new System.Windows.Forms.ToolTip(this.components);
            this.lnkProxy = new System.Windows.Forms.LinkLabel();
            this.btnRetry = new Lorneno.Windows.Controls.ColorButton();
            this.btnCancel = new Lorneno.Windows.Controls.ColorButton();
            this.grpProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(16, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(464, 48);
            this.lblMessage.TabIndex = 3;
            // 
            // lblMsgConnection
            // 
            this.lblMsgConnection.Location = new System.Drawing.Point(16, 80);
            this.lblMsgConnection.Name = "lblMsgConnection";
            this.lblMsgConnection.Size = new System.Drawing.Size(464, 23);
            this.lblMsgConnection.TabIndex = 6;
            // 
            // lblMsgProxy
            // 
            this.lblMsgProxy.Location = new System.Drawing.Point(16, 160);
            this.lblMsgProxy.Name = "lblMsgProxy";
            this.lblMsgProxy.Size = new System.Drawing.Size(464, 40);
            this.lblMsgProxy.TabIndex = 7;
            // 
            // lblMsgFirewall
            // 
            this.lblMsgFirewall.Location = new System.Drawing.Point(16, 120);
            this.lblMsgFirewall.Name = "lblMsgFirewall";
            this.lblMsgFirewall.Size = new System.Drawing.Size(464, 23);
            this.lblMsgFirewall.TabIndex = 8;
            // 
            // txtProxyServerName
            // 
            this.txtProxyServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProxyServerName.Location = new System.Drawing.Point(112, 32);
            this.txtProxyServerName.Name = "txtProxyServerName";
            this.txtProxyServerName.TabIndex = 9;
            this.txtProxyServerName.Text = "";
            // 
            // txtServerPort
            // 
            this.txtServerPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServerPort.Location = new System.Drawing.Point(336, 32);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.TabIndex = 10;
            this.txtServerPort.Text = "";
            // 
            // chkAuthentication
            // 
            this.chkAuthentication.Location = new System.Drawing.Point(8, 64);
            this.chkAuthentication.Name = "chkAuthentication";
            this.chkAuthentication.Size = new System.Drawing.Size(344, 24);
            this.chkAuthentication.TabIndex = 11;
            this.chkAuthentication.CheckedChanged += new System.EventHandler(this.chkAuthentication_CheckedChanged);
            // 
            // txtUserName
            // 
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(160, 96);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(248, 22);
            this.txtUserName.TabIndex = 12;
            this.txtUserName.Text = "";
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new System.Drawing.Point(160, 128);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(248, 22);
            this.txtPassword.TabIndex = 13;
            this.txtPassword.Text = "";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(8, 96);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(136, 23);
            this.lblUserName.TabIndex = 14;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(8, 128);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(136, 23);
            this.lblPassword.TabIndex = 15;
            // 
            // grpProxy
            // 
            this.grpProxy.Controls.Add(this.txtDomainName);
            this.grpProxy.Controls.Add(this.lblDomainName);
            this.grpProxy.Controls.Add(this.lblHost);
            this.grpProxy.Controls.Add(this.lblPort);
            this.grpProxy.Controls.Add(this.txtProxyServerName);
            this.grpProxy.Controls.Add(this.chkAuthentication);
            this.grpProxy.Controls.Add(this.txtPassword);
            this.grpProxy.Controls.Add(this.lblUserName);
            this.grpProxy.Controls.Add(this.txtUserName);
            this.grpProxy.Controls.Add(this.txtServerPort);
            this.grpProxy.Controls.Add(this.lblPassword);
            this.grpProxy.Location = new System.Drawing.Point(16, 232);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(456, 208);
            this.grpProxy.TabIndex = 16;
            this.grpProxy.TabStop = false;
            this.grpProxy.Visible = false;
            // 
            // txtDomainName
            // 
            this.txtDomainName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDomainName.Enabled = false;
            this.txtDomainName.Location = new System.Drawing.Point(160, 160);
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.Size = new System.Drawing.Size(248, 22);
            this.txtDomainName.TabIndex = 18;
            this.txtDomainName.Text = "";
            // 
            // lblDomainName
            // 
            this.lblDomainName.Location = new System.Drawing.Point(8, 160);
            this.lblDomainName.Name = "lblDomainName";
            this.lblDomainName.Size = new System.Drawing.Size(136, 23);
            this.lblDomainName.TabIndex = 19;
            // 
            // lblHost
            // 
            this.lblHost.Location = new System.Drawing.Point(8, 32);
            this.lblHost.Name = "lblHost";
            this.lblHost.TabIndex = 17;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(224, 32);
            this.lblPort.Name = "lblPort";
            this.lblPort.TabIndex = 16;
            // 
            // lnkProxy
            // 
            this.lnkProxy.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkProxy.AutoSize = true;
            this.lnkProxy.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkProxy.Location = new System.Drawing.Point(16, 208);
            this.lnkProxy.Name = "lnkProxy";
            this.lnkProxy.Size = new System.Drawing.Size(89, 18);
            this.lnkProxy.TabIndex = 17;
            this.lnkProxy.TabStop = true;
            this.lnkProxy.Text = "Fill Proxy Details";
            this.lnkProxy.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
            this.lnkProxy.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkProxy_LinkClicked);
            // 
            // btnRetry
            // 
            this.btnRetry.Active = true;
            this.btnRetry.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.ThemeButton;
            this.btnRetry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRetry.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnRetry.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
            this.btnRetry.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnRetry.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnRetry.HoverColorB = System.Drawing.Color.White;
            this.btnRetry.HoverImage = null;
            this.btnRetry.InActiveImage = null;
            this.btnRetry.Location = new System.Drawing.Point(176, 232);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnRetry.NormalColorA = System.Drawing.Color.White;
            this.btnRetry.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnRetry.NormalImage = null;
            this.btnRetry.Radius = 5;
            this.btnRetry.Size = new System.Drawing.Size(136, 28);
            this.btnRetry.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
            this.btnRetry.TabIndex = 36;
            this.btnRetry.Text = "Retry";
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.ThemeButton;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnCancel.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Horizontal;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.HoverColorA = System.Drawing.Color.Gainsboro;
            this.btnCancel.HoverColorB = System.Drawing.Color.White;
            this.btnCancel.HoverImage = null;
            this.btnCancel.InActiveImage = null;
            this.btnCancel.Location = new System.Drawing.Point(328, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.Gray;
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.Gainsboro;
            this.btnCancel.NormalImage = null;
            this.btnCancel.Radius = 5;
            this.btnCancel.Size = new System.Drawing.Size(136, 28);
            this.btnCancel.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ConnectionError
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(490, 486);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.lnkProxy);
            this.Controls.Add(this.grpProxy);
            this.Controls.Add(this.lblMsgFirewall);
            this.Controls.Add(this.lblMsgProxy);
            this.Controls.Add(this.lblMsgConnection);
            this.Controls.Add(this.lblMessage);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionError";
            this.ShowCaption = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConnectionError";
            this.Load += new System.EventHandler(this.ConnectionError_Load);
            this.grpProxy.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// Called from the Load handler, which runs after InitializeComponent. These resource
        /// strings therefore overwrite designer captions such as "Retry" and "Fill Proxy Details".
        /// </summary>
        private void LoadStrings()
        {
            this.lblMessage.Text	=	FormStrings.ConnectionError_Message;
            this.lblHost.Text		=	FormStrings.ConnectionError_Host;
            this.lblMsgConnection.Text=	FormStrings.ConnectionError_ConnectionMessage;
            this.lblMsgFirewall.Text=	FormStrings.ConnectionError_FirewallMessage;
            this.lblMsgProxy.Text	=	FormStrings.ConnectionError_ProxyMessage;
            this.lblPassword.Text	=	FormStrings.ConnectionError_Password;
            this.lblPort.Text		=	FormStrings.ConnectionError_Port;
            this.lblUserName.Text   =	FormStrings.ConnectionError_UserName;
            this.lblDomainName.Text =   FormStrings.ConnectionError_DomainName;
            this.btnCancel.Text		=	FormStrings.ConnectionError_Cancel;
            this.btnRetry.Text		=	FormStrings.ConnectionError_Retry;
            this.chkAuthentication.Text = FormStrings.ConnectionError_Authentication;
            this.lnkProxy.Text		=	FormStrings.ConnectionError_lnkProxyShow;
            // Each input label and its text box share the same tooltip, so hovering either one
            // gives the same hint.
            this.ttp.SetToolTip(this.btnRetry,Lorneno.Client.Resources.Tooltips.ConnectionError_Retry);
            this.ttp.SetToolTip(this.btnCancel,Lorneno.Client.Resources.Tooltips.ConnectionError_Retry);
            this.ttp.SetToolTip(this.lblPort,Lorneno.Client.Resources.Tooltips.ConnectionError_Port);
            this.ttp.SetToolTip(this.txtServerPort,Lorneno.Client.Resources.Tooltips.ConnectionError_Port);
            this.ttp.SetToolTip(this.lblHost,Lorneno.Client.Resources.Tooltips.ConnectionError_Server);
            this.ttp.SetToolTip(this.txtProxyServerName,Lorneno.Client.Resources.Tooltips.ConnectionError_Server);
            this.ttp.SetToolTip(this.lblUserName,Lorneno.Client.Resources.Tooltips.ConnectionError_UserName);
            this.ttp.SetToolTip(this.txtUserName,Lorneno.Client.Resources.Tooltips.ConnectionError_UserName);
            this.ttp.SetToolTip(this.lblPassword,Lorneno.Client.Resources.Tooltips.ConnectionError_Password);
            this.ttp.SetToolTip(this.txtPassword,Lorneno.Client.Resources.Tooltips.ConnectionError_Password);
            this.ttp.SetToolTip(this.chkAuthentication,Lorneno.Client.Resources.Tooltips.ConnectionError_Authentication);
            this.ttp.SetToolTip(this.lnkProxy,Lorneno.Client.Resources.Tooltips.ConnectionError_Proxy);
            
        }

        #endregion

        #region Events
        /// <summary>
        /// The three credential boxes start disabled in the designer and follow the check box
        /// together. Unchecking keeps their text, but validation and saving then ignore the user
        /// name and password.
        /// </summary>
        private void chkAuthentication_CheckedChanged(object sender, System.EventArgs e)
        {
            this.txtUserName.Enabled = this.chkAuthentication.Checked;
            this.txtPassword.Enabled = this.chkAuthentication.Checked;
            this.txtDomainName.Enabled = this.chkAuthentication.Checked;
        }

        private void ConnectionError_Load(object sender, System.EventArgs e)
        {
            LoadStrings();
        }

        private void lnkProxy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Expanding makes the form 520 tall and moves both buttons to y=450, below the group
            // that ends at 232+208=440. Collapsing restores height 300 and puts the buttons back
            // at y=230, above where the hidden group sits.
            if(isProxyDetailsShown == false)
            {
                isProxyDetailsShown = true;
                this.lnkProxy.Text		=	FormStrings.ConnectionError_lnkProxyHide;
                this.Size = new System.Drawing.Size(this.Size.Width,520);
                this.grpProxy.Visible = true;
                this.btnRetry.Location=new Point(this.btnRetry.Location.X,450 );
                this.btnCancel.Location=new Point(this.btnCancel.Location.X,450 );
            }
            else
            {
                isProxyDetailsShown = false;
                this.lnkProxy.Text		=	FormStrings.ConnectionError_lnkProxyShow;
                this.Size = new System.Drawing.Size(this.Size.Width,300);
                this.grpProxy.Visible = false;
                this.btnRetry.Location=new Point(this.btnRetry.Location.X,230 );
                this.btnCancel.Location=new Point(this.btnCancel.Location.X,230 );
            }
        }

        /// <summary>
        /// Tests the entered proxy by sending a real request for the WebServer app setting through
        /// it. Returns true only if a response arrives; otherwise it warns the user and returns
        /// false.
        /// </summary>
        private bool ValidateServerSettings()
        {
            try
            {
                string realPath = ConfigurationSettings.AppSettings["WebServer"];
                wr = WebRequest.Create(realPath);
                // int.Parse throws on an empty or non-numeric port such as "" or "80a". The catch
                // below handles that exception, so the user sees the same warning as for a failed
                // connection.
                WebProxy prx = new WebProxy(this.txtProxyServerName.Text.Trim(),int.Parse(this.txtServerPort.Text.Trim()));
                if(this.chkAuthentication.Checked == true)
                {
                    NetworkCredential nc = new NetworkCredential(this.txtUserName.Text.Trim(),this.txtPassword.Text.Trim(),this.txtDomainName.Text.Trim());
                    prx.Credentials =  nc;
                }
                else
                {
                    // With authentication unchecked, the proxy is given the logged-on user's
                    // default credentials instead of the typed ones.
                    prx.Credentials = CredentialCache.DefaultCredentials;
                }
                wr.Proxy = prx;
                // GetResponse throws for a connection failure or an error status. Reaching the
                // return therefore means the server was reachable through this proxy.
                WebResponse	wrsp = wr.GetResponse();
                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show(UserMessages.ARBUSADVANCEDOPTIONS_ERR_CONNECTING_SERVER,UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                ExceptionPublisher.Publish(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds the settings record that Retry saves. ProxyMode copies isProxyDetailsShown, and
        /// when it is false every text field is stored as an empty string so no stale values
        /// remain.
        /// </summary>
        private ConfigProxyInformation PrepareProxyInformation()
        {
            ConfigProxyInformation proxyInformation = new ConfigProxyInformation();
            proxyInformation.ProxyMode = this.isProxyDetailsShown;
            if(proxyInformation.ProxyMode == true)
            {
                proxyInformation.ProxyServerName = this.txtProxyServerName.Text.Trim();
                proxyInformation.ServerPort = this.txtServerPort.Text.Trim();
                // The domain is stored whenever proxy mode is on, even if authentication is
                // unchecked, while the user name and password are blanked in that case.
                proxyInformation.DomainName = this.txtDomainName.Text.Trim();
                if(this.chkAuthentication.Checked == true)
                {
                    proxyInformation.ProxyUserName = this.txtUserName.Text.Trim();
                    proxyInformation.ProxyPassword = this.txtPassword.Text.Trim();
                }
                else
                {
                    proxyInformation.ProxyUserName = string.Empty;
                    proxyInformation.ProxyPassword = string.Empty;
                }
            }
            else
            {
                proxyInformation.ProxyServerName = string.Empty;
                proxyInformation.ServerPort = string.Empty;
                proxyInformation.DomainName = string.Empty;
                proxyInformation.ProxyUserName = string.Empty;
                proxyInformation.ProxyPassword = string.Empty;
            }
            return proxyInformation;
        }
        /// <summary>
        /// Does nothing while the proxy panel is hidden, so the dialog stays open. With the panel
        /// open it saves only after a successful validation, then closes the form whether
        /// validation passed or failed.
        /// </summary>
        private void btnRetry_Click(object sender, System.EventArgs e)
        {
            if(this.isProxyDetailsShown == true)
            {
                if(this.ValidateServerSettings() == true)
                {
                    // Writes the proxy settings into a configuration object from
                    // CreateConfiguration and persists them with Save.
                    Lorneno.Client.BusinessObjects.ConfigurationManager c = Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
                    c.SetProxyInformation(PrepareProxyInformation());
                    try
                    {
                        c.Save();
                    }
                    catch(ConfigurationSaveException ex)
                    {
                        // A failed save is published but not shown to the user, and the form still
                        // closes.
                        ExceptionPublisher.Publish(ex);
                    }
                }
                this.Close();
            }
        }
        #region Handling HOT-KEYS
        /// <summary>
        /// Intercepts keys before the focused control sees them, so Enter in any text box triggers
        /// Retry and Escape triggers Cancel. Returning true marks the key as handled. Passing null
        /// event arguments is harmless because neither handler reads them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                btnRetry_Click(this, null);
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                this.btnCancel_Click(this, null);
                return true;
            }
            return base.ProcessCmdKey (ref msg, keyData);
        }
        #endregion
	

        /// <summary>
        /// Setting DialogResult on a modal form closes it, and ShowDialog then returns Cancel to
        /// the caller. No settings are saved on this path.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
