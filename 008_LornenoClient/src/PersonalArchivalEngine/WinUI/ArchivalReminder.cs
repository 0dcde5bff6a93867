/*
 * Reminds the user that an archive run is due and lets them start it now, dismiss it, or snooze it
 * until a time that must fall before the next scheduled archival. On Load, captions come from
 * resource strings, and then Initialize rebuilds the snooze list and checks the radio button that
 * matches the Reminder's type. It also asks ArchivalJobManager for the job's recurrence pattern
 * and last full archive time. From these, the Get...Time methods compute the next archival into
 * _dtNextArchival, plus a span that LoadReminderOptions uses to drop snooze choices reaching past
 * it. Start Archive, Dismiss and an accepted Snooze record a ReminderAction, update the Reminder
 * and hide the form, leaving the outcome in Action, Reminder and ReminderInterval.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// Wraps one Reminder passed in by the caller and changes its ReminderType, ReminderTime and
	/// IsDismissed according to the button pressed.
	/// </summary>
	public class ArchivalReminder : Lorneno.Windows.Forms.LonghornForm
	{
		private System.Windows.Forms.Label lblArchivalTime;
		private System.Windows.Forms.RadioButton rdbFullArchive;		
		private System.Windows.Forms.RadioButton rdbIncrementalArchive;
		private System.Windows.Forms.ComboBox cmbSnoozeOptions;
		private System.ComponentModel.IContainer components;

		private Reminder _objReminder;
		/// <summary>
		/// Next scheduled archival. Initialize sets it to the current time, and whichever
		/// Get...Time method runs replaces it; snooze refuses any snooze ending at or after it.
		/// </summary>
		private DateTime _dtNextArchival;
		/// <summary>
		/// Assigned only by an accepted snooze, so ReminderInterval stays zero after Start Archive
		/// or Dismiss.
		/// </summary>
		private TimeSpan _tmSpan;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox gbSnooze;
		private System.Windows.Forms.Label lblFor;
		private System.Windows.Forms.GroupBox gbReminder;
		private System.Windows.Forms.ToolTip ttp;

		private Lorneno.Windows.Controls.ColorButton btnDismiss;
        private Lorneno.Windows.Controls.ColorButton btnSnooze;
        private Lorneno.Windows.Controls.ColorButton btnStartArchive;

		/// <summary>
		/// Keeps the enum's default value until a button handler (or Enter/Escape) sets it.
		/// </summary>
		private ReminderAction _ReminderAction;	

		public ArchivalReminder(Reminder objReminder)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Stored here so Initialize, which runs on Load, can read its ReminderType.
			_objReminder = objReminder;
		}

		#region Members
		/// <summary>
		/// The selected duration to remind the user again after "Remind Me" button is pressed.
		/// </summary>
		public TimeSpan ReminderInterval
		{
			get { return _tmSpan; }
		}

		/// <summary>
		/// Gets the Reminder Object
		/// </summary>
		public Reminder Reminder
		{
			get 
			{
				return _objReminder;
			}
		}

		public ReminderAction Action
		{
			get { return _ReminderAction; }
		}

		#endregion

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ArchivalReminder));
			this.lblArchivalTime = new System.Windows.Forms.Label();
			this.rdbFullArchive = new System.Windows.Forms.RadioButton();
			this.rdbIncrementalArchive = new System.Windows.Forms.RadioButton();
			this.cmbSnoozeOptions = new System.Windows.Forms.ComboBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.gbSnooze = new System.Windows.Forms.GroupBox();
			this.btnSnooze = new Lorneno.Windows.Controls.ColorButton();
			this.lblFor = new System.Windows.Forms.Label();
			this.gbReminder = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.btnDismiss = new Lorneno.Windows.Controls.ColorButton();
			this.btnStartArchive = new Lorneno.Windows.Controls.ColorButton();
			this.gbSnooze.SuspendLayout();
			this.gbReminder.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblArchivalTime
			// 
			this.lblArchivalTime.Location = new System.Drawing.Point(16, 21);
			this.lblArchivalTime.Name = "lblArchivalTime";
			this.lblArchivalTime.Size = new System.Drawing.Size(280, 28);
			this.lblArchivalTime.TabIndex = 3;
			// 
			// rdbFullArchive
			// 
			this.rdbFullArchive.Checked = true;
			this.rdbFullArchive.Location = new System.Drawing.Point(16, 83);
			this.rdbFullArchive.Name = "rdbFullArchive";
			this.rdbFullArchive.Size = new System.Drawing.Size(296, 21);
			this.rdbFullArchive.TabIndex = 7;
			this.rdbFullArchive.TabStop = true;
			this.rdbFullArchive.Text = "Full Archive";
			this.rdbFullArchive.CheckedChanged += new System.EventHandler(this.rdbFullArchive_CheckedChanged);
			// 
			// rdbIncrementalArchive
			// 
			this.rdbIncrementalArchive.Location = new System.Drawing.Point(16, 111);
			this.rdbIncrementalArchive.Name = "rdbIncrementalArchive";
			this.rdbIncrementalArchive.Size = new System.Drawing.Size(296, 21);
			this.rdbIncrementalArchive.TabIndex = 8;
			this.rdbIncrementalArchive.Text = "Incremental Archive";
			this.rdbIncrementalArchive.CheckedChanged += new System.EventHandler(this.rdbIncrementalArchive_CheckedChanged);
			// 
			// cmbSnoozeOptions
			// 
			this.cmbSnoozeOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSnoozeOptions.Items.AddRange(new object[] {
																  "5 Minutes",
																  "10 Minutes",
																  "15 Minutes",
																  "30 Minutes",
																  "1 Hour",
																  "2 Hours",
																  "4 Hours",
																  "8 Hours",
																  "0.5 Days",
																  "1 Day",
																  "2 Days",
																  "4 Days",
																  "1 Week",
																  "2 Weeks",
																  "3 Weeks",
																  "4 Weeks"});
			this.cmbSnoozeOptions.Location = new System.Drawing.Point(8, 32);
			this.cmbSnoozeOptions.Name = "cmbSnoozeOptions";
			this.cmbSnoozeOptions.Size = new System.Drawing.Size(200, 21);
			this.cmbSnoozeOptions.TabIndex = 9;
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 236);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(384, 34);
			this.lblMessage.TabIndex = 11;
			this.lblMessage.Visible = false;
			// 
			// gbSnooze
			// 
			this.gbSnooze.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.btnSnooze,
																				   this.lblFor,
																				   this.cmbSnoozeOptions,
																				   this.rdbIncrementalArchive,
																				   this.rdbFullArchive});
			this.gbSnooze.Location = new System.Drawing.Point(16, 90);
			this.gbSnooze.Name = "gbSnooze";
			this.gbSnooze.Size = new System.Drawing.Size(384, 139);
			this.gbSnooze.TabIndex = 13;
			this.gbSnooze.TabStop = false;
			this.gbSnooze.Text = "Click snooze to be reminded again in:";
			// 
			// btnSnooze
			// 
			this.btnSnooze.Active = true;
			this.btnSnooze.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnSnooze.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSnooze.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnSnooze.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ForwardDiagonal;
			this.btnSnooze.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnSnooze.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnSnooze.HoverColorB = System.Drawing.Color.White;
			this.btnSnooze.HoverImage = null;
			this.btnSnooze.InActiveImage = null;
			this.btnSnooze.Location = new System.Drawing.Point(232, 32);
			this.btnSnooze.Name = "btnSnooze";
			this.btnSnooze.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnSnooze.NormalColorA = System.Drawing.Color.White;
			this.btnSnooze.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnSnooze.NormalImage = null;
			this.btnSnooze.Radius = 5;
			this.btnSnooze.Size = new System.Drawing.Size(136, 28);
			this.btnSnooze.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnSnooze.TabIndex = 54;
			this.btnSnooze.Text = "Snooze";
			this.btnSnooze.Click += new System.EventHandler(this.btnRemindMe_Click);
			// 
			// lblFor
			// 
			this.lblFor.AutoSize = true;
			this.lblFor.Location = new System.Drawing.Point(16, 62);
			this.lblFor.Name = "lblFor";
			this.lblFor.Size = new System.Drawing.Size(17, 16);
			this.lblFor.TabIndex = 10;
			this.lblFor.Text = "for";
			// 
			// gbReminder
			// 
			this.gbReminder.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblArchivalTime});
			this.gbReminder.Location = new System.Drawing.Point(88, 21);
			this.gbReminder.Name = "gbReminder";
			this.gbReminder.Size = new System.Drawing.Size(312, 62);
			this.gbReminder.TabIndex = 14;
			this.gbReminder.TabStop = false;
			this.gbReminder.Text = "Archiving is due on";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(60, 60);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			// 
			// btnDismiss
			// 
			this.btnDismiss.Active = true;
			this.btnDismiss.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnDismiss.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDismiss.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnDismiss.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ForwardDiagonal;
			this.btnDismiss.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnDismiss.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnDismiss.HoverColorB = System.Drawing.Color.White;
			this.btnDismiss.HoverImage = null;
			this.btnDismiss.InActiveImage = null;
			this.btnDismiss.Location = new System.Drawing.Point(264, 240);
			this.btnDismiss.Name = "btnDismiss";
			this.btnDismiss.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnDismiss.NormalColorA = System.Drawing.Color.White;
			this.btnDismiss.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnDismiss.NormalImage = null;
			this.btnDismiss.Radius = 5;
			this.btnDismiss.Size = new System.Drawing.Size(136, 28);
			this.btnDismiss.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnDismiss.TabIndex = 54;
			this.btnDismiss.Text = "Dismiss";
			this.btnDismiss.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnStartArchive
			// 
			this.btnStartArchive.Active = true;
			this.btnStartArchive.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Rounded;
			this.btnStartArchive.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnStartArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnStartArchive.GradientStyle = Lorneno.Windows.Controls.GradientStyles.ForwardDiagonal;
			this.btnStartArchive.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnStartArchive.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnStartArchive.HoverColorB = System.Drawing.Color.White;
			this.btnStartArchive.HoverImage = null;
			this.btnStartArchive.InActiveImage = null;
			this.btnStartArchive.Location = new System.Drawing.Point(120, 240);
			this.btnStartArchive.Name = "btnStartArchive";
			this.btnStartArchive.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnStartArchive.NormalColorA = System.Drawing.Color.White;
			this.btnStartArchive.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnStartArchive.NormalImage = null;
			this.btnStartArchive.Radius = 5;
			this.btnStartArchive.Size = new System.Drawing.Size(136, 28);
			this.btnStartArchive.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.HighQuality;
			this.btnStartArchive.TabIndex = 55;
			this.btnStartArchive.Text = "Start Archive";
			this.btnStartArchive.Click += new System.EventHandler(this.btnStartArchive_Click);
			// 
			// ArchivalReminder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(410, 286);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnStartArchive,
																		  this.btnDismiss,
																		  this.gbReminder,
																		  this.gbSnooze,
																		  this.lblMessage,
																		  this.pictureBox1});
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArchivalReminder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Archival Reminder";
			this.Load += new System.EventHandler(this.ArchivalReminder_Load);
			this.gbSnooze.ResumeLayout(false);
			this.gbReminder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Runs after LoadString, so the group box caption chosen here replaces the resource
		/// caption. The combo is cleared and refilled from UserMessages so its labels match the
		/// strings LoadReminderOptions compares against.
		/// </summary>
		private void Initialize()
		{
			Scheduler.CreateScheduler();
			ClearCombo();
			FillCombo();
			
			if (_objReminder.ReminderType == ReminderType.FullArchivalReminder)
			{
				rdbFullArchive.Checked = true;
				gbReminder.Text = UserMessages.ARCHIVALREMINDER_FULL_ARCHIVAL_DUE;
				// The label shows the current time; the Load...ReminderOptions call below
				// overwrites _dtNextArchival with the computed next run, but the label keeps this
				// value.
				_dtNextArchival = DateTime.Now;
				if (_dtNextArchival != DateTime.MinValue)
				{
					lblArchivalTime.Text = _dtNextArchival.ToLongDateString() + " " + _dtNextArchival.ToLongTimeString();
					LoadFullReminderOptions();
				}
			}
			else if (_objReminder.ReminderType == ReminderType.IncrementalArchivalReminder)
			{
				// Because both radio buttons share gbSnooze, checking this one unchecks
				// rdbFullArchive, and that handler also rebuilds the combo and calls
				// LoadIncReminderOptions.
				rdbIncrementalArchive.Checked = true;
				gbReminder.Text = UserMessages.ARCHIVALREMINDER_INC_ARCHIVAL_DUE;
				_dtNextArchival = DateTime.Now;
				if (_dtNextArchival != DateTime.MinValue)
				{
					lblArchivalTime.Text = _dtNextArchival.ToLongDateString() + " " + _dtNextArchival.ToLongTimeString();
					LoadIncReminderOptions();
				}
			}
			// Selects the shortest remaining choice; trimming never empties the list, so index 0
			// exists after FillCombo.
			if (cmbSnoozeOptions.Items.Count > 0)
				cmbSnoozeOptions.SelectedIndex = 0;
			
		}

		/// <summary>
		/// Reads the archival job, its last full archive time and its full recurrence pattern, then
		/// trims the snooze list to the time left before the next full run.
		/// </summary>
		private void LoadFullReminderOptions()
		{
			FullRecurrencePattern objFullRecurrencePattern = null;
			DateTime dtLastFullArchived = DateTime.MinValue;
			try
			{
				string strRecurrencePatternID = null;
				ArchivalJobManager mgr = new ArchivalJobManager();
				ArchivalJob objArchivalJob = mgr.GetArchivalJob();
				
				// This is called only when objArchivalJob exists. Any manager exceptions
				// are swallowed, which leaves dtLastFullArchived at MinValue.
				if (objArchivalJob != null)
				{
					dtLastFullArchived = mgr.GetLastFullArchivalTime(objArchivalJob.ArchivalJobID);
					strRecurrencePatternID = objArchivalJob.RecurrencePatternID;
				}
			
				// Without a recurrence pattern ID, no pattern is fetched and the snooze list is
				// left untrimmed.
				if((strRecurrencePatternID !=null) &&
					(strRecurrencePatternID.Length > 0))
					objFullRecurrencePattern = mgr.GetRecurrencePattern(strRecurrencePatternID);
			}
			catch(ArchivalJobManagerInitException AJME){}
			catch(ArchivalJobManagerException AJME){}		


			// MinValue here means no full archive was returned, or a manager exception cut the
			// lookup short. Incremental archiving needs an earlier full archive, so only Full
			// stays selectable.
			if (dtLastFullArchived == DateTime.MinValue)
			{
				rdbIncrementalArchive.Enabled = false;
				rdbFullArchive.Checked = true;
				MessageBox.Show(this, UserMessages.ARCHIVALREMINDER_EARLIER_INC_TIME, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			// When no pattern was found, _dtNextArchival keeps its previous value and every snooze
			// choice stays in the list.
			if (objFullRecurrencePattern != null)
			{
				TimeSpan tmSpan = GetNextFullArchivalTime(objFullRecurrencePattern);
				LoadReminderOptions(tmSpan);	
			}

		}

		/// <summary>
		/// Incremental runs are scheduled relative to the last full archive, so both that time and
		/// the incremental pattern must be found before options are trimmed. Otherwise the form
		/// falls back to Full.
		/// </summary>
		private void LoadIncReminderOptions()
		{
			IncrementalRecurrencePattern objIncrementalRecurrencePattern = null;
			DateTime dtLastFullArchived = DateTime.MinValue;
			try
			{
				string strRecurrencePatternID = null;
				string strArchivalJobID = null;
				
				ArchivalJobManager mgr = new ArchivalJobManager();
				ArchivalJob objArchivalJob = mgr.GetArchivalJob();
				if (objArchivalJob != null)
				{
					strArchivalJobID = objArchivalJob.ArchivalJobID;
					strRecurrencePatternID = objArchivalJob.RecurrencePatternID;
				}
				// Both values are fetched only when a pattern ID exists. Without one,
				// dtLastFullArchived stays MinValue and the fallback below runs.
				if((strRecurrencePatternID !=null) &&
					(strRecurrencePatternID.Length > 0))
				{
					objIncrementalRecurrencePattern = mgr.GetIncrementalRecurrencePattern(strRecurrencePatternID);
					dtLastFullArchived = mgr.GetLastFullArchivalTime(strArchivalJobID);
				}
			}
			catch(ArchivalJobManagerInitException AJME){}
			catch(ArchivalJobManagerException AJME){}		
	
			if (objIncrementalRecurrencePattern != null)
			{
				if (dtLastFullArchived != DateTime.MinValue)
				{
					TimeSpan tmSpan = GetNextIncrementalArcivalTime(dtLastFullArchived, objIncrementalRecurrencePattern);
					LoadReminderOptions(tmSpan);						
					return;
				}
			}

			// When rdbIncrementalArchive was checked, checking Full unchecks it, and its handler
			// rebuilds the combo and runs LoadFullReminderOptions.
			rdbIncrementalArchive.Enabled = false;
			rdbFullArchive.Checked = true;					
			MessageBox.Show(this, UserMessages.ARCHIVALREMINDER_EARLIER_INC_TIME, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
        
		/// <summary>
		/// Loads Reminder options.
		/// </summary>
		private void LoadReminderOptions(TimeSpan tmSpan)
		{
			// Walks the list from its longest choice down and removes choices whose end lies
			// beyond tmSpan. It stops at the first that fits, because FillCombo orders them from
			// shortest to longest. Removing only from the tail keeps each remaining index aligned
			// with GetSelectedSnoozeValue.
			DateTime dtDuration = DateTime.Now;
			DateTime dtSnoozeDate = DateTime.MinValue;

			// loop through drop down. Remove options greater than time span
			for (int i = cmbSnoozeOptions.Items.Count - 1; i > -1; i--)
			{ 
				string strValue = cmbSnoozeOptions.Items[i].ToString();
					
				// A label that matches none of these keeps the previous item's date. On the first
				// pass that date is MinValue, whose negative difference ends the loop at once.
				if (strValue == UserMessages.GLOBALS_ONE_WEEK)
					dtSnoozeDate = dtDuration.AddDays(7);
				else if (strValue == UserMessages.GLOBALS_TWO_WEEKS)
					dtSnoozeDate = dtDuration.AddDays(14);
				else if (strValue == UserMessages.GLOBALS_THREE_WEEKS)
					dtSnoozeDate = dtDuration.AddDays(21);
				else if (strValue == UserMessages.GLOBALS_FOUR_WEEKS)
					dtSnoozeDate = dtDuration.AddDays(28);
				else if (strValue == UserMessages.GLOBALS_FOUR_DAYS)
					dtSnoozeDate = dtDuration.AddDays(4);
				else if (strValue == UserMessages.GLOBALS_TWO_DAYS)
					dtSnoozeDate = dtDuration.AddDays(2);
				else if (strValue == UserMessages.GLOBALS_ONE_DAY)
					dtSnoozeDate = dtDuration.AddDays(1);
				else if (strValue == UserMessages.GLOBALS_HALF_DAY)
					dtSnoozeDate = dtDuration.AddHours(12);
				else if (strValue == UserMessages.GLOBALS_EIGHT_HOURS)
					dtSnoozeDate = dtDuration.AddHours(8);
				else if (strValue == UserMessages.GLOBALS_FOUR_HOURS)
					dtSnoozeDate = dtDuration.AddHours(4);
				else if (strValue == UserMessages.GLOBALS_TWO_HOURS)
					dtSnoozeDate = dtDuration.AddHours(2);
				else if (strValue == UserMessages.GLOBALS_ONE_HOUR)
					dtSnoozeDate = dtDuration.AddHours(1);
				else if (strValue == UserMessages.GLOBALS_FIVE_MINUTES)
					dtSnoozeDate = dtDuration.AddMinutes(5);
				else if (strValue == UserMessages.GLOBALS_TEN_MINUTES)
					dtSnoozeDate = dtDuration.AddMinutes(10);
				else if (strValue == UserMessages.GLOBALS_FIFTEEN_MINUTES)
					dtSnoozeDate = dtDuration.AddMinutes(15);
				else if (strValue == UserMessages.GLOBALS_THIRTY_MINUTES)
					dtSnoozeDate = dtDuration.AddMinutes(30); 

				// Example: with tmSpan of 3 hours, the choices from 4 Weeks down to 4 Hours are
				// removed, and 2 Hours fits, so the loop stops. The Count check keeps at least one
				// choice even when nothing fits.
				if (((dtSnoozeDate.Ticks - dtDuration.Ticks) <= tmSpan.Ticks) || (cmbSnoozeOptions.Items.Count <= 1))
					break;
				else
					cmbSnoozeOptions.Items.RemoveAt(i);
			}
		}

		/// <summary>
		/// Gets the next Full archival time
		/// </summary>
		/// <param name="objFullRecurrencePattern">Full Recurrence Pattern</param>
		/// <returns>TimeSpan</returns>
		private TimeSpan GetNextFullArchivalTime(FullRecurrencePattern objFullRecurrencePattern)
		{
			if (objFullRecurrencePattern.RecurrencePatternType == RecurrencPatternType.Daily)
				return GetTimeForDailyRecurrencePattern(objFullRecurrencePattern);
			else if (objFullRecurrencePattern.RecurrencePatternType == RecurrencPatternType.Weekly)
				return GetTimeForWeeklyRecurrencePattern(objFullRecurrencePattern);
			else if (objFullRecurrencePattern.RecurrencePatternType == RecurrencPatternType.Monthly)
				return GetTimeForMonthlyRecurrencePattern(objFullRecurrencePattern);
			
			// Other pattern types give a zero span and leave _dtNextArchival unchanged.
			// LoadReminderOptions then removes every choice but 5 Minutes.
			return new TimeSpan(0);
		}
	
		/// <summary>
		/// Finds the next point on a grid of fixed intervals counted from the last full archive. It
		/// stores that point in _dtNextArchival and returns the time left until it.
		/// </summary>
		private TimeSpan GetNextIncrementalArcivalTime(DateTime dtLastFullArchived, IncrementalRecurrencePattern objIncrementalRecurrencePattern)
		{
			DateTime dtNow = DateTime.Now;
			DateTime dtTemp = DateTime.MinValue;
			double dblInterval;
			// The interval is expressed in milliseconds, for example 6 hours gives 21,600,000.
			if (objIncrementalRecurrencePattern.IncrementalRecurrencePatternType == IncrementalRecurrencePatternType.Hourly)
				dblInterval = (objIncrementalRecurrencePattern.HoursAfterFull * 60 * 60 * 1000);
			else
				dblInterval = (objIncrementalRecurrencePattern.DaysAfterFull * 24 * 60 * 60 * 1000);

			TimeSpan objTimeDiff = (dtNow - dtLastFullArchived);
			// Example: a 6 hour interval with 14 hours elapsed since the last full archive gives
			// 14 % 6 = 2, so 4 hours remain. An exact multiple of the interval yields a whole
			// interval, never zero.
			double dblRemainder = dblInterval - (objTimeDiff.TotalMilliseconds % dblInterval);

			dtTemp = dtNow.AddMilliseconds(dblRemainder);
			_dtNextArchival = dtTemp;
			return (dtTemp - dtNow);
		}

		/// <summary>
		/// Gets the timespan for Daily recurrence pattern
		/// </summary>
		/// <param name="objFullRecurrencePattern">Recurrence Pattern</param>
		/// <returns>TimeSpan</returns>
		private TimeSpan GetTimeForDailyRecurrencePattern(FullRecurrencePattern objFullRecurrencePattern)
		{
			DateTime dtDate = DateTime.Now;
			DateTime dtTemp = new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, objFullRecurrencePattern.Hours, objFullRecurrencePattern.Minutes, 0);
			// Example: at 18:30 with a pattern time of 17:00, today's slot has passed, so tomorrow
			// 17:00 is used and the span is 22.5 hours. Rebuilding from AddDays(1) carries month
			// and year rollover.
			if(DateTime.Compare(dtDate, dtTemp) > 0)
				dtTemp = new DateTime(dtTemp.AddDays(1).Year, dtTemp.AddDays(1).Month, dtTemp.AddDays(1).Day,objFullRecurrencePattern.Hours, objFullRecurrencePattern.Minutes, 0);
			
			_dtNextArchival = dtTemp;
			return (dtTemp - dtDate);
		}

		/// <summary>
		/// Gets the timespan for Weekly recurrence pattern
		/// </summary>
		/// <param name="objFullRecurrencePattern">Recurrence Pattern</param>
		/// <returns>TimeSpan</returns>
		private TimeSpan GetTimeForWeeklyRecurrencePattern(FullRecurrencePattern objFullRecurrencePattern)
		{
			DateTime dtToday = DateTime.Now;
			DateTime dtTemp;
			int i;
			int iToday = (int)dtToday.DayOfWeek;
			int iLastDay = -1;
			int iFirstDay = -1;
			int iNextArchivalDay = -1;
			bool bFound = false;

			// Finds the earliest and latest weekday numbers present in the pattern.
			for(i = 0; i < 7; i++)
			{
				// DaysOfWeek is a string searched for each digit, numbered like DayOfWeek, with
				// Sunday as 0 and Saturday as 6.
				if((objFullRecurrencePattern.DaysOfWeek.IndexOf(i.ToString()) > -1) && !bFound)
				{
					iFirstDay = i;
					iLastDay = i;
					bFound = true;
				}

				if(objFullRecurrencePattern.DaysOfWeek.IndexOf(i.ToString()) > -1)
				{
					if(bFound)
						iLastDay = i;
				}
			}

			// On or after the last listed weekday, the date wraps to the first listed day of the
			// next week. Example: days 1 and 3 with today 4 gives 7 - 4 + 1 = 3 days ahead,
			// landing on day 0 plus one, which is Monday.
			if(iToday >= iLastDay)
			{
				dtTemp = dtToday.AddDays(7 - iToday + iFirstDay);
				dtTemp = new DateTime(dtTemp.Year, dtTemp.Month, dtTemp.Day, objFullRecurrencePattern.Hours, objFullRecurrencePattern.Minutes, 0);
			}
			else
			{
				// The loop descends, so the last assignment holds the smallest listed day after
				// today. Example: days 1, 3 and 5 with today 2 leaves 3, which is one day ahead.
				// Today itself is never chosen, even if the pattern time is still ahead.
				for(i = iLastDay; i >= iFirstDay; i--)
				{
					if((objFullRecurrencePattern.DaysOfWeek.IndexOf(i.ToString()) > -1) && (i > iToday) )
						iNextArchivalDay = i;
				}
				dtTemp = dtToday.AddDays(iNextArchivalDay - iToday);
				dtTemp = new DateTime(dtTemp.Year, dtTemp.Month, dtTemp.Day, objFullRecurrencePattern.Hours, objFullRecurrencePattern.Minutes, 0);
			}

			_dtNextArchival = dtTemp;
			return (dtTemp - dtToday);
		}

		/// <summary>
		/// Gets the timespan for Monthly recurrence pattern
		/// </summary>
		/// <param name="objFullRecurrencePattern">Recurrence Pattern</param>
		/// <returns>TimeSpan</returns>
		private TimeSpan GetTimeForMonthlyRecurrencePattern(FullRecurrencePattern objFullRecurrencePattern)
		{
			DateTime dtToday = DateTime.Now;
			DateTime dtTemp;
			int iToday = dtToday.Day;

			// On or after the configured day, next month is used, even when today's pattern time
			// has not yet passed.
			if(iToday < objFullRecurrencePattern.DateOfMonth)
			{
				// Clamps to the month's length. Example: DateOfMonth 31 in a 30-day month gives
				// day 30.
				int iNextArchivalDay = (DateTime.DaysInMonth(dtToday.Year, dtToday.Month) > objFullRecurrencePattern.DateOfMonth) ? objFullRecurrencePattern.DateOfMonth : DateTime.DaysInMonth(dtToday.Year, dtToday.Month);
				dtTemp = new DateTime(dtToday.Year, dtToday.Month, iNextArchivalDay, objFullRecurrencePattern.Hours, objFullRecurrencePattern.Minutes, 0);
			}
			else
			{
				// AddMonths keeps the day valid for the target month. The day is then replaced by
				// the clamped DateOfMonth.
				DateTime FutureMonthDate = dtToday.AddMonths(1);
				int iNextArchivalDay = (DateTime.DaysInMonth(FutureMonthDate.Year, FutureMonthDate.Month) > objFullRecurrencePattern.DateOfMonth) ? objFullRecurrencePattern.DateOfMonth : DateTime.DaysInMonth(FutureMonthDate.Year, FutureMonthDate.Month);
				dtTemp = new DateTime(FutureMonthDate.Year, FutureMonthDate.Month, iNextArchivalDay, objFullRecurrencePattern.Hours, objFullRecurrencePattern.Minutes, 0);
			}

			_dtNextArchival = dtTemp;
			return (dtTemp - dtToday);
		}

		/// <summary>
		/// Gets the value of seleted value in cmbSnoozeOption
		/// </summary>
		/// <returns>Value of seleted value in cmbSnoozeOption</returns>
		private double GetSelectedSnoozeValue()
		{
			double dblValue = 5;

			// Each case is the snooze length in minutes for the label at that position in
			// FillCombo; for example index 8 (half a day) gives 720 and index 15 gives 4 × 10080 =
			// 40320. With no selection, the index is -1 and the default of 5 minutes applies.
			switch (cmbSnoozeOptions.SelectedIndex)
			{
				case 0:
					dblValue = 5;
					break;
				case 1:
					dblValue = 10;
					break;
				case 2:
					dblValue = 15;
					break;
				case 3:
					dblValue = 30;
					break;
				case 4:
					dblValue = 60;
					break;
				case 5:
					dblValue = 120;
					break;
				case 6:
					dblValue = 240;
					break;
				case 7:
					dblValue = 480;
					break;
				case 8:
					dblValue = 720;
					break;
				case 9:
					dblValue = 1440;
					break;
				case 10:
					dblValue = 2880;
					break;
				case 11:
					dblValue = 5760;
					break;
				case 12:
					dblValue = 10080;
					break;
				case 13:
					dblValue = 20160;
					break;
				case 14:
					dblValue = 30240;
					break;
				case 15:
					dblValue = 40320;
					break;
				default:
					dblValue = 5;
					break;
            }

			return dblValue;
		}

		private void ArchivalReminder_Load(object sender, System.EventArgs e)
		{
			// LoadString must run first: Initialize overwrites gbReminder.Text, and the radio
			// handlers overwrite btnStartArchive.Text.
			LoadString();
			Initialize();
		}

		private void LoadString()
		{
			Text = FormStrings.ArchivalReminder_Text;
			btnStartArchive.Text = FormStrings.ArchivalReminder_btnStartArchive;
            btnSnooze.Text = FormStrings.ArchivalReminder_btnSnooze;
			rdbFullArchive.Text = FormStrings.ArchivalReminder_rdbFullArchive;
			gbReminder.Text = FormStrings.ArchivalReminder_gbReminder;
			lblFor.Text = FormStrings.ArchivalReminder_lblFor;
            rdbIncrementalArchive.Text = FormStrings.ArchivalReminder_rdbIncrementalArchive;
			gbSnooze.Text = FormStrings.ArchivalReminder_gbSnooze;
			btnDismiss.Text = FormStrings.ArchivalReminder_btnDismiss;

			ttp.SetToolTip(rdbFullArchive, Tooltips.ArchivalReminder_rdbFullArchive);
			ttp.SetToolTip(rdbIncrementalArchive, Tooltips.ArchivalReminder_rdbIncrementalArchive);


		}

		/// <summary>
		/// Marks the reminder dismissed. Escape also reaches this handler through ProcessCmdKey.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_ReminderAction = ReminderAction.Dismiss;
			_objReminder.IsDismissed = true;
			Hide();
			DialogResult = DialogResult.None;

		}

		private void btnRemindMe_Click(object sender, System.EventArgs e)
		{
			// Stores the user's radio choice on the Reminder, so a snooze can change the
			// reminder's type.
			if (rdbFullArchive.Checked)
				_objReminder.ReminderType = ReminderType.FullArchivalReminder;
			else
				_objReminder.ReminderType = ReminderType.IncrementalArchivalReminder;

			// For Full Archival Reminder
			if (_objReminder.ReminderType == ReminderType.FullArchivalReminder)
			{
				double dblValue = GetSelectedSnoozeValue(); 
				DateTime dtTemp = DateTime.Now.AddMinutes(dblValue);

				// The snooze is accepted only if it ends strictly before the computed next
				// archival. Example: with the next run in 20 minutes, 15 Minutes is accepted and
				// 30 Minutes brings up the warning.
				if (DateTime.Compare(_dtNextArchival, dtTemp) > 0)
				{
					_objReminder.ReminderTime = dtTemp;
					// Measured against a second read of the clock, so it is marginally shorter
					// than the chosen minutes.
					_tmSpan = dtTemp - DateTime.Now;

					_ReminderAction = ReminderAction.Snooze;
					Hide();
					DialogResult = DialogResult.None;
				}
				else
				{
					MessageBox.Show(UserMessages.ARCHIVALREMINDER_EARLIER_FULL_TIME, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				// The type was just set to Full, so the incremental branch below is skipped.
				return;
			}
			// Same check as the full branch, with the incremental message shown when the snooze
			// reaches the next run.
			if (_objReminder.ReminderType == ReminderType.IncrementalArchivalReminder)
			{
				// For Incremental Archive Reminder
				double dblValue = GetSelectedSnoozeValue(); 
				DateTime dtTemp = DateTime.Now.AddMinutes(dblValue);

				if (DateTime.Compare(_dtNextArchival, dtTemp) > 0)
				{
					_objReminder.ReminderTime = dtTemp;
					_tmSpan = dtTemp - DateTime.Now;
					_ReminderAction = ReminderAction.Snooze;
					Hide();
					DialogResult = DialogResult.None;
				}
				else
				{
					MessageBox.Show(UserMessages.ARCHIVALREMINDER_EARLIER_INC_TIME, UserMessages.GLOBALS_APPLICATION_NAME);
				}
			}
		}

		/// <summary>
		/// Needs no time check. It records the action and the radio choice, and Enter also reaches
		/// this handler through ProcessCmdKey.
		/// </summary>
		private void btnStartArchive_Click(object sender, System.EventArgs e)
		{
			_ReminderAction = ReminderAction.StartArchive;

			if (rdbFullArchive.Checked)
				_objReminder.ReminderType = ReminderType.FullArchivalReminder;
			else
				_objReminder.ReminderType = ReminderType.IncrementalArchivalReminder;

			Hide();
			DialogResult = DialogResult.None;
		}


		/// <summary>
		/// Fires on both check and uncheck. Unchecking means Incremental was chosen, so the snooze
		/// list is rebuilt and trimmed for the incremental schedule, which also recomputes
		/// _dtNextArchival.
		/// </summary>
		private void rdbFullArchive_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdbFullArchive.Checked)
				btnStartArchive.Text = UserMessages.ARCHIVALREMINDER_START_ARCHIVE_NOW;
			else
			{
				ClearCombo();
				FillCombo();
				LoadIncReminderOptions();
				if (cmbSnoozeOptions.Items.Count > 0)
					cmbSnoozeOptions.SelectedIndex = 0;
                btnStartArchive.Text = UserMessages.ARCHIVALREMINDER_START_QUICK_ARCHIVE_NOW;
			}
		}

		/// <summary>
		/// Mirror of the full handler: on uncheck the list is rebuilt for the full schedule.
		/// </summary>
		private void rdbIncrementalArchive_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdbIncrementalArchive.Checked)
				btnStartArchive.Text = UserMessages.ARCHIVALREMINDER_START_QUICK_ARCHIVE_NOW;
			else
			{
				ClearCombo();
				FillCombo();
				LoadFullReminderOptions();
				if (cmbSnoozeOptions.Items.Count > 0)
					cmbSnoozeOptions.SelectedIndex = 0;
                btnStartArchive.Text = UserMessages.ARCHIVALREMINDER_START_ARCHIVE_NOW;
			}

		}
		private void ClearCombo()
		{
			cmbSnoozeOptions.Items.Clear();
		}

		/// <summary>
		/// This order is a contract. GetSelectedSnoozeValue maps positions to minutes and
		/// LoadReminderOptions assumes ascending length, so reordering or inserting labels breaks
		/// both.
		/// </summary>
		private void FillCombo()
		{
			cmbSnoozeOptions.Items.AddRange(new object[] 
			{
				UserMessages.GLOBALS_FIVE_MINUTES,
				UserMessages.GLOBALS_TEN_MINUTES,
				UserMessages.GLOBALS_FIFTEEN_MINUTES,
				UserMessages.GLOBALS_THIRTY_MINUTES,
				UserMessages.GLOBALS_ONE_HOUR,
				UserMessages.GLOBALS_TWO_HOURS,
				UserMessages.GLOBALS_FOUR_HOURS,
				UserMessages.GLOBALS_EIGHT_HOURS,
				UserMessages.GLOBALS_HALF_DAY,
				UserMessages.GLOBALS_ONE_DAY,
				UserMessages.GLOBALS_TWO_DAYS,
				UserMessages.GLOBALS_FOUR_DAYS,
				UserMessages.GLOBALS_ONE_WEEK,
				UserMessages.GLOBALS_TWO_WEEKS,
				UserMessages.GLOBALS_THREE_WEEKS,
				UserMessages.GLOBALS_FOUR_WEEKS
			});
		}

		/// <summary>
		/// Reads the current radio choice and is independent of the Reminder's stored type.
		/// </summary>
		public ArchivalType GetArchivalType()
		{
			if( rdbFullArchive.Checked )
				return ArchivalType.Full;
			else
				return ArchivalType.Incremental;
		}

        /// <summary>
        /// Process Command Key
        /// </summary>
        /// <param name="keyData">KeyData</param>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            // Returning true consumes the key, so Enter and Escape act on the form regardless of
            // which control has focus.
            if (keyData == Keys.Enter)
            {
                btnStartArchive_Click(this, null);
                return true;
            }

            if (keyData == Keys.Escape)
            {
                btnCancel_Click(this, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

	}

}
