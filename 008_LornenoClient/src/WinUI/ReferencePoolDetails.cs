/*
 * Keeps a small window in step with the reference pool by listening to ReferencePoolManager events
 * rather than reading the pool itself. Load subscribes five handlers and Dispose removes them, so
 * the window shows only changes raised while it is open. Insert and insert-error events append a
 * row. Delete and update events find a row by its Item ID column and then remove or replace it.
 * Change events refresh the count and size labels, and all handlers share the list view and the
 * status label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Shows the details of the reference pool
	/// </summary>
	public class ReferencePoolDetails : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Status line shared by all handlers: insert sets it green, delete red and update blue,
		/// while the insert-error handler changes only its text and keeps the last colour.
		/// </summary>
		private System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Rows are matched on the text of sub-item 2 (Item ID), so that column must stay at index
		/// 2 for delete and update to find rows.
		/// </summary>
		private System.Windows.Forms.ListView lstItems;
		/// <summary>
		/// A field named Size hides the form's own Size property in this class, so this.Size in
		/// InitializeComponent refers to this column header.
		/// </summary>
		private System.Windows.Forms.ColumnHeader Size;
		private System.Windows.Forms.ColumnHeader ItemID;
		private System.Windows.Forms.ColumnHeader ItemName;
		private System.Windows.Forms.ColumnHeader ItemRank;
		private System.Windows.Forms.Label lblSize;
		/// <summary>
		/// Shows the pool's MaxSize and keeps its design-time text until the first change event
		/// arrives.
		/// </summary>
		private System.Windows.Forms.Label lblTotalSize;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblCurrentSize;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblTotalFiles;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Built-in framework variable
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes new instance of ReferencePoolDetails
		/// </summary>
		public ReferencePoolDetails()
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
				if(components != null)
				{
					components.Dispose();
				}
				// Without this, the manager, reached through the type rather than an instance,
				// would keep delegates to this form and call handlers on disposed controls.
				// Removing a handler that was never added does nothing, so this also holds if Load
				// never ran.
				Lorneno.Client.BusinessObjects.ReferencePoolManager.OnInsert -= new Lorneno.Client.Base.ReferencePoolItemHandler(this.ReferencePoolManager_OnInsert);
				Lorneno.Client.BusinessObjects.ReferencePoolManager.OnDelete -= new Lorneno.Client.Base.ReferencePoolItemIDHandler(this.ReferencePoolManager_OnDelete);
				Lorneno.Client.BusinessObjects.ReferencePoolManager.OnUpdate -= new Lorneno.Client.Base.ReferencePoolItemHandler(this.ReferencePoolManager_OnUpdate);
				Lorneno.Client.BusinessObjects.ReferencePoolManager.OnChange -= new Lorneno.Client.BusinessObjects.ReferencePoolHandler(this.ReferencePoolManager_OnChange);
				Lorneno.Client.BusinessObjects.ReferencePoolManager.OnRefItemInsertError -= new Lorneno.Client.Base.ReferencePoolItemHandler(this.ReferencePoolManager_OnRefItemInsertError);
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Framework generated code for windows form designer support
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Lorneno.Client.WinUI.ReferencePoolDetails));
            this.lblStatus = new System.Windows.Forms.Label();
            this.lstItems = new System.Windows.Forms.ListView();
            this.ItemName = new System.Windows.Forms.ColumnHeader();
            this.Size = new System.Windows.Forms.ColumnHeader();
            this.ItemID = new System.Windows.Forms.ColumnHeader();
            this.ItemRank = new System.Windows.Forms.ColumnHeader();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblTotalSize = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCurrentSize = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotalFiles = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.Green;
            this.lblStatus.Location = new System.Drawing.Point(8, 171);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(408, 22);
            this.lblStatus.TabIndex = 1;
            // 
            // lstItems
            // 
            this.lstItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.ItemName,
                                                                                        this.Size,
                                                                                        this.ItemID,
                                                                                        this.ItemRank});
            this.lstItems.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstItems.FullRowSelect = true;
            this.lstItems.GridLines = true;
            this.lstItems.Location = new System.Drawing.Point(0, 198);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(420, 230);
            this.lstItems.TabIndex = 69;
            this.lstItems.View = System.Windows.Forms.View.Details;
            // 
            // ItemName
            // 
            this.ItemName.Text = "Name";
            this.ItemName.Width = 140;
            // 
            // Size
            // 
            this.Size.Text = "Size";
            // 
            // ItemID
            // 
            this.ItemID.Text = "Item ID";
            this.ItemID.Width = 140;
            // 
            // ItemRank
            // 
            this.ItemRank.Text = "Rank";
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(8, 126);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(100, 22);
            this.lblSize.TabIndex = 70;
            this.lblSize.Text = "Maximum Size";
            // 
            // lblTotalSize
            // 
            this.lblTotalSize.Location = new System.Drawing.Point(120, 126);
            this.lblTotalSize.Name = "lblTotalSize";
            this.lblTotalSize.Size = new System.Drawing.Size(100, 22);
            this.lblTotalSize.TabIndex = 71;
            this.lblTotalSize.Text = "Maximum Size";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 21);
            this.label1.TabIndex = 72;
            this.label1.Text = "Current Size";
            // 
            // lblCurrentSize
            // 
            this.lblCurrentSize.Location = new System.Drawing.Point(120, 82);
            this.lblCurrentSize.Name = "lblCurrentSize";
            this.lblCurrentSize.Size = new System.Drawing.Size(100, 21);
            this.lblCurrentSize.TabIndex = 73;
            this.lblCurrentSize.Text = "Current Size";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 21);
            this.label2.TabIndex = 74;
            this.label2.Text = "Total Files";
            // 
            // lblTotalFiles
            // 
            this.lblTotalFiles.Location = new System.Drawing.Point(120, 45);
            this.lblTotalFiles.Name = "lblTotalFiles";
            this.lblTotalFiles.Size = new System.Drawing.Size(100, 21);
            this.lblTotalFiles.TabIndex = 75;
            this.lblTotalFiles.Text = "Total no of Files";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(248, 22);
            this.label3.TabIndex = 76;
            this.label3.Text = "Following are the reference pool details";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(8, 149);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 21);
            this.label4.TabIndex = 77;
            this.label4.Text = "Note: All Sizes are in bytes";
            // 
            // ReferencePoolDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
            this.ClientSize = new System.Drawing.Size(420, 428);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTotalFiles);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCurrentSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTotalSize);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ReferencePoolDetails";
            this.Opacity = 0.95;
            this.ShowInTaskbar = false;
            this.Text = "ReferencePoolDetails";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ReferencePoolDetails_Load);
            this.ResumeLayout(false);

        }
		#endregion

		#region Form Events
		private void ReferencePoolDetails_Load(object sender, System.EventArgs e)
		{
			// Subscribing in Load rather than in the constructor means pool changes raised before
			// the window is first shown are never listed.
			Lorneno.Client.BusinessObjects.ReferencePoolManager.OnInsert += new Lorneno.Client.Base.ReferencePoolItemHandler(this.ReferencePoolManager_OnInsert);
			Lorneno.Client.BusinessObjects.ReferencePoolManager.OnDelete += new Lorneno.Client.Base.ReferencePoolItemIDHandler(this.ReferencePoolManager_OnDelete);
			Lorneno.Client.BusinessObjects.ReferencePoolManager.OnUpdate += new Lorneno.Client.Base.ReferencePoolItemHandler(this.ReferencePoolManager_OnUpdate);
			Lorneno.Client.BusinessObjects.ReferencePoolManager.OnChange += new Lorneno.Client.BusinessObjects.ReferencePoolHandler(this.ReferencePoolManager_OnChange);
			Lorneno.Client.BusinessObjects.ReferencePoolManager.OnRefItemInsertError += new Lorneno.Client.Base.ReferencePoolItemHandler(this.ReferencePoolManager_OnRefItemInsertError);
		}
		#endregion

		#region Object Events
		private void ReferencePoolManager_OnInsert(Lorneno.Client.Base.IReferencePoolItem objReferencePoolItem)
		{
			lblStatus.ForeColor = Color.Green;
			lblStatus.Text = "Item Inserted into the reference pool.";
			ListViewItem objListViewItem = new ListViewItem();
			// Inserting at indexes 0 to 3 puts name, size, ID and rank in the same order as the
			// Name, Size, Item ID and Rank columns.
			objListViewItem.SubItems.Insert(0,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemName));
			objListViewItem.SubItems.Insert(1,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.Size.ToString()));
			objListViewItem.SubItems.Insert(2,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemID));
			objListViewItem.SubItems.Insert(3,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemRank.RankValue.ToString()));
			lstItems.Items.Add(objListViewItem);
		}

		private void ReferencePoolManager_OnDelete(string strReferencePoolItemID)
		{
			int intIndex = -1;

			// Linear search for the first matching row. With duplicate IDs only that first row is
			// removed, and an unknown ID leaves both the list and the status unchanged.
			for (int count=0;count<lstItems.Items.Count;++count)
			{
				if (lstItems.Items[count].SubItems[2].Text == strReferencePoolItemID)
				{
					intIndex = count;
					break;
				}
			}

			if (intIndex >= 0)
			{
				lstItems.Items[intIndex].Remove();
				lblStatus.ForeColor = Color.Red;
				lblStatus.Text = String.Format("File {0} Deleted from the reference pool.",strReferencePoolItemID);
			}
		}

		private void ReferencePoolManager_OnUpdate(Lorneno.Client.Base.IReferencePoolItem objReferencePoolItem)
		{
			int intIndex = -1;

			for (int count=0;count<lstItems.Items.Count;++count)
			{
				if (lstItems.Items[count].SubItems[2].Text == objReferencePoolItem.ItemID)
				{
					intIndex = count;
					break;
				}
			}

			// The row is removed and a new one is inserted at the same index, so it keeps its
			// place. For example, with rows A, B and C, an update to B removes index 1 and inserts
			// the new B at index 1. An ID that is not listed adds nothing.
			if (intIndex >= 0)
			{
				lstItems.Items[intIndex].Remove();
				lblStatus.ForeColor = Color.Blue;
				lblStatus.Text = String.Format("File {0} Updated into the reference pool.",objReferencePoolItem.ItemName);

				ListViewItem objListViewItem = new ListViewItem();
				objListViewItem.SubItems.Insert(0,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemName));
				objListViewItem.SubItems.Insert(1,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.Size.ToString()));
				objListViewItem.SubItems.Insert(2,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemID));
				objListViewItem.SubItems.Insert(3,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemRank.RankValue.ToString()));
				lstItems.Items.Insert(intIndex,objListViewItem);
			}
		}

		private void ReferencePoolManager_OnChange(Lorneno.Client.BusinessObjects.ArbussingReferencePool objArbussingRefPool)
		{
			// Each change overwrites all three labels with the pool's latest figures.
			lblCurrentSize.Text = objArbussingRefPool.CurrentSize.ToString();
			lblTotalFiles.Text = objArbussingRefPool.ItemCount.ToString();
			lblTotalSize.Text = objArbussingRefPool.MaxSize.ToString();
		}

		private void ReferencePoolManager_OnRefItemInsertError(Lorneno.Client.Base.IReferencePoolItem objReferencePoolItem)
		{
			lblStatus.Text = "Item could not be into the reference pool.";
			ListViewItem objListViewItem = new ListViewItem();
			objListViewItem.SubItems.Insert(0,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemName));
			objListViewItem.SubItems.Insert(1,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.Size.ToString()));
			objListViewItem.SubItems.Insert(2,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemID));
			objListViewItem.SubItems.Insert(3,new ListViewItem.ListViewSubItem(objListViewItem,objReferencePoolItem.ItemRank.RankValue.ToString()));
			// Failed items are still listed, but in red, and later deletes or updates match them
			// by ID like any other row.
			objListViewItem.ForeColor = Color.Red;
			lstItems.Items.Add(objListViewItem);
		}
		#endregion
	}
}
