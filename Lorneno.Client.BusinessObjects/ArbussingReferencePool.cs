using System;
using System.Collections;
using System.IO;
using System.Xml;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The reference pool: a folder keeping, for backed-up files, the copy last sent to the
	/// server, so that the next backup can send only the difference. Each copy is stored under
	/// the file's ID; the index file records name, size and rank. The pool holds at most MaxSize
	/// bytes: inserting past it evicts the items of lowest rank, that is the least recently
	/// stored.
	/// </summary>
	public class ArbussingReferencePool
	{
		private const string IndexFileName = "ReferencePool.xml";

		private string _Folder;
		private long _MaxSize;
		// ItemID -> ReferencePoolItem
		private Hashtable _Items = new Hashtable();

		private ArbussingReferencePool(string folder, long maxSize)
		{
			_Folder = folder;
			_MaxSize = maxSize;
			if(!Directory.Exists(_Folder))
				Directory.CreateDirectory(_Folder);
			LoadIndex();
		}

		/// <summary>
		/// The pool kept in the folder, limited to maxSize bytes.
		/// </summary>
		public static ArbussingReferencePool CreateArbussingReferencePool(string folder, long maxSize)
		{
			return new ArbussingReferencePool(folder, maxSize);
		}

		public long MaxSize
		{
			get { return _MaxSize; }
		}

		public long CurrentSize
		{
			get
			{
				long size = 0;
				foreach(ReferencePoolItem item in _Items.Values)
					size += item.Size;
				return size;
			}
		}

		public int ItemCount
		{
			get { return _Items.Count; }
		}

		public bool Contains(string itemID)
		{
			return itemID != null && _Items.ContainsKey(itemID);
		}

		/// <summary>
		/// The stored copy of the item.
		/// </summary>
		public string GetItemPath(string itemID)
		{
			return Path.Combine(_Folder, itemID);
		}

		/// <summary>
		/// Stores a copy of the file as the item, replacing an older copy, evicting the lowest
		/// ranked items until it fits. A file larger than the whole pool is refused
		/// (OnRefItemInsertError) and false returned.
		/// </summary>
		public bool AddItem(string itemID, string itemName, string sourceFile)
		{
			ReferencePoolItem item = new ReferencePoolItem(itemID, itemName, new FileInfo(sourceFile).Length, NextRank());
			bool isUpdate = _Items.ContainsKey(itemID);
			if(isUpdate)
				Remove(itemID);
			if(item.Size > _MaxSize)
			{
				SaveIndex();
				ReferencePoolManager.RaiseInsertError(item);
				ReferencePoolManager.RaiseChange(this);
				return false;
			}
			while(CurrentSize + item.Size > _MaxSize)
			{
				string lowest = LowestRanked();
				Remove(lowest);
				ReferencePoolManager.RaiseDelete(lowest);
			}
			File.Copy(sourceFile, GetItemPath(itemID), true);
			_Items[itemID] = item;
			SaveIndex();
			if(isUpdate)
				ReferencePoolManager.RaiseUpdate(item);
			else
				ReferencePoolManager.RaiseInsert(item);
			ReferencePoolManager.RaiseChange(this);
			return true;
		}

		/// <summary>
		/// Removes the item and its stored copy; an unknown ID is no error.
		/// </summary>
		public void DeleteItem(string itemID)
		{
			if(!Contains(itemID))
				return;
			Remove(itemID);
			SaveIndex();
			ReferencePoolManager.RaiseDelete(itemID);
			ReferencePoolManager.RaiseChange(this);
		}

		private void Remove(string itemID)
		{
			_Items.Remove(itemID);
			FileHelper.DeleteFile(GetItemPath(itemID));
		}

		private int NextRank()
		{
			int rank = 0;
			foreach(ReferencePoolItem item in _Items.Values)
				rank = Math.Max(rank, item.ItemRank.RankValue);
			return rank + 1;
		}

		private string LowestRanked()
		{
			ReferencePoolItem lowest = null;
			foreach(ReferencePoolItem item in _Items.Values)
			{
				if(lowest == null || item.ItemRank.RankValue < lowest.ItemRank.RankValue)
					lowest = item;
			}
			return lowest.ItemID;
		}

		#region Index file

		private void LoadIndex()
		{
			string indexPath = Path.Combine(_Folder, IndexFileName);
			if(!File.Exists(indexPath))
				return;
			XmlDocument document = new XmlDocument();
			document.Load(indexPath);
			foreach(XmlElement element in document.DocumentElement.SelectNodes("Item"))
			{
				string itemID = element.GetAttribute("ItemID");
				// An entry whose copy is gone is dropped.
				if(!File.Exists(GetItemPath(itemID)))
					continue;
				_Items[itemID] = new ReferencePoolItem(itemID, element.GetAttribute("ItemName"),
					long.Parse(element.GetAttribute("Size")), int.Parse(element.GetAttribute("Rank")));
			}
		}

		private void SaveIndex()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("ReferencePool");
			document.AppendChild(root);
			foreach(ReferencePoolItem item in _Items.Values)
			{
				XmlElement element = document.CreateElement("Item");
				element.SetAttribute("ItemID", item.ItemID);
				element.SetAttribute("ItemName", item.ItemName);
				element.SetAttribute("Size", item.Size.ToString());
				element.SetAttribute("Rank", item.ItemRank.RankValue.ToString());
				root.AppendChild(element);
			}
			document.Save(Path.Combine(_Folder, IndexFileName));
		}

		#endregion

		/// <summary>
		/// One stored copy.
		/// </summary>
		private class ReferencePoolItem : IReferencePoolItem
		{
			private string _ItemID;
			private string _ItemName;
			private long _Size;
			private ItemRank _ItemRank;

			public ReferencePoolItem(string itemID, string itemName, long size, int rank)
			{
				_ItemID = itemID;
				_ItemName = itemName;
				_Size = size;
				_ItemRank = new ItemRank(rank);
			}

			public string ItemID { get { return _ItemID; } }
			public string ItemName { get { return _ItemName; } }
			public long Size { get { return _Size; } }
			public ItemRank ItemRank { get { return _ItemRank; } }
		}
	}
}
