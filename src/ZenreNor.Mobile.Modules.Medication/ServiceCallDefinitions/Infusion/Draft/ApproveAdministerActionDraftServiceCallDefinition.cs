/*
 * Approves a change to an infusion administer-action draft and returns the resulting object. The
 * constructor stores the draft reference and passes the view with editable set to false.
 * ExecuteCallAsync builds view options from the draft data template and that view with WithData,
 * copies Editable into EditableObjects, and sends the reference with the options to
 * ApproveAdministerActionDraftAsync.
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
	/// Service call definitie voor het goedkeuren van een wijziging van een registratie van een infuusbeheer-administratie
	/// </summary>
	[RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), nameof(IAdministerActionDraftServiceAsync.ApproveAdministerActionDraftAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class ApproveAdministerActionDraftServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionDraftServiceAsync>
	{
		/// <summary>
		/// This is a const because the RequiresHasDataTemplate attribute above uses it as its
		/// argument.
		/// </summary>
		private const string DataTemplate = "AdministerActionDraftDataTemplate";

		private HiXObjectReference _administerActionDraftId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		public ApproveAdministerActionDraftServiceCallDefinition(HiXObjectReference administerActionDraftId, string view)
			: base(view, false)
		{
			_administerActionDraftId = administerActionDraftId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, View, ServiceDataOptions.WithData);
			// The base constructor received false, so this sets EditableObjects to false.
			viewOptions.EditableObjects = Editable;
			return await GetService(context).ApproveAdministerActionDraftAsync(_administerActionDraftId, viewOptions);
		}
	}
}
