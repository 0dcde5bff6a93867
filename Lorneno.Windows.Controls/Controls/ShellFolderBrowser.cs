using System;
using System.Windows.Forms;

namespace Lorneno.Windows.Controls
{
	/// <summary>
	/// Options of the folder browser, with the values of the shell's BIF_ flags. The screens use
	/// both the shell names and readable ones.
	/// </summary>
	[Flags]
	public enum BrowseFlags
	{
		BrowseForFolder = 0,
		BIF_RETURNONLYFSDIRS = 0x1,
		ReturnOnlyFSDirs = 0x1,
		BIF_STATUSTEXT = 0x4,
		ShowStatusText = 0x4,
		ReturnFileSystemAncestors = 0x8,
		BIF_EDITBOX = 0x10,
		Validate = 0x20,
		NewDialogStyle = 0x40,
		NewFolderButton = 0x40,
		BIF_USENEWUI = 0x50,
		NewStyleAndEditbox = 0x50,
		UsageHint = 0x100,
		ShowIncludeFiles = 0x4000
	}

	/// <summary>
	/// Asks the user for a folder. Title is the text above the tree; the new-style flags
	/// (NewDialogStyle, BIF_USENEWUI) add a "Make New Folder" button. ShowDialog is true when the
	/// user chose a folder, which FolderPath then holds.
	/// </summary>
	public class ShellFolderBrowser
	{
		private string title = string.Empty;
		private string folderPath = string.Empty;
		private BrowseFlags browseFlags = BrowseFlags.ReturnOnlyFSDirs;

		public string Title { get { return title; } set { title = value; } }
		public BrowseFlags BrowseFlags { get { return browseFlags; } set { browseFlags = value; } }
		public string FolderPath { get { return folderPath; } }

		public bool ShowDialog()
		{
			return ShowDialog(null);
		}

		public bool ShowDialog(IWin32Window owner)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = title;
				dlg.ShowNewFolderButton = (browseFlags & BrowseFlags.NewDialogStyle) != 0;
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return false;
				folderPath = dlg.SelectedPath;
				return true;
			}
		}
	}
}
