using System;

// ReferencePoolDetails names these Lorneno.Client.Base types in full; the reference pool is
// their only maker.
namespace Lorneno.Client.Base
{
	/// <summary>
	/// The rank of an item of the reference pool: the higher, the more recently it was stored.
	/// </summary>
	public class ItemRank
	{
		private int _RankValue;

		public ItemRank(int rankValue)
		{
			_RankValue = rankValue;
		}

		public int RankValue
		{
			get { return _RankValue; }
		}
	}

	/// <summary>
	/// An item of the reference pool: the copy of a backed-up file, kept under its file's ID.
	/// </summary>
	public interface IReferencePoolItem
	{
		string ItemID { get; }
		string ItemName { get; }
		long Size { get; }
		ItemRank ItemRank { get; }
	}

	public delegate void ReferencePoolItemHandler(IReferencePoolItem objReferencePoolItem);

	public delegate void ReferencePoolItemIDHandler(string strReferencePoolItemID);
}
