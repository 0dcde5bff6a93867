using System;
using System.Windows.Forms;

using Lorneno.Client.WinUI;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Windows.Controls;
namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for SelectiveProcessHelper.
	/// </summary>
	/// 
	// Delegate use with control invoke
	internal delegate void TreeNodeHandler(TreeNode tn);
	/// <summary>
	/// Carries the target collection, the node and its full path, so one Control.Invoke call has
	/// everything it needs to add the node.
	/// </summary>
	internal delegate void AddTreeNode(TreeNodeCollection tnc, TreeNode tn, string CompletePath);
}
