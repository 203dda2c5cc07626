namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Marks a service call definition that is executed against the server even when the app is in offline mode.
    /// </summary>
    public interface IPerformLiveCallDuringOfflineMode
    {
    }
}
