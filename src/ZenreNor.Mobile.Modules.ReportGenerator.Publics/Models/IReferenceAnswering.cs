namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models
{
    /// <summary>
    /// The answering (filled in questionnaire) a reference belongs to.
    /// </summary>
    public interface IReferenceAnswering
    {
        /// <summary>
        /// Gets the id of the questionnaire type.
        /// </summary>
        string VrlijstTypeID { get; }

        /// <summary>
        /// Gets the id of the dossier the answering was made in.
        /// </summary>
        string DossierID { get; }

        /// <summary>
        /// Gets the dossier the answering was made in.
        /// </summary>
        IReferenceDossier Dossier { get; }
    }
}
