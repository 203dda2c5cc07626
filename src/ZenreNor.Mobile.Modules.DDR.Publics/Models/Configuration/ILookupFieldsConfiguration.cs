/*
 * Contract exposing only a display-fields string, with no object model base.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
	public interface ILookupFieldsConfiguration
	{
		string DisplayFields { get; }
	}
}
