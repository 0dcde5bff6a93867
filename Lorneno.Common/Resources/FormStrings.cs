/*
 * Supplies the fixed English texts that screens put on their controls, with one static, get-only
 * property per title, label, button, column header, menu item or combo-box entry, each named by a
 * screen prefix and a control suffix. Every getter returns a string literal, so each read gives
 * the same text with no lookup, culture switch or file access. Nothing here holds state or needs
 * calls in any order. A few texts carry a {0} slot for string.Format, and a few keep a leading or
 * trailing space so they can be joined to another value.
 */
namespace Lorneno.Client.Resources
{
    /// <summary>
    /// The texts of the screens' controls: titles, labels, buttons, columns and list items.
    /// </summary>
    public static class FormStrings
    {
        /// <summary>
        /// Each text is a property rather than a constant field, so callers read
        /// FormStrings.AboutPanel_btnOK like any other value and cannot assign it. Because the
        /// getter body holds the literal, changing a text here needs no change at the places that
        /// read it; every reader sees the new wording on its next read.
        /// </summary>
        public static string AboutPanel_btnOK { get { return "OK"; } }
        public static string AboutPanel_lblCopyright { get { return "Copyright (c) Lorneno. All rights reserved."; } }
        /// <summary>
        /// The {0} slot is for string.Format: string.Format(FormStrings.AboutPanel_lblVersion,
        /// "2.5") gives "Version 2.5", while shown unformatted the braces appear as typed. Adding a
        /// {1} slot would make every format call that passes one argument throw FormatException,
        /// and any literal brace added to this text must be written as {{ or }}.
        /// </summary>
        public static string AboutPanel_lblVersion { get { return "Version {0}"; } }
        public static string AboutPanel_Text { get { return "About Lorneno"; } }
        /// <summary>
        /// Accessed, Created and Modified repeat the texts of FindFiles_cmbDateOptions_Item4, Item2
        /// and Item3, but as separate literals. Editing one leaves its twin unchanged, so any code
        /// that matches a chosen date option against these properties stops matching unless both
        /// sides change together.
        /// </summary>
        public static string Accessed { get { return "Accessed"; } }
        /// <summary>
        /// Same text as SpaceExceeded_btnExtendedSpace; each button reads its own property, so the
        /// two must be edited together to stay alike.
        /// </summary>
        public static string AccountInformation_btnBuymoreSpace { get { return "Get more storage"; } }
        public static string AccountInformation_lblDisplayPCEFiles { get { return "Watched Files"; } }
        /// <summary>
        /// From here the AccountSummary texts split into two sets by the word after the screen
        /// prefix: archive figures (Archival, Archive) and online-storage figures. These match the
        /// two tab-page texts that follow AccountSummary_Text. This entry and
        /// AccountInformation_lblDisplayPCEFiles both read "Watched Files" from separate literals.
        /// </summary>
        public static string AccountSummary_Archival_TotalFiles { get { return "Watched Files"; } }
        public static string AccountSummary_Archive_ArchivedData { get { return "Archived Data"; } }
        public static string AccountSummary_Archive_Index { get { return "Archive Index"; } }
        /// <summary>
        /// Archive_Index and Archive_IndexGroupHeader hold the same text. The matching pair in the
        /// other set differs, because its IndexGroupHeader reads "Backup Index: This Computer"
        /// rather than repeating its Index text, so the two sets cannot be assumed to follow one
        /// pattern.
        /// </summary>
        public static string AccountSummary_Archive_IndexGroupHeader { get { return "Archive Index"; } }
        public static string AccountSummary_Archive_LastFullArchive { get { return "Last Full Archive"; } }
        public static string AccountSummary_Archive_LastIncrementalArchive { get { return "Last Incremental Archive"; } }
        /// <summary>
        /// The incremental slots mix two words. NextScheduledIncrementalArchive says "incremental",
        /// while NoIncrementalArchival and NoLastIncrementalArchival say "quick";
        /// NextScheduledFullArchive says "archive" without "full". A wording change meant for one
        /// kind of archive has to be checked against every text of that kind in this set.
        /// </summary>
        public static string AccountSummary_Archive_NextScheduledFullArchive { get { return "Next scheduled archive"; } }
        public static string AccountSummary_Archive_NextScheduledIncrementalArchive { get { return "Next incremental archive"; } }
        public static string AccountSummary_Archive_NoFullArchival { get { return "No full archive scheduled"; } }
        public static string AccountSummary_Archive_NoIncrementalArchival { get { return "No quick archive scheduled"; } }
        public static string AccountSummary_Archive_NoLastFullArchival { get { return "No full archive yet"; } }
        public static string AccountSummary_Archive_NoLastIncrementalArchival { get { return "No quick archive yet"; } }
        public static string AccountSummary_Archive_StatusHeader { get { return "Archive Status"; } }
        public static string AccountSummary_Archive_UnArchivedData { get { return "Unarchived Data"; } }
        public static string AccountSummary_Archive_WatchedData { get { return "Watched Data"; } }
        public static string AccountSummary_Close { get { return "Close"; } }
        public static string AccountSummary_lblPowered { get { return "Powered by Lorneno"; } }
        public static string AccountSummary_Lorneno_ArbussedData { get { return "Arbussed Data"; } }
        public static string AccountSummary_Lorneno_Index { get { return "Lorneno Index"; } }
        /// <summary>
        /// The two group headers of the storage set each carry a qualifier after a colon ("This
        /// Computer" and "All my devices"). That qualifier is part of the literal and is not filled
        /// in from any value.
        /// </summary>
        public static string AccountSummary_Lorneno_IndexGroupHeader { get { return "Backup Index: This Computer"; } }
        public static string AccountSummary_Lorneno_ServiceStatusHeader { get { return "Online Storage Index: All my devices"; } }
        public static string AccountSummary_Lorneno_StorageIndex { get { return "Storage Index"; } }
        public static string AccountSummary_Lorneno_TotalSpace { get { return "Total Space"; } }
        public static string AccountSummary_Lorneno_UnArbussedData { get { return "Unarbussed Data"; } }
        public static string AccountSummary_Lorneno_UnusedSpace { get { return "Unused Space"; } }
        public static string AccountSummary_Lorneno_UsedSpace { get { return "Used Space"; } }
        /// <summary>
        /// Same text as LornenoWizard_lblInfoValidUpto; the wizard's property name says ValidUpto,
        /// but both texts read "Valid Until".
        /// </summary>
        public static string AccountSummary_Lorneno_ValidUntil { get { return "Valid Until"; } }
        public static string AccountSummary_Lorneno_WatchedData { get { return "Watched Data"; } }
        public static string AccountSummary_Text { get { return "Account Summary"; } }
        public static string AccountSummary_tpgArchiveInformation { get { return "Archive Information"; } }
        public static string AccountSummary_tpgLornenoInformation { get { return "Lorneno Information"; } }
        public static string AddMembers_btnAdd { get { return "Add"; } }
        public static string AddMembers_btnCancel { get { return "Cancel"; } }
        public static string AddMembers_btnSave { get { return "Save"; } }
        public static string AddMembers_colEmail { get { return "Email"; } }
        public static string AddMembers_colName { get { return "Name"; } }
        public static string AddMembers_gpbMembers { get { return "Edit your selection for share members"; } }
        public static string AddMembers_lblEmail { get { return "Name"; } }
        public static string AddMembers_lblName { get { return "Email"; } }
        /// <summary>
        /// AddMembers names its window text with a _Title suffix where most screens use _Text, and
        /// LornenoRichShare_Title and ManageShares_Title follow the same form. Each property is
        /// read by its full name, so the suffix cannot be changed to match the other screens
        /// without breaking its readers.
        /// </summary>
        public static string AddMembers_Title { get { return "Edit Members"; } }
        public static string AddMembers_txtEmail { get { return ""; } }
        public static string AddMembers_txtName { get { return ""; } }
        /// <summary>
        /// Holds the product name as a plain literal. The same word also appears, typed in full,
        /// inside many other texts here, such as titles, menus and labels, and none of them is
        /// built from this property. Renaming the product therefore means editing each literal that
        /// contains the word as well.
        /// </summary>
        public static string ApplicationName { get { return "Lorneno"; } }
        /// <summary>
        /// Arbussed and Archived return lower-case words, while FindFiles_cmbDateOptions_Item0 and
        /// Item1 return the same words capitalised. An ordinal comparison between the two forms
        /// fails, so code matching one against the other needs a case-insensitive comparison such
        /// as StringComparison.OrdinalIgnoreCase.
        /// </summary>
        public static string Arbussed { get { return "arbussed"; } }
        public static string ArchivalAdvancedOptions_chkSelectCompression { get { return "Enable Compression"; } }
        public static string ArchivalAdvancedOptions_chkSelectEncryption { get { return "Enable Encryption"; } }
        public static string ArchivalAdvancedOptions_lblHeading { get { return "Select the following options for enhanced security and smaller archives"; } }
        public static string ArchivalReminder_btnDismiss { get { return "Dismiss"; } }
        public static string ArchivalReminder_btnSnooze { get { return "Snooze"; } }
        public static string ArchivalReminder_btnStartArchive { get { return "Start Archive"; } }
        /// <summary>
        /// The gbReminder text ("Archiving is due on") ends with a preposition, and lblFor is the
        /// single word "for". Both are sentence fragments that read right only beside other
        /// controls' values. Their wording must keep fitting whatever is drawn after them, and
        /// rewording one can break the sentence the pair forms.
        /// </summary>
        public static string ArchivalReminder_gbReminder { get { return "Archiving is due on"; } }
        /// <summary>
        /// The snooze text ends in "in:" and so reads as a lead-in to a delay chosen next to it.
        /// The delay choices themselves have no entries in this class.
        /// </summary>
        public static string ArchivalReminder_gbSnooze { get { return "Click snooze to be reminded again in:"; } }
        public static string ArchivalReminder_lblFor { get { return "for"; } }
        /// <summary>
        /// Full Archive and Incremental Archive are the two radio choices. The start button reads
        /// "Start Archive" for either choice, because its literal does not vary with the selection.
        /// </summary>
        public static string ArchivalReminder_rdbFullArchive { get { return "Full Archive"; } }
        public static string ArchivalReminder_rdbIncrementalArchive { get { return "Incremental Archive"; } }
        public static string ArchivalReminder_Text { get { return "Archival Reminder"; } }
        public static string Archived { get { return "archived"; } }
        public static string ArchiveFileProperties_btnClose { get { return "Close"; } }
        public static string ArchiveFileProperties_cbArchived { get { return "Archived"; } }
        public static string ArchiveFileProperties_cbUnarchived { get { return "Unarchived"; } }
        public static string ArchiveFileProperties_gbFileProperties { get { return "File Properties"; } }
        /// <summary>
        /// These three field labels end in " :", with a space before the colon, while lblStatus has
        /// no colon at all. The spacing is part of each literal and shows exactly as typed.
        /// LornenoFileProperties uses the same " :" form for its matching labels.
        /// </summary>
        public static string ArchiveFileProperties_lblFileName { get { return "File Name :"; } }
        public static string ArchiveFileProperties_lblFileSize { get { return "File Size :"; } }
        public static string ArchiveFileProperties_lblLocation { get { return "Location :"; } }
        public static string ArchiveFileProperties_lblStatus { get { return "Archive Status"; } }
        /// <summary>
        /// Reads "Open File" here, but LornenoFileProperties_lnkOpenFile reads only "Open". The two
        /// screens use the same property suffix with different texts, so one cannot be assumed from
        /// the other.
        /// </summary>
        public static string ArchiveFileProperties_lnkOpenFile { get { return "Open File"; } }
        public static string ArchiveFileProperties_Text { get { return "File Properties"; } }
        public static string ArchiveFileProperties_txtFileName { get { return ""; } }
        public static string ArchiveFileProperties_txtFileSize { get { return ""; } }
        public static string ArchiveFileProperties_txtLocation { get { return ""; } }
        public static string AskNetworkPassword_btnCancel { get { return "Cancel"; } }
        public static string AskNetworkPassword_btnOK { get { return "OK"; } }
        public static string AskNetworkPassword_gbNetworkCredentials { get { return "Network Credentials"; } }
        public static string AskNetworkPassword_lblDomain { get { return "Domain"; } }
        /// <summary>
        /// A sample of the form the domain box expects, shown as plain text. Nothing in this class
        /// checks an entered domain against it, and the note below states the user-name rule only
        /// in words.
        /// </summary>
        public static string AskNetworkPassword_lblExample { get { return "e.g. abc.mywebsite.com"; } }
        public static string AskNetworkPassword_lblNote { get { return "Note: the user name must include the domain if the network needs one."; } }
        public static string AskNetworkPassword_lblPassword { get { return "Password"; } }
        public static string AskNetworkPassword_Text { get { return "Network Password"; } }
        public static string AskNetworkPassword_txtDomain { get { return ""; } }
        public static string AskNetworkPassword_txtPassword { get { return ""; } }
        public static string AskNetworkPassword_txtUserName { get { return ""; } }
        /// <summary>
        /// ConfiguraArchive_ and ConfiguraLorneno_ are the prefixes as spelled, and readers must
        /// use that spelling. Both buttons read "Restore Default", each from its own literal.
        /// </summary>
        public static string ConfiguraArchive_btnRestoreDefaultFileType { get { return "Restore Default"; } }
        public static string ConfiguraLorneno_btnRestoreDefaultFileType { get { return "Restore Default"; } }
        public static string ConfirmArchival_btnCancel { get { return "Cancel"; } }
        public static string ConfirmArchival_btnContinue { get { return "Continue"; } }
        public static string ConfirmArchival_lblArchivalLocationDisplay { get { return "Archival Location"; } }
        public static string ConfirmArchival_lblCompressionDisplay { get { return "Compression"; } }
        public static string ConfirmArchival_lblDescription { get { return "Check the details below and click Continue to start archiving."; } }
        public static string ConfirmArchival_lblDestinationSizeDisplay { get { return "Destination Space"; } }
        public static string ConfirmArchival_lblEncryptionDisplay { get { return "Encryption"; } }
        public static string ConfirmArchival_lblMediaRequiredDisplay { get { return "Media Requirement"; } }
        /// <summary>
        /// The note and warning headings start with an asterisk and end with a colon.
        /// ConfirmLorneno_lblNote_Text and ConfirmLorneno_lblWarning_Text repeat them exactly, each
        /// as a separate literal.
        /// </summary>
        public static string ConfirmArchival_lblNote { get { return "*Note:"; } }
        public static string ConfirmArchival_lblTotalSizeDisplay { get { return "Total Size"; } }
        public static string ConfirmArchival_lblWarning { get { return "*Warning:"; } }
        /// <summary>
        /// The Turn Off and Turn On texts exist twice here, once for compression and once for
        /// encryption, and a third time as ConformArchival_TurnOff and ConformArchival_TurnOn. Each
        /// is a separate literal, so a link that swaps between the two states shows whichever pair
        /// its code names. All six must be edited together to keep the wording alike.
        /// </summary>
        public static string ConfirmArchival_lnkCompressionTurnOff { get { return "Turn Off"; } }
        public static string ConfirmArchival_lnkCompressionTurnOn { get { return "Turn On"; } }
        public static string ConfirmArchival_lnkEncryptionTurnOff { get { return "Turn Off"; } }
        public static string ConfirmArchival_lnkEncryptionTurnOn { get { return "Turn On"; } }
        public static string ConfirmArchival_Text { get { return "Confirm Archiving"; } }
        /// <summary>
        /// These names end in an extra _Text suffix, unlike the ConfirmArchival entries. Each
        /// property is read by its full name, so renaming them to match the other screens would
        /// break every reader of the old names.
        /// </summary>
        public static string ConfirmLorneno_btnCancel_Text { get { return "Cancel"; } }
        public static string ConfirmLorneno_btnContinue_Text { get { return "Continue"; } }
        public static string ConfirmLorneno_lblDescription_Text { get { return "Check the details below and click Continue to start the online backup."; } }
        public static string ConfirmLorneno_lblNote_Text { get { return "*Note:"; } }
        public static string ConfirmLorneno_lblSpaceAllocatedCaption_Text { get { return "Total Space Allocated"; } }
        public static string ConfirmLorneno_lblSpaceLeftCaption_Text { get { return "Space Left After Arbussing"; } }
        public static string ConfirmLorneno_lblTotalFilesCaption_Text { get { return "Total File(s)"; } }
        public static string ConfirmLorneno_lblTotalSizeCaption_Text { get { return "Total Size"; } }
        public static string ConfirmLorneno_lblWarning_Text { get { return "*Warning:"; } }
        public static string ConfirmLorneno_Text { get { return "Confirm Online Backup"; } }
        /// <summary>
        /// The name is spelled brnCancel and must be read by that spelling. Its text is the same
        /// "Cancel" as the other screens' cancel buttons, each kept separately.
        /// </summary>
        public static string ConfirmOverwrite_brnCancel { get { return "Cancel"; } }
        public static string ConfirmOverwrite_btnDonotOverwrite { get { return "Don't Overwrite"; } }
        public static string ConfirmOverwrite_btnOverwrite { get { return "Overwrite"; } }
        public static string ConfirmOverwrite_lblMessage { get { return "A file with this name already exists. Do you want to overwrite it?"; } }
        public static string ConfirmOverwrite_Text { get { return "Confirm Overwrite"; } }
        public static string ConflictPanel_btnCancel { get { return "Cancel"; } }
        /// <summary>
        /// The control is named btnDone but reads "Retrieve", while PAEConflictPanel_btnDone reads
        /// "Restore". The same control name carries each screen's own action word, so the text, not
        /// the name, tells what the button does.
        /// </summary>
        public static string ConflictPanel_btnDone { get { return "Retrieve"; } }
        public static string ConflictPanel_colAction { get { return "Action"; } }
        public static string ConflictPanel_colFileName { get { return "File Name"; } }
        public static string ConflictPanel_colLornenoFileID { get { return "Lorneno File ID"; } }
        public static string ConflictPanel_colRetrievalLocation { get { return "Retrieval Location"; } }
        public static string ConflictPanel_colType { get { return "Type"; } }
        /// <summary>
        /// columnHeader1 to columnHeader4 repeat, in order, the texts of colFileName,
        /// colRetrievalLocation, colAction and colLornenoFileID; colType has no numbered twin. The
        /// two sets are separate literals, so a column renamed through one set keeps its old text
        /// in the other.
        /// </summary>
        public static string ConflictPanel_columnHeader1 { get { return "File Name"; } }
        public static string ConflictPanel_columnHeader2 { get { return "Retrieval Location"; } }
        public static string ConflictPanel_columnHeader3 { get { return "Action"; } }
        public static string ConflictPanel_columnHeader4 { get { return "Lorneno File ID"; } }
        public static string ConflictPanel_dlgFolderDescription { get { return "Select the folder to retrieve the file to"; } }
        /// <summary>
        /// The normal and _ReadOnly descriptions differ only in "already exist" against "are
        /// read-only", while ConflictPanel_Text and ConflictPanel_Text_ReadOnly give the same
        /// title. Because the variants are separate properties, the read-only case can change its
        /// wording without touching the normal case.
        /// </summary>
        public static string ConflictPanel_lblDescription { get { return "These files already exist at the retrieval location. Choose what to do with each file."; } }
        public static string ConflictPanel_lblDescription_ReadOnly { get { return "These files are read-only at the retrieval location. Choose what to do with each file."; } }
        public static string ConflictPanel_lblHeader { get { return "Warning"; } }
        public static string ConflictPanel_mnuOverwrite { get { return "Overwrite"; } }
        /// <summary>
        /// The menu entry mnuSaveAs ends in an ellipsis, while the toolbar button tbtnSaveAs does
        /// not. Overwrite and Skip read the same in both forms. The difference lies only in these
        /// literals.
        /// </summary>
        public static string ConflictPanel_mnuSaveAs { get { return "Save As..."; } }
        public static string ConflictPanel_mnuSkip { get { return "Skip"; } }
        public static string ConflictPanel_tbtnClearAll { get { return "Clear All"; } }
        public static string ConflictPanel_tbtnOverwrite { get { return "Overwrite"; } }
        public static string ConflictPanel_tbtnSaveAs { get { return "Save As"; } }
        public static string ConflictPanel_tbtnSelectAll { get { return "Select All"; } }
        public static string ConflictPanel_tbtnSkip { get { return "Skip"; } }
        public static string ConflictPanel_Text { get { return "Resolve File Conflict"; } }
        public static string ConflictPanel_Text_ReadOnly { get { return "Resolve File Conflict"; } }
        public static string ConformArchival_TurnOff { get { return "Turn Off"; } }
        public static string ConformArchival_TurnOn { get { return "Turn On"; } }
        public static string ConnectionError_Authentication { get { return "Authentication required"; } }
        public static string ConnectionError_Cancel { get { return "Cancel"; } }
        public static string ConnectionError_ConnectionMessage { get { return "Check that this computer is connected to the network."; } }
        public static string ConnectionError_DomainName { get { return "Domain"; } }
        public static string ConnectionError_FirewallMessage { get { return "Check that your firewall allows Lorneno to connect."; } }
        /// <summary>
        /// Host reads "Proxy server", while the proxy-address labels elsewhere read "Address"
        /// (LornenoAdvancedOptions_lblProxyServerName) and "Server"
        /// (LornenoWizard_lblProxyServerName). The ConnectionError set keeps its own proxy field
        /// labels, so a change to one screen's proxy wording leaves the other two unchanged.
        /// </summary>
        public static string ConnectionError_Host { get { return "Proxy server"; } }
        /// <summary>
        /// lnkProxyHide and lnkProxyShow hold the two texts of a show/hide pair. Their verbs differ
        /// ("Hide" against "Fill"), so one text cannot be derived from the other, and both must be
        /// edited together.
        /// </summary>
        public static string ConnectionError_lnkProxyHide { get { return "Hide Proxy Details"; } }
        public static string ConnectionError_lnkProxyShow { get { return "Fill Proxy Details"; } }
        public static string ConnectionError_Message { get { return "Lorneno could not connect to the server."; } }
        public static string ConnectionError_Password { get { return "Password"; } }
        public static string ConnectionError_Port { get { return "Port"; } }
        public static string ConnectionError_ProxyMessage { get { return "If you connect through a proxy server, fill in its details."; } }
        public static string ConnectionError_Retry { get { return "Retry"; } }
        public static string ConnectionError_UserName { get { return "User Name"; } }
        public static string Created { get { return "Created"; } }
        /// <summary>
        /// Each button here has a group-box twin with the same text (Advanced Options, File Types,
        /// Watch Locations). The exception is btnArchiveSchedule, whose "Destination and Schedule"
        /// text appears again as CustomizeSettings_gbArchiveSchedule. lblMain and Text below are
        /// also identical.
        /// </summary>
        public static string CustomizeArchive_btnAdvancedOptions { get { return "Advanced Options"; } }
        public static string CustomizeArchive_btnArchiveSchedule { get { return "Destination and Schedule"; } }
        public static string CustomizeArchive_btnFileTypes { get { return "File Types"; } }
        public static string CustomizeArchive_btnWatchLocations { get { return "Watch Locations"; } }
        public static string CustomizeArchive_gbAdvancedOptions { get { return "Advanced Options"; } }
        public static string CustomizeArchive_gbFileTypes { get { return "File Types"; } }
        public static string CustomizeArchive_gbWatchLocations { get { return "Watch Locations"; } }
        public static string CustomizeArchive_lblMain { get { return "Configure Archive"; } }
        public static string CustomizeArchive_Text { get { return "Configure Archive"; } }
        /// <summary>
        /// In this set, btnProxyDetails and gbProxyDetails read "Advanced Options", not proxy
        /// wording. lblMain ("Configure Online Backup") also differs from Text, which names the
        /// product instead.
        /// </summary>
        public static string CustomizeLorneno_btnFileTypes { get { return "File Types"; } }
        public static string CustomizeLorneno_btnLornenoSchedule { get { return "Schedule"; } }
        public static string CustomizeLorneno_btnProxyDetails { get { return "Advanced Options"; } }
        public static string CustomizeLorneno_btnWatchLocations { get { return "Watch Locations"; } }
        /// <summary>
        /// The five scheduler entries run from shortest to longest: 5, 15, 60, 180 and 1440 minutes
        /// for Item0 to Item4, mixing minute and hour units. No text holds a plain number of
        /// minutes, so code turning a selected entry into an interval has to map the index or parse
        /// the unit. Inserting an entry between two others shifts every later index.
        /// </summary>
        public static string CustomizeLorneno_cmbLornenoScheduler_Item0 { get { return "5 Minutes"; } }
        public static string CustomizeLorneno_cmbLornenoScheduler_Item1 { get { return "15 Minutes"; } }
        public static string CustomizeLorneno_cmbLornenoScheduler_Item2 { get { return "1 Hour"; } }
        public static string CustomizeLorneno_cmbLornenoScheduler_Item3 { get { return "3 Hours"; } }
        public static string CustomizeLorneno_cmbLornenoScheduler_Item4 { get { return "24 Hours"; } }
        /// <summary>
        /// The parking entries are 15, 30, 45 and 60 minutes for Item0 to Item3, a step of 15.
        /// Item3 says "60 Minutes" where cmbLornenoScheduler_Item2 says "1 Hour", so the two lists
        /// word the same interval differently and cannot share a parser that expects one form.
        /// </summary>
        public static string CustomizeLorneno_cmParkingScheduler_Item0 { get { return "15 Minutes"; } }
        public static string CustomizeLorneno_cmParkingScheduler_Item1 { get { return "30 Minutes"; } }
        public static string CustomizeLorneno_cmParkingScheduler_Item2 { get { return "45 Minutes"; } }
        public static string CustomizeLorneno_cmParkingScheduler_Item3 { get { return "60 Minutes"; } }
        public static string CustomizeLorneno_gbFileTypes { get { return "File Types"; } }
        public static string CustomizeLorneno_gbLornenoSchedule { get { return "Schedule"; } }
        public static string CustomizeLorneno_gbProxyDetails { get { return "Advanced Options"; } }
        public static string CustomizeLorneno_gbWatchLocations { get { return "Watch Locations"; } }
        public static string CustomizeLorneno_lblMain { get { return "Configure Online Backup"; } }
        /// <summary>
        /// {0} is a string.Format slot followed by " MB", so the caller passes the number alone:
        /// string.Format(text, 250) gives "After this selection: 250 MB". Passing a value that
        /// already ends in MB would print the unit twice.
        /// </summary>
        public static string CustomizeLorneno_lblSpaceOccupiedAfterSelection { get { return "After this selection: {0} MB"; } }
        /// <summary>
        /// Starts with a space so it can follow a value. "120 MB" joined with this text gives "120
        /// MB occupied", whereas a trimmed text would give "120 MBoccupied".
        /// </summary>
        public static string CustomizeLorneno_pgbCalculator { get { return " occupied"; } }
        public static string CustomizeLorneno_Text { get { return "Configure Lorneno"; } }
        public static string CustomizeSettings_btnArchiveAddCustomFileType { get { return "Add"; } }
        public static string CustomizeSettings_btnCalculateSpace { get { return "Calculate"; } }
        public static string CustomizeSettings_btnCancel { get { return "Cancel"; } }
        public static string CustomizeSettings_btnLornenoAddCustomFileType { get { return "Add"; } }
        public static string CustomizeSettings_btnSave { get { return "Save"; } }
        /// <summary>
        /// The seven day texts are listed here in name order rather than week order. The Thursday
        /// entry is reached through the name cbArchiveOnThrusday, as spelled, while its text is
        /// spelled correctly, so a search by either spelling finds only one of the two.
        /// </summary>
        public static string CustomizeSettings_cbArchiveOnFriday { get { return "Friday"; } }
        public static string CustomizeSettings_cbArchiveOnMonday { get { return "Monday"; } }
        public static string CustomizeSettings_cbArchiveOnSaturday { get { return "Saturday"; } }
        public static string CustomizeSettings_cbArchiveOnSunday { get { return "Sunday"; } }
        public static string CustomizeSettings_cbArchiveOnThrusday { get { return "Thursday"; } }
        public static string CustomizeSettings_cbArchiveOnTuesday { get { return "Tuesday"; } }
        public static string CustomizeSettings_cbArchiveOnWednesday { get { return "Wednesday"; } }
        public static string CustomizeSettings_cbOnlineArchiveAccess { get { return "Give online access to my list of archived files"; } }
        /// <summary>
        /// Reads "Sign me on automatically", while LoginPanel_chkRememberMe and
        /// LornenoWizard_chkRememberMe read "Log me on automatically". These are separate literals,
        /// so the same option is worded two ways across screens.
        /// </summary>
        public static string CustomizeSettings_chkAutoSignIn { get { return "Sign me on automatically"; } }
        public static string CustomizeSettings_chkRequirePassword { get { return "Don't ask for the password to change settings or delete files"; } }
        /// <summary>
        /// Each Archive watch-location group text has a twin under the other prefix with identical
        /// wording (Deep, Excluded, Shallow and Schedule). The parenthesised sentence in each
        /// describes the group to the user: deep covers everything in the folders, shallow covers
        /// only the folders, and excluded covers none of their contents.
        /// </summary>
        public static string CustomizeSettings_gbArchiveDeepWatchLocations { get { return "Deep Watch Locations (Back up everything in these folders)"; } }
        public static string CustomizeSettings_gbArchiveExcludedWatchLocations { get { return "Excluded Watch Locations (Don't back up anything in these folders)"; } }
        public static string CustomizeSettings_gbArchiveSchedule { get { return "Destination and Schedule"; } }
        public static string CustomizeSettings_gbArchiveShallowWatchLocations { get { return "Shallow Watch Locations (Back up only these folders, no subfolders)"; } }
        /// <summary>
        /// gbFullArchiveSchedule reads "Full Archive" with no trailing word, while
        /// gbIncrementalArchiveSchedule ends in "every" and expects an interval after it. The
        /// headings lblFullArchiveHeading and lblQuickArchiveHeading both end in "Every:", with a
        /// capital E and a colon.
        /// </summary>
        public static string CustomizeSettings_gbFullArchiveSchedule { get { return "Full Archive"; } }
        public static string CustomizeSettings_gbIncrementalArchiveSchedule { get { return "Quick Archive every"; } }
        public static string CustomizeSettings_gbLornenoDeepWatchLocations { get { return "Deep Watch Locations (Back up everything in these folders)"; } }
        public static string CustomizeSettings_gbLornenoExcludedWatchLocations { get { return "Excluded Watch Locations (Don't back up anything in these folders)"; } }
        public static string CustomizeSettings_gbLornenoSchedule { get { return "Schedule"; } }
        public static string CustomizeSettings_gbLornenoShallowWatchLocations { get { return "Shallow Watch Locations (Back up only these folders, no subfolders)"; } }
        public static string CustomizeSettings_gpArchiveDestinationLocation { get { return "Selected media"; } }
        public static string CustomizeSettings_lblArchivalDateOfMonth { get { return "Date of Month"; } }
        public static string CustomizeSettings_lblArchiveCustomFileType { get { return "Custom File Type :"; } }
        /// <summary>
        /// The daily, monthly and weekly "At" labels are three separate literals with the same
        /// text, one for each of rbArchiveDaily, rbArchiveMonthly and rbArchiveWeekly below.
        /// Changing one changes only that schedule's label.
        /// </summary>
        public static string CustomizeSettings_lblArchiveDailyAt { get { return "At"; } }
        public static string CustomizeSettings_lblArchiveMonthlyAt { get { return "At"; } }
        public static string CustomizeSettings_lblArchiveWeeklyAt { get { return "At"; } }
        public static string CustomizeSettings_lblCalculator { get { return "Calculator"; } }
        public static string CustomizeSettings_lblCompressionDesc { get { return "Compression makes the archive smaller."; } }
        public static string CustomizeSettings_lblCurrentSpaceOccupied { get { return "Space occupied after current selection."; } }
        public static string CustomizeSettings_lblEncryptionDesc { get { return "Encryption keeps the archive private."; } }
        public static string CustomizeSettings_lblFullArchiveDescription { get { return "A full archive copies every watched file."; } }
        public static string CustomizeSettings_lblFullArchiveHeading { get { return "Full Archive Every:"; } }
        /// <summary>
        /// This description calls the incremental archive a quick archive, the same wording as
        /// gbIncrementalArchiveSchedule, lblQuickArchiveHeading and the quick-archive entries of
        /// AccountSummary.
        /// </summary>
        public static string CustomizeSettings_lblIncrementalArchiveDescription { get { return "A quick archive copies only the files changed since the last archive."; } }
        public static string CustomizeSettings_lblLornenoCustomFileType { get { return "Custom File Type :"; } }
        /// <summary>
        /// lblLornenoScheduler and lblParkingScheduler both end in the word "every", so each reads
        /// as the start of a phrase completed by an entry of the matching scheduler list. For
        /// example, followed by "30 Minutes", the parking label reads "Refresh missing files every
        /// 30 Minutes".
        /// </summary>
        public static string CustomizeSettings_lblLornenoScheduler { get { return "Lorneno every"; } }
        public static string CustomizeSettings_lblParkingScheduler { get { return "Refresh missing files every"; } }
        public static string CustomizeSettings_lblQuickArchiveHeading { get { return "Quick Archive Every:"; } }
        public static string CustomizeSettings_lblSpaceOccupiedAfterSelection { get { return "Space occupied currently."; } }
        /// <summary>
        /// Every watch-location group gets Add Folder and Remove Location links. Only the two
        /// shallow groups also get Add File (lnkArchiveAddShallowFileLocation and
        /// lnkLornenoAddShallowFileLocation), while the deep and excluded groups take folders only.
        /// </summary>
        public static string CustomizeSettings_lnkArchiveAddDeepFolderLocation { get { return "Add Folder"; } }
        public static string CustomizeSettings_lnkArchiveAddExcludedFolderLocation { get { return "Add Folder"; } }
        public static string CustomizeSettings_lnkArchiveAddShallowFileLocation { get { return "Add File"; } }
        public static string CustomizeSettings_lnkArchiveAddShallowFolderLocation { get { return "Add Folder"; } }
        public static string CustomizeSettings_lnkArchiveRemoveDeepLocation { get { return "Remove Location"; } }
        public static string CustomizeSettings_lnkArchiveRemoveExcludedLocation { get { return "Remove Location"; } }
        public static string CustomizeSettings_lnkArchiveRemoveShallowLocation { get { return "Remove Location"; } }
        public static string CustomizeSettings_lnkChangeArchiveMedia { get { return "Change Archival Media"; } }
        public static string CustomizeSettings_lnkLornenoAddDeepFolderLocation { get { return "Add Folder"; } }
        public static string CustomizeSettings_lnkLornenoAddExcludedFolderLocation { get { return "Add Folder"; } }
        public static string CustomizeSettings_lnkLornenoAddShallowFileLocation { get { return "Add File"; } }
        public static string CustomizeSettings_lnkLornenoAddShallowFolderLocation { get { return "Add Folder"; } }
        public static string CustomizeSettings_lnkLornenoRemoveDeepLocation { get { return "Remove Location"; } }
        public static string CustomizeSettings_lnkLornenoRemoveExcludedLocation { get { return "Remove Location"; } }
        public static string CustomizeSettings_lnkLornenoRemoveShallowLocation { get { return "Remove Location"; } }
        public static string CustomizeSettings_rbArchiveDaily { get { return "Daily"; } }
        public static string CustomizeSettings_rbArchiveMonthly { get { return "Monthly"; } }
        public static string CustomizeSettings_rbArchiveWeekly { get { return "Weekly"; } }
        /// <summary>
        /// Days and Hours are plural unit words for the quick-archive interval. Combined with
        /// gbIncrementalArchiveSchedule and a number, they read "Quick Archive every 6 Hours". The
        /// plural form stays the same even when the number is 1.
        /// </summary>
        public static string CustomizeSettings_rbIncrementalArchiveDaily { get { return "Days"; } }
        public static string CustomizeSettings_rbIncrementalArchiveHourly { get { return "Hours"; } }
        public static string DestinationMedia_btnCancel { get { return "Cancel"; } }
        public static string DestinationMedia_btnOK { get { return "OK"; } }
        /// <summary>
        /// Each media kind has three texts: a ...Header, a one-line description and a Select link,
        /// for Connected Media, Network Location and CD/DVD. The CD/DVD link is named
        /// lnkQuickArchive yet reads "Select CD/DVD Writer", the same text as RemovableMedia_Text.
        /// </summary>
        public static string DestinationMedia_lblConnectedMedia { get { return "Archive on a drive connected to this computer"; } }
        public static string DestinationMedia_lblConnectedMediaHeader { get { return "Connected Media"; } }
        public static string DestinationMedia_lblHeading { get { return "Choose where to store your archives."; } }
        public static string DestinationMedia_lblNetworkLocation { get { return "Archive on a shared folder on the network"; } }
        public static string DestinationMedia_lblNetworkMediaHeader { get { return "Network Location"; } }
        public static string DestinationMedia_lblRemovableMedia { get { return "Archive on CDs/DVDs including re-writables"; } }
        public static string DestinationMedia_lblRemovableMediaHeader { get { return "CD/DVD"; } }
        public static string DestinationMedia_lblSelectedLocation { get { return "Selected archival location"; } }
        public static string DestinationMedia_lnkConnectedMedia { get { return "Select Connected Media"; } }
        public static string DestinationMedia_lnkNetworkLocation { get { return "Select Network Location"; } }
        public static string DestinationMedia_lnkQuickArchive { get { return "Select CD/DVD Writer"; } }
        public static string DestinationMedia_Text { get { return "Archival Media"; } }
        public static string DestinationMedia_txtSelectedLocation { get { return ""; } }
        /// <summary>
        /// Accept and Decline are the only two choices in the EULA_ set. Its title reads "Terms of
        /// Use", the same text as LornenoPublish_lnkTermsOfUse, LornenoRichShare_lnkTermsOfUse and
        /// QuickShare_Certify, each a separate literal.
        /// </summary>
        public static string EULA_btnAccept { get { return "Accept"; } }
        public static string EULA_btnDecline { get { return "Decline"; } }
        public static string EULA_Text { get { return "Terms of Use"; } }
        public static string FindFiles_btnCancel { get { return "Cancel"; } }
        public static string FindFiles_btnSearch { get { return "Search"; } }
        /// <summary>
        /// The five date options are Arbussed, Archived, Created, Modified and Accessed for Item0
        /// to Item4. The index a list reports is the only link to which date is meant, so
        /// reordering these names or inserting one changes what each later index selects.
        /// </summary>
        public static string FindFiles_cmbDateOptions_Item0 { get { return "Arbussed"; } }
        public static string FindFiles_cmbDateOptions_Item1 { get { return "Archived"; } }
        public static string FindFiles_cmbDateOptions_Item2 { get { return "Created"; } }
        public static string FindFiles_cmbDateOptions_Item3 { get { return "Modified"; } }
        public static string FindFiles_cmbDateOptions_Item4 { get { return "Accessed"; } }
        /// <summary>
        /// The three size options read "at least", "at most" and "exactly" for Item0 to Item2, in
        /// that order. Any mapping from index to comparison depends on this order.
        /// </summary>
        public static string FindFiles_cmbSizeOptions_Item0 { get { return "at least"; } }
        public static string FindFiles_cmbSizeOptions_Item1 { get { return "at most"; } }
        public static string FindFiles_cmbSizeOptions_Item2 { get { return "exactly"; } }
        public static string FindFiles_colFileState { get { return "File State"; } }
        public static string FindFiles_colLastArbussed { get { return "Last Arbussed"; } }
        public static string FindFiles_colLastArchived { get { return "Last Archived"; } }
        public static string FindFiles_colModified { get { return "Modified"; } }
        public static string FindFiles_colName { get { return "Name"; } }
        public static string FindFiles_colPath { get { return "Path"; } }
        /// <summary>
        /// Column sizes here are in KB, as are the sizes on the publish, rich-share and quick-share
        /// screens, while MainPanel_colSize reads plain "Size" with no unit.
        /// </summary>
        public static string FindFiles_colSize { get { return "Size (KB)"; } }
        public static string FindFiles_colType { get { return "Type"; } }
        public static string FindFiles_lblFrom { get { return "from"; } }
        public static string FindFiles_lblHeader { get { return "Search"; } }
        public static string FindFiles_lblName { get { return "All or part of the file name"; } }
        public static string FindFiles_lblNamePath { get { return "Search by name or path"; } }
        public static string FindFiles_lblPath { get { return "All or part of the path"; } }
        public static string FindFiles_lblSize { get { return "What size is it?"; } }
        public static string FindFiles_lblTime { get { return "Search by File History"; } }
        public static string FindFiles_lblTo { get { return "to"; } }
        /// <summary>
        /// Time0 ("Don't remember") to Time3 are fixed choices: none, a week, a month and a year.
        /// Time4 asks for dates, and lblFrom and lblTo are the single words "from" and "to", which
        /// read as one phrase only when placed around two date controls.
        /// </summary>
        public static string FindFiles_rdbLornenoTime0 { get { return "Don't remember"; } }
        public static string FindFiles_rdbLornenoTime1 { get { return "Within the past week"; } }
        public static string FindFiles_rdbLornenoTime2 { get { return "Past month"; } }
        public static string FindFiles_rdbLornenoTime3 { get { return "Within the past year"; } }
        public static string FindFiles_rdbLornenoTime4 { get { return "Specify Dates"; } }
        /// <summary>
        /// rdbSize1 to rdbSize3 mix KB and MB in their texts, while rdbSize4 asks for a size in KB,
        /// the unit of FindFiles_colSize. A typed size is therefore always read against kilobytes,
        /// whichever unit the fixed choices show.
        /// </summary>
        public static string FindFiles_rdbSize0 { get { return "Don't remember"; } }
        public static string FindFiles_rdbSize1 { get { return "< 100 KB"; } }
        public static string FindFiles_rdbSize2 { get { return "< 1 MB"; } }
        public static string FindFiles_rdbSize3 { get { return "> 1 MB"; } }
        public static string FindFiles_rdbSize4 { get { return "Specify size (in KB)"; } }
        /// <summary>
        /// simpleTabPage2 repeats FindFiles_lblSize, and simpleTabPage3 asks about the arbussed
        /// date. There is no simpleTabPage1 text in this class.
        /// </summary>
        public static string FindFiles_simpleTabPage2 { get { return "What size is it?"; } }
        public static string FindFiles_simpleTabPage3 { get { return "When was it arbussed?"; } }
        public static string FindFiles_Text { get { return "Search Files"; } }
        public static string FindFiles_txtFileName { get { return ""; } }
        public static string FindFiles_txtFilePath { get { return ""; } }
        public static string FindFiles_txtSize { get { return ""; } }
        public static string LoginPanel_btnCancel { get { return "Cancel"; } }
        /// <summary>
        /// btnOK reads "Login", not "OK", so the text, not the name, gives the button's action. The
        /// LoginPanelError set offers Retry, Forgot Password and New User, with
        /// LoginPanelError_Text holding the failure wording.
        /// </summary>
        public static string LoginPanel_btnOK { get { return "Login"; } }
        public static string LoginPanel_chkRememberMe { get { return "Log me on automatically"; } }
        /// <summary>
        /// Starts with a space so that, placed after a link reading "Click here" such as
        /// LornenoWizard_lnkCreateAccount, the two form one sentence with a single space between
        /// them; without the space the words run together. LornenoWizard_lblRegister holds the same
        /// text, and LornenoWizard_lblLogin the login version, each with the same leading space.
        /// </summary>
        public static string LoginPanel_lblCreate { get { return " to create your Lorneno account"; } }
        public static string LoginPanel_lblEmailid { get { return "Email ID"; } }
        public static string LoginPanel_lblHeading { get { return "Lorneno Backup"; } }
        public static string LoginPanel_lblNewUser { get { return "New User?"; } }
        public static string LoginPanel_lblPassword { get { return "Password"; } }
        public static string LoginPanel_lnkPasswordHelp { get { return "Password Help"; } }
        public static string LoginPanel_lnkRegister { get { return "New User? Click here"; } }
        public static string LoginPanel_Text { get { return "Lorneno Login"; } }
        public static string LoginPanel_txtEmailID { get { return ""; } }
        public static string LoginPanel_txtPassword { get { return ""; } }
        public static string LoginPanelError_btnForgotPassword { get { return "Forgot Password"; } }
        public static string LoginPanelError_btnNewUser { get { return "New User"; } }
        public static string LoginPanelError_btnRetry { get { return "Retry"; } }
        public static string LoginPanelError_Text { get { return "Incorrect Email ID or Password"; } }
        /// <summary>
        /// The agent's menu offers two ways out, Exit and "Log off and exit". menuItem1 is the only
        /// entry here named without an mnu prefix, and it must be read by that name.
        /// </summary>
        public static string LornenoAgent_menuItem1 { get { return "Open Lorneno"; } }
        public static string LornenoAgent_mnuAboutLorneno { get { return "About Lorneno"; } }
        public static string LornenoAgent_mnuExit { get { return "Exit"; } }
        public static string LornenoAgent_mnuLogoutExit { get { return "Log off and exit"; } }
        public static string LornenoAgent_mnuSendError { get { return "Send error report"; } }
        /// <summary>
        /// btnReset reads "Clear All" here, but LornenoWizard_btnReset reads "Reset", so the same
        /// control name carries different texts on the two screens.
        /// </summary>
        public static string LornenoAdvancedOptions_btnReset { get { return "Clear All"; } }
        public static string LornenoAdvancedOptions_chkAuthentication { get { return "Authentication Required"; } }
        /// <summary>
        /// The advanced-options proxy texts match the wizard's word for word for chkAuthentication,
        /// chkProxySettings, lblDomainName, lblPassword, lblUserName and lblServerPort. The
        /// server-name label differs, reading "Address" here and "Server" in
        /// LornenoWizard_lblProxyServerName.
        /// </summary>
        public static string LornenoAdvancedOptions_chkProxySettings { get { return "Use a proxy server to connect to the Lorneno server"; } }
        public static string LornenoAdvancedOptions_gbProxyDetails { get { return "Advanced Options"; } }
        public static string LornenoAdvancedOptions_lblDomainName { get { return "Domain"; } }
        public static string LornenoAdvancedOptions_lblPassword { get { return "Password"; } }
        public static string LornenoAdvancedOptions_lblProxyServerName { get { return "Address"; } }
        public static string LornenoAdvancedOptions_lblServerPort { get { return "Server Port:"; } }
        public static string LornenoAdvancedOptions_lblUserName { get { return "User Name"; } }
        public static string LornenoAdvancedOptions_txtDomainName { get { return ""; } }
        public static string LornenoAdvancedOptions_txtPassword { get { return ""; } }
        public static string LornenoAdvancedOptions_txtProxyServerName { get { return ""; } }
        public static string LornenoAdvancedOptions_txtServerPort { get { return ""; } }
        public static string LornenoAdvancedOptions_txtUserName { get { return ""; } }
        public static string LornenoFileProperties_btnClose { get { return "Close"; } }
        /// <summary>
        /// The five status checkboxes are Arbussed, Unarbussed, Private, Published and Shared. The
        /// first is the capitalised form of the lower-case Arbussed property, so the two compare as
        /// equal only when case is ignored.
        /// </summary>
        public static string LornenoFileProperties_chkArbussed { get { return "Arbussed"; } }
        public static string LornenoFileProperties_chkPrivate { get { return "Private"; } }
        public static string LornenoFileProperties_chkPublished { get { return "Published"; } }
        public static string LornenoFileProperties_chkShared { get { return "Shared"; } }
        public static string LornenoFileProperties_chkUnArbussed { get { return "Unarbussed"; } }
        public static string LornenoFileProperties_gbFileProperties { get { return "File Properties"; } }
        public static string LornenoFileProperties_gbLornenoStatus { get { return "Lorneno Status"; } }
        public static string LornenoFileProperties_lblDesc { get { return "Description"; } }
        public static string LornenoFileProperties_lblFileName { get { return "File Name :"; } }
        public static string LornenoFileProperties_lblFileSize { get { return "File Size :"; } }
        public static string LornenoFileProperties_lblKeywords { get { return "Keywords"; } }
        public static string LornenoFileProperties_lblLocation { get { return "Location :"; } }
        public static string LornenoFileProperties_lnkEditDesc { get { return "Edit"; } }
        public static string LornenoFileProperties_lnkEditKeywords { get { return "Edit"; } }
        public static string LornenoFileProperties_lnkOpenFile { get { return "Open"; } }
        public static string LornenoFileProperties_Text { get { return "File Properties"; } }
        public static string LornenoFileProperties_txtDescription { get { return ""; } }
        public static string LornenoFileProperties_txtFileName { get { return ""; } }
        public static string LornenoFileProperties_txtFileSize { get { return ""; } }
        public static string LornenoFileProperties_txtKeywords { get { return ""; } }
        public static string LornenoFileProperties_txtLocation { get { return ""; } }
        public static string LornenoKeywords_btnCancel { get { return "Cancel"; } }
        /// <summary>
        /// btnDone reads "OK" on this screen, a third text for a control named btnDone, after
        /// ConflictPanel's "Retrieve" and PAEConflictPanel's "Restore".
        /// </summary>
        public static string LornenoKeywords_btnDone { get { return "OK"; } }
        public static string LornenoKeywords_lblDesc { get { return "Description"; } }
        public static string LornenoKeywords_lblFileName { get { return "File Name"; } }
        public static string LornenoKeywords_lblKeywords { get { return "Keywords"; } }
        public static string LornenoKeywords_Text { get { return "Lorneno Keywords"; } }
        public static string LornenoKeywords_txtDescription { get { return ""; } }
        public static string LornenoKeywords_txtKeywords { get { return ""; } }
        public static string LornenoKeywords_txtName { get { return ""; } }
        public static string LornenoPublish_btnCancel { get { return "Cancel"; } }
        public static string LornenoPublish_btnPublish { get { return "Publish"; } }
        public static string LornenoPublish_btnView { get { return "View My Published Files"; } }
        public static string LornenoPublish_chkInvalidContent { get { return "I agree that the content I am publishing does not contain pornographic material"; } }
        public static string LornenoPublish_colDescription { get { return "Description"; } }
        /// <summary>
        /// colFileName and colPublishedName both read "Name", so the two columns show the same
        /// heading and only the property names tell them apart.
        /// </summary>
        public static string LornenoPublish_colFileName { get { return "Name"; } }
        public static string LornenoPublish_colKeywords { get { return "Keywords"; } }
        public static string LornenoPublish_colPublishedName { get { return "Name"; } }
        public static string LornenoPublish_colSize { get { return "Size (KB)"; } }
        public static string LornenoPublish_lblFiles { get { return "Files backed up online, ready to publish:"; } }
        public static string LornenoPublish_lblFilesToPublish { get { return "Files to publish:"; } }
        public static string LornenoPublish_lnkClearAll { get { return "Clear All"; } }
        public static string LornenoPublish_lnkLornenoLibrary { get { return "What is Lorneno Library?"; } }
        public static string LornenoPublish_lnkSecure { get { return "How secure is my content on the Lorneno Library?"; } }
        public static string LornenoPublish_lnkSelectAll { get { return "Select All"; } }
        public static string LornenoPublish_lnkTermsOfUse { get { return "Terms of Use"; } }
        public static string LornenoPublish_lnkWhyPublish { get { return "Why should I publish my content on the internet?"; } }
        public static string LornenoPublish_Text { get { return "Publish Content"; } }
        public static string LornenoRichShare_btnCancel { get { return "Cancel"; } }
        public static string LornenoRichShare_btnShare { get { return "Share"; } }
        /// <summary>
        /// The eight validity entries are 1, 2, 3, 7, 10, 15 and 30 days for Item0 to Item6, and
        /// "Forever" for Item7, which has no number at all. QuickShare_cmbValidity has seven
        /// entries with different values; its Item4 is 14 days against 10 here. An index therefore
        /// means a different period on each screen and cannot be shared between them.
        /// </summary>
        public static string LornenoRichShare_cmbValidity_Item0 { get { return "1 Day"; } }
        public static string LornenoRichShare_cmbValidity_Item1 { get { return "2 Days"; } }
        public static string LornenoRichShare_cmbValidity_Item2 { get { return "3 Days"; } }
        public static string LornenoRichShare_cmbValidity_Item3 { get { return "7 Days"; } }
        public static string LornenoRichShare_cmbValidity_Item4 { get { return "10 Days"; } }
        public static string LornenoRichShare_cmbValidity_Item5 { get { return "15 Days"; } }
        public static string LornenoRichShare_cmbValidity_Item6 { get { return "30 Days"; } }
        public static string LornenoRichShare_cmbValidity_Item7 { get { return "Forever"; } }
        public static string LornenoRichShare_colDescription { get { return "Description"; } }
        public static string LornenoRichShare_colEmail { get { return "Email"; } }
        public static string LornenoRichShare_colFileName { get { return "Name"; } }
        public static string LornenoRichShare_colKeywords { get { return "Keywords"; } }
        public static string LornenoRichShare_colLornenoShareMemberID { get { return "ID"; } }
        public static string LornenoRichShare_colName { get { return "Name"; } }
        public static string LornenoRichShare_colSelectedFileName { get { return "Name"; } }
        public static string LornenoRichShare_colSize { get { return "Size (KB)"; } }
        public static string LornenoRichShare_expContacts { get { return "Used Contacts"; } }
        public static string LornenoRichShare_lblDescription { get { return "Description"; } }
        public static string LornenoRichShare_lblExplorer { get { return "Lorneno File Explorer"; } }
        /// <summary>
        /// A lone asterisk kept as its own text rather than appended to lblName or any other label
        /// in this set. It is the same mark the wizard's registration labels carry inside their own
        /// literals.
        /// </summary>
        public static string LornenoRichShare_lblMandatoryField { get { return "*"; } }
        public static string LornenoRichShare_lblMembers { get { return "Members"; } }
        public static string LornenoRichShare_lblName { get { return "Share Name"; } }
        public static string LornenoRichShare_lblSelectedFiles { get { return "Selected Files"; } }
        public static string LornenoRichShare_lblSize { get { return "Total Size :"; } }
        public static string LornenoRichShare_lblValidity { get { return "Share Validity"; } }
        /// <summary>
        /// Same text as AddMembers_Title ("Edit Members"), each kept as a separate literal.
        /// </summary>
        public static string LornenoRichShare_lnkEdit { get { return "Edit Members"; } }
        public static string LornenoRichShare_lnkTermsOfUse { get { return "Terms of Use"; } }
        public static string LornenoRichShare_Title { get { return "Rich Share"; } }
        public static string LornenoRichShare_txtName { get { return ""; } }
        public static string LornenoRichShare_txtShareDescription { get { return ""; } }
        public static string LornenoWizard_btnBack { get { return "Back"; } }
        public static string LornenoWizard_btnCancel { get { return "Cancel"; } }
        public static string LornenoWizard_btnNext { get { return "Next"; } }
        public static string LornenoWizard_btnRefresh { get { return "Refresh"; } }
        public static string LornenoWizard_btnReset { get { return "Reset"; } }
        public static string LornenoWizard_chkAuthentication { get { return "Authentication Required"; } }
        public static string LornenoWizard_chkEnterProxy { get { return "Click here to specify proxy details"; } }
        public static string LornenoWizard_chkProxySettings { get { return "Use a proxy server to connect to the Lorneno server"; } }
        public static string LornenoWizard_chkRememberMe { get { return "Log me on automatically"; } }
        public static string LornenoWizard_chkSecure1 { get { return "The Lorneno server uses a secure (https) address"; } }
        public static string LornenoWizard_clmDesc { get { return "Description"; } }
        public static string LornenoWizard_clmIP { get { return "IP Address"; } }
        public static string LornenoWizard_clmName { get { return "Name"; } }
        public static string LornenoWizard_columnHeader1 { get { return "File Type"; } }
        public static string LornenoWizard_gpbProxyDetails { get { return "Proxy Details"; } }
        public static string LornenoWizard_gpbServerDetails { get { return "Lorneno Server Details"; } }
        public static string LornenoWizard_groupBox2 { get { return "Device"; } }
        public static string LornenoWizard_lblAccountInfo { get { return "Account Information"; } }
        public static string LornenoWizard_lblAlreadyAddedDesc { get { return "Description"; } }
        public static string LornenoWizard_lblAlreadyAddeddevice { get { return "Select this device from the devices already added to your account."; } }
        public static string LornenoWizard_lblAlreadyAddedName { get { return "Name"; } }
        public static string LornenoWizard_lblCongrats { get { return "Congratulations! Lorneno is set up on this device."; } }
        public static string LornenoWizard_lblDeviceDesc { get { return "Description"; } }
        public static string LornenoWizard_lblDeviceName { get { return "Name"; } }
        public static string LornenoWizard_lblDomainName { get { return "Domain"; } }
        /// <summary>
        /// lblEmailID and lblInfoEmailID both read "Email ID", and lblInfoPwd, lblPassword and
        /// lblPwd all read "Password". These are separate literals with the same text, each edited
        /// on its own.
        /// </summary>
        public static string LornenoWizard_lblEmailID { get { return "Email ID"; } }
        public static string LornenoWizard_lblEx { get { return "e.g. OfficePC"; } }
        public static string LornenoWizard_lblInfoEmailID { get { return "Email ID"; } }
        public static string LornenoWizard_lblInfoPwd { get { return "Password"; } }
        public static string LornenoWizard_lblInfoSpaceAvail { get { return "Space Available"; } }
        public static string LornenoWizard_lblInfoValidUpto { get { return "Valid Until"; } }
        public static string LornenoWizard_lblLogin { get { return " to log in if you already have a Lorneno account"; } }
        public static string LornenoWizard_lblLoginDetails { get { return "Enter your Lorneno account details to log in."; } }
        public static string LornenoWizard_lblLoginInfo { get { return "Login Information"; } }
        public static string LornenoWizard_lblNewDevice { get { return "Give this device a name and a description."; } }
        public static string LornenoWizard_lblNewUsertext { get { return "New user? Fill in the details below. Fields marked with * are required."; } }
        public static string LornenoWizard_lblPassword { get { return "Password"; } }
        public static string LornenoWizard_lblProxyServerName { get { return "Server"; } }
        public static string LornenoWizard_lblPwd { get { return "Password"; } }
        /// <summary>
        /// The registration labels mark required fields with " *" after the name, matching the rule
        /// that lblNewUsertext states; lblRegLastName has no mark. Adding or removing a mark
        /// changes which field the screen presents as required, but this class holds no check
        /// behind it.
        /// </summary>
        public static string LornenoWizard_lblRegConfirm { get { return "Confirm *"; } }
        public static string LornenoWizard_lblRegEmail { get { return "Email ID *"; } }
        public static string LornenoWizard_lblRegFirstName { get { return "First Name *"; } }
        public static string LornenoWizard_lblRegister { get { return " to create your Lorneno account"; } }
        public static string LornenoWizard_lblRegLastName { get { return "Last Name"; } }
        public static string LornenoWizard_lblRegPassword { get { return "Password *"; } }
        public static string LornenoWizard_lblSelectLornenoServer { get { return "Select your Lorneno server from the list below"; } }
        public static string LornenoWizard_lblServerName { get { return "Server Name or IP Address"; } }
        public static string LornenoWizard_lblServerPort { get { return "Server Port:"; } }
        public static string LornenoWizard_lblService { get { return "Service"; } }
        /// <summary>
        /// The steps are Connect, Login and Identify Device for lblSteps1 to lblSteps3, in the
        /// order the numbers give. Inserting a step means renumbering the later names and their
        /// readers.
        /// </summary>
        public static string LornenoWizard_lblSteps1 { get { return "Connect"; } }
        public static string LornenoWizard_lblSteps2 { get { return "Login"; } }
        public static string LornenoWizard_lblSteps3 { get { return "Identify Device"; } }
        public static string LornenoWizard_lblUserName { get { return "User Name"; } }
        public static string LornenoWizard_lbNewUserDetails { get { return "Enter your email ID"; } }
        /// <summary>
        /// lnkCreateAccount and lnkLogin both read "Click here"; the words that follow them come
        /// from lblRegister and lblLogin, each starting with a space.
        /// </summary>
        public static string LornenoWizard_lnkCreateAccount { get { return "Click here"; } }
        public static string LornenoWizard_lnkLogin { get { return "Click here"; } }
        public static string LornenoWizard_rdbAddNewDevice { get { return "This is a new device"; } }
        /// <summary>
        /// The proxy radio pair chooses between automatic detection and a manually entered proxy,
        /// and the device pair chooses between a new device and one already added. Each pair's
        /// texts are separate literals.
        /// </summary>
        public static string LornenoWizard_rdbAddProxyAutomatically { get { return "Detect proxy automatically"; } }
        public static string LornenoWizard_rdbAddProxyManually { get { return "Use manually added proxy"; } }
        public static string LornenoWizard_rdbAlreadyAddedDevice { get { return "I have already added this device"; } }
        public static string LornenoWizard_txtAlreadyAddedDesc { get { return ""; } }
        public static string LornenoWizard_txtDeviceDescription { get { return ""; } }
        public static string LornenoWizard_txtDeviceName { get { return ""; } }
        public static string LornenoWizard_txtDomainName { get { return ""; } }
        public static string LornenoWizard_txtEmailID { get { return ""; } }
        public static string LornenoWizard_txtPassword { get { return ""; } }
        public static string LornenoWizard_txtProxyServerName { get { return ""; } }
        public static string LornenoWizard_txtPwd { get { return ""; } }
        public static string LornenoWizard_txtRegConfirmPassword { get { return ""; } }
        public static string LornenoWizard_txtRegEmail { get { return ""; } }
        public static string LornenoWizard_txtRegFirstName { get { return ""; } }
        public static string LornenoWizard_txtRegLastName { get { return ""; } }
        public static string LornenoWizard_txtRegPassword { get { return ""; } }
        public static string LornenoWizard_txtServerName { get { return ""; } }
        public static string LornenoWizard_txtServerPort { get { return ""; } }
        public static string LornenoWizard_txtService { get { return ""; } }
        public static string LornenoWizard_txtUserName { get { return ""; } }
        public static string MainPanel_colFolder { get { return "Folder"; } }
        public static string MainPanel_colModified { get { return "Modified"; } }
        public static string MainPanel_colName { get { return "Name"; } }
        public static string MainPanel_colSize { get { return "Size"; } }
        public static string MainPanel_lblHeading { get { return "Lorneno Backup"; } }
        public static string MainPanel_lnkRescan { get { return "Rescan"; } }
        public static string MainPanel_mnuAbout { get { return "About Lorneno"; } }
        public static string MainPanel_mnuAccountInformation { get { return "Account Information"; } }
        public static string MainPanel_mnuArchive { get { return "Archive"; } }
        /// <summary>
        /// mnuArchiveNow reads "Archive Now" while tbtnLornenoNow reads "Back Up Now". The two
        /// immediate-action texts use different verbs for their two operations.
        /// </summary>
        public static string MainPanel_mnuArchiveNow { get { return "Archive Now"; } }
        public static string MainPanel_mnuBackup { get { return "Backup"; } }
        public static string MainPanel_mnuClose { get { return "Close"; } }
        public static string MainPanel_mnuConfigureArchive { get { return "Archive Settings"; } }
        public static string MainPanel_mnuFile { get { return "File"; } }
        public static string MainPanel_mnuFindFiles { get { return "Find Files"; } }
        public static string MainPanel_mnuHelp { get { return "Help"; } }
        public static string MainPanel_mnuLog { get { return "Archive Log"; } }
        public static string MainPanel_mnuManageShares { get { return "Manage Shares"; } }
        public static string MainPanel_mnuProperties { get { return "Properties"; } }
        public static string MainPanel_mnuPublish { get { return "Publish"; } }
        public static string MainPanel_mnuQuickShare { get { return "Quick Share"; } }
        public static string MainPanel_mnuRestore { get { return "Restore"; } }
        public static string MainPanel_mnuServer { get { return "Server"; } }
        public static string MainPanel_mnuShare { get { return "Share"; } }
        /// <summary>
        /// mnuWorkOffline and mnuWorkOnline are the two texts of the online/offline choice. Each is
        /// read by its own name, so which one appears depends on the code that reads it, not on
        /// these strings.
        /// </summary>
        public static string MainPanel_mnuWorkOffline { get { return "Work Offline"; } }
        public static string MainPanel_mnuWorkOnline { get { return "Work Online"; } }
        public static string MainPanel_NoItemMessage { get { return "There are no items to show."; } }
        public static string MainPanel_tbtnCustomize { get { return "Customize"; } }
        public static string MainPanel_tbtnDeleteOnServer { get { return "Delete on Server"; } }
        public static string MainPanel_tbtnLornenoNow { get { return "Back Up Now"; } }
        public static string MainPanel_tbtnRetrieve { get { return "Retrieve"; } }
        /// <summary>
        /// Retrieve and Sync each have an All variant ("Retrieve All", "Sync All") as a separate
        /// property, so the single and all-items buttons can be worded independently.
        /// </summary>
        public static string MainPanel_tbtnRetrieveAll { get { return "Retrieve All"; } }
        public static string MainPanel_tbtnSync { get { return "Sync"; } }
        public static string MainPanel_tbtnSyncAll { get { return "Sync All"; } }
        /// <summary>
        /// The four tab-page texts are Archived Files, Backup List, Modified Files and Parking
        /// Files. The parking scheduler label elsewhere describes its task as refreshing missing
        /// files.
        /// </summary>
        public static string MainPanel_tpgArchive { get { return "Archived Files"; } }
        public static string MainPanel_tpgBackup { get { return "Backup List"; } }
        public static string MainPanel_tpgModified { get { return "Modified Files"; } }
        public static string MainPanel_tpgParking { get { return "Parking Files"; } }
        /// <summary>
        /// btnDone reads "Close" here, one more text for a btnDone name alongside "Retrieve",
        /// "Restore" and "OK" on other screens.
        /// </summary>
        public static string ManageShares_btnDone { get { return "Close"; } }
        public static string ManageShares_colCreationDate { get { return "Creation Date"; } }
        public static string ManageShares_colDescription { get { return "Description"; } }
        public static string ManageShares_colIsActive { get { return "Active"; } }
        public static string ManageShares_colLornenoShareID { get { return "Share ID"; } }
        public static string ManageShares_colName { get { return "Name"; } }
        /// <summary>
        /// customGroup1 repeats lblShares ("My Shares"), each as its own literal.
        /// </summary>
        public static string ManageShares_customGroup1 { get { return "My Shares"; } }
        public static string ManageShares_customGroup2 { get { return "Common Tasks"; } }
        public static string ManageShares_lblShares { get { return "My Shares"; } }
        public static string ManageShares_lnkCreateShare { get { return "Create Share"; } }
        public static string ManageShares_lnkDeleteShare { get { return "Delete Share"; } }
        public static string ManageShares_lnkEditShare { get { return "Edit Share"; } }
        public static string ManageShares_platter { get { return "Shares"; } }
        public static string ManageShares_Title { get { return "Manage Shares"; } }
        public static string Modified { get { return "Modified"; } }
        public static string MountFiltersPanel_btnCancel { get { return "Cancel"; } }
        public static string MountFiltersPanel_btnOK { get { return "OK"; } }
        public static string MountFiltersPanel_lblMessage { get { return "These file types are not in your backup filters. Tick the ones to add and restore."; } }
        public static string MountFiltersPanel_Text { get { return "File Types to Restore"; } }
        public static string MountWatchLocationPanel_btnCancel { get { return "Cancel"; } }
        public static string MountWatchLocationPanel_btnClear { get { return "Clear"; } }
        public static string MountWatchLocationPanel_btnMap { get { return "Map watch location"; } }
        public static string MountWatchLocationPanel_btnOK { get { return "OK"; } }
        public static string MountWatchLocationPanel_colInvalidWatchLocation { get { return "Invalid Watch Location"; } }
        public static string MountWatchLocationPanel_colMappedWatchLocation { get { return "Mapped Watch Location"; } }
        public static string MountWatchLocationPanel_lblDesc { get { return "Some watch locations no longer exist on this computer. Map each one to its new location."; } }
        public static string MountWatchLocationPanel_lblHeading { get { return "Map Watch Locations"; } }
        public static string MountWatchLocationPanel_Text { get { return "Map Watch Locations"; } }
        public static string NetworkSelect_lblDomain { get { return "Domain"; } }
        public static string NetworkSelect_lblPassword { get { return "Password"; } }
        public static string NetworkSelect_lblPath { get { return "Path"; } }
        public static string NetworkSelect_lblUserName { get { return "User name"; } }
        public static string NetworkShare_btnCancel { get { return "Cancel"; } }
        public static string NetworkShare_btnOK { get { return "OK"; } }
        public static string NetworkShare_gbNetworkShare { get { return "Select a network location"; } }
        public static string NetworkShare_Text { get { return "Network Share"; } }
        /// <summary>
        /// Four operations each get a title, a data label and a success line: Arbussing,
        /// ArbusssedData and FilesArbussedSuccessfully; Archival, ArchivedData and
        /// FilesArchivedSuccessfully; Restoration, RestoredData and FilesRestoredSuccessfully; and
        /// Retrieval, RetrievedData and FilesRetrievedSuccessfully. The first data-label name is
        /// spelled ArbusssedData, with three s, and must be read by that spelling.
        /// </summary>
        public static string OperationSummary_Arbussing_Title { get { return "Backup Summary"; } }
        public static string OperationSummary_ArbusssedData { get { return "Arbussed Data"; } }
        public static string OperationSummary_Archival_Title { get { return "Archiving Summary"; } }
        public static string OperationSummary_ArchivedData { get { return "Archived Data"; } }
        public static string OperationSummary_btnOK { get { return "OK"; } }
        public static string OperationSummary_chkRemember { get { return "Do not show this summary again."; } }
        public static string OperationSummary_colDescription { get { return "Description"; } }
        public static string OperationSummary_colMessage { get { return "Message"; } }
        public static string OperationSummary_colTitle { get { return "Title"; } }
        public static string OperationSummary_FilesArbussedSuccessfully { get { return "Files arbussed successfully"; } }
        public static string OperationSummary_FilesArchivedSuccessfully { get { return "Files archived successfully"; } }
        public static string OperationSummary_FilesRestoredSuccessfully { get { return "Files restored successfully"; } }
        public static string OperationSummary_FilesRetrievedSuccessfully { get { return "Files retrieved successfully"; } }
        /// <summary>
        /// HideDetails and ShowDetails are the two texts of one details toggle; each is a separate
        /// literal.
        /// </summary>
        public static string OperationSummary_HideDetails { get { return "Hide Details"; } }
        public static string OperationSummary_lblErrorHeader { get { return "Description"; } }
        public static string OperationSummary_lblTotalData { get { return "Total Data"; } }
        public static string OperationSummary_lblTotalFiles { get { return "Total Files"; } }
        public static string OperationSummary_Restoration_Title { get { return "Restore Summary"; } }
        public static string OperationSummary_RestoredData { get { return "Restored Data"; } }
        public static string OperationSummary_Retrieval_Title { get { return "Retrieval Summary"; } }
        public static string OperationSummary_RetrievedData { get { return "Retrieved Data"; } }
        public static string OperationSummary_ShowDetails { get { return "Show Details"; } }
        public static string PAEConflictPanel_btnCancel { get { return "Cancel"; } }
        public static string PAEConflictPanel_btnDone { get { return "Restore"; } }
        /// <summary>
        /// columnHeader1 to columnHeader4 and columnHeader5 to columnHeader8 hold the same four
        /// texts in the same order (File Name, Restore Location, Action, File ID), and
        /// columnHeader9 adds Type to the second run. Each header is its own literal, so the two
        /// runs can drift apart when only one is edited.
        /// </summary>
        public static string PAEConflictPanel_columnHeader1 { get { return "File Name"; } }
        public static string PAEConflictPanel_columnHeader2 { get { return "Restore Location"; } }
        public static string PAEConflictPanel_columnHeader3 { get { return "Action"; } }
        public static string PAEConflictPanel_columnHeader4 { get { return "File ID"; } }
        public static string PAEConflictPanel_columnHeader5 { get { return "File Name"; } }
        public static string PAEConflictPanel_columnHeader6 { get { return "Restore Location"; } }
        public static string PAEConflictPanel_columnHeader7 { get { return "Action"; } }
        public static string PAEConflictPanel_columnHeader8 { get { return "File ID"; } }
        public static string PAEConflictPanel_columnHeader9 { get { return "Type"; } }
        public static string PAEConflictPanel_lblDescription { get { return "These files already exist at the restore location. Choose what to do with each file."; } }
        public static string PAEConflictPanel_lblDescription_ChangeSelection { get { return "Change the action for the selected files."; } }
        public static string PAEConflictPanel_lblDescription_ReadOnly { get { return "These files are read-only at the restore location. Choose what to do with each file."; } }
        public static string PAEConflictPanel_mnuOverwrite { get { return "Overwrite"; } }
        public static string PAEConflictPanel_mnuSaveAs { get { return "Save As..."; } }
        public static string PAEConflictPanel_mnuSkip { get { return "Skip"; } }
        public static string PAEConflictPanel_tbtnClearAll { get { return "Clear All"; } }
        public static string PAEConflictPanel_tbtnOverwrite { get { return "Overwrite"; } }
        public static string PAEConflictPanel_tbtnSaveAs { get { return "Save As"; } }
        public static string PAEConflictPanel_tbtnSelectAll { get { return "Select All"; } }
        public static string PAEConflictPanel_tbtnSkip { get { return "Skip"; } }
        /// <summary>
        /// Text, Text_ChangeSelection and Text_ReadOnly all read "Resolve File Conflict". The three
        /// names let each case set its own title, but in these literals the cases differ only in
        /// their lblDescription texts.
        /// </summary>
        public static string PAEConflictPanel_Text { get { return "Resolve File Conflict"; } }
        public static string PAEConflictPanel_Text_ChangeSelection { get { return "Resolve File Conflict"; } }
        public static string PAEConflictPanel_Text_ReadOnly { get { return "Resolve File Conflict"; } }
        public static string PublishedContent_btnCancel { get { return "Cancel"; } }
        public static string PublishedContent_btnUnpublish { get { return "Unpublish"; } }
        public static string PublishedContent_colDescription { get { return "Description"; } }
        public static string PublishedContent_colFileName { get { return "Name"; } }
        public static string PublishedContent_colKeywords { get { return "Keywords"; } }
        public static string PublishedContent_lnkClearAll { get { return "Clear All"; } }
        public static string PublishedContent_lnkSelectAll { get { return "Select All"; } }
        public static string PublishedContent_Text { get { return "View Published Files"; } }
        public static string QuickShare_Bcc { get { return "Bcc"; } }
        public static string QuickShare_btnCancel { get { return "Cancel"; } }
        public static string QuickShare_btnShare { get { return "Share"; } }
        public static string QuickShare_Cc { get { return "Cc"; } }
        public static string QuickShare_Certify { get { return "Terms of Use"; } }
        public static string QuickShare_chkNotify { get { return "Send share delivery confirmation"; } }
        /// <summary>
        /// The seven entries are 1, 2, 3, 7, 14, 30 and 60 days for Item0 to Item6, all finite,
        /// unlike LornenoRichShare_cmbValidity with its Forever entry. An entry's number of days
        /// exists only in its text, so code turning an index into days must follow this exact list.
        /// </summary>
        public static string QuickShare_cmbValidity_Item0 { get { return "1 Day"; } }
        public static string QuickShare_cmbValidity_Item1 { get { return "2 Days"; } }
        public static string QuickShare_cmbValidity_Item2 { get { return "3 Days"; } }
        public static string QuickShare_cmbValidity_Item3 { get { return "7 Days"; } }
        public static string QuickShare_cmbValidity_Item4 { get { return "14 Days"; } }
        public static string QuickShare_cmbValidity_Item5 { get { return "30 Days"; } }
        public static string QuickShare_cmbValidity_Item6 { get { return "60 Days"; } }
        public static string QuickShare_Description { get { return "Select files to share with your friends, family and colleagues. Send any file, however large."; } }
        public static string QuickShare_Header { get { return "Quick Share"; } }
        public static string QuickShare_Help { get { return "Help"; } }
        public static string QuickShare_Keywords { get { return "Keywords"; } }
        public static string QuickShare_lblConfirmation { get { return "Confirmation"; } }
        public static string QuickShare_lblFilesList { get { return "Select Files To Share"; } }
        public static string QuickShare_lblPasswordProtection { get { return "Password Protection"; } }
        public static string QuickShare_Name { get { return "Name"; } }
        public static string QuickShare_SelectedFileView { get { return "Files to be shared"; } }
        public static string QuickShare_SelectionExplorer { get { return "Lorneno File Explorer"; } }
        public static string QuickShare_SharedFiles { get { return "Shared Files"; } }
        public static string QuickShare_ShareValidity { get { return "Share validity"; } }
        public static string QuickShare_ShortMessage { get { return "Short Message"; } }
        public static string QuickShare_Size { get { return "Size (KB)"; } }
        public static string QuickShare_Subject { get { return "Subject"; } }
        public static string QuickShare_Text { get { return "Share"; } }
        public static string QuickShare_To { get { return "To"; } }
        /// <summary>
        /// Ends in a space after the colon, so a size appended to it reads "Total Size : 350".
        /// LornenoRichShare_lblSize reads "Total Size :" without that space, so the same append
        /// there gives "Total Size :350".
        /// </summary>
        public static string QuickShare_TotalSize { get { return "Total Size : "; } }
        public static string QuickShare_UsedContacts { get { return "Used Contacts"; } }
        /// <summary>
        /// The three buttons give the choices for restoring over read-only files: skip them all,
        /// overwrite them all, or Choose Files. The last is named btnChangeSelection, matching the
        /// ChangeSelection variants of PAEConflictPanel.
        /// </summary>
        public static string ReadOnlyConflictPanel_btnChangeSelection { get { return "Choose Files"; } }
        public static string ReadOnlyConflictPanel_btnOverwriteAll { get { return "Overwrite All"; } }
        public static string ReadOnlyConflictPanel_btnSkipAll { get { return "Skip All"; } }
        public static string ReadOnlyConflictPanel_lblMessage { get { return "Some files to restore would overwrite read-only files."; } }
        public static string ReadOnlyConflictPanel_Text { get { return "Read-only Files"; } }
        public static string RemovableMedia_btnCancel { get { return "Cancel"; } }
        public static string RemovableMedia_btnOK { get { return "OK"; } }
        public static string RemovableMedia_cbEjectMedia { get { return "Eject the CD/DVD after writing"; } }
        public static string RemovableMedia_cbVerifyData { get { return "Verify the data after writing"; } }
        public static string RemovableMedia_gpbWriterDetails { get { return "Writer Details"; } }
        public static string RemovableMedia_lblHeading { get { return "Select the CD/DVD writer to archive your data to."; } }
        /// <summary>
        /// lblSelectWriter and lblWritingSpeed end in " :", with a space before the colon, the same
        /// form as the file-property labels.
        /// </summary>
        public static string RemovableMedia_lblSelectWriter { get { return "Select Writer :"; } }
        public static string RemovableMedia_lblWritingSpeed { get { return "Writing Speed :"; } }
        public static string RemovableMedia_Text { get { return "Select CD/DVD Writer"; } }
        public static string SpaceExceeded_btnCancel { get { return "Cancel"; } }
        /// <summary>
        /// Same text as AccountInformation_btnBuymoreSpace, each kept as its own literal.
        /// </summary>
        public static string SpaceExceeded_btnExtendedSpace { get { return "Get more storage"; } }
        public static string SpaceExceeded_Text { get { return "Space Exceeded"; } }
        public static string TempDriveInput_btnCancel { get { return "Cancel"; } }
        public static string TempDriveInput_btnOk { get { return "OK"; } }
        public static string TempDriveInput_lblDrives { get { return "Drive"; } }
        /// <summary>
        /// Same "Warning" text as ConflictPanel_lblHeader, each kept as its own literal, so editing
        /// this header leaves the conflict panel's heading as it was.
        /// </summary>
        public static string WarningHeader_lblHeader { get { return "Warning"; } }
    }
}
