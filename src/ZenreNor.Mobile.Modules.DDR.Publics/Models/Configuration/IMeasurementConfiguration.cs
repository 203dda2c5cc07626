namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    /// <summary>
    /// The configuration of a measurement question: the parameter it measures and its options.
    /// </summary>
    public interface IMeasurementConfiguration : IBaseConfiguration
    {
    }
}
