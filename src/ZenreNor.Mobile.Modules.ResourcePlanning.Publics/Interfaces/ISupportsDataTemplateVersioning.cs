namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces
{
    /// <summary>
    /// This interface is implemented by objects that support data template versioning.
    /// </summary>
    public interface ISupportsDataTemplateVersioning
    {
        /// <summary>
        /// Contains all known data templates.
        /// </summary>
        string[] AllTemplates { get; }
        
        /// <summary>
        /// Contains the data template that is currently in use.
        /// </summary>
        string CurrentTemplate { get; }
    }
}
