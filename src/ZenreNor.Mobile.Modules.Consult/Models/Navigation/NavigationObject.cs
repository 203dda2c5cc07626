using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Navigation
{
	/// <summary>
	/// Gegevensmodel navigatieobject
	/// </summary>
	[Model("CONSULT_NAVOBJ")]
	public class NavigationObject : BaseNodeObject, INavigationObject
	{
		/// <summary>
		/// Constructor die een gegevensmodel voor de verstuurde gegevens van een navigatieobject
		/// construeert op basis van de ontvangen gegevens.
		/// </summary>
		/// <param name="dataSource">Gegevensbron van het gegevensmodel.</param>
		public NavigationObject(ExchangeObject dataSource)
			: base(dataSource) {}
	}
}
