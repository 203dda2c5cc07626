using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Classes
{
    /// <summary>
    /// Model that contains all bed occupations that have been retrieved by the RequestBedOccupationsService
    /// User's beds and occupations are separated
    /// </summary>
    public class BedOccupationResult
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to or enumerate them without
        /// a null check; an empty list means no occupations of that kind.
        /// </summary>
        public List<IBedOccupationObject> MyBedOccupation { get; set; } = new List<IBedOccupationObject>();
        public List<IBedOccupationObject> Occupation { get; set; } = new List<IBedOccupationObject>();
    }
}
