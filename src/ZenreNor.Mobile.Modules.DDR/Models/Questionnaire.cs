using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Utilities.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
	/// <summary>
	/// Represents a questionnaire of questions.
	/// </summary>
	[Model("VRLIJST_LIJSTDEF")]

	public class Questionnaire : ObjectModel, IQuestionnaire
	{
		/// <inheritdoc />
		public IEnumerable<ITreelayItem> Items => this["Items"].AsCollectionValue<ITreelayItem>();

		/// <inheritdoc />
		public string Name => this["Naam"].DisplayValue;

		/// <inheritdoc />
		public IQuestionnaireObjectLink? QuestionnaireObjectLink => this["Koppeling"].Value as IQuestionnaireObjectLink;

		/// <inheritdoc />
		public Questionnaire(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
