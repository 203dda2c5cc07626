/*
 * Contract exposing one read-only editable flag, with no object model base.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    public interface IObjectFieldConfiguration
    {
	    bool IsEditable { get; }
    }
}
