namespace ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels
{
    /// <summary>
    /// Takes no arguments. Handlers read the loaded fields from the view model itself.
    /// </summary>
    public delegate void FieldsLoaded();

    /// <summary>
    /// Deze interface beschrijft welke dingen deze view model moet hebben.
    /// </summary>
    public interface IWorkflowFieldsViewModel
    {
        /// <summary>
        /// Event dat gelanceerd wordt wanneer alle velden klaar zijn.
        /// </summary>
        event FieldsLoaded OnFieldsLoaded;
    }
}
