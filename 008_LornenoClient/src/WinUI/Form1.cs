/*
 * Builds a small Windows form holding one busy bar, hidden and docked across the top, set up by
 * the designer-style InitializeComponent call in the constructor.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorneno.Client.WinUI
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts hidden, so it shows nothing until other code sets Visible to true.
		/// </summary>
		private Lorneno.Windows.Controls.BusyBar pgbPAEOperation;
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null and this branch
				// is skipped.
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
			this.pgbPAEOperation = new Lorneno.Windows.Controls.BusyBar();
			((System.ComponentModel.ISupportInitialize)(this.pgbPAEOperation)).BeginInit();
			this.SuspendLayout();
			// 
			// pgbPAEOperation
			// 
			this.pgbPAEOperation.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pgbPAEOperation.Dock = System.Windows.Forms.DockStyle.Top;
			this.pgbPAEOperation.Location = new System.Drawing.Point(0, 0);
			this.pgbPAEOperation.Name = "pgbPAEOperation";
			this.pgbPAEOperation.PainterPreset = Lorneno.Windows.Controls.BusyBar.PainterPresets.Office2007;
			this.pgbPAEOperation.Size = new System.Drawing.Size(292, 17);
			this.pgbPAEOperation.TabIndex = 110;
			this.pgbPAEOperation.Text = "busyBar1";
			this.pgbPAEOperation.Visible = false;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.pgbPAEOperation);
			this.Name = "Form1";
			this.Text = "Form1";
			((System.ComponentModel.ISupportInitialize)(this.pgbPAEOperation)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
