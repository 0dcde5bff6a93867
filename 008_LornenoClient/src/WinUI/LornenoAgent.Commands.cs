/*
 * Wires the agent form's command manager to its handler methods and reacts to connection and login
 * changes. InitConnectionManager decrypts the configured web server address and builds a network
 * or internet connection manager depending on the application type. Connection events then swap
 * the WorkOnline and WorkOffline commands. CreateCommands registers each ApplicationCommand with
 * its start and finish handlers and an ApplicationState. Startup runs as a chain:
 * LoadingStartHandler finishes Loading, LoadingFinishHandler either starts Validate (a worker that
 * always goes on to start Scanning) or calls ValidateFinishHandler directly, and
 * ScanningFinishHandler passes the found files on and starts any pending follow-up. The handlers
 * share state through Globals flags and arrays and through the agent's timers and pending flags.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Reflection.Emit;
using System.Resources;
using System.Security.Cryptography;
using System.Threading;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.XPath;

using Microsoft.Win32;

using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Utility.Compression;
using Lorneno.Windows.Controls;

using Lorneno.Client.Resources;

using Lorneno.Client.PersonalArchivalEngine.WinUI;
using Lorneno.Interfacing.Library;
using Microsoft.ApplicationBlocks.Updater;



namespace Lorneno.Client.WinUI
{
	//
	// This is the Application Panel that does these major job
	// 1. Holds all the objects that represent the business domain
	// 2. Holds all the UI controls together that represents the UI skeleton
	// 3. Provides all the functionality to run the Lorneno Client
	//
	//
	public partial class LornenoAgent : Form
	{

		#region Private Methods

		private void InitConnectionManager()
		{
			// Both values come from the application configuration; dbInterval is the pinger
			// interval given to whichever connection manager is created below.
			double dbInterval = objConfigMgr.GetApplicationConfiguration().PingerInterval;
			string strApplicationType = objConfigMgr.GetApplicationConfiguration().ApplicatonType;
			// The WebServer app setting holds an encrypted value, which is decrypted with the
			// general crypto settings before either factory method receives it.
			string strWebServer =
				System.Configuration.ConfigurationSettings.AppSettings["WebServer"];
            CryptoSettingsGenerator cryptoSettingGenerator = new CryptoSettingsGenerator();
            CryptoSettings cryptoSetting = cryptoSettingGenerator.GetGeneralCryptoSettings();
            strWebServer = RijndaelCryptoHelper.Decrypt(strWebServer, cryptoSetting);

			// The application type is compared as a string against enum member names:
			// LornenoEnterprise selects the network connection manager and LornenoWorld selects
			// the internet one.
			if(strApplicationType == ApplicationType.LornenoEnterprise.ToString())
			{
				objConnMgr = ConnectionManager.CreateNetworkConnectionManager(dbInterval, strWebServer);
			}
			else if(strApplicationType == ApplicationType.LornenoWorld.ToString())
			{
				objConnMgr = ConnectionManager.CreateInternetConnectionManager(dbInterval, strWebServer);
			}

			// Enable the connectionManager
			//
			objConnMgr.Enable();
		}
		private void AttachErrorReportEvent()
		{
		}

		private void AttachGlobalLoggedInEvent()
		{
			// Each call adds another subscription, so Globals_IsLoggedInEvent runs once for every
			// call made.
			Globals.IsLoggedInEvent += new EventHandler(Globals_IsLoggedInEvent);
		}

		/// <summary>
		/// After a login, the static login panel is disposed and its reference cleared, so a later
		/// login builds a new panel. A server image retrieval that was deferred while logged out is
		/// then started, but only if that command is enabled.
		/// </summary>
		private void Globals_IsLoggedInEvent(object sender, System.EventArgs e)
		{
			if(LoginPanel.frmLoginPanel != null)
			{
				LoginPanel.frmLoginPanel.Dispose();
				LoginPanel.frmLoginPanel = null;
			}

			if(bIsRetrieveServerImageIsPending)
			{
				// The pending flag is cleared before the Enabled check, so the deferred retrieval
				// is tried at most once, even when the command is disabled and nothing starts.
				this.bIsRetrieveServerImageIsPending = false;
				if(objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).Enabled)
					objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).Start();
			}
		}

		/// <summary>
		/// These are static events, so the handlers keep a reference to this form for as long as
		/// they stay attached.
		/// </summary>
		private void AttachConnectionManagerEvent()
		{
			// ConnectionManager gives away the status of the connection through
			// these events
			//
			ConnectionManager.OnConnection += 
				new StaticEventHandler(this.ConnectionManager_OnConnection);
			ConnectionManager.OnDisconnection += 
				new StaticEventHandler(this.ConnectionManager_OnDisconnection);
		}

		/// <summary>
		/// On a connection, the global flag is set, the arbussing timer is rebuilt, WorkOffline is
		/// swapped for WorkOnline and Customizing is re-enabled.
		/// </summary>
		private void ConnectionManager_OnConnection()
		{
			Globals.IsConnected = true;
			// The timer is rebuilt only if one exists. The old timer is unlinked from the
			// Arbussing command before it is disposed, and CreateTimer then makes a fresh one.
			if (objArbussingTimer != null)
			{
				RemoveTimerFromCommand();
				DisposeArbussingTimer();
				CreateTimer();
			}
			// Remove the Command that handles Working Offline
			// and add a command that handles Working online
			//
			if(objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOffline))
			{
				// The IsCommandRunning checks make the swap do nothing when the same connection
				// event arrives twice in a row.
				FinishCommand(ApplicationCommand.WorkOffline);
			}
			if(!objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOnline))
			{
				StartCommand(ApplicationCommand.WorkOnline);
			}
			objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;
			ShowConnected();			
		}

		private void ConnectionManager_OnDisconnection()
		{
			// This mirrors ConnectionManager_OnConnection but leaves the arbussing timer as it is.
			Globals.IsConnected = false;
			//ends the command if it is running
			// and also changes the UI
			if(objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOnline))
			{
				FinishCommand(ApplicationCommand.WorkOnline);
			}
			if(!objCmdMgr.IsCommandRunning(ApplicationCommand.WorkOffline))
			{
				StartCommand(ApplicationCommand.WorkOffline);
			}
			objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;
			ShowDisconnected();

		}

		private void ShowDisconnected()
		{
		}

		private void ShowConnected()
		{
		}

		/// <summary>
		/// CreateCommands locks and fills objCmdMgr, so the manager must be created first.
		/// </summary>
		private void InitCommandManager()
		{
			objCmdMgr = CommandManager.CreateCommandManager();

			// Create all the commands that this object will manage
			//
			CreateCommands();

		}

		/// <summary>
		/// Every command gets a name from ApplicationCommand, a start handler, a null middle
		/// handler and usually a finish handler, and is registered under an ApplicationState.
		/// </summary>
		private void CreateCommands()
		{
			// Commands manipulate datamembers of objCmdMgr because it is a singleton
			// The only race-condition in this access can happen when one thread modfies and another
			// reads the data. Hence it is enough to take the lock just for write access.
			// Read access mostly happens on the main thread (of Lorneno Agent)
			lock(objCmdMgr.commands.SyncRoot)
			{
				objCmdMgr.AddCommand(new Command(ApplicationCommand.Loading.ToString(),
					new Command.CommandHandler(this.LoadingStartHandler),
					null,
					new Command.CommandHandler(this.LoadingFinishHandler)), ApplicationState.Loading);

				objCmdMgr.AddCommand(new Command(ApplicationCommand.Arbussing.ToString(),
					new Command.CommandHandler(this.ArbussingStartHandler),
					null,
					new Command.CommandHandler(this.ArbussingFinishHandler)),
					ApplicationState.Arbussing);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.Scanning.ToString(),
					new Command.CommandHandler(this.ScanningStartHandler),
					null,
					new Command.CommandHandler(this.ScanningFinishHandler)), ApplicationState.Scanning);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.Customizing.ToString(),
					new Command.CommandHandler(this.CustomizationStartHandler),
					null,
					new Command.CommandHandler(this.CustomizationFinishHandler)), ApplicationState.Customizing);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.Exiting.ToString(),
					new Command.CommandHandler(this.ExitingHandler),
					null,
					new Command.CommandHandler(this.ExitingFinishHandler)), ApplicationState.Exiting);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.RetrievingParkingFiles.ToString(),
					new Command.CommandHandler(this.RetrievalParkingFilesStartHandler),
					null,
					new Command.CommandHandler(this.RetrievalParkingFilesFinishHandler)), ApplicationState.RetrievingParkingFiles);
				// The selective parking retrieval shares the RetrievingParkingFiles state with the
				// full retrieval registered above.
				objCmdMgr.AddCommand(new Command(ApplicationCommand.RetrievingParkingFilesSelective.ToString(),
					new Command.CommandHandler(this.RetrievingParkingSelectiveFilesStartHandler),
					null,
					new Command.CommandHandler(this.RetrievingParkingSelectiveFilesFinishHandler)),
					ApplicationState.RetrievingParkingFiles);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.RetrievingModifiedFiles.ToString(),
					new Command.CommandHandler(this.RetrievalModifiedFilesStartHandler),
					null,
					new Command.CommandHandler(this.RetrievalModifiedFilesFinishHandler)), ApplicationState.RetrievingModifiedFiles);
				// The selective modified-files retrieval likewise shares RetrievingModifiedFiles
				// with the full retrieval.
				objCmdMgr.AddCommand(new Command(ApplicationCommand.RetrievingModifiedFilesSelective.ToString(),
					new Command.CommandHandler(this.RetrieveModifiedSelectiveFilesStartHandler),
					null,
					new Command.CommandHandler(this.RetrieveModifiedSelectiveFilesFinishHandler)),
					ApplicationState.RetrievingModifiedFiles);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.DeletingServerFiles.ToString(),
					new Command.CommandHandler(this.DeletingServerFilesStartHandler),
					null,
					new Command.CommandHandler(this.DeletingServerFilesFinishHandler)),
					ApplicationState.ServerDeletion);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.RetrievingServerImage.ToString(),
					new Command.CommandHandler(this.RetrievingServerImageStartHandler),
					null,
					new Command.CommandHandler(this.RetrievingServerImageFinishHandler)), ApplicationState.RetrievingServerImage);
				// WorkOffline and WorkOnline have only a start handler; the connection event
				// handlers start and finish them.
				objCmdMgr.AddCommand(new Command(ApplicationCommand.WorkOffline.ToString(),
					new Command.CommandHandler(this.WorkOfflineHandler),
					null,
					null), ApplicationState.Disconnected);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.WorkOnline.ToString(),
					new Command.CommandHandler(this.WorkOnlineHandler),
					null,
					null), ApplicationState.Connected);
				objCmdMgr.AddCommand(new Command(ApplicationCommand.Validate.ToString(),
					new Command.CommandHandler(this.ValidateStartHandler),
					null,
					new Command.CommandHandler(this.ValidateFinishHandler)), ApplicationState.Validating);
			}
		}

		/// <summary>
		/// The arbussing timer is wrapped in a one-element object array and added to the Arbussing
		/// command's instances, under the same SyncRoot lock that CreateCommands takes.
		/// </summary>
		private void LinkTimerWithCommand()
		{
			// LinkTimerWithCommand and RemoveTimerWithCommand  can be called on the main thread as well as on the
			// UI thread. Present possibility of race condition (when called on the UI thread)
			lock(objCmdMgr.commands.SyncRoot)
			{
				objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).CommandInstances.Add(
					new object[]{objArbussingTimer});
			}
		}

		private void RemoveTimerFromCommand()
		{
			lock(objCmdMgr.commands.SyncRoot)
			{
				objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString()).CommandInstances.Remove(
					new object[]{objArbussingTimer});
			}
		}

		/// <summary>
		/// The parking timer is linked to the RetrievingServerImage command, not to a parking
		/// command.
		/// </summary>
		private void LinkRefreshingTimerWithCommand()
		{
			// Can be called on the main thread as well as on the
			// UI thread. Present possibility of race condition (when called on the UI thread)
			lock(objCmdMgr.commands.SyncRoot)
			{
				objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).CommandInstances.Add(
					new object[]{objParkingTimer});
			}
		}

		private void RemoveRefreshingTimerFromCommand()
		{
			// Can be called on the main thread as well as on the
			// UI thread. Present possibility of race condition (when called on the UI thread)
			lock(objCmdMgr.commands.SyncRoot)
			{
				objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).CommandInstances.Remove(
					new object[]{objParkingTimer});
			}
		}

		/// <summary>
		/// The Command overloads act on a command instance directly, while the ApplicationCommand
		/// overloads below go through objCmdMgr by enum value.
		/// </summary>
		private void StartCommand(Command cmd)
		{
			cmd.Start();
		}
		private void FinishCommand(Command cmd)
		{
			cmd.Finish();
		}
		private void StartCommand(ApplicationCommand cmd)
		{
			objCmdMgr.StartCommand(cmd);
		}
		private void FinishCommand(ApplicationCommand cmd)
		{
			objCmdMgr.FinishCommand(cmd);
		}
		/// <summary>
		/// Runs when Loading starts. Customizing stays disabled until LoadingFinishHandler
		/// re-enables it. Watch-manager errors are only published, because all later setup sits in
		/// the finally block. The last step finishes Loading, whose registered finish handler is
		/// LoadingFinishHandler.
		/// </summary>
		public void LoadingStartHandler(Command cmd)
		{
			try
			{
				// Note: Don't remove this
				//
				this.objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = false;
				// The three catch blocks cover only the watch-related exception types. Any other
				// exception still runs the finally block and then leaves this handler.
				this.InitWatchManager();
			}
			catch(WatcherInitializationException wie)
			{
				ExceptionPublisher.Publish(wie);
			}
			catch(WatchLocationNotFoundException wge)
			{
				ExceptionPublisher.Publish(wge);
			}
			catch(InvalidWatchLocationException ie)
			{
				ExceptionPublisher.Publish(ie);
			}
			finally
			{
				//Reading the Lorneno Filters
				this.bIsFirstTimeRun =
					this.InitializeLorneno();
				// Set up the communication channel bw this guy and LornenoListManager
				//
				this.InitLornenoListManager();

				// Set up the communication channel bw this guy and 
				// Synchronizer
				//
				this.InitSynchronizer();

				// bool.Parse throws on a missing or non-boolean CheckForUpdate setting. That
				// exception lands in the catch below and is published, so loading continues
				// without the update check.
				try
				{
					bCheckForUpdates =
						bool.Parse(System.Configuration.ConfigurationSettings.AppSettings["CheckForUpdate"]);

					if(bCheckForUpdates)
					{
						string strApplicationConfigFilePath = 
							GetApplicationConfigFilePath();

						if(File.Exists(strApplicationConfigFilePath))
						{

							// Start Async Updater operation
							// we need not worry about exceptions
							//

							PerformUpdaterInitializationTasks(strApplicationConfigFilePath);
                            //This is the call which is going to check and perform the updation.
							dlgThreadStart dgCheckAndUpdateThread =
								new dlgThreadStart(CheckAndUpdate);

							// BeginInvoke runs CheckAndUpdate on a thread-pool thread and calls
							// CheckAndUpdatecallBack when it is done, so loading does not wait for
							// the update check.
							dgCheckAndUpdateThread.BeginInvoke(strApplicationConfigFilePath,
							new AsyncCallback(CheckAndUpdatecallBack), null);
						}
						else
						{
							// Log this
							//
							ExceptionPublisher.Publish(new FileNotFoundException(
								UserMessages.ARBUSAGENT_ERR_CONFIG_NOTFOUND));
						}
					}
				}
				catch(Exception e)
				{
					// A disk-full error is also shown to the user and Application.Exit is
					// requested. Application.Exit does not leave this method, so the publish call
					// and the rest of the finally block still run.
					if(IsDiskFull(e))
					{
						string strMessage =
							CreateErrorMessage(e.Message, "", e);
						ExceptionPublisher.Publish(e);
						Notifier.ShowErrorMessage(this.GetActiveForm(), strMessage, 
							UserMessages.GLOBALS_APPLICATION_NAME);
						Application.Exit();
					}
					// Log this
					//
					ExceptionPublisher.Publish(e);
				}

				// Convert.ToBoolean returns false for a null string, so a missing ShowSysTrayIcon
				// setting leaves the tray text unchanged.
				if(Convert.ToBoolean(
					System.Configuration.ConfigurationSettings.AppSettings["ShowSysTrayIcon"]))
				{
					this.niLorneno.Text = UserMessages.ARBUSAGENT_LOADING;
				}

				// Only Enterprise mode creates the archival agent here; every other mode just
				// marks the offline backup as validated. Removing the handler before adding it
				// keeps a single subscription when loading runs again.
				if(this.objApplicationMode == ApplicationMode.Enterprise)
				{
					MainPanelHandler mainPanelHandler =
						new MainPanelHandler(GetMainPanel);
					ArchivalAgent.Create(mainPanelHandler);

					ArchivalAgent.OnNotify -= new NotifyHandler(ArchivalAgent_OnNotify);
					ArchivalAgent.OnNotify += new NotifyHandler(ArchivalAgent_OnNotify);
				}
				else
				{
					Globals.IsOfflineBackUpValidated = true;
				}
				this.FinishCommand(ApplicationCommand.Loading);
			}
		}

		/// <summary>
		/// Given to ArchivalAgent as a MainPanelHandler. It returns the field's value at the moment
		/// of the call, so it returns null until a main panel has been assigned.
		/// </summary>
		public MainPanel GetMainPanel(object sender, EventArgs e)
		{
			return frmMainPanel;
		}

		/// <summary>
		/// When the wizard returned OK, the result is reset to None, the tray icon is rewired to
		/// double-click only, and a main panel is created and shown maximized. Enterprise mode uses
		/// the default panel and every other mode the Deluxe one. The status text and the choice
		/// between validating and skipping straight to validation's finish follow in all cases.
		/// </summary>
		public void LoadingFinishHandler(Command cmd)
		{
			string strText = string.Empty;
			if(dlgLornenoWizard == DialogResult.OK)
			{
				dlgLornenoWizard = DialogResult.None;
				// Removing a handler that is not attached does nothing to an event, so these lines
				// are safe to run whatever wiring came before.
				niLorneno.Click -= new System.EventHandler(niLorneno_Click);
				niLorneno.DoubleClick -= new System.EventHandler(niLorneno_Click);
				niLorneno.DoubleClick += new System.EventHandler(niLorneno_DoubleClick);
				this.niLorneno.ContextMenu = cmnuLornenoAgent;
				this.niLorneno.Text = UserMessages.ARBUSAGENT_LOADING;
                // This local hides the frmMainPanel field. The form created here is also stored in
                // the field that GetMainPanel returns.
                MainPanel frmMainPanel;
				if( this.objApplicationMode == ApplicationMode.Enterprise)
				{
                    frmMainPanel = this.CreateMainPanel();
                     
				}
				else
				{
                   frmMainPanel = this.CreateMainPanel(ApplicationMode.Deluxe);
                }
                 frmMainPanel.Show();
			     frmMainPanel.WindowState = FormWindowState.Maximized;
			     frmMainPanel.Activate();
			}
            
			this.objCmdMgr.GetCommand(
				ApplicationCommand.Customizing.ToString()).Enabled = true;
			if (Globals.IsLoggedIn)
			{
				strText = string.Format(UserMessages.MSG_NOT_LOGGEDIN,
					UserMessages.GLOBALS_APPLICATION_NAME);
			}
			else
			{
				strText = string.Format(UserMessages.MSG_LOGGEDIN,
					UserMessages.GLOBALS_APPLICATION_NAME);
			}
			// The zero check keeps the division from running on an empty list, and 0 is shown
			// instead. For example, 30 arbussed out of 120 total gives 30*100/120 = 25.
			if(objLornenoListMgr.GetTotalData() != 0)
			{
				strText += Environment.NewLine + string.Format(UserMessages.MSG_ARBUSPERCENTAGE,
					Convert.ToString(
						objLornenoListMgr.GetArbussedData()*100/objLornenoListMgr.GetTotalData() ));
			}
			else
			{
				strText += Environment.NewLine + string.Format(UserMessages.MSG_ARBUSPERCENTAGE, 0);
			}

			// Start with validation now
			//
			try
			{
				// If the privacy provider fails to start, the error is only published and the
				// decision below still runs.
				InitFilePrivacyStatusProvider();
			}
			catch(FilePrivacyStatusProviderException fse)
			{
				ExceptionPublisher.Publish(fse);
			}

			// Key off the details in monitoring.xml to determine
			// if the  Validation ought to be started off
			//
			string strMonitoringFilePath = Helper.GetMonitorInformationFilePath();
			// Validation runs on the first run or when the monitoring file calls for it. Otherwise
			// the Scanning text is set to rescan and ValidateFinishHandler is called directly on
			// this thread, skipping the validation worker.
			if(this.bIsFirstTimeRun  || Globals.ShouldValidate(strMonitoringFilePath))
			{
				this.bIsFirstTimeRun = false;
				// Start the Validation Command with the args passed
				//
				Command cmdValidate=  this.objCmdMgr.GetCommand(ApplicationCommand.Validate.ToString());

				// This state travels from Loading through Validate into Scanning, where
				// ScanningFinishHandler casts it to bool. Loading's state must therefore hold a
				// boxed bool.
				cmdValidate.State = cmd.State;

				// Start validation now
				//
				this.StartCommand(ApplicationCommand.Validate);
			}
			else
			{
				Command cmdScanning = this.objCmdMgr.GetCommand(ApplicationCommand.Scanning.ToString());
				cmdScanning.Text = FormStrings.MainPanel_lnkRescan;
				Command cmdValidate = this.objCmdMgr.GetCommand(ApplicationCommand.Validate.ToString());
				cmdValidate.State = cmd.State;
				this.ValidateFinishHandler(
					objCmdMgr.GetCommand(
						ApplicationCommand.Validate.ToString()));
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread started by ValidateStartHandler. Unless a selective
		/// validation is in progress, the list is checked against every persisted watch location
		/// and filter. Errors are published, and the finally block always finishes Validate and
		/// starts Scanning, so a scan follows even a failed validation.
		/// </summary>
		private void ValidationStartUIHandler(Command cmd)
		{
			try
			{
				Command cmdValidate = this.objCmdMgr.GetCommand(ApplicationCommand.Validate.ToString());
				// The state is copied again here because this path can be reached without passing
				// through LoadingFinishHandler.
				cmdValidate.State = cmd.State;

				// Perform Validation To Check If Arbusing Files Are There in the Lorneno List That
				// no longer need to be Arbussed
				//
				if(!Globals.IsSelectiveValidate)
				{
					//All Filters and Locations
					WatchLocations persistedWLs = this.GetPersistedWatchLocations();
					// count indexes into an array sized to persistedWLs.Count, so it fills each
					// slot once in enumeration order.
					int count = 0;
					WatchLocation[] arrWatchLocations = new WatchLocation[persistedWLs.Count];
					foreach(WatchLocation wItem in persistedWLs)
					{
						arrWatchLocations[count++] = wItem;
					}
					objLornenoListMgr.ValidateLornenoList(
						arrWatchLocations, GetPersistedFilters().ToArray());
				}
			}
			catch(System.Exception e)
			{
				ExceptionPublisher.Publish(e);
			}
			finally
			{
				this.FinishCommand(ApplicationCommand.Validate);
				this.StartCommand(ApplicationCommand.Scanning);
			}
		}

		public void ValidateStartHandler(Command cmd)
		{
			//call function asynchronously (on child thread)
			PCEApplicationCommandHandler worker = new PCEApplicationCommandHandler(this.ValidationStartUIHandler);
			// BeginInvoke returns at once and the loading handler carries on. The validation
			// itself then runs ValidationStartUIHandler on the worker, with EndValidationHandler
			// as the completion callback.
			worker.BeginInvoke(cmd,new AsyncCallback(EndValidationHandler), null);
		}

		/// <summary>
		/// Marks online backup as validated and loading as done, rebuilds the arbussing timer,
		/// rewires the tray icon and passes this command's state on to Scanning. Working-set
		/// trimming runs in the finally block even if a step throws.
		/// </summary>
		public void ValidateFinishHandler(Command cmd)
		{
			try
			{
				Globals.IsOnlineBackUpValidated = true;
				bIsLoadingDone = true;
				if (objArbussingTimer != null)
				{
					RemoveTimerFromCommand();
					DisposeArbussingTimer();
					CreateTimer();
				}
				
                // All three handler pairings are removed and then niLorneno_DoubleClick is added
                // once. This leaves a single double-click subscription as long as at most one of
                // each pairing was attached before.
                niLorneno.Click -= new EventHandler(niLorneno_Click);
                niLorneno.DoubleClick -= new EventHandler(niLorneno_Click);
                niLorneno.DoubleClick -= new EventHandler(niLorneno_DoubleClick);
                niLorneno.DoubleClick += new EventHandler(niLorneno_DoubleClick);
                this.niLorneno.ContextMenu = cmnuLornenoAgent;
                this.niLorneno.Text = UserMessages.GLOBALS_APPLICATION_NAME;
				Command cmdScanning = objCmdMgr.GetCommand(
					ApplicationCommand.Scanning.ToString());
                cmdScanning.State= cmd.State;

                if(this.objApplicationMode == ApplicationMode.Enterprise || this.objApplicationMode == ApplicationMode.Deluxe)
                {

                    // The flag is set before the call, so the backup alert appears at most once
                    // while this agent instance lives, even if validation finishes again.
                    if(!bAlreadyDisplayedBackupAlert)
                    {
                        bAlreadyDisplayedBackupAlert = true;
                        ShowNoBackupAlertIfRequired();
                    }
                }
                if(this.bIsFirstTimeRun)
                    this.bIsFirstTimeRun = false;
                // The pending flag is cleared before the UI is launched, and the launch is skipped
                // while drLornenoWizard is OK.
                if(this.bIsShowUIPending && drLornenoWizard != DialogResult.OK)
                {
                    this.bIsShowUIPending = false;
                    LornenoControllerImpl_OnLaunchUI(this,null);
                }
			}
			finally
			{
				Globals.MinimizeWorkingSet();
			}
		}

		public void EndValidationHandler(IAsyncResult ar)
		{
		}


		/// <summary>
		/// Chooses the scanner setup from the two Globals selection arrays. When both are null, a
		/// default scanner is used. A missing filter array is filled with every configured filter
		/// name. A missing location array, or any given location array when filters are set, is
		/// replaced by the configured watch locations.
		/// </summary>
		public void ScanningStartHandler(Command cmd)
		{
			this.objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = false;
			cmd.Text = UserMessages.GLOBALS_LORNENO_STOP_RESCAN;
			// The four branches cover every null and non-null combination, so exactly one of them
			// runs.
			if(Globals.arrSelectiveScanLocations == null && Globals.arrFilters == null)
			{
				this.InitScanner();
				objScanner.Start();
			}
			else if(Globals.arrFilters == null && Globals.arrSelectiveScanLocations != null)
			{
				ConfigFilter[] arrConfigFilters =
					objConfigMgr.GetFiltersConfiguration();
				string[] arrFilterNames = new string[arrConfigFilters.Length];
				// Each configured filter adds its FiltersName in order, so two configured filters
				// give a two-element name array.
				for(int i=0; i < arrConfigFilters.Length; i++)
				{
					arrFilterNames[i] = arrConfigFilters[i].FiltersName;
				}
				Globals.arrFilters = arrFilterNames;
				InitScanner(Globals.arrSelectiveScanLocations,Globals.arrFilters);
				objScanner.Start();
			}
			else if(Globals.arrSelectiveScanLocations == null && Globals.arrFilters != null)
			{
				ConfigWatchLocation[] arrConfigWatchLocations =
					objConfigMgr.GetWatchLocationsConfiguration();
				WatchLocation[] arrWatchLocations = 
					new WatchLocation[arrConfigWatchLocations.Length];
				// Each configured location becomes a WatchLocation with the same path and
				// IncludeSubDirectories flag.
				for(int i=0; i < arrConfigWatchLocations.Length; i++)
				{
					WatchLocation wllocCurrent =
						new WatchLocation(arrConfigWatchLocations[i].Path);
					wllocCurrent.IncludeSubDirectories = arrConfigWatchLocations[i].IncludeSubDirectories;
					arrWatchLocations[i] = wllocCurrent;
				}
				Globals.arrSelectiveScanLocations = arrWatchLocations;
				InitScanner(Globals.arrSelectiveScanLocations,Globals.arrFilters);
				objScanner.Start();
			}
			else if(Globals.arrSelectiveScanLocations != null && Globals.arrFilters != null)
			{
				// This branch builds the same configured locations as the one above and overwrites
				// the selective locations that were passed in.
				ConfigWatchLocation[] arrConfigWatchLocations =
					objConfigMgr.GetWatchLocationsConfiguration();
				WatchLocation[] arrWatchLocations = 
					new WatchLocation[arrConfigWatchLocations.Length];
				for(int i=0; i < arrConfigWatchLocations.Length; i++)
				{
					WatchLocation wllocCurrent =
						new WatchLocation(arrConfigWatchLocations[i].Path);
					wllocCurrent.IncludeSubDirectories = arrConfigWatchLocations[i].IncludeSubDirectories;
					arrWatchLocations[i] = wllocCurrent;
				}
				Globals.arrSelectiveScanLocations = arrWatchLocations;
				InitScanner(Globals.arrSelectiveScanLocations, Globals.arrFilters);
				objScanner.Start();
			}
		}


		/// <summary>
		/// Re-enables and finishes Customizing, resets the selections, rebuilds the timer, drains
		/// the scanned files into the list manager, may start archival validation and then runs at
		/// most one pending follow-up.
		/// </summary>
		public void ScanningFinishHandler(Command cmd)
		{
			try
			{
				objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = true;
				Command cmdCustomize = objCmdMgr.GetCommand(
					ApplicationCommand.Customizing.ToString());
                if(cmdCustomize.IsRunning == true)
				cmdCustomize.Finish();
				// Clearing both arrays makes the next ScanningStartHandler take the
				// default-scanner branch unless a caller sets them again.
				Globals.arrSelectiveScanLocations = null;
				Globals.arrFilters = null;
				cmd.Text = UserMessages.GLOBALS_LORNENO_RESCAN;
				if (objArbussingTimer != null)
				{
					RemoveTimerFromCommand();
					DisposeArbussingTimer();
					CreateTimer();
				}
                // A scanner that still exists is cancelled and the online validation flags are
                // cleared. Only when there is no scanner is the application marked as validated.
                if(objScanner != null)
				{
					Globals.IsOnlineBackUpValidated = false;
					Globals.IsApplicationValidated = false;
					objScanner.Cancel();
				}
				else
					Globals.IsApplicationValidated = true;

				// Get the LornenoFile infos discovered during scanning and send them across
				// to LornenoListManager
				//
				if(objScanFiles != null)
				{
					LornenoFile[] arrFiles;

					// The copy and the Clear happen under the collection's SyncRoot, so code
					// locking the same root cannot add files halfway through the snapshot.
					lock(objScanFiles.SyncRoot)
					{
						arrFiles = new LornenoFile[objScanFiles.Count];
						objScanFiles.CopyTo(arrFiles, 0);
						objScanFiles.Clear();
					}
					objScanFiles = null;

					if(arrFiles.Length > 0)
						objLornenoListMgr.AddLornenoFiles(arrFiles);
				}
				// Unboxing a null state throws here after the earlier steps have run; the finally
				// block still trims the working set.
				bool bShouldValidate = (bool)(cmd.State);
				if(bShouldValidate)
				{
					// Archival validation runs only for the Enterprise and World modes. The
					// handler is removed before it is added so that only one subscription remains.
					if (this.objApplicationMode ==  ApplicationMode.Enterprise ||
						this.objApplicationMode ==  ApplicationMode.World)
					{
						ArchivalAgent.OnNotify -= new NotifyHandler(ArchivalAgent_OnNotify);
						ArchivalAgent.OnNotify += new NotifyHandler(ArchivalAgent_OnNotify);
						MainPanelHandler mainPanelHandler =
							new MainPanelHandler(GetMainPanel);

						ArchivalAgent archivalAgent = ArchivalAgent.Create(mainPanelHandler);
						archivalAgent.StartCommand(PAEApplicationCommand.Validate);
					}
				}

				// Only one follow-up runs per scan finish, in this order of priority: a server
				// image flagged in Globals, then a locally deferred retrieval, then deleting
				// excluded watch locations.
				if(Globals.IsServerImagePending)
				{
					Globals.IsServerImagePending = false;
					if(!objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).IsRunning)
						this.StartCommand(ApplicationCommand.RetrievingServerImage);
				}
				else if(this.bIsRetrieveServerImageIsPending)
				{
					this.bIsRetrieveServerImageIsPending = false;
					if(!objCmdMgr.GetCommand(ApplicationCommand.RetrievingServerImage.ToString()).IsRunning)
						this.StartCommand(ApplicationCommand.RetrievingServerImage);
				}
				// If a directory is to be deleted as it was added to the excluded wl list,
				// delete that directory from LornenoList.
				else if((Globals.objExcludedWLsToAdd) != null)
				{
					// IsSelectiveValidate is true only while the deletion runs.
					// ValidationStartUIHandler skips full validation whenever it sees this flag
					// set.
					Globals.IsSelectiveValidate = true;
					objLornenoListMgr.DeleteLornenoFilesByWatchLocation(Globals.objExcludedWLsToAdd);
					Globals.objExcludedWLsToAdd = null;
					Globals.IsSelectiveValidate = false; 
				}
			}
			finally
			{
				Globals.MinimizeWorkingSet();
			}
		}



		/// <summary>
		/// This always returns true. LornenoNow receives it as its user input handler.
		/// </summary>
		private bool objArbussingMgrMgr_ShouldCancelArbussing(object sender, EventArgs args)
		{
			return true;
		}

		/// <summary>
		/// When logged in, a new ArbussingManager is created, its errors are subscribed, the timer
		/// is disabled and LornenoNow runs for the selected files or for all of them. When not
		/// logged in, Arbussing is finished and the method either shows the login dialog or resets
		/// the timer.
		/// </summary>
		public void ArbussingStartHandler(Command cmd)
		{
			if(Globals.IsLoggedIn)
			{
				ArbussingMgrUserInputHandler ushUserInputHandler =
					new ArbussingMgrUserInputHandler(objArbussingMgrMgr_ShouldCancelArbussing);

				cmd.Text = UserMessages.GLOBALS_LORNENO_STOP_ARBUSSING;
				this.objCmdMgr.GetCommand(ApplicationCommand.Customizing.ToString()).Enabled = false;
				objArbussingMgr = new ArbussingManager();
				Command cmdArbussing= this.objCmdMgr.GetCommand(ApplicationCommand.Arbussing.ToString());
				// Clearing the Arbussing state here means any earlier value is not carried into
				// this run.
				cmdArbussing.State = null;
				objArbussingMgr.OnError += new ErrorHandler(objArbussingMgr_OnError);
				// This line reads objArbussingTimer without a null check, so the timer must exist
				// whenever a logged-in arbussing run starts.
				objArbussingTimer.Enable = false;
				
				// Lorneno Now will start asynchronously with the file(s) that the 
				// user has selected from Recently Arbussed files UI.
				//
				if(Globals.arrSelectiveArbussableFiles != null)
				{
					LornenoFilesEx lornenoFiles = new LornenoFilesEx();
					for(int i =0; i < Globals.arrSelectiveArbussableFiles.Length; i++)
					{
						// Each selected file is looked up by its ID. IDs no longer in the list are
						// skipped, and the manager receives clones rather than the list's own
						// entries.
						LornenoFile afCurrent =
							objLornenoListMgr.GetLornenoFile(
							Globals.arrSelectiveArbussableFiles[i].LornenoFileID);
						LornenoFile arbFile = null;
						if(afCurrent != null)
						{
							arbFile = (LornenoFile)afCurrent.Clone();
						}	
						if(arbFile != null)
						{
							lornenoFiles.Add ( arbFile );
						}
					}
					// The selection is cleared before work starts, so the next run without a new
					// selection covers all files.
					Globals.arrSelectiveArbussableFiles = null;
					// If none of the selected IDs were found, the command finishes at once instead
					// of running LornenoNow with an empty set.
					if(lornenoFiles.Count != 0)
					{
						objArbussingMgr.LornenoNow(lornenoFiles, ushUserInputHandler);
					}
					else
						FinishCommand(ApplicationCommand.Arbussing);
				}
				else
				{
					objArbussingMgr.LornenoNow(ushUserInputHandler);
				}
			}
			else
			{
				try
				{
					// StartedBy is null here unless the command was started by an ExtendedTimer.
					ExtendedTimer timer = cmd.StartedBy as ExtendedTimer;
					// fix to identify that the current arbussing was started by the Launching of
					// Lorneno Agent. This take care of the case when user says no to the logon
					// In such a case, when he launches Lorneno Agent back again we should not go into a
					// infinite loop of loading the logon dialog
					FinishCommand(ApplicationCommand.Arbussing);
					// With auto-login the dialog is always shown. A timer-started run only gets a
					// fresh timer and no dialog. Any other start shows the dialog only once the
					// main panel exists.
					if(IsAutoLogin())
					{
						ShowLoginDialog();
					}
					else if(timer != null)
					{
						// Stop the Timer
						// Call this so that inner Logic doesn't get confused
						//
						if (this.objArbussingTimer != null)
						{
							RemoveTimerFromCommand();
							DisposeArbussingTimer();
							CreateTimer();
						}
					}
					else if(frmMainPanel != null)
					{
						ShowLoginDialog();
					}
				}
				catch(Exception e)
				{
					ExceptionPublisher.Publish(e);
				}
			}
		}
		#endregion
	}
}
