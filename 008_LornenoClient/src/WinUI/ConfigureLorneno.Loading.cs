/*
 * Runs the configuration form and fills it from stored settings when it loads. The Load handler
 * sets the font, builds a side bar of four section buttons, applies localized captions and
 * tooltips, and fills both scheduler combo boxes. It then creates a configuration manager and
 * copies scheduler, space, watch location, filter and proxy values into controls and working
 * collections. Every later loading step reads through objConfigMgr, so LornenoInitialization must
 * run first. The working lists (_DeepWLs, _ShallowWLs, _ExcludedWLs, _Filters) are later compared
 * with persisted values to work out which watch locations to add or remove. Exceptions from the
 * general, watch location and filter steps are published and loading continues.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Security;

using Lorneno.Windows.Forms;
using Lorneno.Common;
using Lorneno.Interfacing;
using Lorneno.Server;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.WinUI.Controls;
using Lorneno.Client.WinUI.Components;
using Lorneno.Client.Resources;
using Microsoft.Win32;
using Lorneno.Client.WinUI;

namespace Lorneno.Client.WinUI
{
	public partial class ConfigureLorneno : LonghornForm
	{
		/// <summary>
		/// Windows Forms needs the UI thread in a single-threaded apartment for features such as
		/// the clipboard, drag and drop and common dialogs.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Run starts the message loop on this form and returns only when the form closes.
			System.Windows.Forms.Application.Run(new ConfigureLorneno());
		}

		#region Properties

		/// <summary>
		/// Read-only; returns the backing field exactly as stored.
		/// </summary>
		public int ArbussingTimer
		{
			get {return _ArbussingTimer;}
		}

		/// <summary>
		/// LornenoInitialization replaces this and the other pending-change collections below with
		/// new empty ones during Load, so anything put in them before Load is discarded.
		/// </summary>
		public WatchLocations WatchLocationsToAdd
		{
			get
			{
				return this._WatchLocationsToAdd;
			}
		}
		
		public WatchLocations WatchLocationsToRemove
		{
			get
			{
				return this._WatchLocationsToRemove;
			}
		}

		public WatchLocations ExcludedWatchLocationsToAdd
		{
			get
			{
				return this._ExcludedWatchLocationsToAdd;
			}
		}
		
		/// <summary>
		/// The property name is singular, but it returns the excluded-locations-to-remove
		/// collection.
		/// </summary>
		public WatchLocations ExcludedWatchLocationToRemove
		{
			get
			{
				return this._ExcludedWatchLocationsToRemove;
			}
		}

		public Filters AllowedFiltersToAdd
		{
			get
			{
				return this._AllowedFiltersToAdd;
			}
		}

		public Filters AllowedFiltersToRemovePermanent
		{
			get
			{
				return this._AllowedFiltersToRemovePermanent;
			}
		}

		public Filters AllowedFiltersToRemoveTemporary
		{
			get
			{
				return this._AllowedFiltersToRemoveTemporary;
			}
		}

		#endregion
		
		#region EventHandler

		/// <summary>
		/// Order matters: the bar items must exist before LoadString sets their text and tooltips,
		/// and LoadString must fill the combos before LoadLornenoSettings selects indexes in them.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			this.LoadFontInfoCustomControl();
			this.LoadBar();
			// LoadString also fills both scheduler combo boxes through LoadCombo, so it has to run
			// before LoadLornenoSettings selects an index in them.
			this.LoadString();
			this.LoadLornenoSettings();
			// These folder paths are only stored here, for use by other members of the form.
			strFontsDir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows),UserMessages.CUSTOMIZESETTINGS_FONTSDIRECTORY);
			// GetDirectoryName drops the last segment, so the admin tools folder is combined under
			// the parent of the common application data folder, not inside it.
			strAdminToolsDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)),UserMessages.CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORY);
			strAdminToolsDirVista = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),UserMessages.CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORYVISTA);
			string fileTypesPath = Helper.GetPAEFileTypesPath();
			// The file types file is made writable before its path is handed to the file types
			// control below.
			FileHelper.ChangeFileAttributesToWritable(fileTypesPath);

			// The handlers are attached before Initialize, so any of these events raised while the
			// control loads reach the form.
			this.ctlPCEFileTypes.FileTypeSelected += new FileTypeSelectedDelegate(this.ctlPCEFileTypes_FileTypeSelected);
			this.ctlPCEFileTypes.FileTypeSelectionCompleted += new EventHandler(this.ctlFileTypes_FileTypeSelectionCompleted);
			this.ctlPCEFileTypes.FileTypesChanged += new EventHandler(this.ctlPCEFileTypes_FileTypesChanged);
			// _Filters was filled by LoadPermissibleFilters in LoadLornenoSettings; if it is still
			// null, GetInitializationFilters passes an empty array.
			this.ctlPCEFileTypes.Initialize(fileTypesPath, this.GetInitializationFilters(this._Filters));
			// Save starts disabled only after every control value has been set above.
			this.btnSave.Enabled = false;
		}

		/// <summary>
		/// The custom file types control is given the form's font so it matches the other controls.
		/// </summary>
		private void LoadFontInfoCustomControl()
		{
			this.ctlPCEFileTypes.Font = this.Font;
		}

		private void LoadString()
		{
			this.Text									                            //Form Title
				= FormStrings.CustomizeLorneno_Text;

			this.gbLornenoSchedule.Text
				= FormStrings.CustomizeSettings_gbLornenoSchedule;		            //Archiving Schedule
			this.lblLornenoScheduler.Text
				= FormStrings.CustomizeSettings_lblLornenoScheduler;		            //Schedule Arbussing
			this.lblParkingScheduler.Text
				= FormStrings.CustomizeSettings_lblParkingScheduler;                //Parking File Refesh
			this.chkAutoSignIn.Text
				= FormStrings.CustomizeSettings_chkAutoSignIn;			            //Archiving Can Login Automatically!
			this.chkRequirePassword.Text
				= FormStrings.CustomizeSettings_chkRequirePassword;		            //Require and User Name password to retrieve
			this.lblLornenoCustomFileType.Text
				= FormStrings.CustomizeSettings_lblLornenoCustomFileType;	            //Custom File Types:
			this.btnLornenoAddCustomFileType.Text
				= FormStrings.CustomizeSettings_btnLornenoAddCustomFileType;	        //Add...
			this.lblCalculator.Text
				= FormStrings.CustomizeSettings_lblCalculator;			            //Configure Space Occupied by PC Archives Files
			this.lblSpaceOccupiedAfterSelection.Text
				= FormStrings.CustomizeSettings_lblSpaceOccupiedAfterSelection;     //Space Occupied by according to selection
			this.lblCurrentSpaceOccupied.Text
				= FormStrings.CustomizeSettings_lblCurrentSpaceOccupied;	        //Actual Space Occupied by PC Archive Files
			this.btnCalculateSpace.Text
				= FormStrings.CustomizeSettings_btnCalculateSpace;		            //Calculate
			this.gbLornenoDeepWatchLocations.Text
				= FormStrings.CustomizeSettings_gbLornenoDeepWatchLocations;	        //Deep Watch Locations
			this.lnkLornenoAddDeepFolderLocation.Text
				= FormStrings.CustomizeSettings_lnkLornenoAddDeepFolderLocation;		//Add Folder
			this.lnkLornenoRemoveDeepLocation.Text
				= FormStrings.CustomizeSettings_lnkLornenoRemoveDeepLocation;	        //Remove Selected Entry
			this.gbLornenoShallowWatchLocations.Text
				= FormStrings.CustomizeSettings_gbLornenoShallowWatchLocations;	    //Watch Locations
			this.lnkLornenoAddShallowFolderLocation.Text
				= FormStrings.CustomizeSettings_lnkLornenoAddShallowFolderLocation;   //Add Folder
			this.lnkLornenoRemoveShallowLocation.Text
				= FormStrings.CustomizeSettings_lnkLornenoRemoveShallowLocation;      //Remove Selected Entry
			this.lnkLornenoAddShallowFileLocation.Text
				= FormStrings.CustomizeSettings_lnkLornenoAddShallowFileLocation;     //Add File
			this.gbLornenoExcludedWatchLocations.Text
				= FormStrings.CustomizeSettings_gbLornenoExcludedWatchLocations;	    //Excluded Watch Locations
			this.lnkLornenoAddExcludedFolderLocation.Text
				= FormStrings.CustomizeSettings_lnkLornenoAddExcludedFolderLocation;	//Add Folder..
			this.lnkLornenoRemoveExcludedLocation.Text
				= FormStrings.CustomizeSettings_lnkLornenoRemoveExcludedLocation;		//Remove Selected Entry
			this.btnSave.Text
				= FormStrings.CustomizeSettings_btnSave;					        //Save
			btnRestoreDefaultFileType.Text = FormStrings.ConfiguraLorneno_btnRestoreDefaultFileType;
			

			this.btnCancel.Text
				= FormStrings.CustomizeSettings_btnCancel;					        //Cancel
			this.chkProxySettings.Text
				= FormStrings.LornenoAdvancedOptions_chkProxySettings;		        //Use Proxy
			this.lblUserName.Text
				= FormStrings.LornenoAdvancedOptions_lblUserName;			            //User Name :
			// The proxy text boxes get resource placeholder text here. LoadProxySettings later
			// overwrites port, server and domain every time, but user name and password only when
			// a proxy user name is stored. Otherwise those two keep these placeholders.
			this.txtServerPort.Text
				= FormStrings.LornenoAdvancedOptions_txtServerPort;		            //80
			this.lblPassword.Text
				= FormStrings.LornenoAdvancedOptions_lblPassword;			            //Password :
			this.txtPassword.Text
				= FormStrings.LornenoAdvancedOptions_txtPassword;			            //Password :
			this.btnReset.Text
				= FormStrings.LornenoAdvancedOptions_btnReset;			            //Reset
			this.lblServerPort.Text
				= FormStrings.LornenoAdvancedOptions_lblServerPort;		            //Server Port
			this.lblProxyServerName.Text
				= FormStrings.LornenoAdvancedOptions_lblProxyServerName;		        //Proxy Server
			this.chkAuthentication.Text
				= FormStrings.LornenoAdvancedOptions_chkAuthentication;		        //Authentication
			this.gbProxyDetails.Text
				= FormStrings.LornenoAdvancedOptions_gbProxyDetails;		            //Proxy Details
			this.txtDomainName.Text
				= FormStrings.LornenoAdvancedOptions_txtDomainName;		            //Domain Name
			this.txtProxyServerName.Text
				= FormStrings.LornenoAdvancedOptions_txtProxyServerName;		        //http://ProxyServer
			this.txtUserName.Text
				= FormStrings.LornenoAdvancedOptions_txtUserName;			            //UserName
			this.lblDomainName.Text
				= FormStrings.LornenoAdvancedOptions_lblDomainName;		            //Domain Name
		
			// This sets the schedule group caption a second time, and the last assignment wins.
			// gbProxyDetails is likewise set twice, and the CustomizeLorneno string is the one
			// that ends up shown.
			this.gbLornenoSchedule.Text
				= FormStrings.CustomizeLorneno_gbLornenoSchedule;			            //Archiving Schedule
			this.gbWatchLocations.Text
				= FormStrings.CustomizeLorneno_gbWatchLocations;			            //Watch Locations
			this.gbFileTypes.Text
				= FormStrings.CustomizeLorneno_gbFileTypes;				            //File Types
			this.gbProxyDetails.Text
				= FormStrings.CustomizeLorneno_gbProxyDetails;			            //Proxy Details
		
			this.btnLornenoSchedule.Text
				= FormStrings.CustomizeLorneno_btnLornenoSchedule;			            //Lorneno Schedule
			this.btnWatchLocations.Text
				= FormStrings.CustomizeLorneno_btnWatchLocations;			            //Watch Locations
			this.btnFileTypes.Text
				= FormStrings.CustomizeLorneno_btnFileTypes;				            //File Types
			this.btnProxyDetails.Text
				= FormStrings.CustomizeLorneno_btnProxyDetails;			            //Advanced Options
			
			this.lblMain.Text
				= FormStrings.CustomizeLorneno_lblMain;					            //Schedule

			// LoadCombo is called from here, so the combo items exist once captions are applied.
			// Nothing else in this file fills the combos.
			this.LoadCombo();
			this.pgbCalculator.TextEnd
				= FormStrings.CustomizeLorneno_pgbCalculator;				            //Configure your space

			// The bar items created in LoadBar get their captions and tooltips replaced here,
			// overriding the literal English passed to their constructors.
			this.btnLornenoSchedule.ToolTip 
				= Tooltips.ConfigureLorneno_btnArchiveSchedule;		                //Archiving Schedule
			this.btnProxyDetails.ToolTip 
				= Tooltips.ConfigureLorneno_btnAdvancedOptions;		                //Advanced Options
			this.btnFileTypes.ToolTip 
				= Tooltips.ConfigureLorneno_btnFileTypes;				                //File Types
			this.btnWatchLocations.ToolTip 
				= Tooltips.ConfigureLorneno_btnWatchLocations;		                //Watch Locations

			// Plain controls get tooltips through the shared ttp component, while bar items use
			// their own ToolTip property above.
			this.ttp.SetToolTip(this.cmParkingScheduler,
				Tooltips.CustomizeSettings_cmParkingScheduler);						//Parking File Refesh @cmParkingScheduler
			this.ttp.SetToolTip(this.pgbCalculator,
				Tooltips.CustomizeSettings_pgbLornenoCalculator);						//Configure your space @pgbCalculator
			this.ttp.SetToolTip(this.lblLornenoScheduler,
				Tooltips.CustomizeSettings_lblLornenoScheduler);						//Schedule Arbussing @lblLornenoScheduler
			this.ttp.SetToolTip(this.lblParkingScheduler,
				Tooltips.CustomizeSettings_lblParkingScheduler);					//Parking File Refesh @lblParkingScheduler
			this.ttp.SetToolTip(this.chkAutoSignIn,
				Tooltips.CustomizeSettings_chkAutoSignIn);							//Archiving Can Login Automatically!@chkAutoSignIn
			this.ttp.SetToolTip(this.chkRequirePassword,
				Tooltips.CustomizeSettings_chkRequirePassword);						//Require and User Name password to retrieve@chkRequirePassword
			this.ttp.SetToolTip(this.lblLornenoCustomFileType,
				Tooltips.CustomizeSettings_lblLornenoCustomFileType);					//Custom File Types: @lblLornenoCustomFileType
			this.ttp.SetToolTip(this.btnLornenoAddCustomFileType,
				Tooltips.CustomizeSettings_btnLornenoAddCustomFileType);				//Add...@btnLornenoAddCustomFileType
			this.ttp.SetToolTip(this.lblCalculator,
				Tooltips.CustomizeSettings_lblCalculator);							//Configure Space Occupied by PC Archives Files@lblCalculator
			this.ttp.SetToolTip(this.lblSpaceOccupiedAfterSelection,
				Tooltips.CustomizeSettings_lblSpaceOccupiedAfterSelection);			//Space Occupied by according to selection@lblSpaceOccupiedAfterSelection
			this.ttp.SetToolTip(this.lblCurrentSpaceOccupied,
				Tooltips.CustomizeSettings_lblCurrentSpaceOccupied);				//Actual Space Occupied by PC Archive Files@lblCurrentSpaceOccupied
			this.ttp.SetToolTip(this.btnCalculateSpace,
				Tooltips.CustomizeSettings_btnCalculateSpace);						//Calculate@btnCalculateSpace
			this.ttp.SetToolTip(this.gbLornenoDeepWatchLocations,
				Tooltips.CustomizeSettings_gbLornenoDeepWatchLocations);				//Deep Watch Locations@gbLornenoDeepWatchLocations
			this.ttp.SetToolTip(this.gbLornenoShallowWatchLocations,
				Tooltips.CustomizeSettings_gbLornenoShallowWatchLocations);			//Shallow Watch Locations@gbLornenoShallowWatchLocations
			this.ttp.SetToolTip(this.btnRestoreDefaultFileType,
				Tooltips.ConfiguraLorneno_btnRestoreDefaultFileType);	
			this.ttp.SetToolTip(this.gbLornenoExcludedWatchLocations,
				Tooltips.CustomizeSettings_gbLornenoExcludedWatchLocations);			//Excluded Watch Locations@gbLornenoExcludedWatchLocations
			this.ttp.SetToolTip(this.btnSave,
				Tooltips.CustomizeSettings_btnSave);								//Save@btnSave
			this.ttp.SetToolTip(this.btnCancel,
				Tooltips.CustomizeSettings_btnCancel);								//Cancel@btnCancel
			this.ttp.SetToolTip(this.chkProxySettings,
				Tooltips.LornenoAdvancedOptions_chkProxySettings);					//Use Proxy@chkProxySettings
			this.ttp.SetToolTip(this.lblUserName,
				Tooltips.LornenoAdvancedOptions_lblUserName);							//User Name :@lblUserName
			this.ttp.SetToolTip(this.txtServerPort,
				Tooltips.LornenoAdvancedOptions_txtServerPort);						//80@txtServerPort
			this.ttp.SetToolTip(this.lblPassword,
				Tooltips.LornenoAdvancedOptions_lblPassword);							//Password :@lblPassword
			this.ttp.SetToolTip(this.txtPassword,
				Tooltips.LornenoAdvancedOptions_txtPassword);							//Password :@txtPassword
			this.ttp.SetToolTip(this.btnReset,
				Tooltips.LornenoAdvancedOptions_btnReset);							//Reset@btnReset
			this.ttp.SetToolTip(this.lblServerPort,
				Tooltips.LornenoAdvancedOptions_lblServerPort);						//Server Port@lblServerPort
			this.ttp.SetToolTip(this.lblProxyServerName,
				Tooltips.LornenoAdvancedOptions_lblProxyServerName);					//Proxy Server@lblProxyServerName
			this.ttp.SetToolTip(this.chkAuthentication,
				Tooltips.LornenoAdvancedOptions_chkAuthentication);					//Authentication@chkAuthentication
			this.ttp.SetToolTip(this.gbProxyDetails,
				Tooltips.LornenoAdvancedOptions_gbProxyDetails);						//Proxy Details@gbProxyDetails
			this.ttp.SetToolTip(this.txtDomainName,
				Tooltips.LornenoAdvancedOptions_txtDomainName);						//Domain Name@txtDomainName
			this.ttp.SetToolTip(this.txtProxyServerName,
				Tooltips.LornenoAdvancedOptions_txtProxyServerName);					//http://ProxyServer@txtProxyServerName
			this.ttp.SetToolTip(this.txtUserName,
				Tooltips.LornenoAdvancedOptions_txtUserName);							//UserName@txtUserName
			this.ttp.SetToolTip(this.lblDomainName,
				Tooltips.LornenoAdvancedOptions_lblDomainName);						//Domain Name@lblDomainName
		}

		/// <summary>
		/// Both lists are cleared before adding, so a repeat call does not duplicate items. The
		/// item order fixes the indexes LoadGeneralStuff selects: five scheduler entries at indexes
		/// 0 to 4 and four parking entries at indexes 0 to 3.
		/// </summary>
		private void LoadCombo()
		{
			if (this.cmbLornenoScheduler != null)
			{
				this.cmbLornenoScheduler.Items.Clear();
				this.cmbLornenoScheduler.Items.Add(FormStrings.CustomizeLorneno_cmbLornenoScheduler_Item0);
				this.cmbLornenoScheduler.Items.Add(FormStrings.CustomizeLorneno_cmbLornenoScheduler_Item1);
				this.cmbLornenoScheduler.Items.Add(FormStrings.CustomizeLorneno_cmbLornenoScheduler_Item2);
				this.cmbLornenoScheduler.Items.Add(FormStrings.CustomizeLorneno_cmbLornenoScheduler_Item3);
				this.cmbLornenoScheduler.Items.Add(FormStrings.CustomizeLorneno_cmbLornenoScheduler_Item4);
			}
			if (this.cmParkingScheduler != null)
			{
				this.cmParkingScheduler.Items.Clear();
				this.cmParkingScheduler.Items.Add(FormStrings.CustomizeLorneno_cmParkingScheduler_Item0);
				this.cmParkingScheduler.Items.Add(FormStrings.CustomizeLorneno_cmParkingScheduler_Item1);
				this.cmParkingScheduler.Items.Add(FormStrings.CustomizeLorneno_cmParkingScheduler_Item2);
				this.cmParkingScheduler.Items.Add(FormStrings.CustomizeLorneno_cmParkingScheduler_Item3);
			}
		}

		/// <summary>
		/// Returns one string per filter, in collection order. A null collection gives an empty
		/// array rather than null, so Initialize always receives an array.
		/// </summary>
		private string[] GetInitializationFilters(Filters objFilters)
		{
			string[] filters = new string[0];
			if(objFilters!=null)
			{
				filters = new string[objFilters.Count];
				for( int loop = 0 ; loop < objFilters.Count ; loop++ )
				{
					filters[loop] = (string)objFilters[loop];
				}
			}
			return filters;
		}

		/// <summary>
		/// The four group boxes share one area, and BringToFront decides which one is visible. Any
		/// item that is not one of the first three, including btnProxyDetails, shows the proxy
		/// group.
		/// </summary>
		private void barMain_ItemClick(object sender, ItemClickEventArgs e)
		{
			if(e.Item == this.btnLornenoSchedule)
			{
				this.gbLornenoSchedule.BringToFront();
			}
			else if(e.Item == this.btnWatchLocations)
			{
				this.gbWatchLocations.BringToFront();
			}
			else if(e.Item == this.btnFileTypes)
			{
				this.gbFileTypes.BringToFront();
			}
			else
			{
				this.gbProxyDetails.BringToFront();
			}
		}

		#endregion EventHandler
	
		#region General

		/// <summary>
		/// The bar uses the form's image list and tooltip component. Image indexes 0 to 3 in the
		/// item constructors refer to entries in iml.
		/// </summary>
		private void LoadBar()
		{
			this.barMain.ImageList		= this.iml;
			this.barMain.ToolTip		= this.ttp;

			// These fields are replaced with new instances here. barMain_ItemClick compares the
			// clicked item against these exact references, so the bar must contain these same
			// objects.
			this.btnLornenoSchedule		= new ButtonListBarItem("Schedule",0,"Schedule.");
			this.btnWatchLocations		= new ButtonListBarItem("Watch Locations",1,"Watch Locations.");
			this.btnFileTypes			= new ButtonListBarItem("File Types",2,"File Types.");
			this.btnProxyDetails		= new ButtonListBarItem("Advanced Options",3,"Advanced Options.");

			ButtonListBarItem[] barItemsMain 
				= new ButtonListBarItem[]{btnLornenoSchedule, btnWatchLocations, btnFileTypes, btnProxyDetails};
			this.barMain.Items.Add(barItemsMain);
			// The first item, Schedule, is marked selected when the form opens.
			this.barMain.Items[0].Selected = true;
		}
		
		/// <summary>
		/// LornenoInitialization creates objConfigMgr, which DisplayInitialIndex and every
		/// LoadingStuff step read, so it has to come first.
		/// </summary>
		private void LoadLornenoSettings()
		{
			this.LornenoInitialization();
			this.DisplayInitialIndex();
			this.LoadingStuff();
		}

		/// <summary>
		/// Creates the configuration manager and new empty pending-change collections; any earlier
		/// contents of these fields are dropped.
		/// </summary>
		private void LornenoInitialization()
		{
			this.objConfigMgr					= Lorneno.Client.BusinessObjects.ConfigurationManager.CreateConfiguration();
			this._WatchLocationsToAdd			= new Lorneno.Client.Base.WatchLocations();
			this._WatchLocationsToRemove		= new Lorneno.Client.Base.WatchLocations();
			this._ExcludedWatchLocationsToAdd	= new Lorneno.Client.Base.WatchLocations();
			this._ExcludedWatchLocationsToRemove= new Lorneno.Client.Base.WatchLocations();
			this._AllowedFiltersToAdd			= new Lorneno.Client.Base.Filters();
			this._AllowedFiltersToRemovePermanent	= new Lorneno.Client.Base.Filters();
			this._AllowedFiltersToRemoveTemporary	= new Lorneno.Client.Base.Filters();
		}

		/// <summary>
		/// Space values are divided by 1048576 (1024 × 1024) to convert bytes to megabytes. For
		/// example, 524288000 provided and 157286400 occupied give a bar range of 0 to 500 with
		/// value 150. The int casts drop any fraction of a megabyte.
		/// </summary>
		private void DisplayInitialIndex()
		{
			float z	= objConfigMgr.GetMemberShipConfiguration().SpaceProvided;
			float y	= objConfigMgr.GetMemberShipConfiguration().SpaceOccupied;
			float MBProvided			= z/1048576;
			float MBOccupied			= y/1048576;

			this.pgbCalculator.BarColor1= Color.Black;
			this.pgbCalculator.BarMin	= 0;
			this.pgbCalculator.BarMax	= (int) MBProvided;
			this.pgbCalculator.BarValue	= (int) MBOccupied;
		}

		/// <summary>
		/// Each step fills its own group of controls. The proxy step has no exception handler, so
		/// an exception from it leaves the Load handler.
		/// </summary>
		private void LoadingStuff()
		{
			LoadGeneralStuff();
			LoadWatchLocationStuff();
			LoadDocumentFilterStuff();
			LoadProxySettings();
		}

		/// <summary>
		/// Stored intervals are in milliseconds, and dividing by 60000 gives minutes. Everything
		/// sits in one try block, so a failure partway, for example in a Convert call, skips the
		/// remaining assignments, including chkRequirePassword. The error is published and loading
		/// continues.
		/// </summary>
		private void LoadGeneralStuff()
		{
			try
			{
				this.chkAutoSignIn.Checked		=	objConfigMgr.GetApplicationConfiguration().AutoLogin;
				int ArbsInterval				=	Convert.ToInt32(objConfigMgr.GetSchedulerConfiguration().ArbussingInterval/60000);

				// Each known minute count maps to a combo index. For example, 900000 ms gives 15
				// minutes, which selects index 1. Any other value also selects index 1, the same
				// index as 15 minutes.
				switch(ArbsInterval)
				{
					case 5	:	this.cmbLornenoScheduler.SelectedIndex = 0;
						break;
					case 15	:	this.cmbLornenoScheduler.SelectedIndex = 1;
						break;
					case 60	:	this.cmbLornenoScheduler.SelectedIndex = 2;
						break;
					case 180:	this.cmbLornenoScheduler.SelectedIndex = 3;
						break;
					case 1440:	this.cmbLornenoScheduler.SelectedIndex = 4;
						break;
					default	:	this.cmbLornenoScheduler.SelectedIndex = 1;
						break;
				}
				int ParkingInterval				=	Convert.ToInt32(objConfigMgr.GetSchedulerConfiguration().ParkingRefreshInterval/60000);
				// Valid parking values are 15, 30, 45 and 60 minutes. An unlisted value selects
				// index 1, the same index as 30 minutes.
				switch(ParkingInterval)
				{
					case 15 :	this.cmParkingScheduler.SelectedIndex = 0;
						break;
					case 30	:	this.cmParkingScheduler.SelectedIndex = 1;
						break;
					case 45	:	this.cmParkingScheduler.SelectedIndex = 2;
						break;
					case 60	:	this.cmParkingScheduler.SelectedIndex = 3;
						break;
					default	:	this.cmParkingScheduler.SelectedIndex = 1;
						break;
				}
				// The password checkbox is driven by the first reserved configuration value,
				// converted to a boolean.
				this.chkRequirePassword.Checked	=	Convert.ToBoolean(objConfigMgr.GetReservedConfiguration().Reserved0);
			}
			catch(Exception exception)
			{
				ExceptionPublisher.Publish(exception);
			}
		}
		#endregion General
	
		#region WatchLocation
		/// <summary>
		/// The wait cursor is reset on both the normal and the exception path. If
		/// LoadWatchLocations throws, the three list boxes are not refreshed.
		/// </summary>
		private void LoadWatchLocationStuff()
		{
			try
			{
				ShowMeBusy();
				this.LoadWatchLocations();
				this.LoadDeepWatchLocation();
				this.LoadShallowWatchLocation();
				this.LoadExcludedWatchLocation();
				ShowMeIdle();
			}
			catch(Exception exception)
			{
				ShowMeIdle();
				ExceptionPublisher.Publish(exception);
			}
		}

		/// <summary>
		/// Splits the stored locations by IncludeSubDirectories: locations with it true go to
		/// _DeepWLs and the rest to _ShallowWLs. Both lists are recreated on each call, so earlier
		/// entries are dropped.
		/// </summary>
		private void LoadWatchLocations()
		{
			ConfigWatchLocation[] cWLs				= objConfigMgr.GetWatchLocationsConfiguration();

			_DeepWLs								= new WatchLocations();
			_ShallowWLs								= new WatchLocations();

			for(int loop=0;loop<cWLs.Length;loop++)
			{
				WatchLocation wl					= new WatchLocation(cWLs[loop].Path);
				wl.IncludeSubDirectories			= cWLs[loop].IncludeSubDirectories;
				if(cWLs[loop].IncludeSubDirectories==true)
				{
					_DeepWLs.Add(wl);
				}
				else
				{
					_ShallowWLs.Add(wl);
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the list box from the named property of each item. Values already in the list,
		/// by Equals, are skipped, so two locations with the same Path appear once.
		/// </summary>
		private void RefreshList(ref ListBox lst, IEnumerable iLst, string sProperty)
		{
			lst.Items.Clear();
			foreach(object o in iLst)
			{
				if(!lst.Items.Contains(GetValue(o,sProperty)))
				{
					lst.Items.Add(GetValue(o,sProperty));
				}
			}
			// Update repaints the list box now rather than waiting for the next paint message.
			lst.Update();
		}
		
		/// <summary>
		/// Reads a public instance property through reflection. If no public property of that name
		/// exists, GetProperty returns null and the GetValue call throws NullReferenceException.
		/// </summary>
		public object GetValue(object o, string PropertyName)
		{
			return o.GetType().GetProperty(PropertyName).GetValue(o,null);
		}

		/// <summary>
		/// When the list is empty, the list box is left as it was rather than cleared.
		/// </summary>
		private void LoadDeepWatchLocation()
		{
			if(_DeepWLs.Count!=0)
			{
				RefreshList(ref this.lstLornenoDeep,_DeepWLs,"Path");
			}
		}

		private void LoadShallowWatchLocation()
		{
			if(_ShallowWLs.Count!=0)
			{
				RefreshList(ref this.lstLornenoShallow,_ShallowWLs,"Path");
			}

		}

		/// <summary>
		/// If the stored array is null, _ExcludedWLs keeps its previous value and the list box is
		/// left as is. Excluded locations are built from Path only, and IncludeSubDirectories is
		/// not set on them.
		/// </summary>
		private void LoadExcludedWatchLocation()
		{
			ConfigWatchLocation[] cWLs	= objConfigMgr.GetExcludedWatchLocationsConfiguration();
			if(cWLs != null)
			{
				_ExcludedWLs					= new WatchLocations();
				for(int loop=0;loop<cWLs.Length;loop++)
				{
					WatchLocation wl			= new WatchLocation(cWLs[loop].Path);
					_ExcludedWLs.Add(wl);
				}

				if(_ExcludedWLs.Count != 0)
				{
					RefreshList(ref this.lstLornenoExclude,_ExcludedWLs,"Path");
				}
			}
		}

		#endregion WatchLocation

		#region File Types
		/// <summary>
		/// Same busy-cursor pattern as LoadWatchLocationStuff. The cursor is restored whether or
		/// not loading throws.
		/// </summary>
		private void LoadDocumentFilterStuff()
		{
			try
			{
				ShowMeBusy();
				this.LoadPermissibleFilters();
				ShowMeIdle();
			}
			catch(Exception exception)
			{
				ShowMeIdle();
				ExceptionPublisher.Publish(exception);
			}
		}

		/// <summary>
		/// A null stored array leaves _Filters unchanged, possibly null, which
		/// GetInitializationFilters then treats as no filters.
		/// </summary>
		private void LoadPermissibleFilters()
		{
			ConfigFilter[] cFls	= objConfigMgr.GetFiltersConfiguration();
			if(cFls != null)
			{
				_Filters					= new Filters();
				for(int loop=0;loop<cFls.Length;loop++)
				{
					Filter filters			= new Filter(cFls[loop].FiltersName);
					_Filters.Add(filters);
				}
			}
		}
		#endregion FileTypes

		#region Proxy
		/// <summary>
		/// Setting Checked raises CheckedChanged only when the value actually changes. The handler
		/// is called directly so the dependent controls match the loaded mode even when the state
		/// was already equal.
		/// </summary>
		private void LoadProxySettings()
		{
			this._objProxy					= objConfigMgr.GetProxyInformation();
			this.chkProxySettings.Checked	= this._objProxy.ProxyMode;
			this.chkProxySettings_CheckedChanged(this.chkProxySettings,EventArgs.Empty);
			
			this.txtServerPort.Text			= this._objProxy.ServerPort;
			this.txtProxyServerName.Text	= this._objProxy.ProxyServerName;
			this.txtDomainName.Text			= this._objProxy.DomainName;

			// A user name that is null, empty or only whitespace counts as no authentication. In
			// that case the user name and password boxes keep the text set in LoadString.
			if(this._objProxy.ProxyUserName != null && this._objProxy.ProxyUserName.Trim() != string.Empty )
			{
				this.chkAuthentication.Checked	= true;
				this.txtUserName.Text 			= this._objProxy.ProxyUserName;
				this.txtPassword.Text			= this._objProxy.ProxyPassword;
			}
			else
			{
				this.chkAuthentication.Checked	= false;
			}

		}
		#endregion Proxy

		/// <summary>
		/// Sets the cursor for the whole form. ShowMeIdle restores it to the standard arrow, not to
		/// any cursor set before.
		/// </summary>
		private void ShowMeBusy()
		{
			this.Cursor = Cursors.WaitCursor;
		}

		private void ShowMeIdle()
		{
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Alternate separators become the platform separator, and a path without an extension is
		/// taken as a folder and given a trailing separator. For example, "C:/Docs" becomes
		/// "C:\Docs\", and "C:/a/b.txt" becomes "C:\a\b.txt". A folder name containing a dot, such
		/// as "v1.2", gets a trailing separator only when the folder exists.
		/// </summary>
		private string MendYourWays(string Path)
		{
			Path	= Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(),System.IO.Path.DirectorySeparatorChar.ToString());
			if(!(System.IO.Path.HasExtension(Path)) || System.IO.Directory.Exists(Path))
			{
				if(!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				{
					Path += System.IO.Path.DirectorySeparatorChar.ToString();
				}
			}
			return Path;
		}

		#region Events

		/// <summary>
		/// Returns the deep locations in _DeepWLs that are not in the persisted set, using the
		/// collection's Contains. For example, working {A, B} and persisted {B, C} give {A}. The
		/// flag is set on the same objects held in _DeepWLs. If an exception occurs, it is
		/// published and whatever was collected so far is returned.
		/// </summary>
		private WatchLocations GetDeepWatchLocationsToAdd()
		{
			WatchLocations GiveMeThisOne	=	new WatchLocations();
			try
			{
				WatchLocations PersistedWLs	=	GetPersistedDeepWatchLocations();
				foreach(WatchLocation w in _DeepWLs)
				{
					if(!PersistedWLs.Contains(w))
					{
						w.IncludeSubDirectories = true;
						GiveMeThisOne.Add(w);
					}
				}
			}
			catch(Exception exception)
			{
				ExceptionPublisher.Publish(exception);
			}
			return GiveMeThisOne;
		}

		/// <summary>
		/// The reverse comparison: persisted deep locations that are no longer in _DeepWLs. With
		/// working {A, B} and persisted {B, C}, the result is {C}. The objects come from the
		/// persisted collection, and each has IncludeSubDirectories set to true.
		/// </summary>
		private WatchLocations GetDeepWatchLocationsToRemove()
		{
			WatchLocations GiveMeThisOne	=	new WatchLocations();
			try
			{
				WatchLocations PersistedWLs	=	GetPersistedDeepWatchLocations();
				foreach(WatchLocation w in PersistedWLs)
				{
					if(!_DeepWLs.Contains(w))
					{
						w.IncludeSubDirectories = true;
						GiveMeThisOne.Add(w);
					}
				}
			}
			catch(Exception exception)
			{
				ExceptionPublisher.Publish(exception);
			}
			return GiveMeThisOne;
		}

		/// <summary>
		/// Same comparison as the deep add, using the persisted shallow set. Each returned location
		/// has IncludeSubDirectories set to false, matching how LoadWatchLocations sorted it into
		/// _ShallowWLs.
		/// </summary>
		private WatchLocations GetShallowWatchLocationsToAdd()
		{
			WatchLocations GiveMeThisOne	=	new WatchLocations();
			try
			{
				WatchLocations PersistedWLs	=	GetPersistedShallowWatchLocations();
				foreach(WatchLocation w in _ShallowWLs)
				{
					if(!PersistedWLs.Contains(w))
					{
						w.IncludeSubDirectories = false;
						GiveMeThisOne.Add(w);
					}
				}
			}
			catch(Exception exception)
			{
				ExceptionPublisher.Publish(exception);
			}
			return GiveMeThisOne;
		}
		#endregion Events
	}
}
