/*
 * Creates a consult registration draft for an objects provider in a given patient sub-dossier and
 * returns it as an editable exchange object. Before the service call, the data template is chosen
 * at run time from a V3 and a V2 candidate, and that choice feeds the view options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration
{
	[RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.AddConsultRegistrationWithContextAndTemplateAsync))]
	[RequiresHasDataTemplate("ConsultRegistrationDraftTemplateV2")]
	internal class AddConsultRegistrationWithDossierServiceCallDefinition: AddConsultRegistrationBaseServiceCallDefinition
	{
		private readonly HiXObjectReference _patientSubDossierId;

		/// <summary>
		/// Only the provider and template ids reach the base constructor. The sub-dossier id is
		/// kept in this class's own field, and that field is what the call sends.
		/// </summary>
		public AddConsultRegistrationWithDossierServiceCallDefinition(HiXObjectReference objectsProviderId, HiXObjectReference patientSubDossierId, HiXObjectReference templateId = null) : base(objectsProviderId, templateId)
		{
			_patientSubDossierId = patientSubDossierId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var dataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[] {"ConsultRegistrationDraftTemplateV3", "ConsultRegistrationDraftTemplateV2"});
			var options = base.CreateViewOptions(context, dataTemplate, Views.RegistrationDraftViewName, serviceDataOptions: ServiceDataOptions.EditableObjects);
			options.EditableObjects = true;

			return await GetService(context).AddConsultRegistrationWithContextAndTemplateAsync(_objectsProviderId, _patientSubDossierId, _templateId, options);
		}
	}
}
