using System;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// The kind of a share: a rich share open to its members (Public), files couriered to e-mail
    /// addresses (SendFile); LornenoAll asks for shares of every kind.
    /// </summary>
    [Serializable]
    public enum ShareType
    {
        LornenoAll = 0,
        Public = 1,
        SendFile = 2
    }
}
