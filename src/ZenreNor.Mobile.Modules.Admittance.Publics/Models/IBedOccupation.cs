using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Models
{
    /// <summary>
    /// A bed occupied by a patient (OPNAME_BEDBEZETTING), as a row of a bed occupation list.
    /// </summary>
    public interface IBedOccupation : IBedOccupationObject
    {
    }
}
