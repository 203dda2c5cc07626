namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Keeps the changes made in offline mode until they are uploaded.
    /// </summary>
    public interface IOfflineMutationService
    {
    }
}
