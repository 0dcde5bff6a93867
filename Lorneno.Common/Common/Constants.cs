using System;

namespace Lorneno.Common
{
    /// <summary>
    /// Values fixed for the life of the program.
    /// </summary>
    public sealed class Constants
    {
        private Constants()
        {
        }

        /// <summary>
        /// The folder the program is installed in, ending with a separator.
        /// </summary>
        public static readonly string ApplicationPath = AppDomain.CurrentDomain.BaseDirectory;
    }
}
