using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models
{
    /// <summary>
    /// A reference of a patient: an answer given in a questionnaire. Its property names are the
    /// server's field names, so filters on the reference overview are built from them.
    /// </summary>
    public interface IReferenceObjectModel : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Gets the answering (filled in questionnaire) the reference belongs to.
        /// </summary>
        IReferenceAnswering BeantwoordingIntern { get; }

        /// <summary>
        /// Gets the question the reference answers.
        /// </summary>
        IReferenceQuestion VraagIntern { get; }
    }
}
