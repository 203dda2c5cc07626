namespace ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels
{
    /// <summary>
    /// An item that can stand in a region field collection of an activity.
    /// </summary>
    public interface IRegionFieldContainer
    {
    }
}
