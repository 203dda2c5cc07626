/*
 * Sends one changed element value for an infusion administer-action draft to the draft service and
 * returns the updated draft as an object. The constructor stores the draft reference and the value
 * and passes the view with editable set to true. ExecuteCallAsync builds view options from the
 * draft data template with WithData, sets EditableObjects from Editable, and forwards the
 * reference, the value and the options to UpdateAdministerActionDraftAsync.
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
	/// Service call definitie voor het het updaten van administer-action-draft
	/// </summary>
	[RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), nameof(IAdministerActionDraftServiceAsync.UpdateAdministerActionDraftAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class UpdateAdministerActionDraftServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionDraftServiceAsync>
	{
		/// <summary>
		/// This is a const because the RequiresHasDataTemplate attribute takes it as an argument.
		/// </summary>
		private const string DataTemplate = "AdministerActionDraftDataTemplate";

		private HiXObjectReference _administerActionDraftId;
		private ElementValue _value;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		public UpdateAdministerActionDraftServiceCallDefinition(HiXObjectReference administerActionDraftId, ElementValue value, string view)
			: base(view, true)
		{
			_administerActionDraftId = administerActionDraftId;
			_value = value;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, View, ServiceDataOptions.WithData);
			viewOptions.EditableObjects = Editable;
			return await GetService(context).UpdateAdministerActionDraftAsync(_administerActionDraftId, _value, viewOptions);
		}
	}
}
