using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// A group of patient location information models that share a location and room.
    /// </summary>
    internal class PatientLocationInformationModelGroup : ObservableCollection<IPatientLocationInformationModel>, IPatientLocationInformationModelGroup
    {
        /// <summary>
        /// Gets the location of the group.
        /// </summary>
        public ILocationModel Location { get; }

        /// <summary>
        /// Gets the room of the group.
        /// </summary>
        public string Room { get; }

        /// <summary>
        /// Gets the title of the group, made of the short location description and the room.
        /// </summary>
        public string Title => Location.ShortDescription + " " + Room;

        /// <summary>
        /// Creates a new instance of <see cref="PatientLocationInformationModelGroup"/>.
        /// </summary>
        /// <param name="location">The location of the group.</param>
        /// <param name="room">The room of the group.</param>
        /// <param name="collection">The models in the group.</param>
        public PatientLocationInformationModelGroup(ILocationModel location, string room, IEnumerable<IPatientLocationInformationModel> collection) : base(collection)
        {
            // Location must not be null, because Title reads its ShortDescription.
            Location = location;
            // With a null room Title ends in a trailing space, for example "A1 " instead of "A1
            // 12".
            Room = room;
        }
    }
}
