/*
 * Builds the Lorneno configuration window as a LonghornForm. The constructor runs the designer
 * setup, then restyles six action buttons with the font named in the application settings and
 * centres their text. The fields hold the form's working state: deep, shallow and excluded watch
 * location sets; filter and watch location collections kept apart for adding and for permanent or
 * temporary removal; proxy details; and a web request. Dispose releases the designer's component
 * container before the base form cleans up.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Lorneno.Server;
using Lorneno.Common;
using Lorneno.Windows.Controls;
using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using GotXtraCC;
using System.Net; 
using System.Configuration;
using System.Xml.XPath;
using System.Xml.Xsl;
namespace Lorneno.Client.WinUI
{
	public partial class ConfigureLorneno : Lorneno.Windows.Forms.LonghornForm
	{
		
		#region global variables
		private Lorneno.Windows.Controls.ColorButton lnkArchiveOffline;
		private Lorneno.Windows.Controls.ColorButton colorButton1;
		private ButtonListBarItem btnLornenoSchedule;
		private ButtonListBarItem btnWatchLocations;
		private ButtonListBarItem btnFileTypes;
		private Lorneno.Client.BusinessObjects.ConfigurationManager objConfigMgr; 
		private Lorneno.Client.Base.WatchLocations _DeepWLs;
		private Lorneno.Client.Base.WatchLocations _ShallowWLs;
		private Lorneno.Client.Base.WatchLocations _ExcludedWLs;
		private Lorneno.Client.Base.Filters _Filters;
		private Lorneno.Client.Base.Filters _AllowedFiltersToAdd;
		private Lorneno.Client.Base.Filters _AllowedFiltersToRemovePermanent;
		private Lorneno.Client.Base.Filters _AllowedFiltersToRemoveTemporary;
		private Lorneno.Client.Base.WatchLocations _WatchLocationsToAdd;
		private Lorneno.Client.Base.WatchLocations _WatchLocationsToRemove;
		private Lorneno.Client.Base.WatchLocations _ExcludedWatchLocationsToAdd;
		private Lorneno.Client.Base.WatchLocations _ExcludedWatchLocationsToRemove;
		private Lorneno.Client.Base.ConfigProxyInformation _objProxy;
		private System.Net.WebRequest wr;
		private string strAdminToolsDir;
		private string strFontsDir;
		private string strAdminToolsDirVista;

		private int _ArbussingTimer =0;
		private bool _IsPCESettingsChanged=false;
		/// <summary>
		/// These four collections are created by field initializers, which run before the
		/// constructor body, so they are already non-null when InitializeComponent starts.
		/// </summary>
		Lorneno.Client.Base.WatchLocations objDeepWatchLocations=new Lorneno.Client.Base.WatchLocations();		
		Lorneno.Client.Base.WatchLocations objShallowWatchLocations=new Lorneno.Client.Base.WatchLocations();		
		Lorneno.Client.Base.Filters objInclusionFilters=new Lorneno.Client.Base.Filters();		
		ArrayList objPCEExcludedFileTypes=new ArrayList();

		private ButtonListBarItem btnProxyDetails;
		#endregion global variables

		public ConfigureLorneno()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because the buttons it restyles are created by the
			// designer setup; calling it first would fail on null controls.
			SetCOntrolFont();
		}

		private void SetCOntrolFont()
		{
			string strFontFamily = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strMainFontSize=ConfigurationSettings.AppSettings["DefaultApplicationFontSize"] ;
			// The setting is parsed with the invariant culture, so a value like "8.25" reads the same
			// on every machine; a missing setting yields 0, and a size of 0 or less
			// makes the Font constructor throw, so the window fails to open.
			float fFontSize=(float)Convert.ToDouble(strMainFontSize, System.Globalization.CultureInfo.InvariantCulture);	
			// One Font instance is built from the two settings and shared by all six buttons,
			// rather than one per button.
			Font FontDef = new Font(strFontFamily, fFontSize, FontStyle.Regular);
			btnSave.Font=FontDef;
			btnCancel.Font=FontDef;
			btnCalculateSpace.Font=FontDef;
			btnReset.Font=FontDef;
			btnLornenoAddCustomFileType.Font=FontDef;
			btnRestoreDefaultFileType.Font=FontDef;

			// Centring is applied to the same six buttons that received the font, so they stay
			// consistent in look.
			btnSave.TextAlignment=TextAlign.Center;
			btnCancel.TextAlignment=TextAlign.Center;
			btnCalculateSpace.TextAlignment=TextAlign.Center;
			btnReset.TextAlignment=TextAlign.Center;
			btnLornenoAddCustomFileType.TextAlignment=TextAlign.Center;
			btnRestoreDefaultFileType.TextAlignment=TextAlign.Center;
		
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only when disposing is true, that is, on an explicit
			// Dispose rather than during finalization. The base form is disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	
	}//end of class
}
