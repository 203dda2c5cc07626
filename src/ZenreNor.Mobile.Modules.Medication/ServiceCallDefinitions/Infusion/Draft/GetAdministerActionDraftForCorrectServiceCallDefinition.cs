/*
 * Loads an infusion administer-action draft and prepares it for correction, returning it as one
 * object. The constructor stores the administer-action and prescription references and passes the
 * view with editable set to true. ExecuteCallAsync builds view options from the draft data
 * template with WithData, copies Editable into EditableObjects, and forwards both references to
 * GetAndPrepareCorrectAdministerActionDraftAsync, whose name differs from this class name.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion.Draft;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion.Draft
{
	/// <summary>
	/// Service call definitie voor het laden en prepareren van een administer action draft
	/// </summary>
	[RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), nameof(IAdministerActionDraftServiceAsync.GetAndPrepareCorrectAdministerActionDraftAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class GetAdministerActionDraftForCorrectServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionDraftServiceAsync>
	{
		/// <summary>
		/// This is a const because the RequiresHasDataTemplate attribute reads it.
		/// </summary>
		private const string DataTemplate = "AdministerActionDraftDataTemplate";

		private HiXObjectReference _administerActionId;
		private HiXObjectReference _prescriptionId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		public GetAdministerActionDraftForCorrectServiceCallDefinition(HiXObjectReference administerActionId, HiXObjectReference prescriptionId, string view)
			: base(view, true)
		{
			_administerActionId = administerActionId;
			_prescriptionId = prescriptionId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, View, ServiceDataOptions.WithData);
			viewOptions.EditableObjects = Editable;
			return await GetService(context).GetAndPrepareCorrectAdministerActionDraftAsync(_administerActionId, _prescriptionId, viewOptions);
		}
	}
}
