namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	using ZenreNor.Mobile.Core.Data;

	/// <summary>
	/// A context filter role of the user; its fields are reached through the ObjectModel indexer.
	/// </summary>
	public interface IContextFilterRole : IObjectModel
	{
	}
}
