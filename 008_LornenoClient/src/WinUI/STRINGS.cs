/*
 * Holds the client UI's message identifiers and a few literal texts as public members of one
 * class, grouped by regions into warnings, informational entries and errors. Most values are
 * either dotted numeric codes such as "7.0" or strings that repeat the field name. Two are
 * complete English sentences, and one is a multi-line template built at run time. The class has no
 * methods, so callers read the fields directly by name.
 */
namespace Lorneno.Client.WinUI
{
    /// <summary>
    /// Every member except INFO_EMPTY_FOLDER is a const, so the C# compiler copies its value into
    /// each assembly that uses it. A changed value reaches those assemblies only after they are
    /// rebuilt.
    /// </summary>
    public class STRINGS
    {
        //WARNINGS
        #region WARNINGS
        public const string WARN_WIZARD_CONFIGURATION = "7.0";
        public const string WARN_NOT_LOGGEDIN = "7.1";
        public const string WARN_NOT_CONNECTED = "7.2";
        public const string WARN_INVALID_EMAILID = "7.3"; 

        public const string MSG_NOT_LOGGEDIN = "7.4";
        public const string MSG_LOGGEDIN = "7.5";
        public const string MSG_ARBUSPERCENTAGE = "7.6";
        /// <summary>
        /// The value is the finished sentence itself rather than a code or a name-like key, so
        /// editing it changes the wording this constant carries.
        /// </summary>
        public const string WARN_DEVICE_DETAILS = "Please enter 'Device Name' and 'Device Description'.";    
        /// <summary>
        /// From here on, many values repeat the field name. Renaming such a field therefore leaves
        /// its value unchanged, and code that matches on the string keeps working.
        /// </summary>
        public const string WARN_FILTER_SELECTED = "WARN_FILTER_SELECTED";
        
        public const string WARN_SAME_RETRIEVAL_LOC_END = "WARN_SAME_RETRIEVAL_LOC_END";
        public const string WARN_SAME_RETRIEVAL_LOC_START = "WARN_SAME_RETRIEVAL_LOC_START";
        public const string WARN_SAME_RETRIVAL_FILTER_ENT = "WARN_SAME_RETRIVAL_FILTER_ENT";
        
        #region INFORMATIONAL        
        /// <summary>
        /// These sit in a region nested inside WARNINGS, which closes only after this one. Regions
        /// affect editor folding only, not the compiled class.
        /// </summary>
        public const string INFO_APP_ALREADY_RUNNING = "INFO_APP_ALREADY_RUNNING";
        public const string INFO_SPACE_EXCEEDED = "INFO_SPACE_EXCEEDED";
        public const string INFO_SENDING_COURIER = "INFO_SENDING_COURIER";
        public const string INFO_FILL_FIELDS = "INFO_FILL_FIELDS";
        #endregion


        #endregion WARNINGS

        //ERRORS
        #region ERRORS
        public const string ERR_LOGIN = "11.0";
        /// <summary>
        /// Like WARN_DEVICE_DETAILS, this holds a readable sentence rather than a code.
        /// </summary>
        public const string ERR_BAD_LOGIN = "Invalid email ID or password.";
        public const string MSG_LOGIN_DETAILS = "";
       
        /// <summary>
        /// The ERRORS region also holds these INFO_ entries and the later CUSTOMIZATION_, MSG_ and
        /// IMG_ ones, so a member's prefix says more about its group than the region does.
        /// </summary>
        public const string INFO_APP_EXIT = "INFO_APP_EXIT";
        public const string INFO_APP_EXIT_QUESTION = "INFO_APP_EXIT_QUESTION"; 
        public const string INFO_APP_EXIT_UNARBUSSED = "INFO_APP_EXIT_UNARBUSSED";
        public const string INFO_APP_EXIT_ARBUSSING = "INFO_APP_EXIT_ARBUSSING";
        public const string INFO_APP_EXIT_RECOMMENDATION = "INFO_APP_EXIT_RECOMMENDATION";
        public const string INFO_APP_EXIT_ARCHIVING = "INFO_APP_EXIT_ARCHIVING";
        public const string INFO_APP_EXIT_PAE_RECOMMENDATION = "INFO_APP_EXIT_PAE_RECOMMENDATION";
        public const string INFO_APP_EXIT_WARNING = "INFO_APP_EXIT_WARNING";
        public const string INFO_APP_EXIT_PAE_WARNING = "INFO_APP_EXIT_PAE_WARNING";

        /// <summary>
        /// The codes "5.0" to "5.7" are numbered in order, and the three ERR_ entries after them
        /// switch to name-echo values.
        /// </summary>
        public const string ERR_APPCONFIGFILE_SAVE = "5.0";
        public const string ERR_CONFIG_SAVE = "5.1";
        public const string ERR_CONFIGURATION_LOAD = "5.2";
        public const string ERR_CONFIGURATION_SAVE = "5.3";
        public const string ERR_APPLICATIONSTATE_LOAD = "5.4";
        public const string ERR_COMMAND_CREATION = "5.5";
        public const string ERR_ARBUSLIST_LOAD = "5.6";
        public const string ERR_ARBUSLIST_SAVE = "5.7";
        public const string ERR_ADD_DEVICE = "ERR_ADD_DEVICE";
        public const string ERR_REGISTER = "ERR_REGISTER";
        public const string ERR_GET_DEFAULT_CONFIG = "ERR_GET_DEFAULT_CONFIG";
       
       
        /// <summary>
        /// There are ten codes, "3.0" through "3.9", one per field. In an ordinal string sort, a
        /// later "3.10" would come before "3.9", because '1' sorts before '9'.
        /// </summary>
        public const string ERR_CUSTOMIZATION_INVALIDCONFIGURATION_PROXY = "3.0";
        public const string ERR_CUSTOMIZATION_EMPTY_ARBUSSERVER = "3.1";
        public const string ERR_CUSTOMIZATION_SERVERREQUEST_FAILURE = "3.2";
        public const string ERR_CUSTOMIZATION_SERVER_CHANGE = "3.3";
        public const string ERR_CUSTOMIZATION_CONFIG_SAVE = "3.4";
        public const string ERR_CUSTOMIZATION_LOADING = "3.5";
        public const string ERR_CUSTOMIZATION_ADD_SHALLOW = "3.6";
        public const string ERR_CUSTOMIZATION_REMOVE_FILTER = "3.7";
        public const string ERR_CUSTOMIZATION_FIND_SERVER = "3.8";
        public const string ERR_CUSTOMIZATION_FILE_CREATE = "3.9";
        
        /// <summary>
        /// These three values name the deep, shallow and excluded watch kinds that the numbered
        /// CUSTOMIZATION_MSG_ entries below refer to.
        /// </summary>
        public const string CUSTOMIZATION_DEEPWATCH = "CUSTOMIZATION_DEEPWATCH";
        public const string CUSTOMIZATION_SHALLOWWATCH = "CUSTOMIZATION_SHALLOWWATCH";
        public const string CUSTOMIZATION_EXCLUDEDWATCH = "CUSTOMIZATION_EXCLUDEDWATCH";
        public const string MSG_QUIT_WIZARD = "MSG_QUIT_WIZARD";

        public const string MSG_INVALID_REGISTRATION_DETAILS = "MSG_INVALID_REGISTRATION_DETAILS";
        public const string MSG_INVALID_EMAIL = "MSG_INVALID_EMAIL";
        public const string MSG_PWD_DO_NOT_MATCH = "MSG_PWD_DO_NOT_MATCH";

        public const string CUSTOMIZATION_MSG_DELETE_WATCHLOCATION = "CUSTOMIZATION_MSG_DELETE_WATCHLOCATION";
        /// <summary>
        /// The field name has a double underscore but its value has a single one, so callers must
        /// use the field name as written, and the value reads "CUSTOMIZATION_MSG_NOSELECTION".
        /// </summary>
        public const string CUSTOMIZATION__MSG_NOSELECTION = "CUSTOMIZATION_MSG_NOSELECTION";
        public const string CUSTOMIZATION_MSG_DELETE_DEFAULT = "CUSTOMIZATION_MSG_DELETE_DEFAULT";
        public const string CUSTOMIZATION_MSG_ADDDRIVEWATCH = "CUSTOMIZATION_MSG_ADDDRIVEWATCH";
        
        /// <summary>
        /// In each numbered series, field suffix N maps to value suffix _N.0; for example,
        /// CUSTOMIZATION_MSG_ADDEEPWATCH3 holds "CUSTOMIZATION_MSG_ADDEEPWATCH_3.0".
        /// </summary>
        public const string CUSTOMIZATION_MSG_ADDEEPWATCH1 = "CUSTOMIZATION_MSG_ADDEEPWATCH_1.0";
        public const string CUSTOMIZATION_MSG_ADDEEPWATCH2 = "CUSTOMIZATION_MSG_ADDEEPWATCH_2.0";
        public const string CUSTOMIZATION_MSG_ADDEEPWATCH3 = "CUSTOMIZATION_MSG_ADDEEPWATCH_3.0";
        public const string CUSTOMIZATION_MSG_ADDEEPWATCH4 = "CUSTOMIZATION_MSG_ADDEEPWATCH_4.0";
        public const string CUSTOMIZATION_MSG_ADDEEPWATCH5 = "CUSTOMIZATION_MSG_ADDEEPWATCH_5.0";
        public const string CUSTOMIZATION_MSG_DELETEDEEPWATCH = "CUSTOMIZATION_MSG_DELETEDEEPWATCH";

        /// <summary>
        /// The shallow-watch add and delete series each run from 1 to 5 and follow the same _N.0
        /// scheme as the deep-watch series.
        /// </summary>
        public const string CUSTOMIZATION_MSG_ADDSHALLOWWATCH1 = "CUSTOMIZATION_MSG_ADDSHALLOWWATCH_1.0";
        public const string CUSTOMIZATION_MSG_ADDSHALLOWWATCH2 = "CUSTOMIZATION_MSG_ADDSHALLOWWATCH_2.0";
        public const string CUSTOMIZATION_MSG_ADDSHALLOWWATCH3 = "CUSTOMIZATION_MSG_ADDSHALLOWWATCH_3.0";
        public const string CUSTOMIZATION_MSG_ADDSHALLOWWATCH4 = "CUSTOMIZATION_MSG_ADDSHALLOWWATCH_4.0";
        public const string CUSTOMIZATION_MSG_ADDSHALLOWWATCH5 = "CUSTOMIZATION_MSG_ADDSHALLOWWATCH_5.0";
        public const string CUSTOMIZATION_MSG_DELETESHALLOWWATCH1 = "CUSTOMIZATION_MSG_DELETESHALLOWWATCH_1.0";
        public const string CUSTOMIZATION_MSG_DELETESHALLOWWATCH2 = "CUSTOMIZATION_MSG_DELETESHALLOWWATCH_2.0";
        public const string CUSTOMIZATION_MSG_DELETESHALLOWWATCH3 = "CUSTOMIZATION_MSG_DELETESHALLOWWATCH_3.0";
        public const string CUSTOMIZATION_MSG_DELETESHALLOWWATCH4 = "CUSTOMIZATION_MSG_DELETESHALLOWWATCH_4.0";
        public const string CUSTOMIZATION_MSG_DELETESHALLOWWATCH5 = "CUSTOMIZATION_MSG_DELETESHALLOWWATCH_5.0";
        /// <summary>
        /// The three folder-dialog values differ only by their _HEADER and _EXL suffixes on the
        /// same stem.
        /// </summary>
        public const string CUSTOMIZATION_DLGFOLDER_DESCRIPTION_HEADER = "CUSTOMIZATION_DLGFOLDER_DESCRIPTION_HEADER";
        public const string CUSTOMIZATION_DLGFOLDER_DESCRIPTION = "CUSTOMIZATION_DLGFOLDER_DESCRIPTION";
        public const string CUSTOMIZATION_DLGFOLDER_DESCRIPTION_EXL = "CUSTOMIZATION_DLGFOLDER_DESCRIPTION_EXL";
        
        /// <summary>
        /// This excluded-watch series runs from 1 to 7, two entries longer than the deep and
        /// shallow series.
        /// </summary>
        public const string CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH1 = "CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH_1.0";
        public const string CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH2 = "CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH_2.0";
        public const string CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH3 = "CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH_3.0";
        public const string CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH4 = "CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH_4.0";
        public const string CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH5 = "CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH_5.0";
        public const string CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH6 = "CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH_6.0";
        public const string CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH7 = "CUSTOMIZATION_MSG_ADDEXCLUDEDWATCH_7.0";
        /// <summary>
        /// The filter-delete series has only entry 1, still written with the _1.0 suffix.
        /// </summary>
        public const string CUSTOMIZATION_MSG_DELETEFILTER1 = "CUSTOMIZATION_MSG_DELETEFILTER_1.0";
        public const string CUSTOMIZATION_FILTERS_REMOVE = "CUSTOMIZATION_FILTERS_REMOVE";
        public const string CUSTOMIZATION_ADD_FILETYPE = "CUSTOMIZATION_ADD_FILETYPE";
        public const string CUSTOMIZATION_FILETYPE_ALREADYPRESENT = "CUSTOMIZATION_FILETYPE_ALREADYPRESENT";
        
        
        /// <summary>
        /// Unlike the numbered entries above, this value ends in "_1" with no ".0", so the _N.0
        /// pattern does not produce it.
        /// </summary>
        public const string CUSTOMIZATION_MSG_REMOVEEXCLUDEDWATCH1 = "CUSTOMIZATION_MSG_REMOVEEXCLUDEDWATCH_1";
        
        /// <summary>
        /// The codes "8.0" to "8.6" are interleaved with two name-echo entries, INFO_COURIERSENT
        /// and ERR_COURIER_NOTARBUSSED, that fall outside the numbering.
        /// </summary>
        public const string WARN_NO_FILES_SELECTED_COURIER = "8.0";
        public const string ERR_SEND_COURIER = "8.1";
        public const string ERR_COURIER_INVALIDEMAIL = "8.2"; 
        public const string INFO_COURIERSENT = "INFO_COURIERSENT";
        public const string ERR_COURIER_NOTARBUSSED = "ERR_COURIER_NOTARBUSSED";
        public const string ERR_EMPTYEMAILID = "8.3";
        
        public const string ERR_INVALIDEMAILID = "8.4";
        public const string ERR_COURIERNOSELECTION = "8.5";
        public const string ERR_EMPTYPASSWORD = "8.6";        

        public const string MSG_MSGBOX_CAPTION = "MSG_MSGBOX_CAPTION";
        public const string ARBUSSERVER_NAME = "ARBUSSERVER_NAME";
        public const string APPLICATIONNAME = "APPLICATIONNAME";
        public const string MSG_ERROR_DETAILS_CAPTION = "MSG_ERROR_DETAILS_CAPTION";
        /// <summary>
        /// The field is spelled ERROR_Code but its value is the upper-case "ERROR_CODE". Likewise,
        /// ERROR_MSG holds "ERROR_MESSAGE", so the field name and value differ here.
        /// </summary>
        public const string ERROR_Code = "ERROR_CODE";
        public const string ERROR_MSG = "ERROR_MESSAGE";
        public const string ERROR_TYPE = "ERROR_TYPE";
        public const string ERROR_DETAILS = "ERROR_DETAILS";
        public const string ERROR_SUGGESTIONS = "ERROR_SUGGESTIONS";
        /// <summary>
        /// This is a bare "10" with no decimal part, distinct as a string from any "10.x" code.
        /// </summary>
        public const string  ERR_DISCONNECTED="10";

        /// <summary>
        /// The codes "1.1" to "1.6" are split by two name-echo INFO_ entries, and no member of this
        /// class has the value "1.0".
        /// </summary>
        public const string ERR_MemberShip_EXPIRED = "1.1";
        public const string ERR_ARBUSSERVER_RETRIEVECONFIGURATION = "1.2";
        public const string INFO_NOFILESELECTION = "INFO_NOFILESELECTION";
        public const string INFO_SERVER_FILEDELETION = "INFO_SERVER_FILEDELETION";
        
        public const string ERR_MAINPANEL_HELP = "1.3";
        public const string ERR_MAINPANEL_OPEN = "1.4";
        public const string ERR_MAINPANEL_SHOWPROPERTIES = "1.5";
        public const string ERR_MAINPANEL_DELETESERVER="1.6";
        
        /// <summary>
        /// This has the same value, "11.0", as ERR_LOGIN. A switch on the value cannot list both as
        /// case labels, and a lookup by value cannot tell them apart.
        /// </summary>
        public const string LOGINPANEL_INFO = "11.0";
        public const string LOGINPANEL_QUESTION = "11.1";
        public const string LOGINPANEL_INVALIDINFO = "11.2";
        public const string ERR_ACCOUNT_DEACTIVATED = "11.3";
        /// <summary>
        /// This is a bare "26" with no decimal part, unlike the dotted login codes around it.
        /// </summary>
        public const string ERR_SERVICENOTRUNNING = "26";

        /// <summary>
        /// Password-panel codes start a separate "12.x" sequence.
        /// </summary>
        public const string PASSWORDPANEL_INCORRECT = "12.0";
        public const string PASSWORDPANEL_LOGGEDIN = "12.1";

        /// <summary>
        /// These values are mixed case and differ from their upper-case field names. The default
        /// string equality in C# is case-sensitive, so the exact casing matters to any comparison.
        /// </summary>
        public const string UPDATER_DOWNLOADNEWUPDATES_QUESTION = "Updater_DownloadNewUpdates_Msg";
        public const string UPDATER_APPLYNEWUPDATES_QUESTION = "Updater_ApplyNewUpdates_Msg";

        /// <summary>
        /// The updater codes run from "15.0" to "15.2", and the two ERR_ entries after them use
        /// name-echo values instead.
        /// </summary>
        public const string ERR_BITS_SERVICEINITIALIZATION = "15.0";
        public const string ERR_UPD_CONFIGURATION_LOAD = "15.1";
        public const string ERR_UPD_CONFIGURATION_SAVE = "15.2";
        public const string ERR_WATCHER_INITIALIZATION = "ERR_WATCHER_INITIALIZATION";
        public const string ERR_ARBUSWIZARD_INVALIDSERVER = "ERR_ARBUSWIZARD_INVALIDSERVER";

        /// <summary>
        /// The value "14" is not equal to "14.0" or "14.1" below, because the comparison is between
        /// strings, not numbers.
        /// </summary>
        public const string ERR_INVALIDDRIVE = "14";
        /// <summary>
        /// Step 1 has two variants, ending _ENT and _WORLD, while steps 2 and 3 have a single entry
        /// each.
        /// </summary>
        public const string INFO_DESCRIPTION_STEP1_ENT = "INFO_DESCRIPTION_STEP1_ENT";
        public const string INFO_DESCRIPTION_STEP1_WORLD = "INFO_DESCRIPTION_STEP1_WORLD";
        public const string INFO_DESCRIPTION_STEP2 = "INFO_DESCRIPTION_STEP2";
        public const string INFO_DESCRIPTION_STEP3 = "INFO_DESCRIPTION_STEP3";

        /// <summary>
        /// There are two near-identical pairs here: the _EXCLUDE and _EXC endings, and _ALREADY and
        /// _ALREADY1. They are distinct values, so each must be referenced exactly.
        /// </summary>
        public const string INFO_CONFLICTPANEL_FUTUREOVERITABLE = "INFO_CONFLICTPANEL_FUTUREOVERITABLE";
        public const string INFO_MOUNTWATCHLOCATION_EXCLUDE = "INFO_MOUNTWATCHLOCATION_EXCLUDE";
        public const string INFO_MOUNTWATCHLOCATION_EXC = "INFO_MOUNTWATCHLOCATION_EXC";
        public const string INFO_MOUNTWATCHLOCATION_ALREADY = "INFO_MOUNTWATCHLOCATION_ALREADY";
        public const string INFO_MOUNTWATCHLOCATION_ALREADY1 = "INFO_MOUNTWATCHLOCATION_ALREADY1";
        public const string INFO_NOTMAPPEDPATH = "INFO_NOTMAPPEDPATH";
        /// <summary>
        /// This member is static rather than const, because Environment.NewLine is not a
        /// compile-time constant. It is built when the class is first initialized and uses the
        /// platform's line break. It is also not readonly, so any assignment changes the text for
        /// all later readers. The #FOLDERNAME# and #NOOFFILES# tokens are stored literally, and
        /// nothing in this class replaces them.
        /// </summary>
        public static string INFO_EMPTY_FOLDER = "Either this folder '#FOLDERNAME#' does not contain any file  "
                                                 + System.Environment.NewLine + "or you have not selected the type of files present in this folder." +
                                                 System.Environment.NewLine + System.Environment.NewLine + "To include more file type, click Customize on left panel." + System.Environment.NewLine +
                                                 "You have '#NOOFFILES#' files in various folders." +
                                                 System.Environment.NewLine + System.Environment.NewLine +
                                                 "To view your files, please select other folders from the directory on the left." +
                                                 System.Environment.NewLine + System.Environment.NewLine + "To view all your files, please click 'View All' on the toolbar above.";
        /// <summary>
        /// These two codes share the "14" stem with ERR_INVALIDDRIVE but are separate values.
        /// </summary>
        public const string ERR_FINDFILES_INT = "14.0";
        public const string ERR_FINDFILES_EMPTY ="14.1";
        /// <summary>
        /// Each of the three steps has a plain and a _HIGHLIGHT value, giving six image names in
        /// all.
        /// </summary>
        public const string IMG_STEP1 = "IMG_STEP1";
        public const string IMG_STEP2 = "IMG_STEP2";
        public const string IMG_STEP3 = "IMG_STEP3";
        public const string IMG_STEP1_HIGHLIGHT = "IMG_STEP1_HIGHLIGHT";
        public const string IMG_STEP2_HIGHLIGHT = "IMG_STEP2_HIGHLIGHT";
        public const string IMG_STEP3_HIGHLIGHT = "IMG_STEP3_HIGHLIGHT";

        #endregion
    }
}
