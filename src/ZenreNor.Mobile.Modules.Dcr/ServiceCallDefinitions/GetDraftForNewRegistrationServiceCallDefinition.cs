/*
 * Requests an editable draft for a new registration of a given type, optionally linked to another
 * object. The constructor stores the type reference, the nullable linked reference, the template
 * and the view. ExecuteCallAsync builds view options, sets EditableObjects, and passes the type,
 * the link and the options to GetDraftForNewRegistrationAsync.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.GetDraftForNewRegistrationAsync))]
	[RequiresHasDataTemplate("DcrRegistrationIdDataTemplate")]
	internal class GetDraftForNewRegistrationServiceCallDefinition : HasServiceCallDefinition<IDcrRegistrationServiceAsync, ExchangeObject>,
		IPerformLiveCallDuringOfflineMode
	{
		private readonly HiXObjectReference _registrationType;
		/// <summary>
		/// This reference may be null. No check is made here, and null is forwarded as the linked
		/// object.
		/// </summary>
		private readonly HiXObjectReference? _linkedObjectReference;
		private readonly string _dataTemplate;
		private readonly string _view;

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		public GetDraftForNewRegistrationServiceCallDefinition(HiXObjectReference registrationType, HiXObjectReference? linkedObjectReference, string dataTemplate, string view)
		{
			_registrationType = registrationType;
			_linkedObjectReference = linkedObjectReference;
			_dataTemplate = dataTemplate;
			_view = view;
		}

		/// <inheritdoc />
		protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, _dataTemplate, _view);
			// As with existing drafts, the flag is switched on between creating the options and
			// sending them.
			viewOptions.EditableObjects = true;
			
			return GetService(context).GetDraftForNewRegistrationAsync(_registrationType, _linkedObjectReference, viewOptions);
		}
	}
}
