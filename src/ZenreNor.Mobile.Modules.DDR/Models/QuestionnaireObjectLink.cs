using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
	/// <summary>
	/// Provides a questionnaire object link.
	/// </summary>
	[Model("VRLIJST_OBJ_ASSO")]
	public class QuestionnaireObjectLink : ObjectModel, IQuestionnaireObjectLink
	{
		/// <inheritdoc />
		public string LinkedObjectClassId => (string) this["Alias"].Value;

		/// <inheritdoc />
		public bool CopyHistory => (bool?) this["CopyHistory"]?.Value ?? false;

		/// <inheritdoc />
		public IQuestionnaire? Questionnaire => this["Vragenlijst"]?.Value as IQuestionnaire;

		/// <inheritdoc />
		public QuestionnaireObjectLink(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
