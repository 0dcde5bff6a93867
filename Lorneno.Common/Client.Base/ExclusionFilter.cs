using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A file type whose files an archival job leaves out.
    /// </summary>
    [Serializable]
    [EntityMap("EXCLUSIONFILTER")]
    public class ExclusionFilter : Filter
    {
    }
}
