/*
 * Adds a consult registration through the consult registration service, sending the objects
 * provider id and optional template id together with view options. The data template name is
 * chosen at runtime from a V3 and a V2 name before the view options are built.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dcr.ViewModels;
using ZenreNor.Mobile.Modules.Dossier.ViewModels;
using ZenreNor.Mobile.Modules.PredefinedText.ViewModels;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration
{
	/// <summary>
	/// The declared template requirement is V2, while the call itself may use the V3 name returned
	/// at runtime.
	/// </summary>
	[RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.AddConsultRegistrationWithTemplateAsync))]
	[RequiresHasDataTemplate( "ConsultRegistrationDraftTemplateV2" )]
	internal class AddConsultRegistrationServiceCallDefinition : AddConsultRegistrationBaseServiceCallDefinition
	{
		/// <inheritdoc />
		public AddConsultRegistrationServiceCallDefinition( HiXObjectReference objectsProviderId, HiXObjectReference templateId = null ) : base( objectsProviderId, templateId )
		{
		}

		/// <inheritdoc/>
		protected override async Task<ExchangeObject> ExecuteCallAsync( ServiceCallContext context )
		{
			// Ophalen juiste dataTemplate naam
			string dataTemplateName = await VersionChecker.DataTemplateVersionerAsync( "ConsultRegistrationDraftTemplateV3", "ConsultRegistrationDraftTemplateV2" );

			ServiceViewOptions viewOptions = CreateViewOptions( context, dataTemplateName, Constants.Views.RegistrationDraftViewName );
			viewOptions.EditableObjects = true;

			// The _templateId field may be null, since the constructor defaults it, and it is
			// passed on unchanged.
			return await GetService( context ).AddConsultRegistrationWithTemplateAsync( _objectsProviderId, _templateId, viewOptions );
		}
	}
}
