/*
 * Administers and finalizes an infusion administer-action draft. The result is an object paired
 * with a PostStatus, so this class derives from the base that takes a result type rather than from
 * the single-object base. The constructor stores the draft reference and batch number and marks
 * the view as not editable. ExecuteCallAsync builds view options from the administer-action
 * template and forwards the reference, the batch number and the options to
 * AdministerAndFinalizeAdministerActionDraftAsync.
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
	/// Service call definitie voor het definitief opslaan van een wijziging van een registratie van een infuusbeheer-administratie
	/// </summary>
	[RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), nameof(IAdministerActionDraftServiceAsync.AdministerAndFinalizeAdministerActionDraftAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class AdministerAndFinalizeAdministerActionDraftServiceCallDefinition : MedicationBaseServiceCallDefinition<IAdministerActionDraftServiceAsync, ExchangeObjectWithStatus<PostStatus>>
	{
		/// <summary>
		/// Unlike the draft-editing definitions, this one names the administer-action template
		/// rather than the draft template. It must stay const because the attribute takes it as an
		/// argument.
		/// </summary>
		private const string DataTemplate = "AdministerActionDataTemplate";

		private HiXObjectReference _administerActionDraftId;
		private string _batchNumber;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		public AdministerAndFinalizeAdministerActionDraftServiceCallDefinition(HiXObjectReference administerActionDraftId, string batchNumber, string view)
			: base(view, false)
		{
			_administerActionDraftId = administerActionDraftId;
			_batchNumber = batchNumber;
		}

		protected override async Task<ExchangeObjectWithStatus<PostStatus>> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, View, ServiceDataOptions.WithData);
			viewOptions.EditableObjects = Editable;
			return await GetService(context).AdministerAndFinalizeAdministerActionDraftAsync(_administerActionDraftId, _batchNumber, viewOptions);
		}
	}
}
