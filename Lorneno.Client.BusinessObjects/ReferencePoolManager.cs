using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Raised with the pool whose size or item count changed.
	/// </summary>
	public delegate void ReferencePoolHandler(ArbussingReferencePool objArbussingRefPool);

	/// <summary>
	/// Announces what happens in the reference pools: items inserted, updated, deleted or
	/// refused, and the pools' new totals.
	/// </summary>
	public sealed class ReferencePoolManager
	{
		public static event ReferencePoolItemHandler OnInsert;
		public static event ReferencePoolItemHandler OnUpdate;
		public static event ReferencePoolItemIDHandler OnDelete;
		public static event ReferencePoolItemHandler OnRefItemInsertError;
		public static event ReferencePoolHandler OnChange;

		private ReferencePoolManager()
		{
		}

		internal static void RaiseInsert(IReferencePoolItem item)
		{
			ReferencePoolItemHandler handler = OnInsert;
			if(handler != null)
				handler(item);
		}

		internal static void RaiseUpdate(IReferencePoolItem item)
		{
			ReferencePoolItemHandler handler = OnUpdate;
			if(handler != null)
				handler(item);
		}

		internal static void RaiseDelete(string itemID)
		{
			ReferencePoolItemIDHandler handler = OnDelete;
			if(handler != null)
				handler(itemID);
		}

		internal static void RaiseInsertError(IReferencePoolItem item)
		{
			ReferencePoolItemHandler handler = OnRefItemInsertError;
			if(handler != null)
				handler(item);
		}

		internal static void RaiseChange(ArbussingReferencePool pool)
		{
			ReferencePoolHandler handler = OnChange;
			if(handler != null)
				handler(pool);
		}
	}
}
