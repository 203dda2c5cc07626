using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.DDR.Utilities.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
	/// <summary>
	/// Represents a question.
	/// </summary>
	[Model("VRLIJST_VRAGEN")]
	public class Question : ObjectModel, IQuestion
	{
		/// <inheritdoc />
		public Question(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <inheritdoc />
		public string ControlId => this["ControlID"].Value as string;

		/// <inheritdoc />
		public IBaseConfiguration ConfigurationObject => this["ConfiguratieObject"]?.Value as IBaseConfiguration;

		/// <inheritdoc />
		public IEnumerable<ITreelayItem>? Items => this["Items"].AsCollectionValue<ITreelayItem>();

		/// <inheritdoc />
		public IChoiceList? ChoiceList => this["KeuzeLijst"]?.Value as IChoiceList;

		/// <inheritdoc />
		public bool IsEmptyAllowed => this["MagLeeg"]?.Value as bool? ?? false;
	}
}
