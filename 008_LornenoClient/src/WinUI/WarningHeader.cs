/*
 * Draws a warning banner: two auto-sized images docked to the left and right edges, a background
 * image, and a label between them whose text callers can read or set through HeaderText or the
 * public lblHeader field. On Load the label text and its tooltip come from the resource classes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for WarningHeader.
	/// </summary>
	public class WarningHeader : System.Windows.Forms.UserControl
	{
		#region Class Members
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox3;
		public System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.ToolTip ttp;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor
		public WarningHeader()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	
		#region Component Designer generated code
		public string HeaderText
		{
			set
			{
				if(value != null || value != string.Empty)
				{
					this.lblHeader.Text = value;
				}
			}
			get
			{
				return this.lblHeader.Text;
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WarningHeader));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.lblHeader = new System.Windows.Forms.Label();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(76, 76);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(318, 0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(66, 76);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox3.TabIndex = 7;
			this.pictureBox3.TabStop = false;
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblHeader.Location = new System.Drawing.Point(84, 28);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(46, 16);
			this.lblHeader.TabIndex = 8;
			this.lblHeader.Text = "Warning";
			// 
			// WarningHeader
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.pictureBox1);
			this.Name = "WarningHeader";
			this.Size = new System.Drawing.Size(384, 76);
			this.Load += new System.EventHandler(this.WarningHeader_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region EventHandler

		/// <summary>
		/// Because this runs on Load, a HeaderText assigned before the control first loads is
		/// replaced by the resource caption.
		/// </summary>
		private void WarningHeader_Load(object sender, System.EventArgs e)
		{
			this.LoadString();
		}

		#endregion

		#region Utility Methods
		private void LoadString()
		{
			this.lblHeader.Text=Lorneno.Client.Resources.FormStrings.WarningHeader_lblHeader;
			// The tooltip is attached to the label only, not to the images.
			ttp.SetToolTip(lblHeader,Lorneno.Client.Resources.Tooltips.WarningHeader_lblHeader);
			
		}
		#endregion
	}//end of class
}//end of namespace
