namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    /// <summary>
    /// The configuration of a memo question.
    /// </summary>
    public interface IMemoConfiguration : IBaseConfiguration
    {
    }
}
