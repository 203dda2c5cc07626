/*
 * Validatable log-on group model carrying a name and a description.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	using ZenreNor.Mobile.Core;
	using ZenreNor.Mobile.Core.Data;

	public interface ILogOnGroup : IObjectModel, ISupportsValidation
	{
		string Name { get; }
		string Description { get; }
	}
}
