using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Classes
{
    /// <summary>
    /// One row of a bed occupation list: an occupation, a blockade, a reservation or a header.
    /// </summary>
    public interface IBedOccupationObject : IObjectModel
    {
    }
}
