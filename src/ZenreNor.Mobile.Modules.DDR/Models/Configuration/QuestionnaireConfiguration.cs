using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Provides a configuration for a <see cref="IQuestionnaire"/>.
	/// </summary>
	[Model("VRLIJST_VRLCONF")]
	internal class QuestionnaireConfiguration : BaseConfiguration, IQuestionnaireConfiguration
	{
		/// <summary>
		/// Creates an instance of <see cref="QuestionnaireConfiguration"/>.
		/// </summary>
		/// <param name="dataSource">The <see cref="ExchangeObject"/> for this questionnaire.</param>
		public QuestionnaireConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <inheritdoc />
		public bool HideTitle => this["HideTitle"]?.Value as bool? ?? false;
	}
}
