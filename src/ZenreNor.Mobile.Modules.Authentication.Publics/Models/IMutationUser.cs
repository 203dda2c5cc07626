/*
 * Validatable model of a mutation user, exposing a user description.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	using ZenreNor.Mobile.Core;
	using ZenreNor.Mobile.Core.Data;

	public interface IMutationUser : IObjectModel, ISupportsValidation
	{
		string UserDescription { get; }
	}
}
