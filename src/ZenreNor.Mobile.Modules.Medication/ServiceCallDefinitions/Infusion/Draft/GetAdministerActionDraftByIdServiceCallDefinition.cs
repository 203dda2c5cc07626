/*
 * Loads one infusion administer-action draft by reference and returns it as an object. The
 * constructor stores the reference and passes the view with editable set to false.
 * ExecuteCallAsync builds view options from the draft data template and that view with WithData,
 * sets EditableObjects from Editable, and calls GetAdministerActionDraftByIdAsync with the stored
 * reference.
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
	/// Service call definitie voor het laden van administer-action-draft
	/// </summary>
	[RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), nameof(IAdministerActionDraftServiceAsync.GetAdministerActionDraftByIdAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class GetAdministerActionDraftByIdServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionDraftServiceAsync>
	{
		/// <summary>
		/// This is a const because the RequiresHasDataTemplate attribute takes it as an argument.
		/// </summary>
		private const string DataTemplate = "AdministerActionDraftDataTemplate";

		private HiXObjectReference _administerActionId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		public GetAdministerActionDraftByIdServiceCallDefinition(HiXObjectReference administerActionId, string view)
			: base(view, false)
		{
			_administerActionId = administerActionId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateViewOptions(context, DataTemplate, View, ServiceDataOptions.WithData);
			viewOptions.EditableObjects = Editable;
			return await GetService(context).GetAdministerActionDraftByIdAsync(_administerActionId, viewOptions);
		}
	}
}
