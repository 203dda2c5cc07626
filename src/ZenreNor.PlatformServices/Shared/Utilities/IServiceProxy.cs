namespace ZenreNor.PlatformServices.Shared.Utilities
{
    /// <summary>
    /// Marks a generated proxy that packs each contract call into an <see cref="ActionInfo"/> and hands it to
    /// the worker it was created with (see <see cref="ServiceProxyLocator"/>).
    /// </summary>
    public interface IServiceProxy
    {
    }
}
