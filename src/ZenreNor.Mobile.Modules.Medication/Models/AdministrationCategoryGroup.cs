using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Category structurr used for mobile UI compatibility.</summary>
    [DebuggerDisplay("{DebugInfo,nq}")]
    internal class AdministrationCategoryGroup : ObservableCollection<AdministrationGroup>
    {
        #region Public properties
        /// <summary>
        ///     Apparently, every <see cref="AdministrationCategoryGroup" /> is linked to (its individual collection of) <see cref="AdministrationGroup" />s.<br />
        ///     The <see cref="AdministrationGroup" /> objects exist in a collection maintained by their shared <see cref="AdministrationPatientHolder" /> object.
        /// </summary>
        public AdministrationCategory Category { get; }
        #endregion

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="AdministrationCategoryGroup" /> class.</summary>
        /// <param name="category">Wrapped administration category.</param>
        /// <param name="groups">Groups assigned to the administration category.</param>
        public AdministrationCategoryGroup(AdministrationCategory category, IEnumerable<AdministrationGroup> groups) : base(groups)
        {
            // The category is only stored; the groups passed in are copied into the collection by
            // the base constructor and are not read from the category afterwards.
            Category = category;
        }
        #endregion

        #region Debug properties
        /// <summary>
        /// This throws if the group was built with a null category, which only affects the debugger
        /// display.
        /// </summary>
        private string DebugInfo => Category.Title;
        #endregion
    }
}
