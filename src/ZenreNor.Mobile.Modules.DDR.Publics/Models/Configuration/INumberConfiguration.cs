namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    /// <summary>
    /// The configuration of a numeric question: its minimum, maximum and number of decimals.
    /// </summary>
    public interface INumberConfiguration : IBaseConfiguration
    {
    }
}
