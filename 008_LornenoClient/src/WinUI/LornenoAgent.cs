/*
 * Runs the agent form's startup and keeps file watchers out of the way of an external shredding
 * run. On load it first serializes with other holders of a global named mutex and sends three
 * messages over a named pipe. It then starts a background thread that, on each pass, waits for the
 * named start mutex, snapshots and deletes the file watchers, signals through the watch mutex,
 * waits on the end mutex, and re-adds the same watches. Next it prepares the configuration file
 * and records session state. In NormalBackup mode it sets up the archival engine and returns;
 * otherwise it initializes the configuration and command managers, attaches handlers, runs the
 * wizard or login, and starts the Loading command. Separate helpers rewrite the updater manifest
 * address in two config files and hook configuration-change events.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Net;
using Lorneno.Common.NamedPipe;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;

using System.IO;
using System.Xml.Serialization;

using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.BusinessObjects;
using Configuration = Lorneno.Client.Base.Configuration;
using ConfigurationManager = Lorneno.Client.BusinessObjects.ConfigurationManager;
using Lorneno.Client.PersonalArchivalEngine.WinUI;

using MBKAlertLib;


namespace Lorneno.Client.WinUI
{
    public partial class LornenoAgent : System.Windows.Forms.Form
    {
        #region class methods

        /// <summary>
        /// The order of steps matters here: the service mutex is owned and the pipe is notified
        /// before the shredder thread starts, and the configuration file is prepared before either
        /// mode-specific branch reads it. NormalBackup mode returns early, and every other mode
        /// continues into the manager and login setup at the end.
        /// </summary>
        private void LornenoAgent_Load(object sender, EventArgs e)
        {                      
            // StartServer runs first, before this method can block in WaitOne below.
            StartServer();           
            bool createdNew;
            try
            {
                // With initiallyOwned true, this thread owns the mutex only when createdNew comes
                // back true. The "Global\" prefix makes the name shared across all sessions on the
                // machine.
                Globals.ServiceMutex = new System.Threading.Mutex(true, @"Global\C490284A-59A0-4b14-BB0B-9A90E3978C68", out createdNew);
            }
            catch (Exception exp)
            {
                ExceptionPublisher.Publish(exp);
                // Only one retry with the same name is made; if it also fails, the exception
                // leaves Load before any later setup runs.
                try
                {
                    Globals.ServiceMutex = new System.Threading.Mutex(true, @"Global\C490284A-59A0-4b14-BB0B-9A90E3978C68", out createdNew);
                }
                catch (Exception ex)
                {
                    ExceptionPublisher.Publish(ex);
                    //recreating service mutex failed since after retry
                    //due to this application haven't released a reference
                    //all services waiting on mutex are in deadlock condition
                    throw ex;
                }
            }
            // createdNew false means another holder already had the mutex, so the constructor
            // granted no ownership; WaitOne blocks until that holder releases it, after which this
            // thread owns it.
            if (!createdNew)
            {
                Globals.ServiceMutex.WaitOne();
            }
            // Runs only once the service mutex is owned, so the pipe messages are sent after any
            // other holder has let go.
            WaitForServiceToReleaseResources();
            // Runs on a background thread, so the endless shredder loop does not keep the process
            // alive at exit. It starts before the configuration work below, but its first step is
            // a three-second sleep.
            Thread shredderThread = new Thread(new ThreadStart(ShredderHandler));
            shredderThread.IsBackground = true;
            shredderThread.Start();

            try
            {
                // Both catch blocks show the same message and end the process with exit code 0, so
                // a failed copy never reaches the rest of Load.
                CheckAndCopyDefaultConfiguration();
            }
            catch (UnauthorizedAccessException)
            {
                Notifier.ShowErrorMessage(GetActiveForm(), "Unable to copy the default configurations from the store. There might be following reasons for this:" + Environment.NewLine + "1> All the required configuration files are not present in the default store." + Environment.NewLine + "2> Current user do not have enough permissions to write in roaming application data.", UserMessages.APPLICATIONNAME);
                Environment.Exit(0);
            }
            catch (Exception)
            {
                Notifier.ShowErrorMessage(GetActiveForm(), "Unable to copy the default configurations from the store. There might be following reasons for this:" + Environment.NewLine + "1> All the required configuration files are not present in the default store." + Environment.NewLine + "2> Current user do not have enough permissions to write in roaming application data.", UserMessages.APPLICATIONNAME);
                Environment.Exit(0);
            }
            // The form stays hidden; the agent is reached through the tray icon or the dialogs
            // opened further down.
            this.Visible = false;            
            if (objApplicationMode == ApplicationMode.Unknown)
            {
                // We ideally should not arrive here
                // We are trying to handle a condition where for some reason the application 
                // configuration might not have loaded
                throw new System.Configuration.ConfigurationException(UserMessages.ARBUSAGENT_ERR_CONFIG_LOAD);
            }

            // Process-wide exit and thread-exception handlers are attached only after this point,
            // so earlier failures in Load are not routed to Application_ThreadException.
            LoadString();

            System.Windows.Forms.Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            string appDataConfigDirectory = Helper.GetApplicationDataDirectory();

            // When the last logged user differs from the current one, the should-validate flag is
            // persisted as true.
            if (!IsPreviouslyLoggedUserSame(appDataConfigDirectory))
            {
                PersistShouldValidate(true);
            }
            
            // The start time is persisted before the end-time check below, which is also given
            // DateTime.Now.
            PersistStartTime(DateTime.Now);

            string sessionInforMaitonPath = Lorneno.Common.Helper.GetMonitorInformationFilePath();

            // Only when CheckServiceEndTimeDiffrenece returns false for the current time and a
            // ten-second span does the saved monitor record decide. A missing record or a LogOff
            // end reason persists the validate flag. Any other reason is reset to None and kept in
            // the _mbackMonitorInfo field, so the record is written back below.
            if (!CheckServiceEndTimeDiffrenece(DateTime.Now, new TimeSpan(0, 0, 10)))
            {
                MBackMonitorInfo _mBackMonitorInfo = ReadServiceInfo(sessionInforMaitonPath);

                if (_mBackMonitorInfo != null)
                {
                    if (_mBackMonitorInfo.SessionEndReason == SessionEndReason.LogOff)
                    {
                        PersistShouldValidate(true);
                    }
                    else
                    {
                        // Clearing the end reason before the write-back means the next start does
                        // not see the old reason again.
                        _mBackMonitorInfo.SessionEndReason = SessionEndReason.None;
                        _mbackMonitorInfo = _mBackMonitorInfo;
                    }
                }
                else
                {
                    PersistShouldValidate(true);
                }
            }            

            try
            {
                // Writes whatever _mbackMonitorInfo holds at this point. A write failure is only
                // published, and startup goes on.
                Globals.PersistServiceInfo(sessionInforMaitonPath, _mbackMonitorInfo);
            }
            catch (System.Exception exp)
            {
                ExceptionPublisher.Publish(exp);
            }
            // The field is cleared after writing so the record is not carried further into the
            // session.
            _mbackMonitorInfo = null;          

            // First-run setup takes one of two paths. With no configuration file, a default one is
            // created (seeded from the encrypted backup when it can be read). With an existing
            // file, that file is adjusted in place.
            if (this.IsFirstTimeRun())
            {
                string configFilePath = GetConfigFilePath();
                if (!File.Exists(configFilePath))
                {
                    string backupFile = this.GetBackupFilePath();
                    // Without a backup file the default configuration is made, and its web
                    // connections get their addresses all the same.
                    {

                        Configuration objConfiguration = null;
                        StreamReader objReader = null;
                        MemoryStream memStream = null;
                        // This if governs the whole try/catch/finally, so when the backup file is
                        // absent nothing is read and objConfiguration stays null for
                        // CreateDefaultConfiguration.
                        if (File.Exists(backupFile))
                        try
                        {
                            // The whole file is read as raw bytes in a single Read call for the
                            // full stream length, converted to int.
                            objReader = new StreamReader(backupFile);
                            byte[] arrArray = new byte[objReader.BaseStream.Length];
                            objReader.BaseStream.Read(arrArray, 0, Convert.ToInt32(objReader.BaseStream.Length));

                            string encryptedText = System.Text.Encoding.ASCII.GetString(arrArray);

                            CryptoSettingsGenerator objCrySetGen = new CryptoSettingsGenerator();
                            CryptoSettings objCrySet = objCrySetGen.GetConfigurationCryptoSettings();

                            // Decrypts with the configuration crypto settings, which are separate
                            // from the general settings used for the web connection addresses
                            // below.
                            string decryptText = RijndaelCryptoHelper.Decrypt(encryptedText, objCrySet);

                            // The encrypted text is ASCII (Base64); the decrypted XML is UTF-8, as
                            // the configuration writes it.
                            byte[] decryptedByteArray = System.Text.Encoding.UTF8.GetBytes(decryptText);

                            // The decrypted bytes are copied into a memory stream for the XML
                            // deserializer.
                            memStream = new MemoryStream();
                            memStream.Write(decryptedByteArray, 0, Convert.ToInt32(decryptedByteArray.Length));

                            // The stream is rewound to 0 after writing; without the Seek the
                            // deserializer would start at the end and see no data.
                            memStream.Seek(Convert.ToInt32(0), SeekOrigin.Begin);

                            // Deserialization is the last step of the try, so objConfiguration is
                            // assigned only if every earlier step succeeded.
                            objConfiguration = (Configuration)XMLSerializationHelper.Deserialize(typeof(Configuration), memStream);
                        }
                        catch (Exception exp)
                        {
                            // Any read, decrypt or deserialize failure is only published;
                            // objConfiguration stays null, and the default configuration is still
                            // created.
                            ExceptionPublisher.Publish(exp);
                        }
                        finally
                        {
                            if (objReader != null)
                            {
                                // Both streams are closed whether or not reading succeeded; the
                                // null checks cover a failure before either stream was created.
                                objReader.Close();
                            }
                            if (memStream != null)
                            {
                                memStream.Close();
                            }
                        }

                        // Receives null when no usable backup was found.
                        ConfigurationManager.CreateDefaultConfiguration(configFilePath, objConfiguration);
                        try
                        {
                            // Reloads the file just written so that the edits below start from its
                            // saved content.
                            ConfigurationManager objConfigurationManager = ConfigurationManager.CreateConfiguration(configFilePath);
                            objConfigurationManager.Load();

                            // Each connection keeps its position in the array, but its
                            // ServiceAddress is replaced by the app setting whose key is the
                            // connection's Name, decrypted with the general crypto settings.
                            ConfigWebConnection[] arrWebConnections = objConfigurationManager.GetWebConnectionConfiguration();
                            ConfigWebConnection[] newWebConnections = new ConfigWebConnection[arrWebConnections.Length];
                            CryptoSettingsGenerator objCryptoSettingsGen = new CryptoSettingsGenerator();
                            CryptoSettings objCryptoSettings = objCryptoSettingsGen.GetGeneralCryptoSettings();
                            for (int i = 0; i < arrWebConnections.Length; i++)
                            {
                                ConfigWebConnection configWebConnection = arrWebConnections[i];
                                string encryptedTextForWebConnections = ConfigurationSettings.AppSettings[configWebConnection.Name];
                                string decryptedTextForWebConnections = String.Empty;
                                try
                                {
                                    // On this path a decryption failure shows a message box but
                                    // does not stop startup; the address stays the empty string.
                                    decryptedTextForWebConnections = RijndaelCryptoHelper.Decrypt(encryptedTextForWebConnections, objCryptoSettings);
                                }
                                catch (System.Exception)
                                {
                                    System.Windows.Forms.MessageBox.Show(Lorneno.Client.Resources.UserMessages.ARBUSAGENT_ERR_CONFIG_LOAD, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
                                }
                                configWebConnection.ServiceAddress = decryptedTextForWebConnections;
                                newWebConnections[i] = configWebConnection;
                            }
                            objConfigurationManager.SetWebConnectionConfiguration(newWebConnections);

                            //To make sure only 20 user references could be stored locally
                            ConfigRefPool objConfigRefPool = objConfigurationManager.GetReferencePoolConfiguration();
                            // Caps the local reference pool at 20 entries, whatever size the
                            // default configuration carried.
                            objConfigRefPool.Size = 20;
                            objConfigurationManager.SetReferencePoolConfiguration(objConfigRefPool);

                            ConfigFilter[] arrFiltersInfo = objConfigurationManager.GetFiltersConfiguration();
                            if (arrFiltersInfo != null && arrFiltersInfo.Length > 0)
                            {
                                string[] arrFilterNames = new string[arrFiltersInfo.Length];
                                for (int i = 0; i < arrFiltersInfo.Length; i++)
                                {
                                    arrFilterNames[i] = arrFiltersInfo[i].FiltersName;
                                }
                            }


                            // One Save writes all the changes above; an exception anywhere in this
                            // block is published and skips the Save.
                            objConfigurationManager.Save();

                        }
                        catch (Exception exp)
                        {
                            ExceptionPublisher.Publish(exp);
                        }
                    }

                }
                else
                {
                    try
                    {
                        // An existing configuration file is adjusted here instead of being
                        // recreated.
                        ConfigurationManager objConfigurationManager = ConfigurationManager.CreateConfiguration(configFilePath);

                        // Every excluded watch location whose path, after MendYourWays, equals the
                        // application's startup path after the same call is dropped; the rest keep
                        // their order. For example, three excluded entries with one matching leave
                        // an array of two.
                        ConfigWatchLocation[] arrExcWatchLocations = objConfigurationManager.GetExcludedWatchLocationsConfiguration();
                        string startupPath = MendYourWays(Application.StartupPath);
                        ArrayList objList = new ArrayList();
                        for (int i = 0; i < arrExcWatchLocations.Length; i++)
                        {
                            if (MendYourWays(arrExcWatchLocations[i].Path) != startupPath)
                            {
                                objList.Add(arrExcWatchLocations[i]);
                            }
                        }

                        // Copies the kept entries from the untyped ArrayList into a typed array,
                        // with j as the write index.
                        ConfigWatchLocation[] arrMainWatchLocations = new ConfigWatchLocation[objList.Count];
                        int j = 0;
                        foreach (ConfigWatchLocation objConfigWatchLocation in objList)
                        {
                            arrMainWatchLocations[j] = objConfigWatchLocation;
                            j++;
                        }

                        objConfigurationManager.SetExcludedWatchLocationsConfiguration(arrMainWatchLocations);

                        ConfigWebConnection[] arrWebConnections = objConfigurationManager.GetWebConnectionConfiguration();

                        CryptoSettingsGenerator objCryptoSettingsGen = new CryptoSettingsGenerator();
                        CryptoSettings objCryptoSettings = objCryptoSettingsGen.GetGeneralCryptoSettings();

                        // The new array is one slot longer than the stored list; the last slot is
                        // left for the publishing entry.
                        ConfigWebConnection[] newWebConnections = new ConfigWebConnection[arrWebConnections.Length + 1];
                        for (int i = 0; i < arrWebConnections.Length; i++)
                        {
                            ConfigWebConnection configWebConnection = arrWebConnections[i];
                            string encryptedTextForWebConnections = ConfigurationSettings.AppSettings[configWebConnection.Name];
                            string decryptedTextForWebConnections = String.Empty;

                            try
                            {
                                // Same lookup and decryption as in the default path, keyed by each
                                // connection's Name.
                                decryptedTextForWebConnections = RijndaelCryptoHelper.Decrypt(encryptedTextForWebConnections, objCryptoSettings);

                            }
                            catch (System.Exception)
                            {
                                // Unlike the default-configuration path, a failed decryption here
                                // ends the process instead of keeping an empty address.
                                System.Windows.Forms.MessageBox.Show(Lorneno.Client.Resources.UserMessages.ARBUSAGENT_ERR_CONFIG_LOAD, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
                                Environment.Exit(0);
                            }

                            configWebConnection.ServiceAddress = decryptedTextForWebConnections;
                            newWebConnections[i] = configWebConnection;
                        }

                        ConfigWebConnection publishServiceConnection = new ConfigWebConnection();
                        // The publishing address comes from the PublishingServiceAddress app
                        // setting and is decrypted with the same general settings; a failure also
                        // ends the process.
                        string publishingConnection = ConfigurationSettings.AppSettings["PublishingServiceAddress"];
                        string publishingAddress = String.Empty;
                        try
                        {
                            publishingAddress = RijndaelCryptoHelper.Decrypt(publishingConnection, objCryptoSettings);
                        }
                        catch (System.Exception)
                        {
                            System.Windows.Forms.MessageBox.Show(Lorneno.Client.Resources.UserMessages.ARBUSAGENT_ERR_CONFIG_LOAD, Lorneno.Client.Resources.UserMessages.MSG_MSGBOX_CAPTION);
                            Environment.Exit(0);
                        }

                        publishServiceConnection.Name = "PublishingServiceAddress";
                        publishServiceConnection.ServiceAddress = publishingAddress;
                        // The publishing entry goes in the spare last slot.
                        newWebConnections[arrWebConnections.Length] = publishServiceConnection;

                        // Stores the stored connections plus the publishing entry; for example,
                        // two stored connections give an array of three.
                        objConfigurationManager.SetWebConnectionConfiguration(newWebConnections);


                        //To make sure only 20 user reference could be stored locally
                        ConfigRefPool objConfigRefPool = objConfigurationManager.GetReferencePoolConfiguration();
                        // The same cap of 20 references as on the default path.
                        objConfigRefPool.Size = 20;
                        objConfigurationManager.SetReferencePoolConfiguration(objConfigRefPool);

                        ConfigFilter[] arrFiltersInfo = objConfigurationManager.GetFiltersConfiguration();
                        if (arrFiltersInfo != null && arrFiltersInfo.Length > 0)
                        {
                            string[] arrFilterNames = new string[arrFiltersInfo.Length];
                            for (int i = 0; i < arrFiltersInfo.Length; i++)
                            {
                                arrFilterNames[i] = arrFiltersInfo[i].FiltersName;
                            }
                        }
                        // A single Save covers the exclusions, connections and pool size; any
                        // exception before it is published and nothing is saved.
                        objConfigurationManager.Save();

                    }
                    catch (Exception exp)
                    {
                        ExceptionPublisher.Publish(exp);
                    }
                }
            }

            // NormalBackup mode only sets up the archival engine and returns; everything after
            // this block is for the other modes.
            if (objApplicationMode == ApplicationMode.NormalBackup)
            {
                bIsLoadingDone = true;
                // With both click handlers removed and no context menu, clicking the tray icon
                // does nothing in this mode.
                niLorneno.Click -= new EventHandler(niLorneno_Click);
                niLorneno.DoubleClick -= new EventHandler(niLorneno_Click);
                niLorneno.ContextMenu = null;

                // Convert.ToBoolean returns false for a missing (null) setting, which hides the
                // icon. Text other than true or false throws a FormatException.
                if (Convert.ToBoolean(ConfigurationSettings.AppSettings["ShowSysTrayIcon"]))
                {
                    niLorneno.Visible = true;
                    niLorneno.Icon = this.Icon;
                    niLorneno.Text = Lorneno.Client.Resources.UserMessages.APPLICATIONNAME;
                }
                else
                {
                    niLorneno.Visible = false;
                }

                // Finish notifications from the archival engine's command manager are routed to
                // PAECommandManager_OnFinishCommand.
                Lorneno.Client.PersonalArchivalEngine.WinUI.CommandManager.OnFinishCommand += new Lorneno.Client.PersonalArchivalEngine.WinUI.CommandMgrEventHandler(PAECommandManager_OnFinishCommand);
                MainPanelHandler MainPanelHandler = new MainPanelHandler(GetMainPanel);
                // The archival agent gets a delegate so it can obtain the main panel from this
                // form on demand.
                ArchivalAgent.Create(MainPanelHandler);
                // Removing the handler before adding it leaves exactly one ArchivalAgent_OnNotify
                // subscription even if one was already attached.
                ArchivalAgent.OnNotify -= new NotifyHandler(ArchivalAgent_OnNotify);
                ArchivalAgent.OnNotify += new NotifyHandler(ArchivalAgent_OnNotify);

                // On the engine's first run its settings are persisted, and the main panel opens
                // only when a second command-line argument exists and equals /misp.
                if (IsPAEFirstTimeRun())
                {
                    PersistPAEApplicationSettings();
                    
                    bool ctxMenuStart = false;

                    try
                    {                        
                        string[] commandLineArg = System.Environment.GetCommandLineArgs();
                        //0 is the Executable path and 1 is /misp 
                        if (commandLineArg != null && commandLineArg.Length > 1 && string.Compare(commandLineArg[1], "/misp", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        {
                            ctxMenuStart = true;
                        }
                    }
                    catch { }

                    if (ctxMenuStart)
                    {
                        MainPanel objMainPanel = this.CreateMainPanel(ApplicationMode.NormalBackup);                        

                        ((System.Windows.Forms.Control)objMainPanel).Show();
                        // The panel is shown, then maximized, then activated, so it opens full
                        // size in front.
                        objMainPanel.WindowState = FormWindowState.Maximized;
                        objMainPanel.Activate();
                    }
                }

                // Marked as validated before the early return; none of the manager, wizard or
                // login setup below runs in this mode.
                Globals.IsOnlineBackUpValidated = true;
                return;
            }
                // Every mode other than NormalBackup continues here.
                _LornenoAgentHelper = LornenoAgentHelper.Create();
                try
                {                  

                    DoCleanUp();

                    try
                    {
                        // Each failure is published, reported with its own error code and followed
                        // by Application.Exit.
                        InitConfigurationManager();
                    }
                    catch (ConfigurationLoadException objConfigurationLoadException)
                    {
                        ExceptionPublisher.Publish(objConfigurationLoadException);
                        string message = this.CreateErrorMessage("5.2", objConfigurationLoadException);
                        Notifier.ShowErrorMessage(GetActiveForm(), message, UserMessages.GLOBALS_APPLICATION_NAME);
                        Application.Exit();
                    }
                    catch (DiskFullException objDiskFullException)
                    {
                        ExceptionPublisher.Publish(objDiskFullException);
                        string message = this.CreateErrorMessage(objDiskFullException.Message, "", objDiskFullException);
                        Notifier.ShowErrorMessage(GetActiveForm(), message, UserMessages.GLOBALS_APPLICATION_NAME);
                        Application.Exit();
                    }

                    try
                    {
                        // InitCommandManager failures get their own error codes; both also end
                        // with Application.Exit.
                        InitCommandManager();
                    }
                    catch (ApplicationStateMissingException exception)
                    {
                        ExceptionPublisher.Publish(exception);
                        string message = this.CreateErrorMessage("5.4", exception);
                        Notifier.ShowErrorMessage(GetActiveForm(), message, UserMessages.GLOBALS_APPLICATION_NAME);
                        Application.Exit();
                    }
                    catch (System.InvalidOperationException exception)
                    {
                        ExceptionPublisher.Publish(exception);
                        string message = this.CreateErrorMessage("5.5", exception);
                        Notifier.ShowErrorMessage(GetActiveForm(), message, UserMessages.GLOBALS_APPLICATION_NAME);
                        Application.Exit();
                    }

                    // Event handlers are attached after both managers are initialized and before
                    // the wizard, login and Loading command can raise events.
                    AttachCommnadManagerHandler();
                    AttachGlobalLoggedInEvent();
                    AttachConnectionManagerEvent();                  
                    AttachParkingLotManagerHandler();
                    AttachConnectionManagerEvent();
                    AttachServiceManagerHandlers();
                    AttachArbussingManagerHandlers();
                    AttachRetrievalManagerHandlers();
                    AttachDiffArbussingManagerHandlers();
                    AttachNormalArbussingManagerHandlers();
                    AttachScannerHandler();

                    // Same tray-icon rule as in NormalBackup mode, but the click handlers and
                    // context menu are left in place.
                    if (Convert.ToBoolean(ConfigurationSettings.AppSettings["ShowSysTrayIcon"]))
                    {
                        niLorneno.Visible = true;
                        niLorneno.Icon = this.Icon;
                        niLorneno.Text = Lorneno.Client.Resources.UserMessages.APPLICATIONNAME;
                    }
                    else
                    {
                        niLorneno.Visible = false;
                    }                    

                    // The wizard appears only on a first run; Abort ends the process, and any
                    // other result falls through to the login decision.
                    if (IsFirstTimeRun())
                    {
                        LornenoWizard objLornenoWizard = new LornenoWizard();
                        drLornenoWizard = objLornenoWizard.ShowDialog();
                        if(drLornenoWizard == DialogResult.Abort)
                        {
                            Environment.Exit(0);
                        }
                    }

                    InitConnectionManager();
                    LoginPanel objLoginPanel = null;
                    DialogResult dlgLogin = DialogResult.None;
                    // A wizard result of OK counts as a successful login and skips the login
                    // panel; otherwise the login panel's result decides. Only Yes sets IsLoggedIn
                    // to true.
                    if (drLornenoWizard == DialogResult.OK)
                    {
                        dlgLogin = DialogResult.Yes;
                        dlgLornenoWizard = drLornenoWizard;
                    }
                    else
                    {
                        objLoginPanel = LoginPanel.Create();
                        dlgLogin = objLoginPanel.ShowDialog();
                    }
                    if (dlgLogin == DialogResult.Yes)
                    {
                        Globals.IsLoggedIn = true;
                    }
                    else
                    {
                        Globals.IsLoggedIn = false;
                    }

                    if (LoginPanel.frmLoginPanel != null)
                    {
                        objLoginPanel.Dispose();
                        objLoginPanel = null;
                    }

                    // The Loading command's state is set to true before the command is started.
                    Command cmdLoading = objCmdMgr.GetCommand(ApplicationCommand.Loading.ToString());
                    cmdLoading.State = true;
                    this.StartCommand(ApplicationCommand.Loading);
                }                

                //Error handling for disk full
                catch (System.IO.IOException ex)
                {
                    ExceptionPublisher.Publish(ex);

                    if (IsDiskFull(ex))
                    {
                        string message = this.CreateErrorMessage(ex.Message, "", ex);
                        Notifier.ShowErrorMessage(GetActiveForm(), message, UserMessages.GLOBALS_APPLICATION_NAME);
                        Environment.Exit(0);
                    }
                    System.Windows.Forms.MessageBox.Show(ex.Message, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.Exception ex)
                {
                    // Any other exception is only published, leaving the form loaded but the later
                    // steps not run.
                    ExceptionPublisher.Publish(ex);
                }
        }

        /// <summary>
        /// Opens a client connection to the named pipe and writes three messages in a fixed order.
        /// Any failure is published, and startup continues without them.
        /// </summary>
        private void WaitForServiceToReleaseResources()
        {
            ClientPipeConnection objClientPipeConnection = new ClientPipeConnection("F3431557-F808-4dbd-9B23-BE093C2738A1");
            try
            {
                objClientPipeConnection.Connect();
                objClientPipeConnection.Write("Start-LoggedIn");
                objClientPipeConnection.Write("Application-Started");
                objClientPipeConnection.Write("Stop-LoggedOff");
                objClientPipeConnection.Close();
            }
            catch(Exception exp)
            {
                ExceptionPublisher.Publish(exp);                
            }
        }

        /// <summary>
        /// Each pass of the loop handles one shredding run: it waits for the start mutex, removes
        /// the watchers, signals on the watch mutex, waits on the end mutex and restores the
        /// watchers. The loop never exits; because the thread is a background thread, it ends with
        /// the process.
        /// </summary>
        private void ShredderHandler()
        {
            // A three-second delay before the first pass.
            Thread.Sleep(3000);
            while (true)
            {
                System.Threading.Mutex objMre_START = null;
                System.Threading.Mutex objMre_END = null;
                System.Threading.Mutex objMre_MBK_WATCH = null;
                try
                {
                    // Each pass creates this mutex owned, unless another process holds it open, and
                    // holds it until both watcher sets below have been deleted.
                    objMre_MBK_WATCH = new Mutex(true, MBK_DRV_WATCH, out bool watchOwned);

                    // The constructor's out value is createdNew, so exists is true when this call
                    // created the mutex itself, meaning nobody else had it; that handle is closed
                    // and polling repeats every 500 ms until the mutex was already present. For
                    // example, two polls that create it are discarded, and the third, finding it
                    // existing, keeps the handle. The sleep also runs once after that success.
                    while (objMre_START == null)
                    {
                        objMre_START = new System.Threading.Mutex(false, SHRED_DRV_START, out bool exists);
                        if (exists)
                        {
                            objMre_START.Close();
                            objMre_START = null;
                        }
                        Thread.Sleep(500);
                    }

                    // Blocks until the current owner releases the start mutex.
                    objMre_START.WaitOne();
                    // Released as soon as it is taken, so that a closed start mutex is gone and the
                    // next pass waits for the shredder's next run (Mono keeps a mutex its owner closed).
                    objMre_START.ReleaseMutex();
                    objMre_START.Close();
                    

                    // Watch information is copied before deletion so the same watches can be added
                    // back after the end signal. Normalbackup_AllBackup handles both watcher sets,
                    // Normalbackup_Archive only the LornenoAgentHelper set, and NormalBackup only
                    // the ArchivalAgentHelper set. Other modes touch no watchers but still go
                    // through the mutex handshake.
                    WatchInfo[] monitoredWatchers = null;
                    if (((objApplicationMode == ApplicationMode.Normalbackup_AllBackup) || (objApplicationMode == ApplicationMode.Normalbackup_Archive)))
                    {
                        LornenoAgentHelper lornenoAgentHelper = LornenoAgentHelper.Create();
                        WatchManager watchManager = lornenoAgentHelper.CreateWatchManager();
                        //To Fix the drive watcher null bug
                        watchManager.RemoveDrivewatcher();
                        //Now make sure no new thread starts up after this
                        Watcher[] watchers = watchManager.GetWatchers();
                        monitoredWatchers = new WatchInfo[watchers.Length];
                        int index = 0;
                        foreach (Watcher watcher in watchers)
                        {
                            monitoredWatchers[index] = watcher.WatchInfo;
                            index++;
                        }
                        // Deleted only after every WatchInfo has been copied into
                        // monitoredWatchers.
                        watchManager.DeleteAllWatchers();
                    }
                    WatchInfo[] monitoredWatchersPAE = null;
                    if (((objApplicationMode == ApplicationMode.Normalbackup_AllBackup) || (objApplicationMode == ApplicationMode.NormalBackup)))
                    {
                        ArchivalAgentHelper archivalAgentHelper = ArchivalAgentHelper.Create();
                        WatchManager watchManager = archivalAgentHelper.CreateWatchManager();
                        //To Fix the drive watcher null bug
                        watchManager.RemoveDrivewatcher();
                        //Now make sure no new thread starts up after this
                        Watcher[] watchers = watchManager.GetWatchers();
                        int index = 0;
                        // The array is sized to the watcher count, so the index never runs past
                        // it.
                        monitoredWatchersPAE = new WatchInfo[watchers.Length];
                        foreach (Watcher watcher in watchers)
                        {
                            monitoredWatchersPAE[index] = watcher.WatchInfo;
                            index++;
                        }
                        watchManager.DeleteAllWatchers();
                    }

                    // The mutex is released only when the constructor granted ownership; releasing
                    // a mutex this thread does not own throws an ApplicationException.
                    if (watchOwned)
                        objMre_MBK_WATCH.ReleaseMutex();
                    objMre_MBK_WATCH.Close();

                    //Get named synchronization to wait for exit signal
                    
                    bool endCreated;
                    // Opened without ownership; WaitOne returns once no other holder has the end
                    // mutex, so a shredding run that holds it keeps this thread waiting. It is
                    // released at once, because it serves only as a signal.
                    objMre_END = new System.Threading.Mutex(false, SHRED_DRV_END,out endCreated);
                    objMre_END.WaitOne();
                    objMre_END.ReleaseMutex();

                    //restore watchers
                    if (((objApplicationMode == ApplicationMode.Normalbackup_AllBackup) || (objApplicationMode == ApplicationMode.Normalbackup_Archive)))
                    {
                        LornenoAgentHelper lornenoAgentHelper = LornenoAgentHelper.Create();
                        ReEngageAllXWatchers(lornenoAgentHelper.CreateWatchManager(), monitoredWatchers);
                    }
                    if (((objApplicationMode == ApplicationMode.Normalbackup_AllBackup) || (objApplicationMode == ApplicationMode.NormalBackup)))
                    {
                        ArchivalAgentHelper archivalAgentHelper = ArchivalAgentHelper.Create();
                        ReEngageAllXWatchers(archivalAgentHelper.CreateWatchManager(), monitoredWatchersPAE);
                    }

                    // The end handle is closed only after both watcher sets are back, and the loop
                    // then waits for the next run's start mutex.
                    objMre_END.Close();

                }
                catch (Exception ex)
                {
                    // Any exception in a pass is published, and the loop starts a new pass.
                    ExceptionPublisher.Publish(ex);
                }
                finally
                {
                    // The finally block only drops the references; it closes no handles.
                    objMre_MBK_WATCH = null;
                    objMre_END = null;
                    objMre_START = null;
                }
            }
        }

        //Destroy all monitors: memory release
        //temporary stop watching this drives so that the threads existing can exit and release
        //the handles.
        //After shredding: recreate the monitors

        private void ReEngageAllXWatchers(WatchManager watchManager, WatchInfo[] watchinfos)
        {
            // The drive watcher is created before the individual watches. A watch that fails to
            // add is published, and the remaining ones are still added.
            watchManager.CreateDriveWatcher();
            foreach (WatchInfo watch in watchinfos)
            {
                try
                {
                    watchManager.AddWatch(watch);
                }
                catch (System.Exception exp)
                {
                    ExceptionPublisher.Publish(exp);
                }
            }
        }

        #region Updater Stuff
        /// <summary>
        /// Writes the manifest address into the application config first and the updater config
        /// second. A failure in either clears bCheckForUpdates, and a failure with the first file
        /// does not stop the second.
        /// </summary>
        private void PersistManfiestInformation()
        {
            //Writing webserver address in config files
            AppStartConfiguration objStartConfiguration = new AppStartConfiguration();
            ConfigManager objConfigMgr = new ConfigManager(GetApplicationConfigFilePath());
            if (objConfigMgr.LoadConfiguration())
            {
                objStartConfiguration = objConfigMgr.GetClientAppCurrentVersionInfo();
                // Path.Combine joins the WebServer setting and manifest.xml with a backslash on
                // Windows when the setting has no trailing separator; the Replace turns every
                // backslash into two forward slashes before the Uri is built.
                string webServerAddress = Path.Combine(ConfigurationSettings.AppSettings["WebServer"], @"manifest.xml");
                objStartConfiguration.ManifestUri = new Uri(webServerAddress.Replace("\\", "//"));
                //commit concrete manifest uri
                objConfigMgr.UpdateAppVersionInfo(objStartConfiguration);

                if (!objConfigMgr.SaveConfiguration())
                {
                    MessageBox.Show(UserMessages.ERR_UPD_CONFIGURATION_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bCheckForUpdates = false;
                }
            }
            else
            {
                MessageBox.Show(UserMessages.ERR_UPD_CONFIGURATION_LOAD, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bCheckForUpdates = false;
            }

            UpdaterHelper objUpdaterHelper = new UpdaterHelper();
            // The updater config path is derived from the application config path, and the same
            // manifest address is set there.
            string updateConfigPath = objUpdaterHelper.GetUpdaterConfigPath(GetApplicationConfigFilePath());
            ConfigManager objApplicationConfigManager = new ConfigManager(updateConfigPath);
            if (objApplicationConfigManager.LoadConfiguration())
            {
                string webServerAddress = Path.Combine(ConfigurationSettings.AppSettings["WebServer"], @"manifest.xml");
                objApplicationConfigManager.SetManifestUri(new Uri(webServerAddress.Replace("\\", "//")));
                if (!objApplicationConfigManager.SaveConfiguration())
                {
                    MessageBox.Show(UserMessages.ERR_UPD_CONFIGURATION_SAVE, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bCheckForUpdates = false;
                    return;
                }
            }
            else
            {
                // This load failure is reported through Notifier, while the other failures in this
                // method use a warning message box.
                Notifier.ShowErrorMessage(GetActiveForm(), UserMessages.ERR_UPD_CONFIGURATION_LOAD, UserMessages.GLOBALS_APPLICATION_NAME);
                bCheckForUpdates = false;
            }
        }

        private void CheckAndUpdatecallBack(IAsyncResult ar)
        {           
        }

        #endregion        

        private void InitFilePrivacyStatusProvider()
        {
            // The provider is created and its privacy status reloaded immediately, so it is
            // current before first use.
            objFilePrivacyStatusProvider = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
            objFilePrivacyStatusProvider.ReloadFilePrivacyStatus();
        }

        private void InitConfigurationManager()
        {
            string configXMLPath = Helper.GetConfigXMLPath();
            // The five change handlers are attached before the upgrade check, so any change events
            // raised during an upgrade reach them.
            objConfigMgr = ConfigurationManager.CreateConfiguration(configXMLPath);

            objConfigMgr.OnWatchLocationsChange += new OnWatchLocationsChangeHandler(objConfigMgr_OnWatchLocationsChange);
            objConfigMgr.OnMemberShipChange += new OnMemberShipChangeHandler(objConfigMgr_OnMemberShipChange);
            objConfigMgr.OnSchedulerChange += new OnSchedulerChangeHandler(objConfigMgr_OnSchedulerChange);
            objConfigMgr.OnFiltersChange += new OnFiltersChangeHandler(objConfigMgr_OnFiltersChange);
            objConfigMgr.OnExWatchLocationChange += new OnWatchLocationsChangeHandler(objConfigMgr_OnExWatchLocationChange);

            try
            {
                // A ConfigurationLoadException from NeedUpgrade or from the first
                // UpgradeOldConfiguration leads to one more upgrade attempt. If that attempt also
                // fails, the exception goes to the caller, where Load handles
                // ConfigurationLoadException and DiskFullException.
                if (this.NeedUpgrade())
                {
                    this.UpgradeOldConfiguration();
                }
            }
            catch (ConfigurationLoadException exception)
            {
                ExceptionPublisher.Publish(exception);
                this.UpgradeOldConfiguration();
            }

        }

        private void objConfigMgr_OnWatchLocationsChange(ConfigWatchLocation[] arrWatchLocations)
        {
        }
        private void objConfigMgr_OnMemberShipChange(ConfigMemberShip objConfigMemberShip)
        {
        }
        private void objConfigMgr_OnSchedulerChange(ConfigScheduler objConfigScheduler)
        {
        }
        private void objConfigMgr_OnFiltersChange(ConfigFilter[] arrFilters)
        {
        }
        private void objConfigMgr_OnExWatchLocationChange(ConfigWatchLocation[] arrWatchLocations)
        {
        }
        #endregion
    }
}
