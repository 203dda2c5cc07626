using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Represents the configuration for a calculation question.
	/// </summary>
	[Model("VRLIJST_CALCONF")]
	internal class CalculationConfiguration : ObjectModel, ICalculationConfiguration
	{
		/// <summary>
		/// Creates an instance of <see cref="CalculationConfiguration"/>.
		/// </summary>
		/// <param name="exchangeObject">The <see cref="ExchangeObject"/> with the configuration.</param>
		public CalculationConfiguration(ExchangeObject exchangeObject) : base(exchangeObject)
		{
		}

		/// <summary>
		/// Gets a value indicating if the calculation is editable.
		/// </summary>
		public bool IsEditable => this["Editable"]?.Value as bool? ?? false;

		/// <summary>
		/// Gets the <see cref="IAnswerSetStepItemModel"/> for this calculation.
		/// </summary>
		public IAnswerSetStepItemModel AnswerSetStepItem { get; set; }
	}
}
