using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
    /// <summary>
    /// DataProvider for the bed occupation.
    /// </summary>
    public interface IBedOccupationDataProvider : ISupportsDataProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Filter provider.
        /// </summary>
        IBedOccupationFilter BedOccupationFilter { get; }

        /// <summary>
        /// List of bed occupations.
        /// </summary>
        IEnumerable<IBedOccupationObject> BedOccupations { get; }

        /// <summary>
        /// List of my bed occupations.
        /// </summary>
        IEnumerable<IBedOccupationObject> MyBedOccupations { get; }
    }
}
