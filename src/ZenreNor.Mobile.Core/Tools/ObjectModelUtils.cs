namespace ZenreNor.Mobile.Core.Tools
{
	using ZenreNor.Mobile.Core.Data;
	using System.Threading.Tasks;
	using ZenreNor.PlatformServices.Shared.Protocol;

	public static class ObjectModelUtils
	{
		/// <summary>
		/// Retrieves the information about a ViewField for the specified ObjectModel and it's field name
		/// </summary>
		/// <param name="model">The ObjectModel to get information from</param>
		/// <param name="fieldName">The field name of the ObjectModel's ViewField</param>
		/// <returns>Information about the received ViewField</returns>
		public static async Task<ViewFieldRef> GetViewFieldRefAsync(ObjectModel model, string fieldName)
		{
			// Views generated on the client have no server definition to look up.
			if (model.DataSource.ViewVersion.Uri == "~client")
			{
				// in a generated View, we cannot retrieve definitions by name
				return null;
			}
			ViewObject viewInformation;
			// Any failure to fetch the view is swallowed and reported as null.
			try
			{
				viewInformation = await model.ViewAccessor.GetViewAsync(model.DataSource.ViewVersion.GetViewIdentityOnly()).ConfigureAwait(false);
			}
			catch
			{
				return null;
			}
			// The indexer on Fields decides what happens for an unknown field name.
			return viewInformation.Fields[fieldName];
		}
	}
}
