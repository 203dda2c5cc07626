using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.Models
{
	/// <summary>
	/// A kind of multidisciplinary consultation (MDC_DEFINITION).
	/// </summary>
	[Model("MDC_DEFINITION")]
	public class MdcDefinition : ObjectModel
	{
		/// <summary>
		/// Wraps the definition as the server sent it.
		/// </summary>
		public MdcDefinition(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the questionnaire of the preparation form that participants fill in before the
		/// consultation.
		/// </summary>
		public IObjectModel MdcAnswerSetPreparation => this[nameof(MdcAnswerSetPreparation)].Value as IObjectModel;
	}
}
