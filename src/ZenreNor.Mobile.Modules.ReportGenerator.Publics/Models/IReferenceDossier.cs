namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models
{
    /// <summary>
    /// The dossier an answering of a reference was made in.
    /// </summary>
    public interface IReferenceDossier
    {
        /// <summary>
        /// Gets the code of the sub dossier (specialism).
        /// </summary>
        string SubDossierCode { get; }
    }
}
