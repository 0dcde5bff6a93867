/*
 * A read-only dialog that shows the name, location, size and archive state of one archived file,
 * or a summary of several. Each constructor stores or builds an ArchivalFile in _objArchivalFile.
 * The Load handler first applies localized text and tooltips, then fills the controls from that
 * object. For several files, name and location show a placeholder, the size is the collection's
 * total, and the state is Archived only if every file is archived. The open link starts the file
 * with its default handler and falls back to the shell's Open With dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Windows.Forms;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for ArchiveFileProperties.
	/// </summary>
	public class ArchiveFileProperties : LonghornForm
	{
		private const String ARCHIVEFILEPROPERTIESERROR = "Error occured while loading file properties";
		
		private const String FILENOTEXISTS = "The file does not exist.";
		
		private const String FILEOPENERROR = "Error occured while opening this file.";
		/// <summary>
		/// Set only by InitializeDataForMultipleFiles; it makes the load skip the icon lookup and
		/// disable the open link, because the location then holds placeholder text, not a path.
		/// </summary>
		private bool AreMultipleFiles = false;

		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.LinkLabel lnkOpenFile;
		private System.Windows.Forms.PictureBox pbFileIcon;
		private System.Windows.Forms.CheckBox cbUnarchived;
		private System.Windows.Forms.CheckBox cbArchived;
		private System.Windows.Forms.TextBox txtFileSize;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.GroupBox gbFileProperties;
		private System.Windows.Forms.ToolTip ttp;
		private System.Windows.Forms.Label lblFileSize;
		private System.Windows.Forms.GroupBox gbArchiveStatus;
		private Lorneno.Windows.Controls.ColorButton btnClose;


		/// <summary>
		/// Filled by either constructor and read by the Load handler, so it is always set before
		/// the form is shown.
		/// </summary>
		ArchivalFile _objArchivalFile = null;

		public ArchiveFileProperties(ArchivalFile objArchivalFile)
		{
			// InitializeComponent has to run first, because SetControlFont writes to btnClose,
			// which it creates.
			InitializeComponent();
			SetControlFont();
			_objArchivalFile = objArchivalFile;			
		}

		public ArchiveFileProperties(ArchivalFiles objArchivalFiles)
		{
			InitializeComponent();
			SetControlFont();
			InitializeDataForMultipleFiles(objArchivalFiles);			
		}

		/// <summary>
		/// Builds one summary object instead of keeping the collection. The loop keeps flag true
		/// only while each file is Archived and stops at the first one that is not. For example,
		/// Archived, Unarchived, Archived clears the flag at the second file, so FileState keeps
		/// the new object's default. An empty collection leaves flag true and is reported as
		/// Archived.
		/// </summary>
		private void InitializeDataForMultipleFiles(ArchivalFiles objArchivalFiles)
		{
			AreMultipleFiles = true;
			_objArchivalFile = new ArchivalFile();
			_objArchivalFile.Name = UserMessages.GLOBALS_MULTIPLEVALUES;
			_objArchivalFile.ClientLocation = UserMessages.GLOBALS_MULTIPLEVALUES;
			_objArchivalFile.FileSize = objArchivalFiles.TotalData;
			_objArchivalFile.Tag = UserMessages.GLOBALS_MULTIPLEVALUES;
			bool flag = true;			
			foreach (ArchivalFile archivalFile in objArchivalFiles)
			{
				if (flag == true && (archivalFile.FileState == ArchivalFileState.Archived))
				{
					flag = true;
				}
				else
				{
					flag = false;
					break;
				}
			}
			if(flag)
			{
				_objArchivalFile.FileState = ArchivalFileState.Archived;
			}
		}

		/// <summary>
		/// LoadString also sets the three text boxes to resource strings, so it must run before the
		/// data load, which then overwrites them with the file's values.
		/// </summary>
		private void ArchiveFileProperties_Load(object sender, System.EventArgs e)
		{
			LoadString();
			LoadArchivalFileProperties(_objArchivalFile);			
		}
		private void LoadString()
		{
			this.Text = FormStrings.ArchiveFileProperties_Text;
			cbUnarchived.Text = FormStrings.ArchiveFileProperties_cbUnarchived;
			txtLocation.Text = FormStrings.ArchiveFileProperties_txtLocation;
			lnkOpenFile.Text = FormStrings.ArchiveFileProperties_lnkOpenFile;
			lblLocation.Text = FormStrings.ArchiveFileProperties_lblLocation;
			cbArchived.Text = FormStrings.ArchiveFileProperties_cbArchived;
			lblFileName.Text = FormStrings.ArchiveFileProperties_lblFileName;
			lblFileSize.Text = FormStrings.ArchiveFileProperties_lblFileSize;
			txtFileSize.Text = FormStrings.ArchiveFileProperties_txtFileSize;
			gbFileProperties.Text = FormStrings.ArchiveFileProperties_gbFileProperties;
			gbArchiveStatus.Text = FormStrings.ArchiveFileProperties_lblStatus;
			btnClose.Text = FormStrings.ArchiveFileProperties_btnClose;
			txtFileName.Text = FormStrings.ArchiveFileProperties_txtFileName;
			ttp.SetToolTip(cbUnarchived, Tooltips.ArchiveFileProperties_cbUnarchived);
			ttp.SetToolTip(txtLocation, Tooltips.ArchiveFileProperties_txtLocation);
			ttp.SetToolTip(lnkOpenFile, Tooltips.ArchiveFileProperties_lnkOpenFile);
			ttp.SetToolTip(lblLocation, Tooltips.ArchiveFileProperties_lblLocation);
			ttp.SetToolTip(cbArchived, Tooltips.ArchiveFileProperties_cbArchived);
			ttp.SetToolTip(lblFileName, Tooltips.ArchiveFileProperties_lblFileName);
			ttp.SetToolTip(lblFileSize, Tooltips.ArchiveFileProperties_lblFileSize);
			ttp.SetToolTip(txtFileSize, Tooltips.ArchiveFileProperties_txtFileSize);
			ttp.SetToolTip(gbFileProperties, Tooltips.ArchiveFileProperties_gbFileProperties);
			ttp.SetToolTip(btnClose, Tooltips.ArchiveFileProperties_btnClose);
			ttp.SetToolTip(txtFileName, Tooltips.ArchiveFileProperties_txtFileName);
		}
		
		private void SetControlFont()
		{
			// Font name and size come from the application settings, and the size is parsed with
			// the invariant culture.
			string strFontName = ConfigurationSettings.AppSettings["DefaultApplicationFont"];
			string strFontSize = ConfigurationSettings.AppSettings["DefaultApplicationFontSize"];
			float flsize = (float)Convert.ToDouble(strFontSize, System.Globalization.CultureInfo.InvariantCulture);
			// Only the Close button gets this font; every other control keeps the designer font.
			Font fVerdana = new Font(strFontName,flsize, FontStyle.Regular);
			this.btnClose.Font = fVerdana;
			this.btnClose.TextAlignment = Lorneno.Windows.Controls.TextAlign.VCenter_HCenter;
		}
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region DllImport

		[DllImport("Shell32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecuteInfo);

		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ArchiveFileProperties));
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.pbFileIcon = new System.Windows.Forms.PictureBox();
			this.lnkOpenFile = new System.Windows.Forms.LinkLabel();
			this.lblLocation = new System.Windows.Forms.Label();
			this.lblFileName = new System.Windows.Forms.Label();
			this.cbUnarchived = new System.Windows.Forms.CheckBox();
			this.cbArchived = new System.Windows.Forms.CheckBox();
			this.txtFileSize = new System.Windows.Forms.TextBox();
			this.gbFileProperties = new System.Windows.Forms.GroupBox();
			this.lblFileSize = new System.Windows.Forms.Label();
			this.ttp = new System.Windows.Forms.ToolTip(this.components);
			this.gbArchiveStatus = new System.Windows.Forms.GroupBox();
			this.btnClose = new Lorneno.Windows.Controls.ColorButton();
			this.gbFileProperties.SuspendLayout();
			this.gbArchiveStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtFileName
			// 
			this.txtFileName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtFileName.Location = new System.Drawing.Point(48, 42);
			this.txtFileName.Multiline = true;
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.ReadOnly = true;
			this.txtFileName.Size = new System.Drawing.Size(312, 20);
			this.txtFileName.TabIndex = 0;
			this.txtFileName.Text = "";
			// 
			// txtLocation
			// 
			this.txtLocation.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLocation.Location = new System.Drawing.Point(8, 139);
			this.txtLocation.Multiline = true;
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.ReadOnly = true;
			this.txtLocation.Size = new System.Drawing.Size(352, 27);
			this.txtLocation.TabIndex = 3;
			this.txtLocation.Text = "";
			// 
			// pbFileIcon
			// 
			this.pbFileIcon.Location = new System.Drawing.Point(16, 42);
			this.pbFileIcon.Name = "pbFileIcon";
			this.pbFileIcon.Size = new System.Drawing.Size(24, 20);
			this.pbFileIcon.TabIndex = 42;
			this.pbFileIcon.TabStop = false;
			// 
			// lnkOpenFile
			// 
			this.lnkOpenFile.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkOpenFile.AutoSize = true;
			this.lnkOpenFile.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkOpenFile.Location = new System.Drawing.Point(304, 21);
			this.lnkOpenFile.Name = "lnkOpenFile";
			this.lnkOpenFile.Size = new System.Drawing.Size(53, 16);
			this.lnkOpenFile.TabIndex = 1;
			this.lnkOpenFile.TabStop = true;
			this.lnkOpenFile.Text = "Open File";
			this.lnkOpenFile.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(34)), ((System.Byte)(102)));
			this.lnkOpenFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpenFile_LinkClicked);
			// 
			// lblLocation
			// 
			this.lblLocation.AutoSize = true;
			this.lblLocation.Location = new System.Drawing.Point(8, 118);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(53, 16);
			this.lblLocation.TabIndex = 39;
			this.lblLocation.Text = "Location :";
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point(8, 21);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(62, 16);
			this.lblFileName.TabIndex = 38;
			this.lblFileName.Text = "File Name :";
			// 
			// cbUnarchived
			// 
			this.cbUnarchived.Enabled = false;
			this.cbUnarchived.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbUnarchived.Location = new System.Drawing.Point(12, 42);
			this.cbUnarchived.Name = "cbUnarchived";
			this.cbUnarchived.Size = new System.Drawing.Size(280, 20);
			this.cbUnarchived.TabIndex = 47;
			this.cbUnarchived.Text = "Unarchived";
			// 
			// cbArchived
			// 
			this.cbArchived.Enabled = false;
			this.cbArchived.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbArchived.Location = new System.Drawing.Point(12, 21);
			this.cbArchived.Name = "cbArchived";
			this.cbArchived.Size = new System.Drawing.Size(280, 21);
			this.cbArchived.TabIndex = 46;
			this.cbArchived.Text = "Archived";
			// 
			// txtFileSize
			// 
			this.txtFileSize.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.txtFileSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtFileSize.Location = new System.Drawing.Point(8, 90);
			this.txtFileSize.Multiline = true;
			this.txtFileSize.Name = "txtFileSize";
			this.txtFileSize.ReadOnly = true;
			this.txtFileSize.Size = new System.Drawing.Size(232, 21);
			this.txtFileSize.TabIndex = 2;
			this.txtFileSize.Text = "";
			// 
			// gbFileProperties
			// 
			this.gbFileProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.lblFileSize,
																						   this.pbFileIcon,
																						   this.txtFileName,
																						   this.txtLocation,
																						   this.txtFileSize,
																						   this.lnkOpenFile,
																						   this.lblLocation,
																						   this.lblFileName});
			this.gbFileProperties.Location = new System.Drawing.Point(8, 14);
			this.gbFileProperties.Name = "gbFileProperties";
			this.gbFileProperties.Size = new System.Drawing.Size(376, 173);
			this.gbFileProperties.TabIndex = 51;
			this.gbFileProperties.TabStop = false;
			this.gbFileProperties.Text = "File Properties";
			// 
			// lblFileSize
			// 
			this.lblFileSize.AutoSize = true;
			this.lblFileSize.Location = new System.Drawing.Point(8, 69);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new System.Drawing.Size(54, 16);
			this.lblFileSize.TabIndex = 51;
			this.lblFileSize.Text = "File Size :";
			// 
			// gbArchiveStatus
			// 
			this.gbArchiveStatus.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.cbUnarchived,
																						  this.cbArchived});
			this.gbArchiveStatus.Location = new System.Drawing.Point(16, 194);
			this.gbArchiveStatus.Name = "gbArchiveStatus";
			this.gbArchiveStatus.Size = new System.Drawing.Size(368, 70);
			this.gbArchiveStatus.TabIndex = 52;
			this.gbArchiveStatus.TabStop = false;
			this.gbArchiveStatus.Text = "Archive Status";
			// 
			// btnClose
			// 
			this.btnClose.Active = true;
			this.btnClose.ButtonStyle = Lorneno.Windows.Controls.ButtonStyles.Style3;
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.GradientStyle = Lorneno.Windows.Controls.GradientStyles.Vertical;
			this.btnClose.HoverBorderColor = System.Drawing.Color.Gray;
			this.btnClose.HoverColorA = System.Drawing.Color.Gainsboro;
			this.btnClose.HoverColorB = System.Drawing.Color.White;
			this.btnClose.HoverImage = null;
			this.btnClose.InActiveImage = null;
			this.btnClose.Location = new System.Drawing.Point(248, 277);
			this.btnClose.Name = "btnClose";
			this.btnClose.NormalBorderColor = System.Drawing.Color.Gray;
			this.btnClose.NormalColorA = System.Drawing.Color.White;
			this.btnClose.NormalColorB = System.Drawing.Color.Gainsboro;
			this.btnClose.NormalImage = null;
			this.btnClose.Radius = 5;
			this.btnClose.Size = new System.Drawing.Size(136, 28);
			this.btnClose.SmoothingQuality = Lorneno.Windows.Controls.SmoothingQualities.AAA;
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ArchiveFileProperties
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(213)));
			this.ClientSize = new System.Drawing.Size(394, 324);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnClose,
																		  this.gbFileProperties,
																		  this.gbArchiveStatus});
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArchiveFileProperties";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File Properties";
			this.Load += new System.EventHandler(this.ArchiveFileProperties_Load);
			this.gbFileProperties.ResumeLayout(false);
			this.gbArchiveStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}			
		
		/// <summary>
		/// A null argument leaves the controls as LoadString set them. The two status checkboxes
		/// are disabled in the designer, so exactly one of them is checked here just to show the
		/// state.
		/// </summary>
		private void LoadArchivalFileProperties(ArchivalFile objArchivalFile)
		{			
			if(objArchivalFile != null)
			{
				txtFileName.Text = objArchivalFile.Name;
				txtLocation.Text = objArchivalFile.ClientLocation;
				txtFileSize.Text = GetSpaceInCorrectUnits(objArchivalFile.FileSize);

				if(objArchivalFile.FileState == ArchivalFileState.Archived) 
				{
					cbArchived.Checked = true;
				}
				else
				{
					cbUnarchived.Checked = true;					
				}
				if(!AreMultipleFiles)
				{
					IconList ilIcons = IconList.GetIconList();
					ImageList objImages = ilIcons.GetImageList();
					pbFileIcon.BackColor = Color.Transparent;
					//display the matching file's image
					
					try
					{
						// The icon key is the extension without its dot, for example
						// "C:\docs\report.pdf" gives "pdf". Any failure in the lookup is published
						// rather than shown, and the picture box stays empty.
						String strType = Path.GetExtension(objArchivalFile.ClientLocation);
						strType = strType.TrimStart('.');
						pbFileIcon.Image = objImages.Images[ilIcons.Get(strType)];
					} 
					catch (Exception exp) 
					{
						ExceptionPublisher.Publish(exp);
					}
				}
				else
				{
					// With several files there is no single path to open.
					lnkOpenFile.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Loads one file by its ID through ArchivalListManager. If creating the manager or
		/// fetching the file fails, a warning is shown and the controls are left unchanged.
		/// </summary>
		private void LoadArchivalFileProperties(string strArchivalFileID)
		{
			ArchivalListManager objArchivalListManager = null;
			ArchivalFile objArchivalFile = null;						

			try
			{
				objArchivalListManager = ArchivalListManager.CreateArchivalListManager();
			}
			catch(ArchivalListMgrInitException)
			{
				MessageBox.Show(ARCHIVEFILEPROPERTIESERROR, UserMessages.GLOBALS_APPLICATION_NAME,MessageBoxButtons.OK, MessageBoxIcon.Warning);				
				return;
			}
			
			try
			{
				objArchivalFile = objArchivalListManager.GetArchiveFile(strArchivalFileID);
			}
			catch(ArchivalListManagerException)
			{
				MessageBox.Show(ARCHIVEFILEPROPERTIESERROR, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);				
				return;
			}
			
			LoadArchivalFileProperties(objArchivalFile);
		}		
		
		private void lnkOpenFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The path is read back from the text box, so it is the location that
			// LoadArchivalFileProperties displayed.
			if(System.IO.File.Exists(txtLocation.Text))
			{
				OpenFile(txtLocation.Text);
			}
			else
			{
				MessageBox.Show(FILENOTEXISTS, UserMessages.GLOBALS_APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}			
		}

		/// <summary>
		/// UseShellExecute opens the file with the application registered for its type. Any
		/// failure, for example a type with no associated program, falls through to the Open With
		/// dialog. A failure there is published, and the user sees nothing.
		/// </summary>
		private void OpenFile(String FileName)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo startinfo = new ProcessStartInfo(FileName);
				startinfo.UseShellExecute = true;
				Process.Start(startinfo);
			}
			catch
			{
				try
				{
					OpenAs(FileName);																									
				}
				catch (Exception exp)
				{
					ExceptionPublisher.Publish(exp);					
				}
			}
		}

		/// <summary>
		/// Calls ShellExecuteEx with the "openas" verb to show the shell's program chooser for the
		/// file.
		/// </summary>
		private static void OpenAs(string file)
		{
			var info = new ShellExecuteInfo();
			// The native call reads the structure's size from this field, so it has to be the
			// marshaled size.
			info.Size = Marshal.SizeOf(info);
			info.Verb = "openas";
			info.File = file;
			info.Show = 1; //SW_NORMAL;
			if (!ShellExecuteEx(ref info))
			{
				// Because the import sets SetLastError, the parameterless Win32Exception picks up
				// the native error code.
				throw new Win32Exception();
			}
		}
		public const uint SW_NORMAL = 1u;

		private void lnkLornenoOnline_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		/// <summary>
		/// Picks binary units by comparing against 1024, 1024², and 1024³. The value is rounded to
		/// two decimals and then formatted with one. For example, 1536 gives 1.5 KB. For 1,600,000,
		/// dividing by 1,048,576 gives 1.5258…, which rounds to 1.53 and prints as "1.5" MB.
		/// Negative sizes take the bytes branch.
		/// </summary>
		private string GetSpaceInCorrectUnits(long lnSpace)
		{
			string strSpace;

			decimal nSpace = lnSpace;

			if(lnSpace < 1024)// Conversion Factor used is 2^10 (1024)				
			{
				strSpace = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_BYTES(lnSpace.ToString());
			}
			else if(lnSpace < 1048576)// Conversion factor used is 2^20 (1024 * 1024)
			{
				nSpace = Math.Round((nSpace/1024), 2);
				strSpace = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_KB(nSpace.ToString("0.0"));
			}
			else if(lnSpace < 1073741824)// Conversion factor used is 2^30 (1024 * 1024 * 1024)
			{
				nSpace = Math.Round((nSpace/1048576), 2);
				strSpace = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_MB(nSpace.ToString("0.0"));
			}
			else
			{
				nSpace = Math.Round((nSpace/1073741824), 2);
				strSpace = UserMessages.CONTINUEARCHIVAL_TOTAL_SIZE_GB(nSpace.ToString("0.0"));
			}

			return strSpace;
		}
		
		/// <summary>
		/// Compares the whole key value, so a key with a modifier such as Shift+Enter does not
		/// match. Both Enter and Escape close the dialog, and returning true stops further
		/// handling. The null EventArgs is safe because btnClose_Click ignores it.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if((int)keyData == (int)Keys.Return)
			{
				btnClose_Click(this, null);
				return true;
			}
			else if((int)keyData == (int)Keys.Escape)
			{
				btnClose_Click(this, null);
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
