namespace ZenreNor.Mobile.Core.XF.Application
{
    /// <summary>
    /// Marks a shell action as an option of the more view: it does its own work when executed
    /// instead of returning a view to navigate to.
    /// </summary>
    public interface IShellMoreOption
    {
    }
}
