using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.Models
{
	/// <summary>
	/// The choices of the registration filters (MDC_PATFILTERINPUT): the kinds of consultation and
	/// the locations.
	/// </summary>
	public class MdcRegistrationFilterData : ObjectModel
	{
		/// <summary>
		/// Wraps the filter data as the server sent it.
		/// </summary>
		public MdcRegistrationFilterData(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the kinds of consultation (MDC_DEFINITION) to choose from; null when the data has none.
		/// </summary>
		public IEnumerable<IObjectModel> MdcDefinitions => this[nameof(MdcDefinitions)].ObjectModelFieldValueToCollection<IObjectModel>();

		/// <summary>
		/// Gets the locations (CSZISLIB_LOCCODE) to choose from; null when the data has none.
		/// </summary>
		public IEnumerable<IObjectModel> Locations => this[nameof(Locations)].ObjectModelFieldValueToCollection<IObjectModel>();
	}
}
