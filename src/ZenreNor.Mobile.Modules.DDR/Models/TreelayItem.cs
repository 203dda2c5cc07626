using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
	/// <summary>
	/// Represents a question within a larger questionnaire.
	/// </summary>
	[Model("VRLIJST_TREELAY")]
	public class TreelayItem : ObjectModel, ITreelayItem
	{
		/// <inheritdoc />
		public TreelayItem(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <inheritdoc />
		public IBaseConfiguration? ConfigurationObject => this["ControlConfigObject"]?.Value as IBaseConfiguration;

		/// <inheritdoc />
		public IQuestion? Question => this["Vraag"]?.Value as IQuestion;

		/// <inheritdoc />
		public IQuestionnaire? Questionnaire => this["Lijst"]?.Value as IQuestionnaire;

		/// <inheritdoc />
		public bool IsList => this["IsLijst"]?.Value as bool? ?? false;
	}
}
