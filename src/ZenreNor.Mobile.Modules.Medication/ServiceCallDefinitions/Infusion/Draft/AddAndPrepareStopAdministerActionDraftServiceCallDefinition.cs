/*
 * Asks the draft service to add and prepare a stop registration for an infusion administration,
 * returning the prepared draft as one object. The constructor stores the prescription,
 * dosage-on-time and action-model references and hands the caller's view and an editable flag of
 * true to the base. ExecuteCallAsync builds view options from the draft data template and that
 * view with WithData, sets EditableObjects from Editable, and forwards the three references to
 * AddAndPrepareStopAdministerActionDraftAsync.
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
	/// Service call definitie voor het toevoegen en prepareren van een stop-registratie van een infuusbeheer-administratie
	/// </summary>
	[RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), nameof(IAdministerActionDraftServiceAsync.AddAndPrepareStopAdministerActionDraftAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class AddAndPrepareStopAdministerActionDraftServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionDraftServiceAsync>
	{
		/// <summary>
		/// This is a const because the RequiresHasDataTemplate attribute takes it as an argument.
		/// </summary>
		private const string DataTemplate = "AdministerActionDraftDataTemplate";

		private HiXObjectReference _prescriptionId;
		private HiXObjectReference _dosageOnTimeId;
		private HiXObjectReference _actionModelId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		public AddAndPrepareStopAdministerActionDraftServiceCallDefinition(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModelId, string view)
			: base(view, true)
		{
			_prescriptionId = prescriptionId;
			_dosageOnTimeId = dosageOnTimeId;
			_actionModelId = actionModelId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, View, ServiceDataOptions.WithData);
			viewOptions.EditableObjects = Editable;
			return await GetService(context).AddAndPrepareStopAdministerActionDraftAsync(_prescriptionId, _dosageOnTimeId, _actionModelId, viewOptions);
		}
	}
}
