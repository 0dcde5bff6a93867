/*
 * Handles the schedule, advanced-option and file-type controls of the archive configuration form.
 * Schedule and option changes go through SettingsModified, which turns on the Save button. The
 * encryption handler stops encryption and compression from both being cleared while the first
 * destination, or its parent, is deep- or shallow-watched. It uses isEventCustomFired so that its
 * own re-check of the box does not count as a user edit. Enter and Escape are routed to the Save
 * and Cancel handlers.
 */
using System;
using System.IO;
using System.Collections;
using System.Configuration;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorneno.Common;
using Lorneno.Windows.Controls;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.WinUI.Controls;
using Lorneno.Client.Resources;
using System.ServiceProcess;

namespace Lorneno.Client.WinUI
{
    /// <summary>
    /// Summary description for ConfigureArchive.
    /// </summary>
    public partial class ConfigureArchive : Lorneno.Windows.Forms.LonghornForm
    {
        #region enums
        private enum enArchiveRelation
        {
            Children,
            Parent,
            Sibling
        }
        private enum enArchiveWatchType
        {
            Deep,
            Shallow,
            Destination,
            Empty
        }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Runs on every change of the encryption box, including the change it makes itself. Only
        /// the first destination entry is checked. If both boxes end up clear and that path is
        /// watched, encryption is forced back on and the user is told why.
        /// </summary>
        private void chkSelectEncryption_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!chkSelectEncryption.Checked && !chkSelectCompression.Checked)
            {
                if (lstDestinationLocation.Items.Count > 0)
                {
                    if (IndexOfArchiveDeepWatched(lstDestinationLocation.Items[0].ToString()) > -1 ||
                        IndexOfArchiveParentDeepWatched(lstDestinationLocation.Items[0].ToString()) > -1)
                    {
                        // Setting Checked below raises this handler again at once. In that nested
                        // call the box is checked, so it skips to the flag test, clears the flag
                        // and leaves SettingsModified alone.
                        isEventCustomFired = true;
                        chkSelectEncryption.Checked = true;
                        Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_UNCHECKING_ADVANCED_OPTIONS, UserMessages.MSG_MSGBOX_CAPTION);
                        return;
                    }
                    else
                        if (IndexOfArchiveShallowWatched(lstDestinationLocation.Items[0].ToString()) > -1 ||
                        IndexOfArchiveParentShallowWatched(lstDestinationLocation.Items[0].ToString()) > -1)
                        {
                            isEventCustomFired = true;
                            chkSelectEncryption.Checked = true;
                            Notifier.ShowInfoMessage(this, UserMessages.CUSTOMIZESETTINGS_DESTINATION_SAME_SOURCE_UNCHECKING_ADVANCED_OPTIONS, UserMessages.MSG_MSGBOX_CAPTION);
                            return;
                        }
                }
            }
            // The flag is consumed exactly once, so the next real click marks the settings
            // modified again.
            if (!isEventCustomFired)
                SettingsModified = true;
            else
                isEventCustomFired = false;
        }

        /// <summary>
        /// Rebuilds the default file-type list from app settings in two levels. InclusionFilters
        /// holds comma-separated setting keys. For example, "Docs,Images" with Docs set to
        /// "doc,txt" adds doc and txt, then the values from Images.
        /// </summary>
        private void btnRestoreDefaultFileTypes_Click(object sender, EventArgs e)
        {
            try
            {
                String sInconlist = System.Configuration.ConfigurationSettings.AppSettings["InclusionFilters"];
                string[] sInconFilters = sInconlist.Split(",".ToCharArray());

                ArrayList alStrAllFiles = new ArrayList();
                if (sInconFilters != null && sInconFilters.Length != 0)
                {
                    for (int i = 0; i < sInconFilters.Length; i++)
                    {
                        string strKey = (string)sInconFilters[i];
                        string strValue = (string)System.Configuration.ConfigurationSettings.AppSettings[strKey];
                        string[] strFiles = strValue.Split(",".ToCharArray());
                        if (strFiles != null && strFiles.Length != 0)
                        {
                            for (int intCnt = 0; intCnt < strFiles.Length; intCnt++)
                            {
                                alStrAllFiles.Add(strFiles[intCnt]);
                            }
                        }
                    }
                }
                // The file types are reset only if at least one entry was gathered.
                if (alStrAllFiles.Count != 0)
                {
                    string strFilterSettingFilePath = Helper.GetPAEFileTypesPath();
                    // The settings file is made writable before its path and the collected entries
                    // are handed to the file-type control.
                    FileHelper.ChangeFileAttributesToWritable(strFilterSettingFilePath);
                    string[] strFiles = new string[alStrAllFiles.Count];
                    alStrAllFiles.CopyTo(strFiles, 0);
                    ctlPAEFileTypes.ResetAllFileTypes(strFilterSettingFilePath, strFiles);
                }
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
                MessageBox.Show(ex.Message);
            }                
         }
        #endregion

        #region Form Events

        /// <summary>
        /// Intercepts Enter and Escape anywhere on the form, even while a text box has focus. The
        /// Save or Cancel handler is called with a null sender, and true is returned so the key
        /// goes no further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == System.Windows.Forms.Keys.Enter)
            {
                btnSave_Click(null, EventArgs.Empty);
                return true;
            }
            else
                if (keyData == System.Windows.Forms.Keys.Escape)
                {
                    btnCancel_Click(null, EventArgs.Empty);
                    return true;
                }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Each schedule control below (day boxes, times, day of month and quick options) does
        /// nothing but mark the settings modified.
        /// </summary>
        private void cbArchiveOnSunday_CheckedChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void dtpWeekly_ValueChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void cbArchiveOnMonday_CheckedChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void cbArchiveOnTuesday_CheckedChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void cbArchiveOnWednesday_CheckedChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void cbArchiveOnThrusday_CheckedChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void cbArchiveOnFriday_CheckedChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void cbArchiveOnSaturday_CheckedChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void cmbDateOfMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void dtpMonthly_ValueChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void dtpDaily_ValueChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }

        private void cmbQuickArchiveOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            SettingsModified = true;
        }
        /// <summary>
        /// Any character from this set wipes the whole text, not just that character. For example,
        /// typing "a b" clears the box. Setting Text fires this handler again, but the empty text
        /// passes, so it stops there.
        /// </summary>
        private void txtArchiveCustomFileType_TextChanged(object sender, EventArgs e)
        {
            char[] invalidChars = new char[] { '/', ' ', '\\', '<', '>', ':', '*', '?', '"', '|' };
            if (txtArchiveCustomFileType.Text.IndexOfAny(invalidChars) >= 0)
            {
                txtArchiveCustomFileType.Text = string.Empty;
            }
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// The OR leaves the attributes unchanged only when the Hidden bit is already set. For
        /// example, Hidden|Archive returns true and Normal returns false. FileInfo.Exists is false
        /// for directories, so they return false.
        /// </summary>
        private Boolean HasHiddenAttribute(String sPath)
        {
            FileInfo info = new FileInfo(sPath);
            return info.Exists && ((int)info.Attributes == ((int)FileAttributes.Hidden | (int)info.Attributes));
        }
        #endregion

        /// <summary>
        /// The property has a setter only and acts on true alone. Assigning false does nothing, so
        /// nothing here disables Save once it has been enabled.
        /// </summary>
        private bool SettingsModified
        {
            set
            {
                if (value)
                {
                    btnSave.Enabled = true;
                }
            }
        }
    }
}
