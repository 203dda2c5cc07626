using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Admittance.Repositories
{
	/// <summary>
	/// De repository voor een afdeling met functies voor
	/// * afdelingen
	/// </summary>
	public class WardRepository : Repository, IWardRepository
	{
		internal WardRepository()
		{

		}
		/// <summary>
		/// Class id literal used for wards.
		/// </summary>
		public static string WardClassId = "OPNAME_AFDELING";
		/// <summary>
		/// Display name of a ward, from its own resource key.
		/// </summary>
		public static string WardDisplayName = ServiceLocator.Default.GetService<IResourceService>().GetResource("Admittance", "Ward_DisplayName");

		/// <summary>
		/// Construeert de servicecaller voor de afdelingen.
		/// </summary>
		/// <returns>De servicecaller voor de afdelingen.</returns>
		public IServiceCaller<IEnumerable<IWard>> WardServiceCaller(List<string> globalWardsFilter = null)
		{
			// The filter is optional and passed on unchanged, including when it is null.
			return Factory.CreateCollectionServiceCaller<IWard, WardObject>(new GetWardServiceCallDefinition(globalWardsFilter));
		}
	}
}
