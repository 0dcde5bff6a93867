using System;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Data of SelectionChangedEventHandler: the selection of a list changed.
	/// </summary>
	public class SelectionChangedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Data of NetworkSeletedIndexChangedEventHandler: the network path the user selected in
	/// NetworkSelect, or an empty one when nothing that can be opened is selected.
	/// </summary>
	public class NetworkSeletedIndexChangedEventArgs : EventArgs
	{
		private string _sSelectedPath;

		public NetworkSeletedIndexChangedEventArgs(string sSelectedPath)
		{
			_sSelectedPath = sSelectedPath;
		}

		/// <summary>The selected network path (\\machine\share).</summary>
		public string SelectedPath
		{
			get { return _sSelectedPath; }
		}
	}
}
