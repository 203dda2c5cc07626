namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    /// <summary>
    /// The configuration of an option list question, such as whether a free text option is offered.
    /// </summary>
    public interface IOptionListConfiguration : IBaseConfiguration
    {
    }
}
