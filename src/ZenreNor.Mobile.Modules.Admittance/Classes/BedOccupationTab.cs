using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;

namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
    /// <summary>
    /// Is a tab with the bed occupation.
    /// </summary>
    public class BedOccupationTab : Notifier
    {
        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title { get; set; }

        private List<IBedOccupationObject> _bedOccupation;

        /// <summary>
        /// Gets bed occupation list.
        /// </summary>
        public List<IBedOccupationObject> BedOccupation
        {
            get => _bedOccupation;
            set
            {
                // The whole list is replaced rather than mutated, so bound views refresh through
                // this property change.
                _bedOccupation = value;
                RaisePropertyChanged(nameof(BedOccupation));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BedOccupationTab"/> class.
        /// </summary>
        public BedOccupationTab(string title)
        {
            Title = title;
            BedOccupation = new List<IBedOccupationObject>();
        }

        /// <summary>
        /// Sets the bed occupation.
        /// </summary>
        /// <param name="beds">The beds.</param>
        public void SetBedOccupation(IEnumerable<IBedOccupationObject> beds)
        {
            // Copies into a new list so later changes to the source sequence do not alter the tab;
            // throws on a null sequence.
            BedOccupation = beds.ToList();
        }

        /// <summary>
        /// Clears the bed occupation.
        /// </summary>
        public void Clear()
        {
            // A new empty list instead of clearing the old one, so the property change fires and
            // any old reference keeps its items.
            BedOccupation = new List<IBedOccupationObject>();
        }
    }
}
