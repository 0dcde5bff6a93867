/*
 * Holds a three-value check state, a bool-returning callback for a file type picked in a tree
 * node, and a struct whose sequential field order matches the Win32 TVITEM record used by native
 * tree-view calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorneno.Client.WinUI.Controls
{
	internal enum CheckState : int
	{
		UnChecked = 0x0,
		Checked = 0x1,
		Intermediate = 0x2
	}

	/// <summary>
	/// Raised when a file type is selected in a tree node.
	/// </summary>
	public delegate bool FileTypeSelectedDelegate(string fileType, System.Windows.Forms.TreeNode node);

	[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
	public struct TVITEM
	{
		public uint mask;
		public System.IntPtr hItem;
		public uint state;
		public uint stateMask;
		public System.IntPtr pszText;
		public int cchTextMax;
		public int iImage;
		public int iSelectedImage;
		public int cChildren;
		public System.IntPtr lParam;
	}

}
