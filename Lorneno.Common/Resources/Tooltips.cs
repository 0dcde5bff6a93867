/*
 * Gives the controls on the client's screens their tooltip texts through read-only static string
 * properties. Each property is named by a screen prefix and a control name joined with an
 * underscore. Every getter does one of two things: it returns a fixed English literal, or it
 * forwards to the FormStrings property with exactly the same name, so that tooltip shows whatever
 * FormStrings returns. The class holds no fields and no state, and a getter runs again on each
 * read with nothing cached, so reads need no setup and no particular order. A new tooltip is one
 * more property in one of these two forms.
 */
namespace Lorneno.Client.Resources
{
    /// <summary>
    /// The tooltips of the screens' controls; where a tooltip says what its control's text says, it reads that text.
    /// </summary>
    public static class Tooltips
    {
        /// <summary>
        /// The four Archive figures of the account summary forward to FormStrings, so their
        /// tooltips change whenever those texts change. Renaming one side without the other is a
        /// compile error, because each getter names its FormStrings member directly.
        /// </summary>
        public static string AccountSummary_Archive_ArchivedData { get { return FormStrings.AccountSummary_Archive_ArchivedData; } }
        public static string AccountSummary_Archive_Index { get { return FormStrings.AccountSummary_Archive_Index; } }
        public static string AccountSummary_Archive_UnArchivedData { get { return FormStrings.AccountSummary_Archive_UnArchivedData; } }
        public static string AccountSummary_Archive_WatchedData { get { return FormStrings.AccountSummary_Archive_WatchedData; } }
        /// <summary>
        /// AccountSummary_ArchiveIndex and AccountSummary_Archive_Index differ by one underscore
        /// and are separate members. This one returns a fixed sentence and the other forwards, so
        /// binding the wrong name gives a different tooltip without any error.
        /// </summary>
        public static string AccountSummary_ArchiveIndex { get { return "How much of your watched data is archived"; } }
        /// <summary>
        /// The two file-count tooltips are literals that explain what the counts mean instead of
        /// repeating the label. This one covers files watched for archiving; the next covers files
        /// watched for online backup.
        /// </summary>
        public static string AccountSummary_lblArchive_TotalFiles { get { return "Number of files watched for archiving"; } }
        public static string AccountSummary_lblDisplayPCEFiles { get { return "Number of files watched for online backup"; } }
        /// <summary>
        /// The Powered line and the Lorneno figures from here down to WatchedData all forward, so
        /// each tooltip matches the FormStrings entry of the same name.
        /// </summary>
        public static string AccountSummary_lblPowered { get { return FormStrings.AccountSummary_lblPowered; } }
        public static string AccountSummary_Lorneno_ArbussedData { get { return FormStrings.AccountSummary_Lorneno_ArbussedData; } }
        public static string AccountSummary_Lorneno_Index { get { return FormStrings.AccountSummary_Lorneno_Index; } }
        public static string AccountSummary_Lorneno_IndexGroupHeader { get { return FormStrings.AccountSummary_Lorneno_IndexGroupHeader; } }
        public static string AccountSummary_Lorneno_StorageIndex { get { return FormStrings.AccountSummary_Lorneno_StorageIndex; } }
        public static string AccountSummary_Lorneno_TotalSpace { get { return FormStrings.AccountSummary_Lorneno_TotalSpace; } }
        public static string AccountSummary_Lorneno_UnArbussedData { get { return FormStrings.AccountSummary_Lorneno_UnArbussedData; } }
        public static string AccountSummary_Lorneno_UnusedSpace { get { return FormStrings.AccountSummary_Lorneno_UnusedSpace; } }
        public static string AccountSummary_Lorneno_UsedSpace { get { return FormStrings.AccountSummary_Lorneno_UsedSpace; } }
        public static string AccountSummary_Lorneno_ValidUntil { get { return FormStrings.AccountSummary_Lorneno_ValidUntil; } }
        public static string AccountSummary_Lorneno_WatchedData { get { return FormStrings.AccountSummary_Lorneno_WatchedData; } }
        /// <summary>
        /// The AddMembers buttons use fixed "Click to ..." sentences that name the action. The
        /// group box and the two labels forward to FormStrings, and the two text boxes give entry
        /// hints instead.
        /// </summary>
        public static string AddMembers_btnAdd { get { return "Click to add the member"; } }
        public static string AddMembers_btnCancel { get { return "Click to cancel"; } }
        public static string AddMembers_btnSave { get { return "Click to save the member list"; } }
        public static string AddMembers_gpbMembers { get { return FormStrings.AddMembers_gpbMembers; } }
        public static string AddMembers_lblEmail { get { return FormStrings.AddMembers_lblEmail; } }
        public static string AddMembers_lblName { get { return FormStrings.AddMembers_lblName; } }
        /// <summary>
        /// This hint for the email box is a literal, so it does not follow the lblEmail text, which
        /// forwards.
        /// </summary>
        public static string AddMembers_txtEmail { get { return "Enter the member's email ID"; } }
        public static string AddMembers_txtName { get { return "Enter the member's name"; } }
        /// <summary>
        /// Both reminder options forward, so each radio button's tooltip repeats its own
        /// FormStrings text.
        /// </summary>
        public static string ArchivalReminder_rdbFullArchive { get { return FormStrings.ArchivalReminder_rdbFullArchive; } }
        public static string ArchivalReminder_rdbIncrementalArchive { get { return FormStrings.ArchivalReminder_rdbIncrementalArchive; } }
        /// <summary>
        /// "Click to close" appears again for LornenoFileProperties and ManageShares_btnDone as
        /// separate literals, so changing the wording means editing each one.
        /// </summary>
        public static string ArchiveFileProperties_btnClose { get { return "Click to close"; } }
        public static string ArchiveFileProperties_cbArchived { get { return FormStrings.ArchiveFileProperties_cbArchived; } }
        public static string ArchiveFileProperties_cbUnarchived { get { return FormStrings.ArchiveFileProperties_cbUnarchived; } }
        public static string ArchiveFileProperties_gbFileProperties { get { return FormStrings.ArchiveFileProperties_gbFileProperties; } }
        /// <summary>
        /// These three label tooltips are literal captions, not forwards like the check boxes and
        /// group box above. If the labels' own texts change, these keep their old words.
        /// </summary>
        public static string ArchiveFileProperties_lblFileName { get { return "File Name"; } }
        public static string ArchiveFileProperties_lblFileSize { get { return "File Size"; } }
        public static string ArchiveFileProperties_lblLocation { get { return "Location"; } }
        /// <summary>
        /// The same link sentence and the three text-box descriptions below recur under
        /// LornenoFileProperties, each kept as its own literal.
        /// </summary>
        public static string ArchiveFileProperties_lnkOpenFile { get { return "Click to open the file"; } }
        public static string ArchiveFileProperties_txtFileName { get { return "Name of the file"; } }
        public static string ArchiveFileProperties_txtFileSize { get { return "Size of the file"; } }
        public static string ArchiveFileProperties_txtLocation { get { return "Folder that holds the file"; } }
        /// <summary>
        /// The ConfiguraArchive_ and ConfiguraLorneno_ prefixes are used as they stand. Code that
        /// asks for a ConfigureArchive_ or ConfigureLorneno_ restore-defaults tooltip will not
        /// compile, since only these spellings have one.
        /// </summary>
        public static string ConfiguraArchive_btnRestoreDefaultFileType { get { return "Click to restore the default file types"; } }
        public static string ConfiguraLorneno_btnRestoreDefaultFileType { get { return "Click to restore the default file types"; } }
        /// <summary>
        /// The four ConfigureArchive section buttons each name the section they show. In the
        /// ConfigureLorneno set below, the AdvancedOptions tooltip speaks of proxy details instead
        /// of compression and encryption.
        /// </summary>
        public static string ConfigureArchive_btnAdvancedOptions { get { return "Show the compression and encryption options"; } }
        public static string ConfigureArchive_btnArchiveSchedule { get { return "Show the archive location and schedule"; } }
        public static string ConfigureArchive_btnFileTypes { get { return "Show the file types to archive"; } }
        public static string ConfigureArchive_btnWatchLocations { get { return "Show the folders to archive"; } }
        public static string ConfigureArchive_lnkChangeArchivalMedia { get { return "Click to change the archive media"; } }
        /// <summary>
        /// In the ConfigureLorneno set, AdvancedOptions and ArchiveSchedule use "Click to set ..."
        /// wording, while FileTypes and WatchLocations use "Show ..."; each one is a separate
        /// literal.
        /// </summary>
        public static string ConfigureLorneno_btnAdvancedOptions { get { return "Click to set the proxy details"; } }
        public static string ConfigureLorneno_btnArchiveSchedule { get { return "Click to set how often Lorneno backs up"; } }
        public static string ConfigureLorneno_btnFileTypes { get { return "Show the file types to back up"; } }
        public static string ConfigureLorneno_btnWatchLocations { get { return "Show the folders to back up"; } }
        /// <summary>
        /// ConfirmArchival uses literals for its buttons and its note, warning and link tooltips.
        /// It forwards for the labels that show the location, compression, description, encryption
        /// and total size.
        /// </summary>
        public static string ConfirmArchival_btnCancel { get { return "Click to cancel"; } }
        public static string ConfirmArchival_btnContinue { get { return "Click to start archiving"; } }
        public static string ConfirmArchival_lblArchivalLocationDisplay { get { return FormStrings.ConfirmArchival_lblArchivalLocationDisplay; } }
        public static string ConfirmArchival_lblCompressionDisplay { get { return FormStrings.ConfirmArchival_lblCompressionDisplay; } }
        public static string ConfirmArchival_lblDescription { get { return FormStrings.ConfirmArchival_lblDescription; } }
        public static string ConfirmArchival_lblEncryptionDisplay { get { return FormStrings.ConfirmArchival_lblEncryptionDisplay; } }
        /// <summary>
        /// Note and Warning are bare one-word literals here and again in ConfirmLorneno.
        /// </summary>
        public static string ConfirmArchival_lblNote { get { return "Note"; } }
        public static string ConfirmArchival_lblTotalSizeDisplay { get { return FormStrings.ConfirmArchival_lblTotalSizeDisplay; } }
        public static string ConfirmArchival_lblWarning { get { return "Warning"; } }
        /// <summary>
        /// Compression and encryption each have a turn-off link and a turn-on link. Each tooltip
        /// names the action its own link takes, so the two members of a pair must not be swapped
        /// when wiring controls.
        /// </summary>
        public static string ConfirmArchival_lnkCompressionTurnOff { get { return "Click to turn compression off"; } }
        public static string ConfirmArchival_lnkCompressionTurnOn { get { return "Click to turn compression on"; } }
        public static string ConfirmArchival_lnkEncryptionTurnOff { get { return "Click to turn encryption off"; } }
        public static string ConfirmArchival_lnkEncryptionTurnOn { get { return "Click to turn encryption on"; } }
        /// <summary>
        /// Every ConfirmLorneno tooltip is a literal and none forwards, so none of them follows a
        /// change to FormStrings.
        /// </summary>
        public static string ConfirmLorneno_btnCancel { get { return "Click to cancel"; } }
        public static string ConfirmLorneno_btnContinue { get { return "Click to start the online backup"; } }
        /// <summary>
        /// This sentence names the Continue button by its caption. If that button's text changes,
        /// this literal has to be edited by hand to match.
        /// </summary>
        public static string ConfirmLorneno_lblDescription { get { return "Check the details below and click Continue to start the online backup."; } }
        public static string ConfirmLorneno_lblNote { get { return "Note"; } }
        /// <summary>
        /// The tooltips for allocated space, space left, file count and total size are fixed
        /// captions. They do not read the FormStrings texts the way ConfirmArchival's display
        /// labels do.
        /// </summary>
        public static string ConfirmLorneno_lblSpaceAllocatedCaption { get { return "Total Space Allocated"; } }
        public static string ConfirmLorneno_lblSpaceLeftCaption { get { return "Space Left After Arbussing"; } }
        public static string ConfirmLorneno_lblTotalFilesCaption { get { return "Total File(s)"; } }
        public static string ConfirmLorneno_lblTotalSizeCaption { get { return "Total Size"; } }
        public static string ConfirmLorneno_lblWarning { get { return "Warning"; } }
        /// <summary>
        /// ConflictPanel has Cancel and Done buttons and four toolbar buttons. PAEConflictPanel,
        /// further down, has the same four toolbar buttons plus SelectAll and no Cancel or Done,
        /// each tooltip a separate literal.
        /// </summary>
        public static string ConflictPanel_btnCancel { get { return "Click to cancel"; } }
        /// <summary>
        /// Done here means retrieving the files, so the tooltip names that outcome instead of
        /// repeating the button's word.
        /// </summary>
        public static string ConflictPanel_btnDone { get { return "Click to retrieve the files"; } }
        public static string ConflictPanel_lblDescription { get { return FormStrings.ConflictPanel_lblDescription; } }
        public static string ConflictPanel_tbtnClearAll { get { return "Click to clear the selection"; } }
        public static string ConflictPanel_tbtnOverwrite { get { return "Click to overwrite the existing files"; } }
        public static string ConflictPanel_tbtnSaveAs { get { return "Click to save the selected files under another name"; } }
        public static string ConflictPanel_tbtnSkip { get { return "Click to skip the selected files"; } }
        /// <summary>
        /// In ConnectionError, Authentication, Password, Port and UserName forward, while Proxy,
        /// Retry and Server are literals. Only the forwarded ones follow their FormStrings texts.
        /// </summary>
        public static string ConnectionError_Authentication { get { return FormStrings.ConnectionError_Authentication; } }
        public static string ConnectionError_Password { get { return FormStrings.ConnectionError_Password; } }
        public static string ConnectionError_Port { get { return FormStrings.ConnectionError_Port; } }
        public static string ConnectionError_Proxy { get { return "Proxy server address"; } }
        public static string ConnectionError_Retry { get { return "Click to try connecting again"; } }
        public static string ConnectionError_Server { get { return "Address of the Lorneno server"; } }
        public static string ConnectionError_UserName { get { return FormStrings.ConnectionError_UserName; } }
        /// <summary>
        /// The two add-custom-file-type buttons, one for archive and one for Lorneno, share one
        /// wording kept as two literals.
        /// </summary>
        public static string CustomizeSettings_btnArchiveAddCustomFileType { get { return "Click to add the custom file type"; } }
        public static string CustomizeSettings_btnCalculateSpace { get { return "Click to calculate the space the selected files take"; } }
        public static string CustomizeSettings_btnCancel { get { return "Click to cancel"; } }
        public static string CustomizeSettings_btnLornenoAddCustomFileType { get { return "Click to add the custom file type"; } }
        public static string CustomizeSettings_btnSave { get { return "Click to save the settings"; } }
        /// <summary>
        /// Both sign-in check boxes forward to FormStrings.
        /// </summary>
        public static string CustomizeSettings_chkAutoSignIn { get { return FormStrings.CustomizeSettings_chkAutoSignIn; } }
        public static string CustomizeSettings_chkRequirePassword { get { return FormStrings.CustomizeSettings_chkRequirePassword; } }
        /// <summary>
        /// This literal explains what the parking schedule does, while lblParkingScheduler below
        /// only forwards its own text. The two describe the same setting from different controls.
        /// </summary>
        public static string CustomizeSettings_cmParkingScheduler { get { return "How often to look for files that are on the server but missing here"; } }
        /// <summary>
        /// All six watch-location group boxes forward, deep, excluded and shallow for both archive
        /// and Lorneno. Each tooltip therefore repeats its own group's FormStrings text.
        /// </summary>
        public static string CustomizeSettings_gbArchiveDeepWatchLocations { get { return FormStrings.CustomizeSettings_gbArchiveDeepWatchLocations; } }
        public static string CustomizeSettings_gbArchiveExcludedWatchLocations { get { return FormStrings.CustomizeSettings_gbArchiveExcludedWatchLocations; } }
        public static string CustomizeSettings_gbArchiveShallowWatchLocations { get { return FormStrings.CustomizeSettings_gbArchiveShallowWatchLocations; } }
        public static string CustomizeSettings_gbLornenoDeepWatchLocations { get { return FormStrings.CustomizeSettings_gbLornenoDeepWatchLocations; } }
        public static string CustomizeSettings_gbLornenoExcludedWatchLocations { get { return FormStrings.CustomizeSettings_gbLornenoExcludedWatchLocations; } }
        public static string CustomizeSettings_gbLornenoShallowWatchLocations { get { return FormStrings.CustomizeSettings_gbLornenoShallowWatchLocations; } }
        /// <summary>
        /// The calculator and space labels forward; the custom file type label just below is the
        /// one literal among these labels.
        /// </summary>
        public static string CustomizeSettings_lblCalculator { get { return FormStrings.CustomizeSettings_lblCalculator; } }
        public static string CustomizeSettings_lblCurrentSpaceOccupied { get { return FormStrings.CustomizeSettings_lblCurrentSpaceOccupied; } }
        public static string CustomizeSettings_lblLornenoCustomFileType { get { return "Custom File Type"; } }
        public static string CustomizeSettings_lblLornenoScheduler { get { return FormStrings.CustomizeSettings_lblLornenoScheduler; } }
        public static string CustomizeSettings_lblParkingScheduler { get { return FormStrings.CustomizeSettings_lblParkingScheduler; } }
        public static string CustomizeSettings_lblSpaceOccupiedAfterSelection { get { return FormStrings.CustomizeSettings_lblSpaceOccupiedAfterSelection; } }
        /// <summary>
        /// This tooltip describes the Lorneno space calculator's progress bar and gives the online
        /// space the selected files would take.
        /// </summary>
        public static string CustomizeSettings_pgbLornenoCalculator { get { return "Online space the selected files would take"; } }
        /// <summary>
        /// All FindFiles tooltips are literals; none forwards.
        /// </summary>
        public static string FindFiles_btnCancel { get { return "Click to cancel"; } }
        public static string FindFiles_btnSearch { get { return "Click to search for files"; } }
        public static string FindFiles_lblFrom { get { return "Earliest date to search from"; } }
        public static string FindFiles_lblHeader { get { return "Search the files Lorneno knows about"; } }
        public static string FindFiles_lblName { get { return "Type all or part of the name of the file you are looking for"; } }
        public static string FindFiles_lblNamePath { get { return "Search by the file's name or folder"; } }
        public static string FindFiles_lblPath { get { return "Type all or part of the folder the file is in"; } }
        public static string FindFiles_lblSize { get { return "Limit the search by file size"; } }
        public static string FindFiles_lblTime { get { return "Limit the search by when the file was backed up"; } }
        public static string FindFiles_lblTo { get { return "Latest date to search to"; } }
        /// <summary>
        /// The digit after rdbLornenoTime runs from 0 to 4 in this order: any time, 7 days, one
        /// month, one year, between two dates. The last is the only option whose wording calls for
        /// the From and To dates.
        /// </summary>
        public static string FindFiles_rdbLornenoTime0 { get { return "Search files backed up at any time"; } }
        public static string FindFiles_rdbLornenoTime1 { get { return "Search files backed up in the last 7 days"; } }
        public static string FindFiles_rdbLornenoTime2 { get { return "Search files backed up in the last month"; } }
        public static string FindFiles_rdbLornenoTime3 { get { return "Search files backed up in the last year"; } }
        public static string FindFiles_rdbLornenoTime4 { get { return "Search files backed up between two dates"; } }
        /// <summary>
        /// rdbSize0 to rdbSize4 likewise run: any size, below 100 KB, below 1 MB, above 1 MB, and a
        /// size typed in. The figures are only text here, so changing a limit in the wording
        /// changes no search.
        /// </summary>
        public static string FindFiles_rdbSize0 { get { return "Search files of any size"; } }
        public static string FindFiles_rdbSize1 { get { return "Search files smaller than 100 KB"; } }
        public static string FindFiles_rdbSize2 { get { return "Search files smaller than 1 MB"; } }
        public static string FindFiles_rdbSize3 { get { return "Search files larger than 1 MB"; } }
        public static string FindFiles_rdbSize4 { get { return "Search files of the size you enter"; } }
        public static string FindFiles_simpleTabPage2 { get { return "Search by file size"; } }
        public static string FindFiles_simpleTabPage3 { get { return "Search by backup date"; } }
        public static string FindFiles_txtFileName { get { return "Enter all or part of the file name"; } }
        public static string FindFiles_txtFilePath { get { return "Enter all or part of the path"; } }
        /// <summary>
        /// The size box hint gives KB as the unit, the same unit as the 100 KB option above. Keep
        /// the two in step if either wording changes.
        /// </summary>
        public static string FindFiles_txtSize { get { return "Enter the size in KB"; } }
        /// <summary>
        /// The reset button's tooltip says it clears the proxy details. The check boxes, the group
        /// box and most labels forward.
        /// </summary>
        public static string LornenoAdvancedOptions_btnReset { get { return "Click to clear the proxy details"; } }
        public static string LornenoAdvancedOptions_chkAuthentication { get { return FormStrings.LornenoAdvancedOptions_chkAuthentication; } }
        public static string LornenoAdvancedOptions_chkProxySettings { get { return FormStrings.LornenoAdvancedOptions_chkProxySettings; } }
        public static string LornenoAdvancedOptions_gbProxyDetails { get { return FormStrings.LornenoAdvancedOptions_gbProxyDetails; } }
        public static string LornenoAdvancedOptions_lblDomainName { get { return FormStrings.LornenoAdvancedOptions_lblDomainName; } }
        public static string LornenoAdvancedOptions_lblPassword { get { return FormStrings.LornenoAdvancedOptions_lblPassword; } }
        public static string LornenoAdvancedOptions_lblProxyServerName { get { return FormStrings.LornenoAdvancedOptions_lblProxyServerName; } }
        /// <summary>
        /// Unlike the labels around it, this one is a literal, so it does not follow any
        /// FormStrings text.
        /// </summary>
        public static string LornenoAdvancedOptions_lblServerPort { get { return "Server Port"; } }
        public static string LornenoAdvancedOptions_lblUserName { get { return FormStrings.LornenoAdvancedOptions_lblUserName; } }
        /// <summary>
        /// These are entry hints, one literal each, for the proxy user's domain, password, server
        /// address, port and user name.
        /// </summary>
        public static string LornenoAdvancedOptions_txtDomainName { get { return "Enter the domain of the proxy user"; } }
        public static string LornenoAdvancedOptions_txtPassword { get { return "Enter the proxy password"; } }
        public static string LornenoAdvancedOptions_txtProxyServerName { get { return "Enter the proxy server address"; } }
        public static string LornenoAdvancedOptions_txtServerPort { get { return "Enter the proxy server port"; } }
        public static string LornenoAdvancedOptions_txtUserName { get { return "Enter the proxy user name"; } }
        /// <summary>
        /// In LornenoFileProperties, Arbussed, Private, Published and Shared forward, but
        /// Unarbussed returns a literal. Of the status check boxes, only that one does not track
        /// FormStrings.
        /// </summary>
        public static string LornenoFileProperties_btnClose { get { return "Click to close"; } }
        public static string LornenoFileProperties_chkArbussed { get { return FormStrings.LornenoFileProperties_chkArbussed; } }
        public static string LornenoFileProperties_chkPrivate { get { return FormStrings.LornenoFileProperties_chkPrivate; } }
        public static string LornenoFileProperties_chkPublished { get { return FormStrings.LornenoFileProperties_chkPublished; } }
        public static string LornenoFileProperties_chkShared { get { return FormStrings.LornenoFileProperties_chkShared; } }
        public static string LornenoFileProperties_chkUnarbussed { get { return "Unarbussed"; } }
        public static string LornenoFileProperties_gbFileProperties { get { return FormStrings.LornenoFileProperties_gbFileProperties; } }
        public static string LornenoFileProperties_gbLornenoStatus { get { return FormStrings.LornenoFileProperties_gbLornenoStatus; } }
        public static string LornenoFileProperties_lblDesc { get { return FormStrings.LornenoFileProperties_lblDesc; } }
        /// <summary>
        /// The file name, size and location captions are literals, as in ArchiveFileProperties
        /// above.
        /// </summary>
        public static string LornenoFileProperties_lblFileName { get { return "File Name"; } }
        public static string LornenoFileProperties_lblFileSize { get { return "File Size"; } }
        public static string LornenoFileProperties_lblKeywords { get { return FormStrings.LornenoFileProperties_lblKeywords; } }
        public static string LornenoFileProperties_lblLocation { get { return "Location"; } }
        /// <summary>
        /// The two edit links name what they edit, and the description and keyword boxes below
        /// describe their contents.
        /// </summary>
        public static string LornenoFileProperties_lnkEditDesc { get { return "Click to edit the description"; } }
        public static string LornenoFileProperties_lnkEditKeywords { get { return "Click to edit the keywords"; } }
        public static string LornenoFileProperties_lnkOpenFile { get { return "Click to open the file"; } }
        public static string LornenoFileProperties_txtDescription { get { return "Description of the file"; } }
        public static string LornenoFileProperties_txtFileName { get { return "Name of the file"; } }
        public static string LornenoFileProperties_txtFileSize { get { return "Size of the file"; } }
        public static string LornenoFileProperties_txtKeywords { get { return "Keywords of the file"; } }
        public static string LornenoFileProperties_txtLocation { get { return "Folder that holds the file"; } }
        /// <summary>
        /// LornenoKeywords uses literals for its buttons, forwards for its labels, and gives entry
        /// hints in its text boxes. txtName describes the file name instead of asking for one.
        /// </summary>
        public static string LornenoKeywords_btnCancel { get { return "Click to cancel"; } }
        public static string LornenoKeywords_btnDone { get { return "Click to confirm"; } }
        public static string LornenoKeywords_lblDesc { get { return FormStrings.LornenoKeywords_lblDesc; } }
        public static string LornenoKeywords_lblFileName { get { return FormStrings.LornenoKeywords_lblFileName; } }
        public static string LornenoKeywords_lblKeywords { get { return FormStrings.LornenoKeywords_lblKeywords; } }
        public static string LornenoKeywords_txtDescription { get { return "Enter a description of the file"; } }
        public static string LornenoKeywords_txtKeywords { get { return "Enter keywords for the file"; } }
        public static string LornenoKeywords_txtName { get { return "Name of the file"; } }
        /// <summary>
        /// In LornenoRichShare, buttons and links use literals, and the description, explorer,
        /// members, name, selected files and validity labels forward. lblSize is a literal caption.
        /// </summary>
        public static string LornenoRichShare_btnCancel { get { return "Click to cancel"; } }
        public static string LornenoRichShare_btnShare { get { return "Click to share the selected files"; } }
        public static string LornenoRichShare_expContacts { get { return FormStrings.LornenoRichShare_expContacts; } }
        public static string LornenoRichShare_lblDescription { get { return FormStrings.LornenoRichShare_lblDescription; } }
        public static string LornenoRichShare_lblExplorer { get { return FormStrings.LornenoRichShare_lblExplorer; } }
        /// <summary>
        /// This tooltip explains the * marker, so it has to agree with how the screen marks
        /// required fields.
        /// </summary>
        public static string LornenoRichShare_lblMandatoryField { get { return "Fields marked with * must be filled in"; } }
        public static string LornenoRichShare_lblMembers { get { return FormStrings.LornenoRichShare_lblMembers; } }
        public static string LornenoRichShare_lblName { get { return FormStrings.LornenoRichShare_lblName; } }
        public static string LornenoRichShare_lblSelectedFiles { get { return FormStrings.LornenoRichShare_lblSelectedFiles; } }
        public static string LornenoRichShare_lblSize { get { return "Total Size"; } }
        public static string LornenoRichShare_lblValidity { get { return FormStrings.LornenoRichShare_lblValidity; } }
        public static string LornenoRichShare_lnkEdit { get { return "Click to edit the share members"; } }
        /// <summary>
        /// The member's name is used as it stands. QuickShare_lnkTerms returns the same sentence as
        /// a separate literal.
        /// </summary>
        public static string LornenoRichShare_lnklnkTermsOfUse { get { return "Click to read the terms of use"; } }
        public static string LornenoRichShare_txtName { get { return "Enter a name for the share"; } }
        public static string LornenoRichShare_txtShareDescription { get { return "Enter a description of the share"; } }
        /// <summary>
        /// In ManageShares, the Done button's tooltip says close, and the groups, the shares label
        /// and platter forward. The three share links name create, delete and edit, with delete and
        /// edit acting on the selected share.
        /// </summary>
        public static string ManageShares_btnDone { get { return "Click to close"; } }
        public static string ManageShares_customGroup1 { get { return FormStrings.ManageShares_customGroup1; } }
        public static string ManageShares_customGroup2 { get { return FormStrings.ManageShares_customGroup2; } }
        public static string ManageShares_lblShares { get { return FormStrings.ManageShares_lblShares; } }
        public static string ManageShares_lnkCreateShare { get { return "Click to create a share"; } }
        public static string ManageShares_lnkDeleteShare { get { return "Click to delete the selected share"; } }
        public static string ManageShares_lnkEditShare { get { return "Click to edit the selected share"; } }
        public static string ManageShares_platter { get { return FormStrings.ManageShares_platter; } }
        /// <summary>
        /// The MountWatchLocationPanel buttons are literals, and its two labels forward.
        /// </summary>
        public static string MountWatchLocationPanel_btnCancel { get { return "Click to cancel"; } }
        public static string MountWatchLocationPanel_btnClear { get { return "Click to clear the mapping"; } }
        public static string MountWatchLocationPanel_btnMap { get { return "Click to map the selected watch location"; } }
        public static string MountWatchLocationPanel_btnOK { get { return "Click to confirm"; } }
        public static string MountWatchLocationPanel_lblDesc { get { return FormStrings.MountWatchLocationPanel_lblDesc; } }
        public static string MountWatchLocationPanel_lblHeading { get { return FormStrings.MountWatchLocationPanel_lblHeading; } }
        /// <summary>
        /// Four of these toolbar tooltips match ConflictPanel's wording word for word. SelectAll
        /// has no counterpart there.
        /// </summary>
        public static string PAEConflictPanel_tbtnClearAll { get { return "Click to clear the selection"; } }
        public static string PAEConflictPanel_tbtnOverwrite { get { return "Click to overwrite the existing files"; } }
        public static string PAEConflictPanel_tbtnSaveAs { get { return "Click to save the selected files under another name"; } }
        public static string PAEConflictPanel_tbtnSelectAll { get { return "Click to select all files"; } }
        public static string PAEConflictPanel_tbtnSkip { get { return "Click to skip the selected files"; } }
        /// <summary>
        /// QuickShare forwards the notify check box, validity and recipient texts, while its terms
        /// link is a literal.
        /// </summary>
        public static string QuickShare_chkNotify { get { return FormStrings.QuickShare_chkNotify; } }
        public static string QuickShare_lnkTerms { get { return "Click to read the terms of use"; } }
        public static string QuickShare_ShareValidity { get { return FormStrings.QuickShare_ShareValidity; } }
        public static string QuickShare_To { get { return FormStrings.QuickShare_To; } }
        /// <summary>
        /// In RemovableMedia, the buttons and the writer and speed labels are literals. The eject
        /// and verify check boxes, the group box and the heading forward.
        /// </summary>
        public static string RemovableMedia_btnCancel { get { return "Click to cancel"; } }
        public static string RemovableMedia_btnOK { get { return "Click to confirm"; } }
        public static string RemovableMedia_cbEjectMedia { get { return FormStrings.RemovableMedia_cbEjectMedia; } }
        public static string RemovableMedia_cbVerifyData { get { return FormStrings.RemovableMedia_cbVerifyData; } }
        public static string RemovableMedia_gpbWriterDetails { get { return FormStrings.RemovableMedia_gpbWriterDetails; } }
        public static string RemovableMedia_lblHeading { get { return FormStrings.RemovableMedia_lblHeading; } }
        public static string RemovableMedia_lblSelectWriter { get { return "Select Writer"; } }
        public static string RemovableMedia_lblWritingSpeed { get { return "Writing Speed"; } }
        /// <summary>
        /// TempDriveInput's drive list hint asks for a drive with enough free space. Its OK and
        /// Cancel tooltips use the same wording as the other dialogs'.
        /// </summary>
        public static string TempDriveInput_btnCancel { get { return "Click to cancel"; } }
        public static string TempDriveInput_btnOk { get { return "Click to confirm"; } }
        public static string TempDriveInput_cmbDrives { get { return "Select a drive with enough free space"; } }
        /// <summary>
        /// The warning header label forwards and is the last tooltip in the list.
        /// </summary>
        public static string WarningHeader_lblHeader { get { return FormStrings.WarningHeader_lblHeader; } }
    }
}
