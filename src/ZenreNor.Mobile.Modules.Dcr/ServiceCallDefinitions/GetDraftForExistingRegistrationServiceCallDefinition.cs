/*
 * Requests an editable draft of an existing registration. The constructor stores the registration
 * reference, the template and the view. ExecuteCallAsync builds view options from the template and
 * view, switches EditableObjects on, and passes the reference and those options to
 * GetDraftForExistingRegistrationAsync.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.GetDraftForExistingRegistrationAsync))]
	[RequiresHasDataTemplate("DcrRegistrationIdDataTemplate")]
	internal class GetDraftForExistingRegistrationServiceCallDefinition : HasServiceCallDefinition<IDcrRegistrationServiceAsync, ExchangeObject>,
		IPerformLiveCallDuringOfflineMode
	{
		private readonly HiXObjectReference _registrationId;
		private readonly string _dataTemplate;
		private readonly string _view;

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		public GetDraftForExistingRegistrationServiceCallDefinition(HiXObjectReference registrationId, string dataTemplate, string view)
		{
			_registrationId = registrationId;
			_dataTemplate = dataTemplate;
			_view = view;
		}

		/// <inheritdoc />
		protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, _dataTemplate, _view);
			// The flag is set on the options object after it is created and before the service
			// call. Setting it after the call would not affect the request.
			viewOptions.EditableObjects = true;

			return GetService(context).GetDraftForExistingRegistrationAsync(_registrationId, viewOptions);
		}
	}
}
