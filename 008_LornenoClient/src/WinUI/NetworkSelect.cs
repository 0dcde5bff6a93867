using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The network picker of NetworkShare: a tree of the domain, this computer and the network
	/// shares it has mounted (what the runtime's drive list reports as network drives), a box for a
	/// typed path, and the user name, password and domain to reach the share with. Each change of
	/// the chosen path raises NetworkSeletedIndexChanged.
	/// </summary>
	public class NetworkSelect : UserControl
	{
		public event NetworkSeletedIndexChangedEventHandler NetworkSeletedIndexChanged;

		private TreeView tvwNetwork;
		private TextBox txtPath;
		private TextBox txtUserName;
		private TextBox txtPassword;
		private TextBox txtDomain;
		private string _sSelectedPath;

		public NetworkSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The chosen network path.
		/// </summary>
		public string SelectedPath
		{
			get { return _sSelectedPath; }
			set
			{
				_sSelectedPath = value;
				if (txtPath != null && txtPath.Text != (value == null ? string.Empty : value))
					txtPath.Text = value;
			}
		}

		/// <summary>
		/// Fills the tree: the domain, this computer under it, and its mounted network shares
		/// under the computer. A level that is not asked for is left out and its children go one
		/// level up; there are no printers to show here.
		/// </summary>
		public void SeekThroughDomains(bool bExpandAll, bool bShowDomains, bool bShowComputers, bool bShowShares, bool bShowPrinters)
		{
			tvwNetwork.BeginUpdate();
			tvwNetwork.Nodes.Clear();
			TreeNodeCollection nodes = tvwNetwork.Nodes;
			if (bShowDomains)
				nodes = nodes.Add(Environment.UserDomainName).Nodes;
			if (bShowComputers)
				nodes = nodes.Add(Dns.GetHostName()).Nodes;
			if (bShowShares)
			{
				foreach (DriveInfo objDrive in DriveInfo.GetDrives())
				{
					if (objDrive.DriveType == DriveType.Network)
						nodes.Add(objDrive.Name).Tag = objDrive.Name;
				}
			}
			tvwNetwork.ExpandAll();
			tvwNetwork.EndUpdate();
		}

		public string GetCurrentUserName()
		{
			return txtUserName.Text;
		}

		public string GetCurrentPassword()
		{
			return txtPassword.Text;
		}

		public string GetCurrentDomain()
		{
			return txtDomain.Text;
		}

		/// <summary>
		/// The computer part of a \\computer\share path, or this computer for a local path.
		/// </summary>
		public string GetCurrentComputer()
		{
			string strPath = _sSelectedPath == null ? string.Empty : _sSelectedPath;
			if (strPath.StartsWith(@"\\"))
				return strPath.Substring(2).Split('\\')[0];
			return Dns.GetHostName();
		}

		private void InitializeComponent()
		{
			tvwNetwork = new TreeView();
			txtPath = new TextBox();
			txtUserName = new TextBox();
			txtPassword = new TextBox();
			txtDomain = new TextBox();
			tvwNetwork.Location = new Point(0, 0);
			tvwNetwork.Size = new Size(312, 96);
			tvwNetwork.AfterSelect += new TreeViewEventHandler(tvwNetwork_AfterSelect);
			this.Controls.Add(tvwNetwork);
			AddBox(txtPath, FormStrings.NetworkSelect_lblPath, 100);
			AddBox(txtUserName, FormStrings.NetworkSelect_lblUserName, 124);
			AddBox(txtPassword, FormStrings.NetworkSelect_lblPassword, 148);
			AddBox(txtDomain, FormStrings.NetworkSelect_lblDomain, 172);
			txtPassword.PasswordChar = '*';
			txtUserName.Text = Environment.UserName;
			txtDomain.Text = Environment.UserDomainName;
			txtPath.TextChanged += new EventHandler(txtPath_TextChanged);
			this.Size = new Size(312, 196);
		}

		private void AddBox(TextBox txt, string strLabel, int y)
		{
			Label lbl = new Label();
			lbl.Text = strLabel;
			lbl.Location = new Point(0, y + 3);
			lbl.Size = new Size(88, 20);
			txt.Location = new Point(92, y);
			txt.Size = new Size(220, 20);
			this.Controls.Add(lbl);
			this.Controls.Add(txt);
		}

		private void tvwNetwork_AfterSelect(object sender, TreeViewEventArgs e)
		{
			SelectedPath = e.Node.Tag as string;
			OnSelectedPathChanged();
		}

		private void txtPath_TextChanged(object sender, EventArgs e)
		{
			_sSelectedPath = txtPath.Text;
			OnSelectedPathChanged();
		}

		private void OnSelectedPathChanged()
		{
			if (NetworkSeletedIndexChanged != null)
				NetworkSeletedIndexChanged(this, new NetworkSeletedIndexChangedEventArgs(_sSelectedPath));
		}
	}
}
