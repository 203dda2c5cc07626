using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.GenericBalance.Models {

	/// <summary>
	/// Contains settings for a single balance component
	/// </summary>
	public class ComponentDefinition : ObjectModel, IComponentDefinition {

		/// <summary>
		/// Instantatiates a new instance of the <see cref="ComponentDefinition"/> class
		/// </summary>
		public ComponentDefinition(ExchangeObject dataSource) : base(dataSource) {
		}
	}
}
