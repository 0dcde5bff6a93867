/*
 * Holds the client's display texts as read-only static properties, each returning a fixed string
 * literal, and ends with static methods that build texts by string concatenation from values the
 * caller passes in. No state is kept and no call order is needed: any member can be read at any
 * time and gives the same text each time. Some literals carry numbered placeholders such as {0}
 * for String.Format. Others are fragments to be joined with a value or another member, or short
 * noun phrases and list markers that fill or prefix other texts. The archive-size methods delegate
 * to the plain size methods, so each unit's wording is kept in one place.
 */
namespace Lorneno.Client.Resources
{
    /// <summary>
    /// The messages the screens show: captions, prompts, warnings and errors. A plain instance is also made, so that a member can be read by name (LornenoPublish reads one by an error code).
    /// </summary>
    public class UserMessages
    {
        /// <summary>
        /// Each property has only a getter that returns a literal, so the text cannot be changed at
        /// run time; editing a literal changes what every reader of that property gets.
        /// </summary>
        public static string ADDMEMBERS_ADDMODERATOR_EMAIL { get { return "You are the moderator of this share and are added to it already."; } }
        public static string ADDMEMBERS_ALREADYPRESENT_EMAIL { get { return "This email ID is already in the member list."; } }
        public static string ADDMEMBERS_EMPTY_EMAIL { get { return "Enter the member's email ID."; } }
        public static string ADDMEMBERS_EMPTY_NAME { get { return "Enter the member's name."; } }
        /// <summary>
        /// Same text as ARBUSRICHSHARE_INVALIDEMAILID, but the two are separate literals, so
        /// rewording one leaves the other unchanged.
        /// </summary>
        public static string ADDMEMBERS_INVALID_EMAIL { get { return "The email ID is not valid. Enter it as name@domain.com."; } }
        /// <summary>
        /// A plain sentence with no placeholder, so it can be shown as it stands without
        /// formatting.
        /// </summary>
        public static string ADDMEMBERS_REMOVEMODERATOR_EMAIL { get { return "The moderator of a share cannot be removed from it."; } }
        /// <summary>
        /// Holds a {0} placeholder for the number of days; formatted with 7 it reads "Your files
        /// have not been backed up for 7 days." Shown without formatting, the braces appear
        /// literally.
        /// </summary>
        public static string ALERT_NO_BACKUP_DETAIL { get { return "Your files have not been backed up for {0} days."; } }
        /// <summary>
        /// Title paired with ALERT_NO_BACKUP_DETAIL; the title has no placeholder and needs no
        /// formatting.
        /// </summary>
        public static string ALERT_NO_BACKUP_TITLE { get { return "No recent backup"; } }
        public static string ALERT_UPSELL_DETAIL { get { return "Your online storage is almost full. Get more storage to keep backing up your files."; } }
        public static string ALERT_UPSELL_TITLE { get { return "Storage almost full"; } }
        /// <summary>
        /// The three no-backup actions are separate captions: an archive backup, an online backup,
        /// or a reminder.
        /// </summary>
        public static string ALERTACTION_NO_BACKUP_OFFLINE { get { return "Back up to an archive now"; } }
        public static string ALERTACTION_NO_BACKUP_ONLINE { get { return "Back up online now"; } }
        /// <summary>
        /// Same wording as ALERTACTION_UPSELL_REMIND, but a separate literal, so the two alerts can
        /// be reworded independently.
        /// </summary>
        public static string ALERTACTION_NO_BACKUP_REMIND { get { return "Remind me later"; } }
        public static string ALERTACTION_UPSELL_BUY { get { return "Get more storage"; } }
        public static string ALERTACTION_UPSELL_REMIND { get { return "Remind me later"; } }
        /// <summary>
        /// Several members return the same product name as separate literals (also APPLICATIONNAME,
        /// GLOBALS_APPLICATION_NAME and MSG_MSGBOX_CAPTION), so renaming the product means editing
        /// each one.
        /// </summary>
        public static string ALERTGROUPNAME { get { return "Lorneno"; } }
        public static string ALERTTYPENAME { get { return "Lorneno backup alert"; } }
        public static string APPLICATIONNAME { get { return "Lorneno"; } }
        /// <summary>
        /// The error texts that follow are complete sentences without placeholders, so they can be
        /// shown directly.
        /// </summary>
        public static string ARBUSADVANCEDOPTIONS_ERR_CONNECTING_SERVER { get { return "Could not connect to the Lorneno server. Check the proxy settings and try again."; } }
        public static string ARBUSAGENT_ERR_CONFIG_LOAD { get { return "The Lorneno configuration could not be loaded."; } }
        public static string ARBUSAGENT_ERR_CONFIG_NOTFOUND { get { return "The Lorneno configuration file was not found."; } }
        public static string ARBUSAGENT_ERR_CONFIG_SAVE { get { return "The Lorneno configuration could not be saved."; } }
        public static string ARBUSAGENT_ERR_DELETING_SERVER_FILES { get { return "Some files could not be deleted from the Lorneno server."; } }
        public static string ARBUSAGENT_ERR_SERVER_FILE_NOTFOUND { get { return "The file was not found on the Lorneno server."; } }
        public static string ARBUSAGENT_ERR_WATCHER { get { return "The watch on a folder stopped because of an error."; } }
        public static string ARBUSAGENT_LOADING { get { return "Lorneno is loading..."; } }
        /// <summary>
        /// Short status words with no punctuation, suited to a status line or label rather than a
        /// message box.
        /// </summary>
        public static string AGENT_STATUS_ARBUSSING { get { return "Backing up"; } }
        public static string AGENT_STATUS_ARCHIVING { get { return "Archiving"; } }
        public static string AGENT_STATUS_CHECKING_FOR_UPDATES { get { return "Checking for updates"; } }
        public static string AGENT_STATUS_IDLE { get { return "Idle"; } }
        public static string AGENT_STATUS_OFFLINE { get { return "Offline"; } }
        public static string ARBUSAGENT_LORNENO_SUMMARY { get { return "Summary of the files backed up online"; } }
        public static string ARBUSAGENT_RETRIEVAL_SUMMARY { get { return "Summary of the files retrieved from the server"; } }
        public static string ARBUSAGENT_SYNC_SUMMARY { get { return "Summary of the files synchronized from the server"; } }
        /// <summary>
        /// A yes/no question, so its wording assumes a dialog that offers both answers.
        /// </summary>
        public static string ARBUSKEYWORDS_NO_EDIT { get { return "Your changes will not be saved. Do you want to close?"; } }
        /// <summary>
        /// Same text as ARBUSRICHSHARE_TEXT_EMPTY_DESC; each is its own literal.
        /// </summary>
        public static string ARBUSQUICKSHARE_ADD_DESCRIPTION { get { return "Add a description"; } }
        public static string ARBUSQUICKSHARE_ADD_KEYWORDS { get { return "Add keywords"; } }
        public static string ARBUSQUICKSHARE_ERR_CONNECTING { get { return "Could not connect to the Lorneno server to share the files."; } }
        public static string ARBUSQUICKSHARE_ERR_UPDATE_FILE_NOTFOUND { get { return "The file to update was not found on the Lorneno server."; } }
        public static string ARBUSRICHSHARE_CONNECTIONERROR { get { return "Could not connect to the Lorneno server to create the share."; } }
        public static string ARBUSRICHSHARE_COURIERNOSELECTION { get { return "Add at least one member to share with."; } }
        public static string ARBUSRICHSHARE_EMPTY_NAME { get { return "Enter a name for the share."; } }
        public static string ARBUSRICHSHARE_EMPTYEMAILID { get { return "Enter an email ID."; } }
        /// <summary>
        /// Just a dash and a space with no message. Prefixing it to ARBUSRICHSHARE_EMPTY_NAME gives
        /// "- Enter a name for the share."
        /// </summary>
        public static string ARBUSRICHSHARE_ERRORINDICATOR { get { return "- "; } }
        public static string ARBUSRICHSHARE_FOREVERVALID_SHARE { get { return "The share has been created and stays valid until you delete it."; } }
        public static string ARBUSRICHSHARE_FOREVERVALID_UPDATESHARE { get { return "The share has been updated and stays valid until you delete it."; } }
        public static string ARBUSRICHSHARE_INVALIDEMAILID { get { return "The email ID is not valid. Enter it as name@domain.com."; } }
        /// <summary>
        /// A heading line ending in a colon, so the items after it carry no lead-in of their own.
        /// </summary>
        public static string ARBUSRICHSHARE_INVALIDINPUTMSG { get { return "Please correct the following:"; } }
        public static string ARBUSRICHSHARE_TEXT_EMPTY_DESC { get { return "Add a description"; } }
        public static string ARBUSRICHSHARE_TEXT_EMPTY_KEYWORDS { get { return "Add keywords"; } }
        public static string ARBUSRICHSHARE_UPDATESHARE { get { return "Update"; } }
        /// <summary>
        /// Starts with a lowercase article so it reads correctly in mid-sentence. Formatting
        /// CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH4 with it gives "Files already backed up stay on
        /// the Lorneno server."
        /// </summary>
        public static string ARBUSSERVER_NAME { get { return "the Lorneno server"; } }
        public static string ARBUSWIZARD_ERR_ADD_DEVICE { get { return "This device could not be added to your account."; } }
        public static string ARBUSWIZARD_ERR_CONNECTING { get { return "Could not connect to the Lorneno server. Check the server details and try again."; } }
        public static string ARBUSWIZARD_ERR_INVALIDSERVER { get { return "The server is not a Lorneno server. Check the address and try again."; } }
        public static string ARBUSWIZARD_ERR_LORNENO_SERVER_ADDRESS_EMPTY { get { return "Enter the address of the Lorneno server."; } }
        public static string ARBUSWIZARD_FINISH_BUTTON { get { return "Finish"; } }
        /// <summary>
        /// The first setup step has two wordings, one naming a company server and one naming the
        /// public service; steps 2 and 3 each have a single text.
        /// </summary>
        public static string ARBUSWIZARD_INFO_DESCRIPTION_STEP1_ENT { get { return "Step 1: Connect to your company's Lorneno server."; } }
        public static string ARBUSWIZARD_INFO_DESCRIPTION_STEP1_WORLD { get { return "Step 1: Connect to the Lorneno service."; } }
        public static string ARBUSWIZARD_INFO_DESCRIPTION_STEP2 { get { return "Step 2: Log in to your Lorneno account, or create a new one."; } }
        public static string ARBUSWIZARD_INFO_DESCRIPTION_STEP3 { get { return "Step 3: Name this device so you can tell it apart from your other devices."; } }
        public static string ARBUSWIZARD_LOGINPANEL_INFO { get { return "Enter your email ID and password to log in."; } }
        /// <summary>
        /// A yes/no question; "yes" means leaving setup before the client is configured.
        /// </summary>
        public static string ARBUSWIZARD_MSG_QUIT_WIZARD { get { return "Lorneno is not set up yet. Do you want to quit the setup?"; } }
        public static string ARBUSWIZARD_NEXT_BUTTON { get { return "Next"; } }
        public static string ARBUSWIZARD_WARN_DEVICE_DETAILS { get { return "Enter a name for this device."; } }
        /// <summary>
        /// {0} takes a description of the archive. Restore and pending-count messages nearby take a
        /// number of files in {0} instead.
        /// </summary>
        public static string ARCHIVALAGENT_ARCHIVING_DONE { get { return "Archiving finished: the archive is {0}."; } }
        public static string ARCHIVALAGENT_ARCHIVING_STARTED { get { return "Archiving has started."; } }
        public static string ARCHIVALAGENT_ERR_ARCHIVAL_DESTINATION_ACCESS_DENIED { get { return "Access to the archive location was denied."; } }
        public static string ARCHIVALAGENT_ERR_ARCHIVAL_INSUFFICIENT_SPACE { get { return "There is not enough space at the archive location."; } }
        public static string ARCHIVALAGENT_ERR_ARCHIVING { get { return "The files could not be archived."; } }
        public static string ARCHIVALAGENT_ERR_LOADING { get { return "The archive list could not be loaded."; } }
        public static string ARCHIVALAGENT_ERR_RESTORE_DESTINATION_ACCESS_DENIED { get { return "Access to the restore location was denied."; } }
        public static string ARCHIVALAGENT_ERR_RESTORE_DISK_FULL { get { return "The disk is full. The files could not be restored."; } }
        public static string ARCHIVALAGENT_ERR_RESTORING { get { return "The files could not be restored."; } }
        public static string ARCHIVALAGENT_EXIT_WHILE_ARCHIVING { get { return "Archiving or restoring is in progress. Exit anyway?"; } }
        /// <summary>
        /// With 12 in {0} this reads "12 files are waiting to be archived."; a count of 1 still
        /// reads "files".
        /// </summary>
        public static string ARCHIVALAGENT_FILES_TO_ARCHIVE { get { return "{0} files are waiting to be archived."; } }
        public static string ARCHIVALAGENT_NO_ARCHIVAL_JOB { get { return "There are no archive settings yet. Set up archiving first."; } }
        public static string ARCHIVALAGENT_NOTHING_TO_ARCHIVE { get { return "No file needed archiving."; } }
        /// <summary>
        /// With 40 in {0} this reads "Restore finished: 40 files restored."
        /// </summary>
        public static string ARCHIVALAGENT_RESTORE_DONE { get { return "Restore finished: {0} files restored."; } }
        /// <summary>
        /// Checks against scheduling are phrased here; the texts state that the reminder time must
        /// come before the next archive of the matching kind.
        /// </summary>
        public static string ARCHIVALREMINDER_EARLIER_FULL_TIME { get { return "The reminder time must be earlier than the next full archive."; } }
        public static string ARCHIVALREMINDER_EARLIER_INC_TIME { get { return "A quick archive can only follow a full archive, and the reminder time must be earlier than the next quick archive."; } }
        /// <summary>
        /// Ends without a date or period, so the due date has to be appended after it, usually with
        /// a separating space, e.g. "A full archive is due on" + " " + a formatted date.
        /// </summary>
        public static string ARCHIVALREMINDER_FULL_ARCHIVAL_DUE { get { return "A full archive is due on"; } }
        public static string ARCHIVALREMINDER_INC_ARCHIVAL_DUE { get { return "A quick archive is due on"; } }
        /// <summary>
        /// Button captions in title case, unlike the sentence-style messages around them.
        /// </summary>
        public static string ARCHIVALREMINDER_START_ARCHIVE_NOW { get { return "Start Archive"; } }
        public static string ARCHIVALREMINDER_START_QUICK_ARCHIVE_NOW { get { return "Start Quick Archive"; } }
        public static string ARUSKEYWORDS_ERR_UPDATE { get { return "The keywords and description could not be updated."; } }
        public static string ASKNETWORKPASSWORD_MESSAGE { get { return "Enter the user name and password for this network location."; } }
        /// <summary>
        /// A lowercase noun phrase meant to fill the {0} of a sentence such as
        /// CONFIGUREARBUS_TOOLONGFOLDERNAME: "The path of this shallow watch location is too
        /// long..."
        /// </summary>
        public static string CONFIGUREARBUS_SHALLOW { get { return "shallow watch location"; } }
        /// <summary>
        /// {0} takes a kind of location; the lowercase phrases CONFIGUREARBUS_SHALLOW,
        /// CUSTOMIZESETTINGS_DEEPWATCH, CUSTOMIZESETTINGS_SHALLOWWATCH and
        /// CUSTOMIZESETTINGS_EXCLUDEDWATCH fit it.
        /// </summary>
        public static string CONFIGUREARBUS_TOOLONGFOLDERNAME { get { return "The path of this {0} is too long. Choose a folder with a shorter path."; } }
        public static string CONFLICTPANEL_ERR_WATCHER_INIT { get { return "The watch locations could not be read."; } }
        public static string CONFLICTPANEL_INFO_FUTUREOVERITABLE { get { return "These files already exist at the retrieval location. Choose what to do with each file."; } }
        /// <summary>
        /// Conflict choices as single-word captions; PAEConflictPanel_Overwrite, _SaveAs and _Skip
        /// return the same words as separate literals.
        /// </summary>
        public static string ConflictPanel_Overwrite { get { return "Overwrite"; } }
        public static string ConflictPanel_SaveAs { get { return "Save As"; } }
        public static string ConflictPanel_Skip { get { return "Skip"; } }
        /// <summary>
        /// Advice shown before archiving starts: blank discs for one media type, keeping the media
        /// connected for the other.
        /// </summary>
        public static string CONTINUEARCHIVAL_CD_DVD_NOTE { get { return "Keep enough blank CDs or DVDs ready before you start."; } }
        public static string CONTINUEARCHIVAL_CONNECTED_NOTE { get { return "Keep the archive media connected until archiving is complete."; } }
        public static string CUSTOMIZESETTINGS_ADD_FILETYPE { get { return "Enter a file type to add."; } }
        /// <summary>
        /// A relative folder path; the doubled backslash in the literal is one backslash in the
        /// string. It has no drive or leading separator, so it must be combined with a base folder
        /// before use.
        /// </summary>
        public static string CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORY { get { return "Start Menu\\Programs\\Administrative Tools"; } }
        /// <summary>
        /// The same folder under a longer relative path with two extra leading folder names; as
        /// with the shorter form, each "\\" in the literal is a single backslash.
        /// </summary>
        public static string CUSTOMIZESETTINGS_ADMINTOOLSDIRECTORYVISTA { get { return "Microsoft\\Windows\\Start Menu\\Programs\\Administrative Tools"; } }
        public static string CUSTOMIZESETTINGS_ARCHIVE_NODEEPLOCSELECTED { get { return "Select a deep watch location to remove."; } }
        public static string CUSTOMIZESETTINGS_ARCHIVE_NOEXCLUSIONLOCSELECTED { get { return "Select an excluded location to remove."; } }
        public static string CUSTOMIZESETTINGS_ARCHIVE_NOSHALLOWLOCSELECTED { get { return "Select a shallow watch location to remove."; } }
        public static string CUSTOMIZESETTINGS_CANNOT_REMOVE_EXCLUDED_WATCH { get { return "This excluded location cannot be removed."; } }
        /// <summary>
        /// A yes/no question: "yes" saves a weekly schedule that has no day selected.
        /// </summary>
        public static string CUSTOMIZESETTINGS_DAY_NOT_SELECTED { get { return "No day is selected for the weekly archive. Do you want to save the schedule anyway?"; } }
        /// <summary>
        /// Lowercase noun phrase for placeholders: String.Format of
        /// CUSTOMIZESETTINGS_DLGFOLDER_DESCRIPTION_HEADER with it gives "Select a folder to add as
        /// a deep watch location."
        /// </summary>
        public static string CUSTOMIZESETTINGS_DEEPWATCH { get { return "deep watch location"; } }
        public static string CUSTOMIZESETTINGS_DESTINATION_ALREADY_EXCLUDED_WATCHED { get { return "The archive location is already excluded from watching."; } }
        public static string CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE { get { return "The archive location cannot be a watched folder."; } }
        /// <summary>
        /// Reports an exclusion already made, while
        /// CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_WARNING announces one about to be made.
        /// </summary>
        public static string CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_UNCHECKING_ADVANCED_OPTIONS { get { return "The archive location is inside a watched folder, so it has been excluded from watching."; } }
        public static string CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_WARNING { get { return "The archive location is inside a watched folder. It will be excluded from watching."; } }
        /// <summary>
        /// {0} takes one of the lowercase location phrases, which supply the noun after "a".
        /// </summary>
        public static string CUSTOMIZESETTINGS_DLGFOLDER_DESCRIPTION_HEADER { get { return "Select a folder to add as a {0}."; } }
        /// <summary>
        /// {0} takes a location phrase, e.g. "The shallow watch location could not be added."
        /// </summary>
        public static string CUSTOMIZESETTINGS_ERR_ADD_SHALLOW { get { return "The {0} could not be added."; } }
        /// <summary>
        /// Same text as CUSTOMIZESETTINGS_ERR_CUSTOMIZATION_LOADING, kept as a separate literal.
        /// </summary>
        public static string CUSTOMIZESETTINGS_ERR_CONFIG_LOAD { get { return "The settings could not be loaded."; } }
        public static string CUSTOMIZESETTINGS_ERR_CUSTOMIZATION_LOADING { get { return "The settings could not be loaded."; } }
        public static string CUSTOMIZESETTINGS_ERR_DESTINATION_SAVE { get { return "The archive location could not be saved."; } }
        public static string CUSTOMIZESETTINGS_ERR_FILETYPES_SAVE { get { return "The file types could not be saved."; } }
        public static string CUSTOMIZESETTINGS_ERR_INC_RECURRENCE_LOAD { get { return "The quick archive schedule could not be loaded."; } }
        public static string CUSTOMIZESETTINGS_ERR_INVALID_DESTINATION { get { return "The archive location is not valid."; } }
        public static string CUSTOMIZESETTINGS_ERR_INVALID_TIME_PERIOD { get { return "The time period is not valid."; } }
        public static string CUSTOMIZESETTINGS_ERR_LOAD_FILETYPES { get { return "The file types could not be loaded."; } }
        public static string CUSTOMIZESETTINGS_ERR_RECURRENCE_LOAD { get { return "The archive schedule could not be loaded."; } }
        public static string CUSTOMIZESETTINGS_ERR_RECURRENCE_SAVE { get { return "The archive schedule could not be saved."; } }
        public static string CUSTOMIZESETTINGS_ERR_WATCH_LOAD { get { return "The watch locations could not be loaded."; } }
        public static string CUSTOMIZESETTINGS_ERR_WATCH_SAVE { get { return "The watch locations could not be saved."; } }
        public static string CUSTOMIZESETTINGS_EXCLUDEDWATCH { get { return "excluded location"; } }
        /// <summary>
        /// A bare folder name with no path separators, to be combined with a base folder.
        /// </summary>
        public static string CUSTOMIZESETTINGS_FONTSDIRECTORY { get { return "Fonts"; } }
        public static string CUSTOMIZESETTINGS_INVALID_INCVALUE { get { return "Enter a valid number for the quick archive interval."; } }
        public static string CUSTOMIZESETTINGS_LOCATION_IN_DESTINATION { get { return "This folder is inside the archive location and cannot be watched."; } }
        public static string CUSTOMIZESETTINGS_LORNENO_DEEP_WATCH_REMOVED { get { return "Files in this folder and its subfolders will no longer be backed up."; } }
        public static string CUSTOMIZESETTINGS_LORNENO_SHALLOW_FILE_WATCH_REMOVED { get { return "This file will no longer be backed up."; } }
        public static string CUSTOMIZESETTINGS_LORNENO_SHALLOW_FOLDER_WATCH_REMOVED { get { return "Files in this folder will no longer be backed up."; } }
        /// <summary>
        /// The numbered suffixes on these deep, excluded and shallow watch messages only tell cases
        /// apart; some are errors and some are yes/no questions.
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_ADDDRIVEWATCH { get { return "A whole drive cannot be watched. Select a folder on the drive."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEEPWATCH1 { get { return "This folder is excluded, or is inside an excluded folder, and cannot be watched."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEEPWATCH2 { get { return "This folder is already watched."; } }
        /// <summary>
        /// A yes/no question: continuing replaces the shallow watches under the folder with one
        /// deep watch.
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_ADDEEPWATCH3 { get { return "Shallow watch locations in this folder will be replaced by the deep watch. Do you want to continue?"; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEEPWATCH4 { get { return "This folder is inside a shallow watch location. Do you want to watch it and all its subfolders?"; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEEPWATCH5 { get { return "Deep watch locations in this folder will be replaced by this one. Do you want to continue?"; } }
        /// <summary>
        /// A notice with no question: the excluded subfolders stay excluded under the new deep
        /// watch.
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_ADDEEPWATCH6 { get { return "Some subfolders of this folder are excluded and will stay excluded."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH1 { get { return "A whole drive cannot be excluded. Select a folder on the drive."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH2 { get { return "This folder is already excluded."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH3 { get { return "This folder is deep watched, or has a deep watched folder inside it. Remove the watch first."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH4 { get { return "This folder is shallow watched, or has a shallow watched folder inside it. Remove the watch first."; } }
        /// <summary>
        /// A yes/no question: continuing replaces the narrower excluded locations inside the folder
        /// with this one.
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH6 { get { return "Excluded locations inside this folder will be replaced by this one. Do you want to continue?"; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDEXCLUDEDWATCH7 { get { return "This folder is inside a deep watch location. Do you want to exclude it from the watch?"; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH1 { get { return "This folder is excluded, or is inside an excluded folder, and cannot be watched."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH2 { get { return "This folder is already covered by a deep watch location."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH3 { get { return "This location is already shallow watched."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH4 { get { return "This file is already watched."; } }
        public static string CUSTOMIZESETTINGS_MSG_ADDSHALLOWWATCH5 { get { return "Some folders inside this folder are shallow watched. Do you want to replace them with this folder?"; } }
        /// <summary>
        /// {0} takes the program folder's path; the text states that this folder can't stop being
        /// excluded.
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_DELETE_DEFAULT { get { return "{0} is the Lorneno program folder and is always excluded."; } }
        /// <summary>
        /// {0} takes a location, so "D:\Temp" gives "Do you want to stop excluding D:\Temp?"
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_DELETE_WATCHLOCATION { get { return "Do you want to stop excluding {0}?"; } }
        public static string CUSTOMIZESETTINGS_MSG_DELETEDEEPWATCH { get { return "Select a deep watch location to remove."; } }
        public static string CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH1 { get { return "Select a shallow watch location to remove."; } }
        /// <summary>
        /// {0} takes a location phrase, e.g. "Do you want to remove this shallow watch location?"
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH2 { get { return "Do you want to remove this {0}?"; } }
        /// <summary>
        /// Two sentences with their own {0}, each usually filled with ARBUSSERVER_NAME; together
        /// they say the removed location's files stay on the server until deleted.
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH4 { get { return "Files already backed up stay on {0}."; } }
        public static string CUSTOMIZESETTINGS_MSG_DELETESHALLOWWATCH5 { get { return "You can delete them from {0} later."; } }
        public static string CUSTOMIZESETTINGS_MSG_NOSELECTION { get { return "Select an excluded location to remove."; } }
        /// <summary>
        /// Needs three format arguments, {0}, {1} and {2}; formatting it with fewer throws a
        /// FormatException from String.Format.
        /// </summary>
        public static string CUSTOMIZESETTINGS_MSG_REMOVEEXCLUDEDWATCH1 { get { return "{0} does not back up the programs in {1}. If you remove this exclusion, only the {2} program folder stays excluded. Do you want to continue?"; } }
        public static string CUSTOMIZESETTINGS_NOT_A_FOLDER_SOURCE { get { return "The selected location is not a folder."; } }
        public static string CUSTOMIZESETTINGS_NOT_LOCAL_FILE_SOURCE { get { return "Only files on this computer can be watched."; } }
        public static string CUSTOMIZESETTINGS_NOT_LOCAL_FOLDER_EXCLUDED { get { return "Only folders on this computer can be excluded."; } }
        public static string CUSTOMIZESETTINGS_NOT_LOCAL_FOLDER_SOURCE { get { return "Only folders on this computer can be watched."; } }
        public static string CUSTOMIZESETTINGS_NOTALLOWEDFOLDER { get { return "This system folder cannot be watched."; } }
        public static string CUSTOMIZESETTINGS_SELECT_ATLEAST_ONE_DAY { get { return "Select at least one day."; } }
        public static string CUSTOMIZESETTINGS_SHALLOWWATCH { get { return "shallow watch location"; } }
        public static string DESTINATION_MEDIA_NOT_A_FOLDER_DESTINATION { get { return "The archive location must be a folder."; } }
        /// <summary>
        /// A yes/no question: continuing changes the media and the next run does a new full
        /// archive.
        /// </summary>
        public static string DESTINATIONMEDIA_CHANGE_MEDIA { get { return "Changing the archive media starts a new full archive on the next run. Do you want to continue?"; } }
        public static string DESTINATIONMEDIA_ERR_DB { get { return "The archive settings could not be read from the database."; } }
        /// <summary>
        /// A yes/no question whose "yes" leads to asking for network credentials, such as
        /// ASKNETWORKPASSWORD_MESSAGE.
        /// </summary>
        public static string DESTINATIONMEDIA_ERR_NETWORK_ACCESS { get { return "The network location could not be reached. Do you want to enter a user name and password for it?"; } }
        public static string DESTINATIONMEDIA_ERR_SELECT_DESTINATION_CONNECTED { get { return "Select a connected drive to archive to."; } }
        public static string DESTINATIONMEDIA_INVALID_DIRECTORY { get { return "The selected folder does not exist."; } }
        public static string DESTINATIONMEDIA_MEDIATYPE_MISMATCH_CD_DVD { get { return "The selected drive is not a CD or DVD writer."; } }
        public static string DESTINATIONMEDIA_MEDIATYPE_MISMATCH_CONNECTED_MEDIA { get { return "The selected location is not on a connected drive."; } }
        public static string DESTINATIONMEDIA_MEDIATYPE_MISMATCH_NETWORK { get { return "The selected location is not a network location."; } }
        public static string DESTINATIONMEDIA_SELECT_DESTINATION { get { return "Select an archive location."; } }
        public static string DESTINATIONMEDIA_SELECT_LOCATION { get { return "Select a folder to archive to."; } }
        /// <summary>
        /// {0} takes a name placed before "account", e.g. the product name gives "Your Lorneno
        /// account has been deactivated."
        /// </summary>
        public static string ERR_ACCOUNT_DEACTIVATED { get { return "Your {0} account has been deactivated."; } }
        public static string ERR_ARBUSLIST_LOAD { get { return "The list of backed up files could not be loaded."; } }
        public static string ERR_ARBUSLIST_SAVE { get { return "The list of backed up files could not be saved."; } }
        /// <summary>
        /// {0} is the subject of the sentence, e.g. APPLICATIONNAME gives "Lorneno could not
        /// connect to the server."
        /// </summary>
        public static string ERR_DISCONNECTED { get { return "{0} could not connect to the server."; } }
        public static string ERR_LOGIN { get { return "Login failed. Check your email ID and password."; } }
        public static string ERR_MemberShip_EXPIRED { get { return "Your Lorneno membership has expired. Lorneno will now close."; } }
        public static string ERR_SERVICENOTRUNNING { get { return "The Lorneno service is not running."; } }
        public static string ERR_UPD_CONFIGURATION_LOAD { get { return "The update settings could not be loaded."; } }
        public static string ERR_UPD_CONFIGURATION_SAVE { get { return "The update settings could not be saved."; } }
        /// <summary>
        /// These error-detail lines each take one value in {0}, except ERROR_DETAILS, which is a
        /// heading with nothing to fill.
        /// </summary>
        public static string ERROR_Code { get { return "Error code: {0}"; } }
        /// <summary>
        /// Same words as GLOBALS_ERROR_DETAILS and MSG_ERROR_DETAILS_CAPTION, but only
        /// GLOBALS_ERROR_DETAILS ends with a space, so only it can be followed directly by text on
        /// the same line.
        /// </summary>
        public static string ERROR_DETAILS { get { return "Error details:"; } }
        public static string ERROR_MSG { get { return "Message: {0}"; } }
        public static string ERROR_TYPE { get { return "Error type: {0}"; } }
        /// <summary>
        /// One long paragraph of terms of use for publishing and sharing;
        /// QuickShare_CertifyUnCheckedMsg and LornenoPublish_InvalidContentLorneno refer to
        /// accepting such terms.
        /// </summary>
        public static string EULA_TERMS { get { return "By publishing or sharing files you confirm that you own them or may share them, that they contain nothing unlawful or offensive, and that Lorneno may store and send them to the people you choose."; } }
        public static string FINDFILES_ERR_INVALID_DATE { get { return "The start date must not be later than the end date."; } }
        public static string FINDFILES_ERR_SIZE_EMPTY { get { return "Enter a file size."; } }
        public static string FINDFILES_ERR_SIZE_INT { get { return "The file size must be a whole number."; } }
        public static string FINDFILES_SEARCH_RESULT { get { return "Files found:"; } }
        public static string GLOBALS_APPLICATION_NAME { get { return "Lorneno"; } }
        public static string GLOBALS_ARBUSSING_REPORT { get { return "Backup Report"; } }
        /// <summary>
        /// Display labels for archival file states, one per name suffix; the IsDirty suffix reads
        /// "Changed" and None reads "Not archived".
        /// </summary>
        public static string Globals_ArchivalFileState_Archived { get { return "Archived"; } }
        public static string Globals_ArchivalFileState_Archiving { get { return "Archiving"; } }
        public static string Globals_ArchivalFileState_Deleted { get { return "Deleted"; } }
        public static string Globals_ArchivalFileState_IsDirty { get { return "Changed"; } }
        public static string Globals_ArchivalFileState_Modified { get { return "Modified"; } }
        public static string Globals_ArchivalFileState_None { get { return "Not archived"; } }
        public static string Globals_ArchivalFileState_UnArchived { get { return "Unarchived"; } }
        /// <summary>
        /// A bare comma with no following space; anything joined with it gets a space only if the
        /// caller adds one.
        /// </summary>
        public static string GLOBALS_COMMA { get { return ","; } }
        /// <summary>
        /// Interval captions written with digits and a unit; GLOBALS_HALF_DAY reads "12 hours".
        /// </summary>
        public static string GLOBALS_EIGHT_HOURS { get { return "8 hours"; } }
        public static string GLOBALS_ELLIPSES { get { return "..."; } }
        public static string GLOBALS_ERROR_DETAILS { get { return "Error details: "; } }
        public static string GLOBALS_FIFTEEN_MINUTES { get { return "15 minutes"; } }
        public static string GLOBALS_FIVE_MINUTES { get { return "5 minutes"; } }
        public static string GLOBALS_FOUR_DAYS { get { return "4 days"; } }
        public static string GLOBALS_FOUR_HOURS { get { return "4 hours"; } }
        public static string GLOBALS_FOUR_WEEKS { get { return "4 weeks"; } }
        public static string GLOBALS_GOODSTATUS { get { return "All your files are backed up."; } }
        public static string GLOBALS_HALF_DAY { get { return "12 hours"; } }
        /// <summary>
        /// Bare unit abbreviations; SIZE_KB and SIZE_MB build their own " KB" and " MB" suffixes
        /// instead of using these.
        /// </summary>
        public static string GLOBALS_KB { get { return "KB"; } }
        public static string GLOBALS_LORNENO_NOW { get { return "Back Up Now"; } }
        public static string GLOBALS_LORNENO_RESCAN { get { return "Rescan"; } }
        public static string GLOBALS_LORNENO_STOP_ARBUSSING { get { return "Stop Lorneno"; } }
        public static string GLOBALS_LORNENO_STOP_RESCAN { get { return "Stop Rescan"; } }
        /// <summary>
        /// Display labels for the online-backup file states, the counterpart of the
        /// Globals_ArchivalFileState set above.
        /// </summary>
        public static string Globals_LornenoFileState_Arbussed { get { return "Arbussed"; } }
        public static string Globals_LornenoFileState_Arbussing { get { return "Arbussing"; } }
        public static string Globals_LornenoFileState_Deleted { get { return "Deleted"; } }
        public static string Globals_LornenoFileState_IsDirty { get { return "Changed"; } }
        public static string Globals_LornenoFileState_Modified { get { return "Modified"; } }
        public static string Globals_LornenoFileState_UnArbussed { get { return "Unarbussed"; } }
        public static string GLOBALS_MB { get { return "MB"; } }
        /// <summary>
        /// A placeholder value for a field that differs across several selected items.
        /// </summary>
        public static string GLOBALS_MULTIPLEVALUES { get { return "(Multiple values)"; } }
        public static string GLOBALS_NEVER_ARBUSSED { get { return "Never arbussed"; } }
        public static string GLOBALS_NEVER_ARCHIVED { get { return "Never archived"; } }
        public static string GLOBALS_NEVER_MODIFIED { get { return "Never modified"; } }
        public static string GLOBALS_NO_FILES { get { return "There are no files to show."; } }
        public static string GLOBALS_NOT_APPLICABLE { get { return "Not applicable"; } }
        public static string GLOBALS_ONE_DAY { get { return "1 day"; } }
        public static string GLOBALS_ONE_HOUR { get { return "1 hour"; } }
        public static string GLOBALS_ONE_WEEK { get { return "1 week"; } }
        public static string GLOBALS_RETRIEVAL_NOTVALIDPATH { get { return "The retrieval location is not a valid path."; } }
        public static string GLOBALS_RETRIEVAL_SUMMARY { get { return "Retrieval Summary"; } }
        public static string GLOBALS_STOP_RETRIEVAL { get { return "Stop Retrieval"; } }
        public static string GLOBALS_STOP_SYNCHRONIZATION { get { return "Stop Synchronization"; } }
        public static string GLOBALS_SYNC_SUMMARY { get { return "Synchronization Summary"; } }
        public static string GLOBALS_TEN_MINUTES { get { return "10 minutes"; } }
        public static string GLOBALS_THIRTY_MINUTES { get { return "30 minutes"; } }
        public static string GLOBALS_THREE_WEEKS { get { return "3 weeks"; } }
        public static string GLOBALS_TWO_DAYS { get { return "2 days"; } }
        public static string GLOBALS_TWO_HOURS { get { return "2 hours"; } }
        public static string GLOBALS_TWO_WEEKS { get { return "2 weeks"; } }
        /// <summary>
        /// The digit zero as text, not a number, for places that show a size as a string.
        /// </summary>
        public static string GLOBALS_ZEROSIZE { get { return "0"; } }
        /// <summary>
        /// {0} takes the product name, e.g. "Closing Lorneno stops the backup of your files."
        /// </summary>
        public static string INFO_APP_EXIT { get { return "Closing {0} stops the backup of your files."; } }
        public static string INFO_APP_EXIT_ARBUSSING { get { return "Lorneno is backing up your files."; } }
        public static string INFO_APP_EXIT_QUESTION { get { return "Do you want to exit?"; } }
        /// <summary>
        /// A yes/no question where "yes" exits before the backup finishes.
        /// </summary>
        public static string INFO_APP_EXIT_RECOMMENDATION { get { return "We recommend that you let the backup finish. Do you want to exit anyway?"; } }
        /// <summary>
        /// A yes/no question where "yes" backs up the remaining files before exit.
        /// </summary>
        public static string INFO_APP_EXIT_WARNING { get { return "Some of your files are not backed up yet. Do you want to back them up now?"; } }
        /// <summary>
        /// A fragment with no trailing space, to be followed by a space, a location and
        /// INFO_MOUNTWATCHLOCATION_ALREADY1: "You have already mapped" + " D:\Photos" + ". Choose
        /// another location."
        /// </summary>
        public static string INFO_MOUNTWATCHLOCATION_ALREADY { get { return "You have already mapped"; } }
        /// <summary>
        /// Starts with a period and a space, so nothing goes between the location and this piece.
        /// </summary>
        public static string INFO_MOUNTWATCHLOCATION_ALREADY1 { get { return ". Choose another location."; } }
        public static string INFO_SPACE_EXCEEDED { get { return "The files you selected need more space than is left in your online storage."; } }
        /// <summary>
        /// Unlike the rich-share messages, the login items below carry their own "- " prefix, so
        /// adding an error indicator before them would double the dash.
        /// </summary>
        public static string LOGINPANEL_CORRECT_INFO { get { return "Please correct the following:"; } }
        public static string LOGINPANEL_EMPTY_EMAILID { get { return "- Enter your email ID."; } }
        public static string LOGINPANEL_EMPTY_PASSWORD { get { return "- Enter your password."; } }
        public static string LOGINPANEL_INCORRECT_EMAILID { get { return "- The email ID is not valid."; } }
        /// <summary>
        /// {0} takes the server or product name; "No" in the question means exit, as the text says.
        /// </summary>
        public static string LOGINPANEL_QUESTION { get { return "Could not log in to {0}. Do you want to go on without logging in? Click No to exit."; } }
        public static string LornenoPublish_InvalidContentLorneno { get { return "Confirm that the content you publish is allowed by the terms of use."; } }
        public static string LornenoPublish_NoFileSelected { get { return "Select at least one file to publish."; } }
        public static string LornenoPublish_PublishComplete { get { return "The files have been published."; } }
        public static string LornenoPublish_PublishError { get { return "The files could not be published."; } }
        public static string LornenoPublish_Publishing { get { return "Publishing..."; } }
        public static string MANAGESHARES_CONNECTIONERROR { get { return "Could not connect to the Lorneno server to read your shares."; } }
        public static string MANAGESHARES_DELETE_SHARE_CONFIRMATION { get { return "Do you want to delete the selected share?"; } }
        public static string MANAGESHARES_DELETE_STATUS { get { return "Deleting share..."; } }
        /// <summary>
        /// Yes/No words for showing a true/false active flag in the share list.
        /// </summary>
        public static string MANAGESHARES_ISACTIVE_FALSE { get { return "No"; } }
        public static string MANAGESHARES_ISACTIVE_TRUE { get { return "Yes"; } }
        public static string MANAGESHARES_LOADING_STATUS { get { return "Loading shares..."; } }
        public static string MANAGESHARES_NO_SHARE_SELECTED { get { return "Select a share first."; } }
        public static string MANAGESHARES_SHAREDELETED { get { return "Share deleted."; } }
        public static string MANAGESHARES_SHAREDELETION_SUCCESS { get { return "The share has been deleted."; } }
        /// <summary>
        /// {0} takes the path, which starts the sentence.
        /// </summary>
        public static string MOUNTWATCHLOCATIONSPANEL_ERR_INVALIDDRIVE { get { return "{0} is not on a valid drive."; } }
        /// <summary>
        /// Second half of a sentence that starts with MOUNTWATCHLOCATIONSPANEL_INFO_EXCLUDE: "The
        /// location " + "E:\Music" + " is excluded and cannot be mapped." The leading space here
        /// and the trailing space there keep the path separated.
        /// </summary>
        public static string MOUNTWATCHLOCATIONSPANEL_INFO_EXC { get { return " is excluded and cannot be mapped."; } }
        public static string MOUNTWATCHLOCATIONSPANEL_INFO_EXCLUDE { get { return "The location "; } }
        /// <summary>
        /// {0} takes the unmapped locations, already joined into one string by the caller.
        /// </summary>
        public static string MOUNTWATCHLOCATIONSPANEL_INFO_NOTMAPPEDPATH { get { return "These watch locations are not mapped yet: {0}"; } }
        /// <summary>
        /// With 85 in {0} this reads "85% of your files are backed up."; the percent sign sits
        /// outside the placeholder.
        /// </summary>
        public static string MSG_ARBUSPERCENTAGE { get { return "{0}% of your files are backed up."; } }
        public static string MSG_DRIVE_NOT_ENOUGH_SPACE { get { return "The selected drive does not have enough free space."; } }
        public static string MSG_ERROR_DETAILS_CAPTION { get { return "Error details:"; } }
        /// <summary>
        /// {0} takes a name, giving e.g. "Lorneno - logged in"; MSG_NOT_LOGGEDIN follows the same
        /// pattern.
        /// </summary>
        public static string MSG_LOGGEDIN { get { return "{0} - logged in"; } }
        public static string MSG_MSGBOX_CAPTION { get { return "Lorneno"; } }
        public static string MSG_NOT_LOGGEDIN { get { return "{0} - not logged in"; } }
        /// <summary>
        /// On/Off words for showing an option's state.
        /// </summary>
        public static string OPTION_DISABLED { get { return "Off"; } }
        public static string OPTION_ENABLED { get { return "On"; } }
        /// <summary>
        /// Same captions as the ConflictPanel_ set, held as separate literals.
        /// </summary>
        public static string PAEConflictPanel_Overwrite { get { return "Overwrite"; } }
        public static string PAEConflictPanel_SaveAs { get { return "Save As"; } }
        public static string PAEConflictPanel_Skip { get { return "Skip"; } }
        public static string PublishedContent_NO_CONTENT_PUBLISHED { get { return "You have not published any files."; } }
        public static string PublishedContent_NoFilesToUnpublish { get { return "Select at least one file to unpublish."; } }
        public static string PublishedContent_RetrieveError { get { return "Your published files could not be read from the server."; } }
        public static string PublishedContent_Retrieving { get { return "Reading your published files..."; } }
        public static string PublishedContent_UnpublishComplete { get { return "The files have been unpublished."; } }
        public static string PublishedContent_UnpublishError { get { return "The files could not be unpublished."; } }
        public static string PublishedContent_Unpublishing { get { return "Unpublishing..."; } }
        public static string QuickShare_CertifyUnCheckedMsg { get { return "Accept the terms of use."; } }
        public static string QuickShare_EmptyPwdMsg { get { return "Enter a password for the share."; } }
        public static string QuickShare_EmptySubjectField { get { return "Enter a subject."; } }
        public static string QuickShare_EmptyToMsg { get { return "Enter at least one email ID in the To field."; } }
        /// <summary>
        /// Same dash-and-space marker as ARBUSRICHSHARE_ERRORINDICATOR, for prefixing each
        /// quick-share item under QuickShare_InvalidInputMsg.
        /// </summary>
        public static string QuickShare_ErrorIndicator { get { return "- "; } }
        public static string QuickShare_InvalidEmailFormatInToField { get { return "An email ID in the To field is not valid."; } }
        public static string QuickShare_InvalidInputMsg { get { return "Please correct the following:"; } }
        public static string QuickShare_NoFilesSelected { get { return "Select at least one file to share."; } }
        public static string RemovableMedia_NoBurnersFound { get { return "No CD or DVD writer was found on this computer."; } }
        public static string UPDATER_APPLYNEWUPDATES_QUESTION { get { return "A new version of Lorneno has been downloaded. Do you want to install it now?"; } }
        public static string WARN_INVALID_EMAILID { get { return "The email ID is not valid."; } }
        public static string WARN_NOT_LOGGEDIN { get { return "You are not logged in. Log in and try again."; } }
        /// <summary>
        /// Ends a list that WARN_SAME_RETRIEVAL_LOC_START begins with a colon; the file names go
        /// between the two.
        /// </summary>
        public static string WARN_SAME_RETRIEVAL_LOC_END { get { return "Choose a different location for each file."; } }
        public static string WARN_SAME_RETRIEVAL_LOC_START { get { return "These files would be retrieved to the same location:"; } }
        /// <summary>
        /// Asks the user to log in again before retrying.
        /// </summary>
        public static string WEBCALL_SoapHeader_Error { get { return "The server rejected the request. Log in again and try once more."; } }

        // Texts built from the caller's values: the sizes come in already formatted as numbers.
        public static string SIZE_BYTES(string size) { return size + " bytes"; }
        /// <summary>
        /// Like the bytes form above it, this adds only a space and the unit, e.g. "12.5" gives
        /// "12.5 KB". A null size counts as an empty string in C# concatenation, giving " KB".
        /// </summary>
        public static string SIZE_KB(string size) { return size + " KB"; }
        public static string SIZE_MB(string size) { return size + " MB"; }
        public static string SIZE_GB(string size) { return size + " GB"; }
        /// <summary>
        /// The archive-size methods hand straight to the SIZE_ methods, so changing a unit's
        /// wording there changes both sets; "2048" here gives "2048 bytes".
        /// </summary>
        public static string CONTINUEARCHIVAL_TOTAL_SIZE_BYTES(string size) { return SIZE_BYTES(size); }
        public static string CONTINUEARCHIVAL_TOTAL_SIZE_KB(string size) { return SIZE_KB(size); }
        public static string CONTINUEARCHIVAL_TOTAL_SIZE_MB(string size) { return SIZE_MB(size); }
        public static string CONTINUEARCHIVAL_TOTAL_SIZE_GB(string size) { return SIZE_GB(size); }
        /// <summary>
        /// Appends the unit with "(s)", so "3" gives "3 CD(s)" and "1" gives "1 CD(s)";
        /// DVD_REQUIRED works the same way.
        /// </summary>
        public static string CD_REQUIRED(string count) { return count + " CD(s)"; }
        public static string DVD_REQUIRED(string count) { return count + " DVD(s)"; }
        /// <summary>
        /// Joins date and time with one space, e.g. "05/01" and "10:30" give "05/01 10:30"; neither
        /// is parsed or checked.
        /// </summary>
        public static string MAINPANEL_GET_DATE_TIME(string date, string time) { return date + " " + time; }
        /// <summary>
        /// Prefixes the detail with "Problem: ", so "Disk full" gives "Problem: Disk full"; a null
        /// detail leaves just the prefix.
        /// </summary>
        public static string GLOBALS_GET_FORMATTED_PROBLEM(string detail) { return "Problem: " + detail; }
        /// <summary>
        /// space is put in with no unit of its own, so it should already carry one, e.g. from
        /// SIZE_GB.
        /// </summary>
        public static string TemporaryDriveSelectionMessage(string drive, string space)
        {
            // With "E:" and "4 GB" this gives "Lorneno needs 4 GB of free space on drive E: to
            // prepare the archive. Select a drive with enough free space."; null arguments leave
            // empty gaps.
            return "Lorneno needs " + space + " of free space on drive " + drive + " to prepare the archive. Select a drive with enough free space.";
        }
        /// <summary>
        /// validity is placed before the closing period, so "7 days" gives "...The share is valid
        /// for 7 days."
        /// </summary>
        public static string ARBUSQUICKSHARE_GET_SHARE_VALIDITY(string validity) { return "The files have been shared. The share is valid for " + validity + "."; }
        /// <summary>
        /// Same pattern as the quick-share form but worded for creating a share; the update form
        /// below differs only in "updated".
        /// </summary>
        public static string ARBUSRICHSHARE_GET_SHARE_VALIDITY(string validity) { return "The share has been created. It is valid for " + validity + "."; }
        public static string ARBUSRICHSHARE_GET_UPDATESHARE_VALIDITY(string validity) { return "The share has been updated. It is valid for " + validity + "."; }
        /// <summary>
        /// fileType is put in as given, so ".tmp" gives "Files of type .tmp are never backed up and
        /// cannot be added."
        /// </summary>
        public static string CUSTOMIZESETTINGS_EXCLUDED_FILE_TYPE(string fileType) { return "Files of type " + fileType + " are never backed up and cannot be added."; }
        public static string CUSTOMIZESETTINGS_FILETYPE_NOT_SELECTED(string fileType) { return "Files of type " + fileType + " are not selected for watching. Add the file type first."; }
        /// <summary>
        /// Starts with the caller's value, so an empty fileType leaves a sentence that begins with
        /// a space.
        /// </summary>
        public static string CUSTOMIZESETTINGS_WARN_FILTER_SELECTED(string fileType) { return fileType + " is not a valid file type."; }
        /// <summary>
        /// location is put in unformatted, e.g. "D:\Work" gives "Do you want to stop archiving
        /// D:\Work and its subfolders?"
        /// </summary>
        public static string CUSTOMIZESETTINGS_DEEP_WATCH_REMOVED(string location) { return "Do you want to stop archiving " + location + " and its subfolders?"; }
        /// <summary>
        /// The folder form says "the files in", the file form below names the location alone; pick
        /// the one matching the watch being removed.
        /// </summary>
        public static string CUSTOMIZESETTINGS_SHALLOW_FOLDER_WATCH_REMOVED(string location) { return "Do you want to stop archiving the files in " + location + "?"; }
        public static string CUSTOMIZESETTINGS_SHALLOW_FILE_WATCH_REMOVED(string location) { return "Do you want to stop archiving " + location + "?"; }
        /// <summary>
        /// Built by concatenation, so no String.Format call is needed, unlike
        /// CUSTOMIZESETTINGS_MSG_DELETE_WATCHLOCATION, whose {0} must be formatted.
        /// </summary>
        public static string CUSTOMIZESETTINGS_ARCHIVEREMOVEEXCLUDEDWATCH(string location) { return "Do you want to stop excluding " + location + " from the archive?"; }
    }
}
