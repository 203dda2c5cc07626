/*
 * Approves one medication administration through the online administration service and returns the
 * resulting object. ExecuteCallAsync builds query options rather than view options, using the
 * administration data template, the Administration view and WithData. It then passes them with the
 * stored reference to ApproveAdministrationAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
	/// <summary>
	/// ServiceCallDefinition voor ApproveAdministrationAsync
	/// </summary>
	public class ApproveAdministrationServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
	{
		private const string DataTemplate = "AdministrationDataTemplate";

		/// <summary>
		/// Set only by the constructor and handed to the service unchanged.
		/// </summary>
		private HiXObjectReference _administrationId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		protected override string ResultClassId => "MEDICAT_DEELLST";

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Online;

		public ApproveAdministrationServiceCallDefinition(HiXObjectReference administrationId)
		{
			_administrationId = administrationId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// The view path is the application view folder with "Administration" appended, the
			// same path the note call builds.
			var query = CreateQueryOptions(context, DataTemplate, ApplicationInfo.ApplicationViewFolder + "Administration", ServiceDataOptions.WithData);
			return await GetService(context).ApproveAdministrationAsync(_administrationId, query);
		}
	}
}
