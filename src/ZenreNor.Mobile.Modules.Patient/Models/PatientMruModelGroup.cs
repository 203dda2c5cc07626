using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Modules.Patient.Models
{
    /// <summary>
    /// An implementation of  a <see cref="ObservableCollection{T}"/> for grouping of Patients objects in MRU.
    /// </summary>
    public class PatientMruModelGroup : ObservableCollection<IObjectModel>
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PatientMruModelGroup"/> class.
        /// </summary>
        /// <param name="title">The title of the group.</param>
        /// <param name="collection">The objectModels and/or groups within this group.</param>
        public PatientMruModelGroup(string title, IEnumerable<IObjectModel> collection)
        {
            // Items are added through the protected Items list, so no change notifications are
            // raised while the group is being built.
            Title = title;
            foreach (var item in collection)
            {
                Items.Add(item);
            }
        }

        /// <summary>
        /// The title of the group.
        /// </summary>
        public string Title { get; }
    }
}
