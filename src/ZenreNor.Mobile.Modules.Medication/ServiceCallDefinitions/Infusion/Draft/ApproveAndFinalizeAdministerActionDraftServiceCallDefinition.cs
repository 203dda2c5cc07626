/*
 * Approves and finalizes an infusion administer-action draft in one call, returning an object
 * paired with a PostStatus. It therefore derives from the base that takes a result type. The
 * constructor stores the draft reference and batch number and passes the view as not editable.
 * ExecuteCallAsync builds view options from the administer-action template with WithData and
 * forwards the reference, the batch number and the options to
 * ApproveAndFinalizeAdministerActionDraftAsync.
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
	/// Service call definitie voor het goedkeuren en definitief maken van een wijziging van een registratie van een infuusbeheer-administratie
	/// </summary>
	[RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), nameof(IAdministerActionDraftServiceAsync.ApproveAndFinalizeAdministerActionDraftAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class ApproveAndFinalizeAdministerActionDraftServiceCallDefinition : MedicationBaseServiceCallDefinition<IAdministerActionDraftServiceAsync, ExchangeObjectWithStatus<PostStatus>>
	{
		/// <summary>
		/// This uses the same administer-action template as the administer-and-finalize definition,
		/// not the draft template. It is const so the attribute can take it.
		/// </summary>
		private const string DataTemplate = "AdministerActionDataTemplate";

		private HiXObjectReference _administerActionDraftId;
		private string _batchNumber;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		public ApproveAndFinalizeAdministerActionDraftServiceCallDefinition(HiXObjectReference administerActionDraftId, string batchNumber, string view)
			: base(view, false)
		{
			_administerActionDraftId = administerActionDraftId;
			_batchNumber = batchNumber;
		}

		protected override async Task<ExchangeObjectWithStatus<PostStatus>> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, View, ServiceDataOptions.WithData);
			viewOptions.EditableObjects = Editable;
			return await GetService(context).ApproveAndFinalizeAdministerActionDraftAsync(_administerActionDraftId, _batchNumber, viewOptions);
		}
	}
}
