/*
 * Validates an infusion administer-action draft together with a batch number and returns an object
 * paired with a PostStatus. It therefore derives from the base that takes a result type. The
 * constructor stores the draft reference and batch number and passes the view as not editable.
 * ExecuteCallAsync builds view options from the draft data template with WithData and forwards
 * everything to ValidateAdministerActionDraftAsync.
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
	/// Service call definitie voor het valideren van een registratie van een infuusbeheer-administratie
	/// </summary>
	[RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), nameof(IAdministerActionDraftServiceAsync.ValidateAdministerActionDraftAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class ValidateAdministerActionDraftServiceCallDefinition : MedicationBaseServiceCallDefinition<IAdministerActionDraftServiceAsync, ExchangeObjectWithStatus<PostStatus>>
	{
		/// <summary>
		/// Unlike the two finalize definitions, validation names the draft template rather than the
		/// administer-action template. It is const so the attribute can take it.
		/// </summary>
		private const string DataTemplate = "AdministerActionDraftDataTemplate";

		private HiXObjectReference _administerActionDraftId;
		private string _batchNumber;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		public ValidateAdministerActionDraftServiceCallDefinition(HiXObjectReference administerActionDraftId, string batchNumber, string view)
			: base(view, false)
		{
			_administerActionDraftId = administerActionDraftId;
			_batchNumber = batchNumber;
		}

		protected override async Task<ExchangeObjectWithStatus<PostStatus>> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, View, ServiceDataOptions.WithData);
			viewOptions.EditableObjects = Editable;
			return await GetService(context).ValidateAdministerActionDraftAsync(_administerActionDraftId, _batchNumber, viewOptions);
		}
	}
}
