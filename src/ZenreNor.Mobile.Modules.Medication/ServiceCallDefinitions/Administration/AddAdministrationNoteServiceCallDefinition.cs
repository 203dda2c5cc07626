/*
 * Sends a free-text note for one medication administration to the online administration service
 * and returns the resulting object. The constructor stores the administration reference and the
 * note. ExecuteCallAsync builds view options from the administration data template and the
 * Administration view, switches on field and object validation, and passes the reference, the note
 * and the options to AddAdministrationNoteAsync.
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
	/// Service call definitie voor het toevoegen van een aantekening bij een medicatie-administratie.
	/// </summary>
	[RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.AddAdministrationNoteAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	public class AddAdministrationNoteServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
	{
		/// <summary>
		/// This is a const because the RequiresHasDataTemplate attribute above takes it as an
		/// argument, and attribute arguments must be compile-time constants.
		/// </summary>
		private const string DataTemplate = "AdministrationDataTemplate";

		private readonly HiXObjectReference _administrationId;
		private readonly string _note;
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Online;
		protected override string ResultClassId { get; } = "MEDICAT_DEELLST";

		public AddAdministrationNoteServiceCallDefinition(HiXObjectReference administrationId, string note)
		{
			_administrationId = administrationId;
			_note = note;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, ApplicationInfo.ApplicationViewFolder + "Administration", ServiceDataOptions.DataIfAvailable);
			// Both validation flags are set after CreateViewOptions returns and before the service
			// call, so they go out with this request.
			viewOptions.ValidateFields = true;
			viewOptions.ValidateObjects = true;
			return await GetService(context).AddAdministrationNoteAsync(_administrationId, _note, viewOptions).ConfigureAwait(false);
		}
	}
}
