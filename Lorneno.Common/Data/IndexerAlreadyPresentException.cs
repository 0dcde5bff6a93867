using System;
using System.Runtime.Serialization;

namespace Lorneno.Common
{
    /// <summary>
    /// Thrown when an indexer is added for a property that already has one.
    /// </summary>
    [Serializable]
    public class IndexerAlreadyPresentException : ApplicationException
    {
        public IndexerAlreadyPresentException(string message) : base(message)
        {
        }

        protected IndexerAlreadyPresentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
