namespace Lorneno.Windows.Forms
{
	/// <summary>
	/// What a list row stands for, kept in its Tag: the business object shown (<see cref="Data"/>)
	/// and whether the signed-in user owns it.
	/// </summary>
	public class ListViewItemInfo
	{
		private readonly object data;
		private readonly bool isOwner;

		public ListViewItemInfo(object data, bool isOwner)
		{
			this.data = data;
			this.isOwner = isOwner;
		}

		public object Data
		{
			get { return data; }
		}
	}
}
