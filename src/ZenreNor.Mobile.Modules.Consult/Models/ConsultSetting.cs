using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
	/// <summary>
	/// Gegevensmodel instelling
	/// </summary>
	[Model("CONSULT_SETTING")]
	public class ConsultSetting : ObjectModel, IConsultSetting
	{
		/// <summary>
		/// Gegevensmodel voor de bemiddelaar
		/// </summary>
		public IConsultCategory Category => (ConsultCategory) this["Categorie"].Value;
		
		/// <summary>
		/// Inhoudsobject
		/// </summary>
		public ObjectModel ContentObject => (ObjectModel) this["ContentObject"].Value;

		/// <summary>
		/// Zoeksleutel
		/// </summary>
		public string FastCode => (string) this["FastCode"].Value;

		/// <summary>
		/// Constructor die een gegevensmodel voor de verstuurde gegevens van een
		/// instelling construeert op basis van de ontvangen gegevens.
		/// </summary>
		/// <param name="dataSource">Gegevensbron van het gegevensmodel.</param>
		public ConsultSetting(ExchangeObject dataSource) 
			: base(dataSource) {}
	}
}
