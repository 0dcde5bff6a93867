namespace Lorneno.Client.Base
{
    /// <summary>
    /// Whether a member's subscription is in force.
    /// </summary>
    public enum MemberShipStatus
    {
        Active = 0,
        Expired
    }
}
