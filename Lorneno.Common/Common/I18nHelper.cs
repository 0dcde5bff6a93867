using System;
using System.Globalization;

namespace Lorneno.Common
{
    /// <summary>
    /// Dates and times written the way the user's culture writes them.
    /// </summary>
    public sealed class I18nHelper
    {
        private I18nHelper()
        {
        }

        /// <summary>
        /// The long date, such as "Sunday, 13 December 2026".
        /// </summary>
        public static string GetLongDateString(DateTime dtValue)
        {
            return dtValue.ToString("D", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The short time, such as "14:05".
        /// </summary>
        public static string GetShortTimeString(DateTime dtValue)
        {
            return dtValue.ToString("t", CultureInfo.CurrentCulture);
        }
    }
}
