using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// One part (text in a category) of a consult registration.
    /// </summary>
    public interface IConsultRegistrationPart : IObjectModel
    {
        /// <summary>
        /// The class ID of the part; empty when the part has none.
        /// </summary>
        string ClassId { get; }

        /// <summary>
        /// The category of the part.
        /// </summary>
        IConsultCategory Category { get; }

        /// <summary>
        /// The registration the part belongs to.
        /// </summary>
        IConsultRegistration Registration { get; }

        /// <summary>
        /// Whether the part is the first of its category in the report.
        /// </summary>
        bool IsFirstInCategory { get; set; }

        /// <summary>
        /// Who changed the part and when; the registration's when the part holds none.
        /// </summary>
        string MutationInformation { get; }

        /// <summary>
        /// The position of the part in the registration.
        /// </summary>
        int Index { get; set; }

        /// <summary>
        /// The text of the part.
        /// </summary>
        string Text { get; set; }
    }
}
