using System;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The archival parking lot: the archived files deleted from this machine, which their
	/// archives still hold (the recycle list of the archival database, searched by the find-files
	/// screen).
	/// </summary>
	public class PAEParkingLotManager
	{
		private DBManager _DBManager;

		public PAEParkingLotManager()
		{
			_DBManager = DBManager.CreateInstance(DBManager.GetPAEConnectionString());
		}

		/// <summary>
		/// Records the deleted file, or writes it over its earlier record, in the Deleted state.
		/// </summary>
		public void UpdateParkingFile(ArchivalFile objArchivalFile)
		{
			RecycleArchivalFile objParked = new RecycleArchivalFile();
			objParked.SetData(objArchivalFile.GetData());
			objParked.RecycleArchivalFileID = objArchivalFile.ArchivalFileID;
			objParked.FileState = ArchivalFileState.Deleted;
			if(_DBManager.Update(objParked) == 0)
				_DBManager.Insert(objParked);
		}
	}
}
