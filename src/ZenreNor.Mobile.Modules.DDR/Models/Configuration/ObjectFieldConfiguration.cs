using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Provides a configuration for an object field question.
	/// </summary>
	[UsedImplicitly]
	[Model("VRLIJST_OBJFCONF")]
	public class ObjectFieldConfiguration : BaseConfiguration, IObjectFieldConfiguration, ILookupFieldsConfiguration
	{
		/// <inheritdoc />
		public bool IsEditable => (bool) this["Editable"].Value;

		/// <inheritdoc />
		public string DisplayFields => (string) this["DisplayFields"].Value;

		/// <inheritdoc />
		public string DescriptionField => (string) this["DescriptionField"].Value;

		/// <inheritdoc />
		public bool ObjectFieldHasLookup => (bool) this["ObjectFieldHasLookUp"].Value;

		/// <inheritdoc />
		public ObjectFieldConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
