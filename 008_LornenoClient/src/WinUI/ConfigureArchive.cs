/*
 * Holds the fields, construction and teardown of a Windows Forms dialog, derived from
 * LonghornForm, whose controls cover an archive schedule, deep, shallow and excluded
 * watch-location lists, file-type selection, and compression and encryption options. The
 * constructor runs InitializeComponent and then gives four ColorButton controls a font read from
 * application settings. Dispose first unsubscribes the event handlers listed in DetachEvents, then
 * disposes the component container and finally the base form. The location, filter and recurrence
 * fields start null, and the form's members share them for the form's lifetime.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.ServiceProcess;
using Lorneno.Common;
using Lorneno.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Client.WinUI.Controls;
using Lorneno.Interfacing.Library;
using Lorneno.Client.Resources;
using Lorneno.Windows.Controls;


namespace Lorneno.Client.WinUI
{
    public partial class ConfigureArchive: LonghornForm
    {

        #region Fields

        #region Update Archive Setting Fields

        /// <summary>
        /// The job manager is held by reference for the form's lifetime; the default job starts
        /// null, so a member that reads it before it is assigned has to handle null.
        /// </summary>
        private Lorneno.Client.PersonalArchivalEngine.BusinessObjects.ArchivalJobManager _objArchivalJobManager;

        private Lorneno.Client.PersonalArchivalEngine.Base.ArchivalJob _objDefaultArchivalJob = null;
        private System.Windows.Forms.ImageList iml;
        private System.Windows.Forms.ToolTip ttp;
        private ButtonListBar barMain;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox gbWatchLocations;
        private System.Windows.Forms.GroupBox gbFileTypes;
        /// <summary>
        /// Disposed in Dispose only when it is non-null and disposal is explicit.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ButtonListBarItem btnArchiveSchedule;
        private ButtonListBarItem btnWatchLocations;
        private ButtonListBarItem btnFileTypes;
        private ButtonListBarItem btnAdvancedOptions;
        private System.Windows.Forms.GroupBox gbArchiveSchedule;
        private System.Windows.Forms.GroupBox gbAdvancedOptions;
        private Lorneno.Client.WinUI.Controls.FileTypeSelection ctlPAEFileTypes;
        private System.Windows.Forms.GroupBox gbFullArchiveSchedule;
        /// <summary>
        /// These three radio buttons share a single CheckedChanged handler, rbDaily_CheckedChanged,
        /// so choosing between daily, weekly and monthly has to come from the sender or the Checked
        /// states rather than from which handler ran.
        /// </summary>
        private System.Windows.Forms.RadioButton rbArchiveWeekly;
        private System.Windows.Forms.RadioButton rbArchiveMonthly;
        private System.Windows.Forms.RadioButton rbArchiveDaily;
        private System.Windows.Forms.Label lblFullArchiveDescription;
        private System.Windows.Forms.Panel pnlMonthly;
        private System.Windows.Forms.DateTimePicker dtpMonthly;
        private System.Windows.Forms.Label lblArchivalDateOfMonth;
        private System.Windows.Forms.ComboBox cmbDateOfMonth;
        private System.Windows.Forms.Label lblArchiveMonthlyAt;
        private System.Windows.Forms.Panel pnlDaily;
        private System.Windows.Forms.DateTimePicker dtpDaily;
        private System.Windows.Forms.Label lblArchiveDailyAt;
        private System.Windows.Forms.Panel pnlWeekly;
        /// <summary>
        /// Each weekday check box has its own CheckedChanged handler, and dtpWeekly has a
        /// ValueChanged handler; DetachEvents removes all eight.
        /// </summary>
        private System.Windows.Forms.CheckBox cbArchiveOnSaturday;
        private System.Windows.Forms.CheckBox cbArchiveOnFriday;
        private System.Windows.Forms.CheckBox cbArchiveOnThrusday;
        private System.Windows.Forms.CheckBox cbArchiveOnWednesday;
        private System.Windows.Forms.DateTimePicker dtpWeekly;
        private System.Windows.Forms.CheckBox cbArchiveOnTuesday;
        private System.Windows.Forms.Label lblArchiveWeeklyAt;
        private System.Windows.Forms.CheckBox cbArchiveOnMonday;
        private System.Windows.Forms.CheckBox cbArchiveOnSunday;
        private System.Windows.Forms.GroupBox gbIncrementalArchiveSchedule;
        /// <summary>
        /// DetachEvents removes both a KeyPress and a KeyUp handler from this control.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudIncremental;
        /// <summary>
        /// The daily and hourly incremental radio buttons are both wired to
        /// rbIncrementalArchiveDaily_CheckedChanged, so that one handler serves both choices.
        /// </summary>
        private System.Windows.Forms.RadioButton rbIncrementalArchiveDaily;
        private System.Windows.Forms.RadioButton rbIncrementalArchiveHourly;
        private System.Windows.Forms.Label lblIncrementalArchiveDescription;
        private System.Windows.Forms.CheckBox cbOnlineArchiveAccess;
        private System.Windows.Forms.GroupBox gpArchiveDestinationLocation;
        private System.Windows.Forms.ListBox lstDestinationLocation;
        private System.Windows.Forms.LinkLabel lnkChangeArchiveMedia;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.CheckBox chkSelectCompression;
        private System.Windows.Forms.CheckBox chkSelectEncryption;
        private System.Windows.Forms.TextBox txtArchiveCustomFileType;
        private System.Windows.Forms.Label lblArchiveCustomFileType;
        private System.Windows.Forms.GroupBox gbArchiveShallowWatchLocations;
        private System.Windows.Forms.ListBox lstArchiveShallow;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// All three remove links, for shallow, deep and excluded locations, share
        /// lnkArchiveRemoveLocation_LinkClicked, so that handler has to tell the lists apart by its
        /// sender.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkArchiveRemoveShallowLocation;
        private System.Windows.Forms.LinkLabel lnkArchiveAddShallowFileLocation;
        private System.Windows.Forms.LinkLabel lnkArchiveAddShallowFolderLocation;
        private System.Windows.Forms.GroupBox gbArchiveDeepWatchLocations;
        private System.Windows.Forms.ListBox lstArchiveDeep;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel lnkArchiveRemoveDeepLocation;
        private System.Windows.Forms.LinkLabel lnkArchiveAddDeepFolderLocation;
        private System.Windows.Forms.GroupBox gbArchiveExcludedWatchLocations;
        private System.Windows.Forms.LinkLabel lnkArchiveAddExcludeFolderLocation;
        private System.Windows.Forms.LinkLabel lnkArchiveRemoveExcludedLocation;
        private System.Windows.Forms.ListBox lstArchiveExclude;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.OpenFileDialog dlgFileOpen;
        private Lorneno.Windows.Controls.ColorButton btnSave;
        private Lorneno.Windows.Controls.ColorButton btnCancel;
        private System.Windows.Forms.Label lblFullArchiveHeading;
        private System.Windows.Forms.Label lblQuickArchiveHeading;
        private System.Windows.Forms.ComboBox cmbQuickArchiveOptions;
        private Lorneno.Windows.Controls.ColorButton btnArchiveAddCustomFileType;
        private System.Windows.Forms.Label lblEncryptionDesc;
        private System.Windows.Forms.Label lblCompressionDesc;
        private Lorneno.Windows.Controls.ColorButton btnRestoreDefaultFileTypes;
        private System.Windows.Forms.Label lblMain;
        /// <summary>
        /// These flags, and bArchivalJobChanged below, start false for each new instance of the
        /// form.
        /// </summary>
        private bool bPersistJob = false;
        private bool bPersistAdvancedOptions = false;

        private bool bArchivalJobChanged = false;

        /// <summary>
        /// Deep and shallow source locations are kept in two separate collections; like the
        /// exclusion, filter and recurrence collections after them, they start null until assigned.
        /// </summary>
        private Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations _objDeepSourceLocations = null;
        private Lorneno.Client.PersonalArchivalEngine.Base.SourceLocations _objShallowSourceLocations = null;

        private Lorneno.Client.PersonalArchivalEngine.Base.ExclusionLocations _objExclusionLocations = null;

        private Lorneno.Client.Base.Filters _objInclusionFilters = null;

        private Lorneno.Client.PersonalArchivalEngine.Base.FullRecurrencePatterns _objFullRecurrencePatterns = null;

        private Lorneno.Client.PersonalArchivalEngine.Base.IncrementalRecurrencePatterns _objIncrementalRecurrencePatterns = null;

        private Lorneno.Client.PersonalArchivalEngine.Base.ArchivalMedia _ArchivalMedia = null;

        private Lorneno.Client.PersonalArchivalEngine.Base.ArchivalMediaCredential _ArchivalMediaCredential = null;
        /// <summary>
        /// Unlike the other collection fields, this list is created at construction, so it is never
        /// null unless reassigned and can be read without a null check.
        /// </summary>
        private ArrayList objPAEExcludedFileTypes = new ArrayList();
        #endregion

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Builds the form's controls and then applies the configured button font.
        /// </summary>
        public ConfigureArchive()
        {
            InitializeComponent();
            // SetCOntrolFont writes to btnSave and the other three buttons, so those fields must
            // already hold controls when it runs; calling it after InitializeComponent keeps that
            // order.
            SetCOntrolFont();
        }
        /// <summary>
        /// BCR:173-Issue in Save Button UI. 
        /// Fuctionality:Set the control font programmatically. 
        /// </summary>
        private void SetCOntrolFont()
        {
            string fontname = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFont"];
            string fontsize = System.Configuration.ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
            // The size string is parsed with the invariant culture, so "9.5" reads as 9.5 whatever
            // the current decimal separator is.
            float fsize = (float)(Convert.ToDouble(fontsize, System.Globalization.CultureInfo.InvariantCulture));
            // Font(string, float) measures in points, so a configured size of "9" gives a 9-point
            // font. This single Font instance is shared by all four buttons, and disposing it
            // would affect every one of them.
            System.Drawing.Font ctrlFont = new System.Drawing.Font(fontname, fsize);
            btnSave.Font = ctrlFont;
            btnCancel.Font = ctrlFont;
            btnArchiveAddCustomFileType.Font = ctrlFont;
            btnRestoreDefaultFileTypes.Font = ctrlFont;
            // Centring is set the same way on all four buttons so that their text lines up with
            // the new font.
            btnSave.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
            btnCancel.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
            btnArchiveAddCustomFileType.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
            btnRestoreDefaultFileTypes.TextAlignment = Lorneno.Windows.Controls.TextAlign.MiddleCenter;
        }

        /// <summary>
        /// Hold the new list of source locations
        /// </summary>
        private SourceLocations _objSourceLocationsToAdd = null;

        /// <summary>
        /// Hold the old list of source locations
        /// </summary>
        private SourceLocations _objSourceLocationsToRemove = null;


        /// <summary>
        /// Hold the new list of objects of ExclusionDirectories
        /// </summary>
        private ExclusionLocations _objExclusionLocationsToAdd = null;

        /// <summary>
        /// Hold the old list of objects of ExclusionDirectories
        /// </summary>
        private ExclusionLocations _objExclusionLocationsToRemove = null;

        /// <summary>
        /// Hold the new list of objects of Filters
        /// </summary>
        private Filters _objInclusionFiltersToAdd = null;

        /// <summary>
        /// Hold the old list of objects of Filters
        /// </summary>
        private Filters _objInclusionFiltersToRemove = null;

        /// <summary>
        /// Hold FullRecurrencePattern
        /// </summary>
        private FullRecurrencePattern _objFullRecurrencePattern = null;

        /// <summary>
        /// Hold IncrementalRecurrencePattern
        /// </summary>
        private IncrementalRecurrencePattern _objIncrementalRecurrencePattern = null;
        #endregion

        #region Private Variables

        /// <summary>
        /// The change flag, event flag and destination-visited flag start false, and the three
        /// directory strings start null.
        /// </summary>
        private bool _IsPAESettingsChanged = false;
        private string strAdminToolsDir;
        private string strFontsDir;
        private string strAdminToolsDirVista;
        private bool isEventCustomFired;
        private bool IsDestinationMediaVisited = false;

        #endregion

        /// <summary>
        /// Overridden Dispose method
        /// </summary>
        /// <param disposing="bool">bool</param>
        protected override void Dispose(bool disposing)
        {
            // DetachEvents runs before the disposing test, so handlers are removed on both the
            // explicit and the finalizer path. A second Dispose call repeats the removals, which
            // then have no effect.
            DetachEvents();
            // The component container is only touched on explicit disposal, because during
            // finalization other managed objects may already have been finalized.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base form is disposed last, after this class has released its own handlers and
            // components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Detaches the events which are attached with the controls
        /// </summary>
        private void DetachEvents()
        {
            // Removing a freshly created delegate works because delegate equality compares target
            // and method, so it matches the handler added for this instance; removing a handler
            // that was never attached leaves the event unchanged.
            barMain.ItemClick -= new ItemClickEventHandler(barMain_ItemClick);
            btnCancel.Click -= new EventHandler(btnCancel_Click);
            btnSave.Click -= new EventHandler(btnSave_Click);
            lnkChangeArchiveMedia.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkMediaSettings_LinkClicked);
            cmbQuickArchiveOptions.SelectedIndexChanged -= new EventHandler(cmbQuickArchiveOptions_SelectedIndexChanged);
            nudIncremental.KeyPress -= new KeyPressEventHandler(nudIncremental_KeyPress);
            nudIncremental.KeyUp -= new KeyEventHandler(nudIncremental_KeyUp);
            rbIncrementalArchiveDaily.CheckedChanged -= new EventHandler(rbIncrementalArchiveDaily_CheckedChanged);
            // The hourly button is detached from the same handler as the daily one, matching the
            // shared wiring.
            rbIncrementalArchiveHourly.CheckedChanged -= new EventHandler(rbIncrementalArchiveDaily_CheckedChanged);

            cbArchiveOnSaturday.CheckedChanged -= new EventHandler(cbArchiveOnSaturday_CheckedChanged);
            cbArchiveOnFriday.CheckedChanged -= new EventHandler(cbArchiveOnFriday_CheckedChanged);
            cbArchiveOnWednesday.CheckedChanged -= new EventHandler(cbArchiveOnWednesday_CheckedChanged);
            cbArchiveOnThrusday.CheckedChanged -= new EventHandler(cbArchiveOnThrusday_CheckedChanged);
            dtpWeekly.ValueChanged -= new EventHandler(dtpWeekly_ValueChanged);
            cbArchiveOnTuesday.CheckedChanged -= new EventHandler(cbArchiveOnTuesday_CheckedChanged);
            cbArchiveOnMonday.CheckedChanged -= new EventHandler(cbArchiveOnMonday_CheckedChanged);
            cbArchiveOnSunday.CheckedChanged -= new EventHandler(cbArchiveOnSunday_CheckedChanged);
            // All three full-schedule radio buttons are detached from the shared
            // rbDaily_CheckedChanged handler.
            rbArchiveWeekly.CheckedChanged -= new EventHandler(rbDaily_CheckedChanged);
            rbArchiveMonthly.CheckedChanged -= new EventHandler(rbDaily_CheckedChanged);
            rbArchiveDaily.CheckedChanged -= new EventHandler(rbDaily_CheckedChanged);
            dtpDaily.ValueChanged -= new EventHandler(dtpDaily_ValueChanged);
            dtpMonthly.ValueChanged -= new EventHandler(dtpMonthly_ValueChanged);
            cmbDateOfMonth.SelectedIndexChanged -= new EventHandler(cmbDateOfMonth_SelectedIndexChanged);
            chkSelectCompression.CheckedChanged -= new EventHandler(chkSelectCompression_CheckedChanged);
            chkSelectEncryption.CheckedChanged -= new EventHandler(chkSelectEncryption_CheckedChanged);
            btnRestoreDefaultFileTypes.Click -= new EventHandler(btnRestoreDefaultFileTypes_Click);
            btnArchiveAddCustomFileType.Click -= new EventHandler(btnArchiveAddCustomFileType_Click);
            txtArchiveCustomFileType.KeyPress -= new KeyPressEventHandler(txtArchiveCustomFileType_KeyPress);
            // The three remove links are each detached from the shared
            // lnkArchiveRemoveLocation_LinkClicked handler.
            lnkArchiveRemoveShallowLocation.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkArchiveRemoveLocation_LinkClicked);
            lnkArchiveAddShallowFileLocation.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkArchiveAddShallowFile_LinkClicked);
            lnkArchiveAddShallowFolderLocation.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkArchiveAddShallowFolder_LinkClicked);
            lnkArchiveRemoveDeepLocation.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkArchiveRemoveLocation_LinkClicked);
            lnkArchiveAddDeepFolderLocation.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkArchiveAddDeepFolder_LinkClicked);
            lnkArchiveAddExcludeFolderLocation.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkArchiveAddExcludeFolder_LinkClicked);
            lnkArchiveRemoveExcludedLocation.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkArchiveRemoveLocation_LinkClicked);
            // The form's own Load event is detached from Form1_Load as well.
            this.Load -= new EventHandler(Form1_Load);
            // Only ctlPAEFileTypes is checked for null here; the method-group form used for its
            // three events removes them the same way as the explicit delegate form above.
            if (ctlPAEFileTypes != null)
            {
                ctlPAEFileTypes.FileTypeSelected -= ctlPAEFileTypes_FileTypeSelected;
                ctlPAEFileTypes.FileTypeSelectionCompleted -= ctlFileTypes_FileTypeSelectionCompleted;
                ctlPAEFileTypes.FileTypesChanged -= ctlPAEFileTypes_FileTypesChanged;
            }
        }
    }
}
