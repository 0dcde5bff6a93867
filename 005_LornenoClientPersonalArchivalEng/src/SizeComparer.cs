/*
 * Orders ArchivalFile objects by FileSize through the non-generic IComparer. The order is
 * ascending by default, or whichever order a string names.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using Lorneno.Client.Base;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    public class SizeComparer : IComparer
    {
        public enum SortOrder
        {
            Ascending,
            Descending
        }

        private SortOrder _sortOrder;

        public SizeComparer()
        {
            _sortOrder = SortOrder.Ascending;
        }

        /// <summary>
        /// Parsing is case-sensitive, so "descending" fails while "Descending" works. Unknown text
        /// throws ArgumentException.
        /// </summary>
        public SizeComparer(string strSortOrder)
        {
            _sortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), strSortOrder
                , false);
        }

        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {
            if (x == null)
                return -1;

            if (y == null)
                return 1;

            // The same reference counts as equal without casting. Other non-null values must be
            // ArchivalFile, or the casts throw InvalidCastException.
            if (x == y)
                return 0;

            ArchivalFile arCfx = (ArchivalFile)x;
            ArchivalFile arCmy = (ArchivalFile)y;

            if (_sortOrder == SortOrder.Ascending)
            {
                if (arCfx.FileSize == arCmy.FileSize)
                {
                    return 0;
                }
                else
                {
                    if (arCfx.FileSize < arCmy.FileSize)
                    {
                        return -1;
                    }
                    else
                    {
                        return

                            1;
                    }
                }
            }
            else
            {
                // Descending flips the signs. Sizes 10 and 20 give 1, so the larger file sorts
                // first.
                if (arCfx.FileSize == arCmy.FileSize)
                    return 0;
                return arCfx.FileSize < arCmy.FileSize ? 1 : -1;
            }
        }

        #endregion



    }

}
