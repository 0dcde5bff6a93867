using System;
using System.IO;
using System.Runtime.Serialization;

namespace Lorneno.Common
{
    /// <summary>
    /// A file could not be written because the disk is full.
    /// </summary>
    [Serializable]
    public class DiskFullException : IOException
    {
        public DiskFullException(string message) : base(message)
        {
        }

        public DiskFullException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected DiskFullException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
