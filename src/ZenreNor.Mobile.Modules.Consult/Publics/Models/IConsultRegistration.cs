using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// A consult registration of a patient with its parts.
    /// </summary>
    public interface IConsultRegistration : IObjectModel
    {
        /// <summary>
        /// The indication.
        /// </summary>
        IObjectModel Indication { get; }

        /// <summary>
        /// The specialism.
        /// </summary>
        IObjectModel Specialism { get; }

        /// <summary>
        /// The location.
        /// </summary>
        IObjectModel Location { get; }

        /// <summary>
        /// The practitioner.
        /// </summary>
        IObjectModel Practitioner { get; }

        /// <summary>
        /// Who changed the registration and when.
        /// </summary>
        string MutationInformation { get; }

        /// <summary>
        /// Whether the patient has a sub dossier the registration can be added to.
        /// </summary>
        bool IsSubDossierAvailable { get; set; }
    }
}
