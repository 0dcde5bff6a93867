/*
 * Internal hooks for raising a Device's lead-in and lead-out write events.
 */
namespace SolteLin.PelleLin;


internal interface Device15EventRaiser
{
    void RaiseOnWriteLeadIn(Device_WriteLeadInEventArgs pArgs);
    void RaiseOnWriteLeadOut(Device_WriteLeadOutEventArgs pArgs);
}
