/*
 * Fetches the navigation object for a consult registration and an objects provider from the
 * navigation node service. It first picks a data template from three versioned names and builds
 * editable view options for the navigation object view. It then passes five predefined text
 * setting types from the shared SupportedPredefinedTextTypeHolder instance along with those
 * options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.Mobile.Modules.PredefinedText.Publics;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration
{
	[RequiresHasOperation(typeof(INavigationNodeServiceAsync), nameof(INavigationNodeServiceAsync.GetNavigationObjectAsync))]
	[RequiresHasDataTemplate("ConsultNavigationObjectDataTemplate")]
	internal class ConsultNavigationObjectServiceCallDefinition : HasObjectServiceCallDefinition<INavigationNodeServiceAsync>
	{
		private readonly HiXObjectReference _registrationId;
		private readonly HiXObjectReference _objectsProviderId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;
		protected override string ResultClassId => "CONSULT_NAVOBJ";

		public ConsultNavigationObjectServiceCallDefinition(HiXObjectReference registrationId, HiXObjectReference objectsProviderId)
		{
			_registrationId = registrationId;
			_objectsProviderId = objectsProviderId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// The candidates run from V3 down to the unversioned name, which is the one the class
			// attribute declares.
			var dataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[] {"ConsultNavigationObjectDataTemplateV3", "ConsultNavigationObjectDataTemplateV2", "ConsultNavigationObjectDataTemplate"});
			var options = base.CreateViewOptions(context, dataTemplate, Views.NavigationObjectView, serviceDataOptions: ServiceDataOptions.EditableObjects);

			var supportedPredefinedTextSettingTypes = SupportedPredefinedTextTypeHolder.Instance;

			// The five setting types are passed by position in this fixed order, between the
			// provider id and the options, so reordering them changes what the service receives.
			return await GetService(context).GetNavigationObjectAsync(_registrationId, _objectsProviderId, supportedPredefinedTextSettingTypes.PlainText,
							supportedPredefinedTextSettingTypes.SimpleInputField, supportedPredefinedTextSettingTypes.SimpleOptionList,
							supportedPredefinedTextSettingTypes.CollectionInputFieldWithUI,supportedPredefinedTextSettingTypes.NestedPredefinedText, options);
		}
	}
}
