/*
 * Requests a new consult registration for an objects provider under a given access level. It
 * returns the registration as an editable exchange object, built with the V2 draft template and
 * the registration draft view. The provider, template and sub-dossier ids go to the shared base
 * constructor, and only the access level id is kept here.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration
{
	[RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.AddConsultRegistrationForAccessLevelAsync))]
	internal class AddConsultRegistrationForAccessLevelServiceCallDefinition : AddConsultRegistrationBaseServiceCallDefinition
	{
		private readonly HiXObjectReference _accessLevelId;

		/// <summary>
		/// Both optional ids default to null and are handed to the base constructor as they are.
		/// </summary>
		public AddConsultRegistrationForAccessLevelServiceCallDefinition(HiXObjectReference objectsProviderId, HiXObjectReference  accessLevelId, HiXObjectReference templateId = null, HiXObjectReference patientSubDossierId = null) : base(
            objectsProviderId, templateId, patientSubDossierId)
		{
            _accessLevelId = accessLevelId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// The template name is fixed to V2 here, while the dossier variant chooses between V3
			// and V2 at run time.
			var options = base.CreateViewOptions(context, "ConsultRegistrationDraftTemplateV2", Views.RegistrationDraftViewName, serviceDataOptions: ServiceDataOptions.EditableObjects);
			options.EditableObjects = true;

			return await base.GetService(context).AddConsultRegistrationForAccessLevelAsync(_objectsProviderId, _accessLevelId, _templateId, _patientSubDossierId, options);
		}
	}
}
