/*
 * Holds one cell of a state matrix: a pair of application states, X and Y, and a bool Value for
 * that pair, marked Serializable so instances can be serialized.
 */
using System;
using System.Windows.Forms;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Common;
using Lorneno.Client.Resources;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
	/// <summary>
	/// Summary description for StateMatrixCell.
	/// </summary>
	[Serializable]
	public class StateMatrixCell
	{
		public PAEApplicationState AppStateX;
		public PAEApplicationState AppStateY;
		public bool Value;


		public StateMatrixCell()
		{
		}

		public StateMatrixCell(PAEApplicationState _AppStateX, PAEApplicationState _AppStateY, bool _Value)
		{
			this.AppStateX = _AppStateX;
			this.AppStateY = _AppStateY;
			this.Value = _Value;
		}
	}
}
