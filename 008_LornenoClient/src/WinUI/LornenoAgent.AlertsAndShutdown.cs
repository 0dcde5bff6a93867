/*
 * Implements the shutdown and alert side of the tray agent form, plus helper types used with it.
 * The monitor-info methods share one cached record in _mbackMonitorInfo, read from the monitor
 * information file on first use. PersistStartTime and PersistShouldValidate only change that
 * cached record. PersistEndTime and PersistSessionEndReason write the same record back through
 * Globals.PersistServiceInfo, so earlier cached changes reach disk with them. When a loading
 * command finishes, the form restores its tray icon and may raise a no-backup alert through the
 * external alert manager, whose button choices open the main panel or an upgrade URL. The helper
 * types cover serialized update flags, error event data, a certificate policy, a lazily created
 * watch-manager holder, and a remotable controller that forwards each call to a static event.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.ServiceProcess;
using System.Xml.Serialization;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;

using Microsoft.ApplicationBlocks.Updater;
using Microsoft.ApplicationBlocks.Updater.Downloaders;
using MBKAlertLib;

using Lorneno.Client.Base;
using Lorneno.Common;
using Lorneno.Utility.Compression;
using Lorneno.Interfacing.Library;

using Lorneno.Client.BusinessObjects;
using Lorneno.Windows.Controls;
using Lorneno.Client.WinUI;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.WinUI;
using Lorneno.Client.Resources;

namespace Lorneno.Client.WinUI
{
	public partial class LornenoAgent : System.Windows.Forms.Form
	{
		#region enum
		private enum enRelation
		{
			/// <summary>
			/// The element being added becomes a child of the passed element. 
			/// </summary>
			Children,

			/// <summary>
			/// The element being added becomes a parent of the passed element.
			/// </summary>
			Parent,

			/// <summary>
			/// The element being added becomes a sibling of the passed element.
			/// </summary>
			Sibling
		}

		#endregion enum

		private static AppStartConfiguration config = null;
		private static System.Threading.Mutex mtx = null;
		private delegate void ShowUIHandler();
		private delegate void dlgAddLornenoFile(string Path);
		private delegate void dlgCreateFile(object sender,WatchEventArgs e);
		
		/// <summary>
		/// Loads the cached monitor record, or a new one with ShouldVerify set when none exists,
		/// stamps the end time and writes the whole record to the monitor file.
		/// </summary>
		public void PersistEndTime(DateTime dtEndTime)
		{
			string strServiceInfoPath = Helper.GetMonitorInformationFilePath();
			MBackMonitorInfo objMBackMonitorInfo = ReadServiceInfo(strServiceInfoPath);
			if(null == objMBackMonitorInfo)
			{
				objMBackMonitorInfo = new MBackMonitorInfo();
				objMBackMonitorInfo.ShouldVerify = true;												
			}			
			objMBackMonitorInfo.ApplicationEndTime = dtEndTime;
			Globals.PersistServiceInfo(strServiceInfoPath,objMBackMonitorInfo);			 
		}

		/// <summary>
		/// Only swaps the tray text to the loading message; PAECommandManager_OnFinishCommand sets
		/// it back to the application name when validation or loading ends.
		/// </summary>
		private void niLorneno_Click(object sender, System.EventArgs e)
		{
			niLorneno.Text = UserMessages.ARBUSAGENT_LOADING;
		}

		/// <summary>
		/// Online and hybrid modes go through HandleApplicationExit; any other mode ends the
		/// process at once with exit code 0, so nothing in this file persists an end time on that
		/// path.
		/// </summary>
		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			if((objApplicationMode == ApplicationMode.OnLine)||(objApplicationMode == ApplicationMode.Hybrid))
			{
				HandleApplicationExit();
			}
			else
			{
				Environment.Exit(0);
			}
		}


		
		/// <summary>
		/// The balloon-click handler is attached only around the ShowBalloon call and removed right
		/// after it, and any exception from showing the balloon is swallowed.
		/// </summary>
		private void ArchivalAgent_OnNotify(string title, string msg,NotifyInfoFlags flag, int timeout)
		{
			try
			{
				niLorneno.BalloonClick +=new EventHandler(niLorneno_OnNotify_BalloonClick);
				niLorneno.ShowBalloon(title, msg, flag, timeout);
				niLorneno.BalloonClick -=new EventHandler(niLorneno_OnNotify_BalloonClick);
			}
			catch{}
		}

		private void niLorneno_OnNotify_BalloonClick(object sender,EventArgs e)
		{
		}		

		private void LornenoAgent_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{		
		}

		/// <summary>
		/// Returns whatever the job manager reports, so the result is null when no archival job
		/// exists.
		/// </summary>
		private ArchivalJob GetDefaultArchivalJob()
		{
			ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
			ArchivalJob objJob = objArchivalJobManager.GetArchivalJob();
			if(null != objJob)
			{
				return objJob;
			}
			return null;
		}

		/// <summary>
		/// When the alert is due, the problem status is written to the registry before the alert
		/// appears; otherwise the archival list manager is asked to update the protection status
		/// instead.
		/// </summary>
		private void ShowNoBackupAlertIfRequired()
		{
			if(IsNoBackupAlertRequired())
			{						
				try
				{
					// If even the status flag cannot be written, the detailed message write is
					// skipped, but the alert is still shown.
					RegHelper.WriteQueryStatus(PROBLEMSTATUS);
				}
				catch (Exception x)
				{
					ExceptionPublisher.Publish(x);
					ShowNoBackupAlert();
					return;
				}
				// The same DaysOfNoBackup value used by IsNoBackupAlertRequired fills the detail
				// text, for example "7" when the setting is 7.
				int nNoBackupThresholdDays = System.Convert.ToInt32(ConfigurationSettings.AppSettings["DaysOfNoBackup"]);
				string sDetail = string.Format(UserMessages.ALERT_NO_BACKUP_DETAIL, nNoBackupThresholdDays);
				string formattedMsg = UserMessages.GLOBALS_GET_FORMATTED_PROBLEM(sDetail);

				try
				{
					RegHelper.WriteQueryStatusString(formattedMsg);
				}
				catch (Exception x)
				{
					ExceptionPublisher.Publish(x);
				}
				finally
				{
					// Placed in finally so the alert appears whether or not the formatted message
					// reached the registry.
					ShowNoBackupAlert();
				}					
			}
			else
			{
				try
				{
					ArchivalListManager objArchivalListManager = ArchivalListManager.CreateArchivalListManager();
					objArchivalListManager.ChangeProtectionStatus();
				}
				catch(Exception ex)
				{
					ExceptionPublisher.Publish(ex);
				}
			}
		}

		/// <summary>
		/// Determine if an alert should be shown based on the most recent backup time compared to the number of days
		/// allowed for no backup.
		/// </summary>
		/// <returns></returns>
		private bool IsNoBackupAlertRequired()
		{									
			// In hybrid mode both checks below run and either one alone can set the result to
			// true. Convert.ToInt32 gives 0 when the DaysOfNoBackup key is missing and throws if
			// it is not numeric.
			bool bIsNoBackupAlertRequired = false;
			//Get Number of days after which the user should be sent a no backup alert for both online and offline modes
			int nNoBackupThresholdDays = System.Convert.ToInt32(ConfigurationSettings.AppSettings["DaysOfNoBackup"]);						
	
			//Put the operations inside this block for online backup
			if((objApplicationMode == ApplicationMode.Hybrid)||(objApplicationMode == ApplicationMode.OnLine))
			{				
				DateTime dtCurrentTime = DateTime.Now;
				DateTime dtLastSchedulerRun = objConfigMgr.GetSchedulerConfiguration().LastArbussed;
				// A last scheduler run equal to the converted minimum date means no online backup
				// has been recorded, so this check raises no alert.
				if(dtLastSchedulerRun != DateTime.MinValue.ToUniversalTime())
				{
					TimeSpan tElapsedTimeAfterLastOnlineLorneno = dtCurrentTime.ToUniversalTime() - dtLastSchedulerRun;
					// TimeSpan.Days counts whole days only. With a threshold of 7, an elapsed 7
					// days 23 hours gives Days = 7 and no alert, and 8 days gives an alert. Less
					// than a full day never alerts, even with a threshold of 0.
					if((tElapsedTimeAfterLastOnlineLorneno.Days > 0) && (tElapsedTimeAfterLastOnlineLorneno.Days > nNoBackupThresholdDays))
					{
						bIsNoBackupAlertRequired = true;
					}
				}
			}

			//Put the code inside this block for offline backup
			if((objApplicationMode == ApplicationMode.Hybrid)||(objApplicationMode == ApplicationMode.OffLine))
			{								
				// Offline backups are measured in local time, while the online check above
				// compares in UTC.
				ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
				ArchivalJob objDefaultArchivalJob = GetDefaultArchivalJob();
				//Time at which the last backup was done
				DateTime dtLastBackup = DateTime.Now;
				DateTime dtCurrentTime = DateTime.Now;

				if(null != objDefaultArchivalJob)
				{
					//Get the last succesful archival performed
					dtLastBackup = objArchivalJobManager.GetLastArchivalTime(objDefaultArchivalJob.ArchivalJobID);
					//Only proceed if we have an archival was done on this system
					if(dtLastBackup != DateTime.MinValue)
					{
						// Reached only when a default job exists and has a recorded archival time.
						// With no job, or a minimum-date result, the offline check leaves the flag
						// unchanged.
						TimeSpan tElapsedTimeAfterLastLorneno = dtCurrentTime - dtLastBackup;
						if((tElapsedTimeAfterLastLorneno.Days > 0) && (tElapsedTimeAfterLastLorneno.Days > nNoBackupThresholdDays))
						{
							bIsNoBackupAlertRequired = true;
						}
					}
				}
			}
			return bIsNoBackupAlertRequired;
			
		}
		
		/// <summary>
		/// Displays the Upsell alerts from the MBack alert manager
		/// </summary>
		private void ShowUpsellAlert()
		{				
			// The alert has two buttons. The alert manager returns "1" for the first (buy) button
			// and "2" for the second (remind) button.
			string[] actions = new string[2];                
			actions[0] = UserMessages.ALERTACTION_UPSELL_BUY;                
			actions[1] = UserMessages.ALERTACTION_UPSELL_REMIND;

			//For confirming if the alert is already shown
			bool bAlertShown = false;		

			try
			{
				//Do not show another alert if already shown
				if(!bAlertShown)
				{
					//Show the alert
					bAlertShown = true;
					AlertMgrClass pObj = new AlertMgrClass();

					object objRetValue = pObj.ShowAlert("{DA9BC0E3-1AC4-4acb-9357-16BAB6958214}",
						UserMessages.ALERTTYPENAME,
						"{0DCF153A-C622-4270-B4D2-D00E81DE3068}",
						UserMessages.ALERTGROUPNAME,
						UserMessages.ALERT_UPSELL_TITLE,
						UserMessages.ALERT_UPSELL_DETAIL,
						2,
						true,
						actions[0],
						actions[1],
						null,
						null,
						300,
						100,
						"en-us");

					//Reset the flag as the alert is closed now
					bAlertShown = false;
						
					//User pressed the left most button
					if (objRetValue != null)
					{
						if(objRetValue.ToString() == "1")
						{
							// The UpgradeUrl setting is stored encrypted. It is decrypted with the
							// general crypto settings and passed to Process.Start, which opens it
							// through the shell.
							string strUpgradeUrl = ConfigurationSettings.AppSettings["UpgradeUrl"];																
							CryptoSettingsGenerator objCryptoSettingsGenerator = new CryptoSettingsGenerator();
							CryptoSettings objCryptoSettings = objCryptoSettingsGenerator.GetGeneralCryptoSettings();
							string strDecryptedUpgradeUrl = RijndaelCryptoHelper.Decrypt(strUpgradeUrl,objCryptoSettings);
							Process.Start(strDecryptedUpgradeUrl);
							return;
						}
						else if(objRetValue.ToString() == "2")
						{
							return;
						}
					}
				}
			}
			catch (Exception e)
			{		
				bAlertShown = false;
				ExceptionPublisher.Publish(e);
			}
		}

		/// <summary>
		/// Shows the no backup alert from the MBack alert manager
		/// </summary>
		private void ShowNoBackupAlert()
		{						
			// The buttons depend on the mode. Hybrid gets online, offline and remind. Online-only
			// and offline-only get their one backup button plus remind, with the third slot null.
			// In any other mode actions stays null, so indexing it inside the try throws and the
			// exception is only published.
			string[] actions = null;
            if (this.objApplicationMode == ApplicationMode.Hybrid)
            {
                actions = new string[3];                
			    actions[0] = UserMessages.ALERTACTION_NO_BACKUP_ONLINE;
			    actions[1] = UserMessages.ALERTACTION_NO_BACKUP_OFFLINE;                                                
				actions[2] = UserMessages.ALERTACTION_NO_BACKUP_REMIND;
            }
            if(this.objApplicationMode == ApplicationMode.OnLine)
            {
				actions = new string[3];
                actions[0] = UserMessages.ALERTACTION_NO_BACKUP_ONLINE;            
				actions[1] = UserMessages.ALERTACTION_NO_BACKUP_REMIND;
				actions[2] = null;
            }
            if(this.objApplicationMode == ApplicationMode.OffLine)
            {				
				actions = new string[3];
                actions[0] = UserMessages.ALERTACTION_NO_BACKUP_OFFLINE;            
                actions[1] = UserMessages.ALERTACTION_NO_BACKUP_REMIND;
				actions[2] = null;
            }
			
			//For confirming if the alert is already shown
			bool bAlertShown = false;		

			try
			{
				//Do not show another alert if already shown
				if(!bAlertShown)
				{
					//Show the alert
					bAlertShown = true;
					AlertMgrClass pObj = new AlertMgrClass();
										
					string sDetail = UserMessages.ALERT_NO_BACKUP_DETAIL;
					sDetail = string.Format(sDetail, ConfigurationSettings.AppSettings["DaysOfNoBackup"]);

					object objRetValue = pObj.ShowAlert(
						"{9B0BCC6E-94AF-4c25-AE95-4B6A33A6ECE3}",
						UserMessages.ALERTTYPENAME,
						"{EDF3A813-EEFC-445d-A4D3-F7907D068521}",
						UserMessages.ALERTGROUPNAME,
						UserMessages.ALERT_NO_BACKUP_TITLE,
						sDetail,
						2,
						true,
						actions[0],
						actions[1],
						actions[2],
						null,
						300,
						100,
						"en-us");
					//Reset the flag as the alert is closed now
					bAlertShown = false;
						
					//User pressed the "Back up Online" action button in case of OnLine and Hybrid modes
                    if(objRetValue != null)
					{
						// Button 1 is the online button except in offline-only mode.
						// CreateMainPanel is therefore given 1 alongside the offline button and 0
						// alongside the online button.
						if (objRetValue.ToString() == "1")
						{
							MainPanel frmLocalMainPanel = CreateMainPanel(this.objApplicationMode == ApplicationMode.OffLine ? 1 : 0);
							frmLocalMainPanel.Show();
							return;
						}
						else if(objRetValue.ToString() == "2")
						{
							// Button 2 is the remind button outside hybrid mode, so only hybrid
							// mode opens a panel here, with the offline index 1.
							if(this.objApplicationMode != ApplicationMode.Hybrid)
							{
								return;
							}
							MainPanel frmLocalMainPanel = CreateMainPanel(1);
							frmLocalMainPanel.Show();
							return;
						}

						else if(objRetValue.ToString() == "3")
						{
							return;
						}
					}
				}
			}
			catch (Exception e)
			{		
				bAlertShown = false;
				ExceptionPublisher.Publish(e);
			}
		}

		/// <summary>
		/// Scans every installed service for a case-sensitive name match. It returns true as soon
		/// as Start does not throw, without waiting for the service to run. It returns false when
		/// no service matches or Start fails.
		/// </summary>
		private bool StartService(string svcName)
		{
			bool bStarted = false;
			ServiceController [] scService = ServiceController.GetServices();
			int nLength = scService.Length;
			for(int i= 0; i<nLength; i++)
			{
				if(string.Compare(scService[i].ServiceName, svcName, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					try
					{						
						scService[i].Start();					
						bStarted = true;
					}
					catch(Exception e)
					{
						bStarted = false;
						ExceptionPublisher.Publish(e);
					}
					break;
				}
			}
			return bStarted;
		}

		/// <summary>
		/// Unlike StartService, the controller is built straight from the name, so an unknown
		/// service surfaces as an exception from Stop, which is published and reported as false. It
		/// does not wait for the service to stop.
		/// </summary>
		private bool StopService(string svcName)
		{
			bool bStopped = false;
			ServiceController scService = new ServiceController(svcName);
			try
			{	
				scService.Stop();
				bStopped = true;					
			}
			catch(Exception e)
			{
				bStopped = false;
				ExceptionPublisher.Publish(e);
			}
			return bStopped;
		}

		/// <summary>
		/// Changes only the cached record and does not write the file. The start time reaches disk
		/// with the next call that persists the record, such as PersistEndTime or
		/// PersistSessionEndReason.
		/// </summary>
		public void PersistStartTime(DateTime dtStartTime)
		{
			string strServiceInfoPath = Helper.GetMonitorInformationFilePath();
			MBackMonitorInfo objMBackMonitorInfo = ReadServiceInfo(strServiceInfoPath);
			if (null == objMBackMonitorInfo)
			{
				objMBackMonitorInfo = new MBackMonitorInfo();
				objMBackMonitorInfo.ShouldVerify = true;								
			}
			else if(objMBackMonitorInfo.ApplicationEndTime == DateTime.MinValue)
			{
				// An end time still at the minimum value means the previous run never recorded an
				// end, so verification is requested.
				objMBackMonitorInfo.ShouldVerify = true;								
			}
			objMBackMonitorInfo.ApplicationStartTime = dtStartTime;
			// Clearing the end time here lets the next start detect an unrecorded end through the
			// check above.
			objMBackMonitorInfo.ApplicationEndTime = DateTime.MinValue;
			_mbackMonitorInfo = objMBackMonitorInfo;

			
		}

		/// <summary>
		/// Like PersistStartTime, this updates the cached record only. The ShouldVerify assignment
		/// below overrides the default set for a new record.
		/// </summary>
		public void PersistShouldValidate(bool shouldValidate)
		{
			string strServiceInfoPath = Helper.GetMonitorInformationFilePath();
			MBackMonitorInfo objMBackMonitorInfo = ReadServiceInfo(strServiceInfoPath);
			if (null == objMBackMonitorInfo)
			{
				objMBackMonitorInfo = new MBackMonitorInfo();
				objMBackMonitorInfo.ShouldVerify = true;				
			}
			objMBackMonitorInfo.ShouldVerify = shouldValidate;						
			_mbackMonitorInfo = objMBackMonitorInfo;
		}

		/// <summary>
		/// Reads the file only while the cache is null. A null result from Globals.ReadServiceInfo
		/// is retried on the next call, and once a record is cached every caller shares and mutates
		/// that same object.
		/// </summary>
		private MBackMonitorInfo ReadServiceInfo(string strInfoFile)
		{			
			if(_mbackMonitorInfo == null)
			{
				_mbackMonitorInfo = Globals.ReadServiceInfo(strInfoFile);
			}
			return _mbackMonitorInfo;
		}

		/// <summary>
		/// FileMode.Create replaces any existing file and FileShare.None blocks other opens while
		/// writing. The stream is closed in finally, but exceptions from opening or serializing
		/// reach the caller.
		/// </summary>
		private void PersistUpdateInfo(string strUpdateInfoPath, UpdateInfo objUpdateInfo)
		{
			FileStream objStream = null;
			try 
			{
				objStream = new FileStream(strUpdateInfoPath, FileMode.Create, FileAccess.Write, FileShare.None);
				if(null != objStream)
				{					
					XmlSerializer objSerializer = new XmlSerializer(typeof(UpdateInfo));
					objSerializer.Serialize(objStream, objUpdateInfo);
				}
			}
			finally
			{							
				if(null != objStream)
				{
					objStream.Close();
					objStream = null;
				}
			}
		}

		#region Startup and Shutdown
		
		/// <summary>
		/// A logoff is recorded as LogOff and every other session end reason as ShutDown, both
		/// stamped with the local time, before the shared exit routine runs.
		/// </summary>
		private void SystemEvents_SessionEnding(object sender, Microsoft.Win32.SessionEndingEventArgs e)
		{
			if(e.Reason == Microsoft.Win32.SessionEndReasons.Logoff)
			{
				//Persist Session End Reason as Logoff
				PersistSessionEndReason(SessionEndReason.LogOff, DateTime.Now);
			}
			else
			{
				//Persist Session End Reason as Restart or ShutDown or Manual Service Restart
				PersistSessionEndReason(SessionEndReason.ShutDown, DateTime.Now);
			}
			AppExitSnippet();
		}

		/// <summary>
		/// Writes the end time and the reason together in one persist, so both land in the file at
		/// once.
		/// </summary>
		private void PersistSessionEndReason(SessionEndReason sessionEndReason, DateTime dtApplicationEndTime)
		{
			string strServiceInfoPath = Helper.GetMonitorInformationFilePath();
			MBackMonitorInfo objMBackMonitorInfo = ReadServiceInfo(strServiceInfoPath);
			if (null == objMBackMonitorInfo)
			{
				objMBackMonitorInfo = new MBackMonitorInfo();
				objMBackMonitorInfo.ShouldVerify = true;								
			}
			objMBackMonitorInfo.ApplicationEndTime = dtApplicationEndTime;
			objMBackMonitorInfo.SessionEndReason = sessionEndReason;
			Globals.PersistServiceInfo(strServiceInfoPath,objMBackMonitorInfo);
		}

		/// <summary>
		/// This overload records only the reason and keeps whatever end time the cached record
		/// already holds.
		/// </summary>
		private void PersistSessionEndReason(SessionEndReason sessionEndReason)
		{
			string strServiceInfoPath = Helper.GetMonitorInformationFilePath();
			MBackMonitorInfo objMBackMonitorInfo = ReadServiceInfo(strServiceInfoPath);
			if (null == objMBackMonitorInfo)
			{
				objMBackMonitorInfo = new MBackMonitorInfo();
				objMBackMonitorInfo.ShouldVerify = true;								
			}
			objMBackMonitorInfo.SessionEndReason = sessionEndReason;
			Globals.PersistServiceInfo(strServiceInfoPath,objMBackMonitorInfo);
		}

		#endregion

		#region Event handlers forwarded from MainPanel

		/// <summary>
		/// Disposes the closed panel and clears the field, so a later request has to create a new
		/// panel.
		/// </summary>
		private void frmMainPanel_Closed(object sender, EventArgs e)
		{
			if(null != frmMainPanel)
			{
				frmMainPanel.Dispose();
				frmMainPanel = null;
			}
		}

		/// <summary>
		/// The loading flag is set for every finished command, including tags not matched below.
		/// cmd.Tag must not be null, because its ToString is called for each comparison.
		/// </summary>
		private void PAECommandManager_OnFinishCommand(Command cmd)
		{
			bIsLoadingDone = true;
			if(cmd.Tag.ToString().CompareTo(PAEApplicationCommand.Validate.ToString()) == 0)
			{	
				// Removing before adding keeps exactly one subscription per handler, because
				// removing a delegate that is not attached does nothing.
				niLorneno.DoubleClick -= new System.EventHandler(this.niLorneno_DoubleClick);
				niLorneno.DoubleClick += new System.EventHandler(this.niLorneno_DoubleClick);
				niLorneno.Click -= new System.EventHandler(this.niLorneno_Click);
				niLorneno.Click += new System.EventHandler(this.niLorneno_Click);
				niLorneno.Text = UserMessages.GLOBALS_APPLICATION_NAME;
				niLorneno.ContextMenu = this.cmnuLornenoAgent;
				// A UI request that arrived while loading was still running is replayed once here,
				// and the pending flag is cleared first so it runs only once.
				if(bIsShowUIPending)
				{
					bIsShowUIPending = false;
					LornenoControllerImpl_OnLaunchUI(this, null);
				}
				Globals.MinimizeWorkingSet();
			}
			if(cmd.Tag.ToString().CompareTo(PAEApplicationCommand.Loading.ToString()) == 0)
			{
				// The flag makes the no-backup check run only on the first finished loading
				// command in the form's lifetime.
				if(!bAlreadyDisplayedBackupAlert)
                {
                    bAlreadyDisplayedBackupAlert = true;
                    //show alert when lorneno agent is loaded
                    ShowNoBackupAlertIfRequired();
                }
				niLorneno.DoubleClick -= new System.EventHandler(this.niLorneno_DoubleClick);
				niLorneno.DoubleClick += new System.EventHandler(this.niLorneno_DoubleClick);
				niLorneno.Click -= new System.EventHandler(this.niLorneno_Click);
				niLorneno.Click += new System.EventHandler(this.niLorneno_Click);
				niLorneno.Text = UserMessages.GLOBALS_APPLICATION_NAME;
				niLorneno.ContextMenu = this.cmnuLornenoAgent;
				Globals.MinimizeWorkingSet();
			}
			if(cmd.Tag.ToString().CompareTo(PAEApplicationCommand.Scanning.ToString()) == 0)
			{
				//Scan was called
				Globals.MinimizeWorkingSet();
			}
		}

		/// <summary>
		/// Hides the form each time it is activated, so it never stays visible and the agent lives
		/// in the tray.
		/// </summary>
		private void LornenoAgent_Activated(object sender, System.EventArgs e)
		{
			Console.WriteLine("");
			Hide();
		}
		#endregion
	}

	#region Helper Classes
	// the class representing update info;
	public class UpdateInfo
	{
		private bool _isUpdatesApplied;
		private bool _isLogonAppRun;

		public bool IsUpdatesApplied
		{
			get
			{
				return _isUpdatesApplied;
			}
			set
			{
				_isUpdatesApplied = value;
			}
		}

		public bool IsLogonAppRun
		{
			get
			{
				return _isLogonAppRun;
			}
			set
			{
				_isLogonAppRun = value;
			}
		}

		/// <summary>
		/// XmlSerializer, as used by PersistUpdateInfo, needs a public parameterless constructor to
		/// create this type.
		/// </summary>
		public UpdateInfo()
		{
		}
	}

	/// <summary>
	/// Provides information like type and exception that are raised by Lorneno Agent.
	/// Use this EventArgs to caller apps to have a pro active way of updating their states.
	/// </summary>
	public class LornenoAgentErrorEventArgs:EventArgs
	{
		private LornenoAgentErrorType _exceptionType;
		private Exception _exception;

		public LornenoAgentErrorEventArgs(LornenoAgentErrorType ExceptionType,Exception ex)
		{
			_exceptionType = ExceptionType;
			_exception = ex;
		}

		public LornenoAgentErrorType ErrorType
		{
			get
			{
				return _exceptionType;
			}
			set
			{
				_exceptionType = value;
			}
		}

		public Exception Error
		{
			get
			{
				return _exception;
			}
			set
			{
				_exception = value;
			}
		}
	}

	/// <summary>
	/// A System.Net certificate policy whose decision depends only on the problem code passed in.
	/// </summary>
	class GenericCertificatePolicy : ICertificatePolicy
	{
		public GenericCertificatePolicy()
		{ }

		/// <summary>
		/// Accepts a server certificate only when the reported problem code is 0, and rejects any
		/// non-zero code.
		/// </summary>
		bool ICertificatePolicy.CheckValidationResult(System.Net.ServicePoint srvPoint, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Net.WebRequest request, int certificateProblem)
		{
			return certificateProblem == 0;
		}
	}

	/// <summary>
	/// Lazy holder for one WatchManager. Create returns the same helper on every call after the
	/// first, and that helper hands out the same WatchManager each time.
	/// </summary>
	public class LornenoAgentHelper
	{
		/// <summary>
		/// Variable to create and maintain who live instance of the notification center
		/// </summary>
		private WatchManager _WatchManager = null;
        private static LornenoAgentHelper _LornenoAgentHelper;
        private LornenoAgentHelper()
        {

        }

        /// <summary>
        /// The helper is built on the first call; later calls return the stored static instance.
        /// </summary>
        public static LornenoAgentHelper Create()
        {
            if (_LornenoAgentHelper == null)
                _LornenoAgentHelper = new LornenoAgentHelper();

            return _LornenoAgentHelper;
        }

        /// <summary>
        /// The manager is created on the first request and reused after that.
        /// </summary>
        public WatchManager CreateWatchManager()
        {
            if (_WatchManager == null)
                _WatchManager = new WatchManager();

            return _WatchManager;
        }
	}

	#region Webkit interface implementations
	/// <summary>
	/// Derives from MarshalByRefObject so callers can reach it by reference through remoting. Each
	/// interface method only forwards to a static event, which lets the agent subscribe without
	/// holding the remoted instance. With no subscriber, each method returns an empty string, or
	/// does nothing in the case of LaunchUI.
	/// </summary>
	public class LornenoControllerImpl : MarshalByRefObject, IApplicationInfoProvider, IApplicationHandler
	{
		public LornenoControllerImpl()
		{

		}

		/// <summary>
		/// OnLaunchUI, asks the host application to show its UI
		/// </summary>
		public static event EventHandler OnLaunchUI;

		/// <summary>
		/// The UI is raised only when usercontext equals the current Environment.UserName exactly,
		/// with case-sensitive string equality, so requests for another user are ignored.
		/// </summary>
		public void LaunchUI(string usercontext)
		{
			if (OnLaunchUI != null)
			{
				if(Environment.UserName==usercontext)
					OnLaunchUI(this, null);
			}
		}

		#region Abridged data Event methods
		/// <summary>
		/// OnGetAppInfo, asks for application data like backup processing status
		/// </summary>
		public static event AppInfoHandler OnGetAppInfo;
		

		/// <summary>
		/// Each getter calls OnGetAppInfo again rather than caching. This one joins two fields with
		/// a comma, for example "Protected,Idle" from "Protected" and "Idle".
		/// </summary>
		public string GetStatus()
		{
			if (OnGetAppInfo != null)
			{
				// With several subscribers, the delegate call returns the result of the last one
				// invoked.
				AppInfo appInfo = OnGetAppInfo();
				return appInfo.LornenoStatus + "," + appInfo.ArchiveStatus;
			}
			else
				return string.Empty;
		}

		public string GetAppName()
		{
			if (OnGetAppInfo != null)
			{
				AppInfo appInfo = OnGetAppInfo();
				return appInfo.Name;
			}
			else
				return string.Empty;
		}

		public string GetAppIcon()
		{
			if (OnGetAppInfo != null)
			{
				AppInfo appInfo = OnGetAppInfo();
				return appInfo.IconUrl;
			}
			else
				return string.Empty;
		}

		public string GetUpdateInfo()
		{
			if (OnGetAppInfo != null)
			{
				AppInfo appInfo = OnGetAppInfo();
				return appInfo.UpdateInfo;
			}
			else
				return string.Empty;
		}
		/// <summary>
		/// OnQueryProblem, asks for problem status Yes/No before it is displayed on the user's UI
		/// </summary>
		public static event StringHandler OnQueryProblem;
		

		public string QueryProblem()
		{
			if (OnQueryProblem != null)
			{
				return OnQueryProblem();
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// OnProblem, asks for problem state in a formatted manner embedded with HTML for display
		/// </summary>
		public static event StringHandler OnProblem;
		

		public string GetProblem()
		{
			if (OnProblem != null)
			{
				return OnProblem();
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// OnGetVersion, asks for version string
		/// </summary>
		public static event StringHandler OnGetVersion;
		

		public string GetVersion()
		{
			if (OnGetVersion != null)
			{
				return OnGetVersion();
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// OnGoodStatus, asks for good status string
		/// </summary>
		public static event StringHandler OnGetGoodStatus;
		

		public string GetGoodStatus()
		{
			if (OnGetGoodStatus != null)
			{
				return OnGetGoodStatus();
			}
			else
				return string.Empty;
		}

		#endregion Abridged data Event methods
	}

	#region class AppInfo
	/// <summary>
	/// A plain field bag filled by OnGetAppInfo handlers. Serializable allows instances to be
	/// serialized by value.
	/// </summary>
	[Serializable]
	public class AppInfo
	{
		public string Name;
		public string IconUrl;
		public string UpdateInfo;
		public string LornenoStatus;
		public string ArchiveStatus;
	}
	#endregion class AppInfo

	#endregion Webkit interface implementations

	#endregion Helper Classes

}
