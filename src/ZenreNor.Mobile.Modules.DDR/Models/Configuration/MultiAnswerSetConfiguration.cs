using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Contains the configuration for a multi answer set.
	/// </summary>
	[UsedImplicitly]
	[Model("VRLIJST_MASCONF")]
	public class MultiAnswerSetConfiguration : BaseConfiguration
	{
		/// <summary>
		/// Gets a value indicating if the data in a multi answer set should resolve to the correct multi registration.
		/// </summary>
		public bool FieldPathBasedOnMultiRegistrations => (bool) this["FieldPathBasedOnMultiRegistrations"].Value;

		/// <summary>
		/// Gets if sub questionnaires should be displayed seperated in different tabs.
		/// </summary>
		public bool ShowOnTabs => (bool) this["ShowOnTabs"].Value;

		/// <summary>
		/// Gets if the multi questionnaire should be rendered without the option of expanding or collapsing sub
		/// questionnaires.
		/// </summary>
		public bool HideExpander => (bool) this["HideExpander"].Value;

		/// <inheritdoc />
		public MultiAnswerSetConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
