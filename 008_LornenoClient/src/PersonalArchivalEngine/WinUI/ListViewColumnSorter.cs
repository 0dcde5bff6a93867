/*
 * Orders ListView items for a column sort. The caller sets SortColumn and Order, then the list
 * calls Compare for each pair of items. Compare picks a mode by column index: date columns read a
 * DateTime array from each item's Tag, numeric columns parse the cell text as a whole number, and
 * all other columns compare the text ignoring case. Any exception is published and the pair is
 * treated as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Lorneno.Common;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		/// <summary>
		/// Index of the subitem compared; stays 0 until SortColumn is set.
		/// </summary>
		private int ColumnToSort;
		private int _DefaultSortingColumn;
		private int[] _arrNumericColumn;
        private int[] _arrDateTimeColumn;
		private SortOrder OrderOfSort;
		private CaseInsensitiveComparer ObjectCompare;

		public ListViewColumnSorter(int DefaultSortingColumn, int[] arrNumericColumn)
		{
			_arrNumericColumn = arrNumericColumn;
			_DefaultSortingColumn = DefaultSortingColumn;
			// With SortOrder.None every comparison returns 0, so nothing reorders until Order is
			// set.
			OrderOfSort = SortOrder.None;
			ObjectCompare = new CaseInsensitiveComparer();
		}

        public ListViewColumnSorter(int DefaultSortingColumn, int[] arrNumericColumn, int[] arrDateTimeColumn)
        {
            _arrNumericColumn = arrNumericColumn;
            _arrDateTimeColumn = arrDateTimeColumn;
            _DefaultSortingColumn = DefaultSortingColumn;
			OrderOfSort = SortOrder.None;
			ObjectCompare = new CaseInsensitiveComparer();
		}

		public int Compare(object x, object y)
		{
			int compareResult = 0;
			try
			{
				ListViewItem listviewX, listviewY;

				// check for numeric or default//
				listviewX = (ListViewItem)x;
				listviewY = (ListViewItem)y;
				bool blnIsNumeric = false;

                // check for datetime
                if (_arrDateTimeColumn != null)
                {
                    foreach (int nCol in _arrDateTimeColumn)
                    {
                        if (ColumnToSort == nCol)
                        {
                            // Each item's Tag must hold a DateTime array of at least four
                            // elements; otherwise the cast or index throws and the catch treats
                            // the pair as equal.
                            DateTime[] dtItemX = (DateTime[])listviewX.Tag;
                            DateTime[] dtItemY = (DateTime[])listviewY.Tag;

                            DateTime dtX = dtItemX[3];
                            DateTime dtY = dtItemY[3];
                            int result = DateTime.Compare(dtX, dtY);

                            // Determine whether the sort order is ascending or descending.
                            if (OrderOfSort == SortOrder.Ascending)
                                return result;
                            else if (OrderOfSort == SortOrder.Descending)
                                return (-result);
                            else
                                return 0;
                        }
                    }
                }

				foreach (int nCol in _arrNumericColumn)
				{
					if (ColumnToSort == nCol)
					{
						string x2 = listviewX.SubItems[ColumnToSort].Text;
						string y2 = listviewY.SubItems[ColumnToSort].Text;
						// Text from the first '.' onward is dropped, so "12.75" becomes "12" and
						// sorts as 12; a dot at position 0 is not stripped.
						if(x2.IndexOf(".")>0)
							x2 = x2.Substring(0,x2.IndexOf("."));
						if(y2.IndexOf(".")>0)
							y2 = y2.Substring(0,y2.IndexOf("."));
	
						// Values are compared as integers, so "9" precedes "10", unlike text
						// order; text Convert.ToInt32 can't parse throws into the catch.
						compareResult = ObjectCompare.Compare(Convert.ToInt32(x2), Convert.ToInt32(y2));
						blnIsNumeric = true;
						break;
					}
				}
				if (!blnIsNumeric)
				{
					compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
				}
				// Calculate correct return value based on object comparison
				if (OrderOfSort == SortOrder.Ascending)
				{
					// Ascending sort is selected, return normal result of compare operation
					return compareResult;
				}
				else if (OrderOfSort == SortOrder.Descending)
				{
					// Descending sort is selected, return negative result of compare operation
					return (-compareResult);
				}
				else
				{
					// Return '0' to indicate they are equal
					return 0;
				}
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			// Reached only after an exception, since every path in the try returns.
			return 0;
		}

		public int SortColumn
		{
			set
			{
				ColumnToSort = value;
			}
			get
			{
				return ColumnToSort;
			}
		}

		public SortOrder Order
		{
			set
			{
				OrderOfSort = value;
			}
			get
			{
				return OrderOfSort;
			}
		}

        /// <summary>
        /// Compares two boxed DateTime values under the current Order; Compare does not call it.
        /// </summary>
        public int CompareDateTime(object x, object y)
        {
            try
            {
                // This is reference equality on the boxes, matching two nulls or the same box; the
                // null checks return before Order applies, so a null sorts first either way.
                if (x == y)
                    return 0;
                if (x == null)
                    return -1;
                if (y == null)
                    return 1;

                DateTime dtX = (DateTime)x;
                DateTime dtY = (DateTime)y;
                int result = DateTime.Compare(dtX, dtY);

                // Determine whether the sort order is ascending or descending.
                if (OrderOfSort == SortOrder.Ascending)
                    return result;
                else if (OrderOfSort == SortOrder.Descending)
                    return (-result);
                else
                    return 0;
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
                // Return '0' to indicate they are equal
                return 0;
            }
        }
	}
}
