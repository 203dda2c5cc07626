/*
 * Hands out service callers that fetch the filter data for the registration list. The base
 * repository's factory turns each result into a FilterData model.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Repositories;
using ZenreNor.Mobile.Modules.EmergencyRoom.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Repositories
{
	public class FilterDataRepository : Repository, IFilterDataRepository
	{
		public const string FilterDataDataTemplate = "ActiveRegistrationFilterData";
		public const string FilterDataDataTemplateV2 = "ActiveRegistrationFilterDataV2";
		/// <summary>
		/// This view path joins the application view folder with the first template name, not the
		/// V2 name. It is computed once, when the type is initialised.
		/// </summary>
		public static string FilterDataView = ApplicationInfo.ApplicationViewFolder + FilterDataDataTemplate;

		public IServiceCaller<IFilterData> GetFilterDataServiceCaller()
		{
			var callDefinition = new FilterDataServiceCallDefinition();

			return Factory.CreateObjectServiceCaller<IFilterData, Models.FilterData>(callDefinition);
		}
	}
}
