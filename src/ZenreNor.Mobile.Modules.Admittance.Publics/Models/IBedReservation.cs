using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Models
{
    /// <summary>
    /// A blocked bed reserved for a patient, as a row of a bed occupation list.
    /// </summary>
    public interface IBedReservation : IBedOccupationObject
    {
    }
}
