/*
 * A Windows Forms window that asks an archival configuration manager for its log entries once,
 * while it is being constructed. It shows each entry as a row in a details-view list that fills
 * the form. Nothing reloads the list afterwards, so the rows reflect the log as it was when the
 * window opened.
 */
namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class LogView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Positions of each value within a row. These must follow the order of the headers passed
		/// to Columns.AddRange, or values appear under the wrong headings.
		/// </summary>
		private const int COL_LOG_ENTRY_ID			= 0;
		private const int COL_LOG_ENTRY_TIME		= 1;
		private const int COL_LOG_ENTRY_SOURCE		= 2;
		private const int COL_LOG_ENTRY_CATEGORY	= 3;
		private const int COL_LOG_ENTRY_EVENT		= 4;
		private const int COL_LOG_ENTRY_USER		= 5;
		private const int COL_LOG_ENTRY_MACHINE		= 6;
		private const int COL_LOG_ENTRY_DESCRIPTION	= 7;

		private System.Windows.Forms.ColumnHeader colLogEntryID;
		private System.Windows.Forms.ColumnHeader colLogEntryTime;
		private System.Windows.Forms.ColumnHeader colSource;
		private System.Windows.Forms.ColumnHeader colCategory;
		private System.Windows.Forms.ColumnHeader colEvent;
		private System.Windows.Forms.ColumnHeader colUser;
		private System.Windows.Forms.ColumnHeader colMachineName;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ListView lvwLog;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LogView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This call must come after InitializeComponent, because lvwLog is created there.
			LoadLogEntries();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwLog = new System.Windows.Forms.ListView();
			this.colLogEntryID = new System.Windows.Forms.ColumnHeader();
			this.colLogEntryTime = new System.Windows.Forms.ColumnHeader();
			this.colSource = new System.Windows.Forms.ColumnHeader();
			this.colCategory = new System.Windows.Forms.ColumnHeader();
			this.colEvent = new System.Windows.Forms.ColumnHeader();
			this.colUser = new System.Windows.Forms.ColumnHeader();
			this.colMachineName = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvwLog
			// 
			this.lvwLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colLogEntryID,
																					  this.colLogEntryTime,
																					  this.colSource,
																					  this.colCategory,
																					  this.colEvent,
																					  this.colUser,
																					  this.colMachineName,
																					  this.colDescription});
			this.lvwLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwLog.Location = new System.Drawing.Point(0, 0);
			this.lvwLog.Name = "lvwLog";
			this.lvwLog.Size = new System.Drawing.Size(472, 509);
			this.lvwLog.TabIndex = 0;
			this.lvwLog.View = System.Windows.Forms.View.Details;
			// 
			// colLogEntryID
			// 
			this.colLogEntryID.Text = "Log Entry ID";
			// 
			// colLogEntryTime
			// 
			this.colLogEntryTime.Text = "Log Entry Time";
			// 
			// colSource
			// 
			this.colSource.Text = "Source";
			// 
			// colCategory
			// 
			this.colCategory.Text = "Category";
			// 
			// colEvent
			// 
			this.colEvent.Text = "Event";
			// 
			// colUser
			// 
			this.colUser.Text = "User";
			// 
			// colMachineName
			// 
			this.colMachineName.Text = "Machine Name";
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			// 
			// LogView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(472, 509);
			this.Controls.Add(this.lvwLog);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "LogView";
			this.Text = "LogEntry";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A manager initialisation exception or a read exception leaves the list empty and the
		/// form still opens; any other exception propagates out of the constructor.
		/// </summary>
		private void LoadLogEntries()
		{
			Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalConfigurationManager objArchivalConfigurationManager = null;
			Lorneno.Client.PersonalArchivalEngine.Base.LogEntry[] objLogEntries = null;

			try
			{
				objArchivalConfigurationManager = new Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalConfigurationManager();
			}
			catch (Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalConfigurationManagerInitException)
			{
			}

			// Only reached when the constructor threw its init exception.
			if (objArchivalConfigurationManager == null)
			{
				return;
			}

			try
			{
				objLogEntries = objArchivalConfigurationManager.GetLogEntries();
			}
			catch (Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalConfigurationManagerException)
			{
			}


			// The value is null when GetLogEntries threw or returned null; an empty array also
			// adds no rows.
			if (objLogEntries != null)
			{
				for (int i = 0; i < objLogEntries.Length; i++)
				{
					System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();

					// A new item's SubItems starts with one empty entry, so each insert lands just
					// before it. The eight values therefore fill indices 0 to 7 in column order,
					// and index 0 also serves as the item's own text.
					item.SubItems.Insert(COL_LOG_ENTRY_ID, new ListViewItem.ListViewSubItem(item, objLogEntries[i].LogEntryID));
					item.SubItems.Insert(COL_LOG_ENTRY_TIME, new ListViewItem.ListViewSubItem(item, objLogEntries[i].LogEntryTime.ToString()));
					item.SubItems.Insert(COL_LOG_ENTRY_SOURCE, new ListViewItem.ListViewSubItem(item, objLogEntries[i].Source));
					item.SubItems.Insert(COL_LOG_ENTRY_CATEGORY, new ListViewItem.ListViewSubItem(item, objLogEntries[i].Category));
					item.SubItems.Insert(COL_LOG_ENTRY_EVENT, new ListViewItem.ListViewSubItem(item, objLogEntries[i].Event));
					item.SubItems.Insert(COL_LOG_ENTRY_USER, new ListViewItem.ListViewSubItem(item, objLogEntries[i].User));
					item.SubItems.Insert(COL_LOG_ENTRY_MACHINE, new ListViewItem.ListViewSubItem(item, objLogEntries[i].MachineName));
					item.SubItems.Insert(COL_LOG_ENTRY_DESCRIPTION, new ListViewItem.ListViewSubItem(item, objLogEntries[i].Description));

					this.lvwLog.Items.Add(item);
				}
			}
		}
	}
}
