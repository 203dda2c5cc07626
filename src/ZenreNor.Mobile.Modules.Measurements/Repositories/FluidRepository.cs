/*
 * Builds service callers for fluid administration and fluid loss data. Each public method wraps
 * its arguments in a matching call definition and passes it to the inherited Factory, then returns
 * the resulting caller. Collection reads go through CreateCollectionServiceCaller, single objects
 * and adds through CreateObjectServiceCaller, and the cumulative total through
 * CreateServiceCaller. The two availability checks reuse the "my definitions" callers with default
 * arguments. Two async methods first ask the inherited VersionChecker to choose one data template
 * from several candidates, then take the view paired with it before building the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Measurements.Contracts.Enums;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Repositories
{
	/// <summary>
	/// Declares no fields, so nothing is shared between calls and every method builds a new call
	/// definition and a new caller each time it runs.
	/// </summary>
	internal class FluidRepository : Repository, IFluidRepository
	{
		/// <inheritdoc/>
		public Task<bool> IsFluidAdministrationRegistrationPossible()
		{
			// Builds the same caller that GetMyFluidAdministrationDefinitionsServiceCaller
			// returns, with a null data template and view, and passes on its IsAvailableAsync
			// answer unchanged.
			return GetMyFluidAdministrationDefinitionsServiceCaller().IsAvailableAsync();
		}

		/// <inheritdoc/>
		public Task<bool> IsFluidLossRegistrationPossible()
		{
			// Mirrors the administration check, but for the fluid loss "my definitions" caller,
			// again with a null template and view.
			return GetMyFluidLossDefinitionsServiceCaller().IsAvailableAsync();
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<ISessionInsertedLine>> GetActiveLinesForSessionInsertedMaterial(HiXObjectReference insertedMaterialId, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			// In each factory call, the first type argument is the interface the caller exposes
			// and the second is the model class paired with it. Optional template, view and sort
			// arguments are forwarded as given, null included.
			return Factory.CreateCollectionServiceCaller<ISessionInsertedLine, SessionInsertedLine>(new ActiveLinesForSessionInsertedMaterialServiceCallDefinition(insertedMaterialId, dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IAdministrationMethod>> GetAdministrationMethodsByLinePositionTypeServiceCaller(LinePositionType linePositionType, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			// Filters administration methods by the given LinePositionType value. The filter is
			// applied by the call definition, not by this repository.
			return Factory.CreateCollectionServiceCaller<IAdministrationMethod, AdministrationMethod>(new AdministrationMethodsByLinePositionTypeServiceCallDefinition(linePositionType, dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IAdministrationMethod>> GetFluidLossPositionsServiceCaller(string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			// Reuses the IAdministrationMethod/AdministrationMethod pair for fluid loss positions,
			// so consumers receive the same element type as from the line-position query above.
			return Factory.CreateCollectionServiceCaller<IAdministrationMethod, AdministrationMethod>(new FluidLossPositionsServiceCallDefinition(dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> GetSessionInsertedMaterialsForFluidAdministration(HiXObjectReference fluidAdministrationId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			// Needs three references: the fluid administration, the administration method and the
			// data context. The loss variant below takes the same shape, with a fluid loss
			// reference as the first argument.
			return Factory.CreateCollectionServiceCaller<IMeasurementSessionInsertedMaterial, MeasurementSessionInsertedMaterial>(new SessionInsertedMaterialsForFluidAdministrationServiceCallDefinition(fluidAdministrationId, administrationMethodId, dataContextId, dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> GetSessionInsertedMaterialsForFluidLoss(HiXObjectReference fluidLossId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			return Factory.CreateCollectionServiceCaller<IMeasurementSessionInsertedMaterial, MeasurementSessionInsertedMaterial>(new SessionInsertedMaterialsForFluidLossServiceCallDefinition(fluidLossId, administrationMethodId, dataContextId, dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IFluidAdministrationDefinition>> GetMyFluidAdministrationDefinitionsServiceCaller(string dataTemplate = null, string view = null)
		{
			// The second parameter is named view here rather than viewName. It still fills the
			// same position in the call definition.
			return Factory.CreateCollectionServiceCaller<IFluidAdministrationDefinition, FluidAdministrationDefinition>(new MyFluidAdministrationDefinitionsServiceCallDefinition(dataTemplate, view));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IFluidLossDefinition>> GetMyFluidLossDefinitionsServiceCaller(string dataTemplate = null, string view = null)
		{
			return Factory.CreateCollectionServiceCaller<IFluidLossDefinition, FluidLossDefinition>(new MyFluidLossDefinitionsServiceCallDefinition(dataTemplate, view));
		}

		/// <inheritdoc/>
		public IServiceCaller<IFluidAdministrationDefinition> GetAdministrationDefinitionServiceCaller(HiXObjectReference administrationDefinitionId, string dataTemplate = null, string view = null)
		{
			// Builds an object caller for one administration definition.
			// GetVersionedAdministrationDefinitionServiceCaller builds the same definition type
			// after choosing the template itself.
			return Factory.CreateObjectServiceCaller<IFluidAdministrationDefinition, FluidAdministrationDefinition>(new AdministrationDefinitionServiceCallDefinition(administrationDefinitionId, dataTemplate, view));
		}

		/// <inheritdoc/>
		public IServiceCaller<ISessionFluidAdministration> GetAddSessionFluidAdministrationServiceCaller(SessionFluidAdministrationPostData postData, HiXObjectReference dataContextId, string view = null)
		{
			// Add callers take a post-data object and a data context reference. This one takes no
			// data template, unlike the fluid loss add caller.
			return Factory.CreateObjectServiceCaller<ISessionFluidAdministration, SessionFluidAdministration>(new AddSessionFluidAdministrationServiceCallDefinition(postData, dataContextId, view));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IFluidLossDefinition>> GetFluidLossDefinitionsServiceCaller(HiXCollectionReference inputTemplateIds = null, HiXObjectReference fluidLossTypeId = null, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			// Both filters are optional. Null for inputTemplateIds or fluidLossTypeId is passed
			// straight into the call definition.
			return Factory.CreateCollectionServiceCaller<IFluidLossDefinition, FluidLossDefinition>(new FluidLossDefinitionsServiceCallDefinition(inputTemplateIds, fluidLossTypeId, dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IFluidAdministrationDefinition>> GetFluidAdministrationDefinitionsServiceCaller(HiXObjectReference dataContextId, HiXCollectionReference inputTemplateIds = null, HiXObjectReference fluidAdministrationTypeId = null, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			// Unlike the loss version, dataContextId is required here and comes before the
			// optional filters.
			return Factory.CreateCollectionServiceCaller<IFluidAdministrationDefinition, FluidAdministrationDefinition>(new FluidAdministrationDefinitionsServiceCallDefinition(dataContextId, inputTemplateIds, fluidAdministrationTypeId, dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IFluidLossType>> GetFluidLossTypeForInputTemplatesServiceCaller(HiXCollectionReference inputTemplateIds = null, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			return Factory.CreateCollectionServiceCaller<IFluidLossType, FluidLossType>(new FluidLossTypesForInputTemplatesServiceCallDefinition(inputTemplateIds, dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<IFluidAdministrationType>> GetFluidAdministrationTypesForInputTemplatesServiceCaller(HiXObjectReference dataContextId, HiXCollectionReference inputTemplateIds = null, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
		{
			return Factory.CreateCollectionServiceCaller<IFluidAdministrationType, FluidAdministrationType>(new FluidAdministrationTypesForInputTemplatesServiceCallDefinition(dataContextId, inputTemplateIds, dataTemplate, viewName, sortOptions));
		}

		/// <inheritdoc />
		public IServiceCaller<IFluidLossDefinition> GetFluidLossDefinitionServiceCaller(HiXObjectReference fluidLossDefinitionId, string dataTemplate = null, string view = null)
		{
			return Factory.CreateObjectServiceCaller<IFluidLossDefinition, FluidLossDefinition>(new FluidLossDefinitionServiceCallDefinition(fluidLossDefinitionId, dataTemplate, view));
		}

		/// <inheritdoc />
		public IServiceCaller<double> GetRegisteredCumulativeTotalForFluidLossServiceCaller(HiXObjectReference fluidLossDefinitionId, HiXObjectReference sessionInsertedMaterialId, string description, HiXObjectReference currentRegistrationId, HiXObjectReference dataContextId)
		{
			// No type arguments are written, so the double result type of the caller comes from
			// the call definition passed in. The description string and currentRegistrationId are
			// forwarded with the other references.
			return Factory.CreateServiceCaller(new RegisteredCumulativeTotalForFluidLossServiceCallDefinition(fluidLossDefinitionId, sessionInsertedMaterialId, description, currentRegistrationId, dataContextId));
		}

		/// <inheritdoc />
		public IServiceCaller<ISessionFluidLoss> GetAddSessionFluidLossServiceCaller(SessionFluidLossPostData postData, HiXObjectReference dataContextId, string dataTemplate = null, string view = null)
		{
			return Factory.CreateObjectServiceCaller<ISessionFluidLoss, SessionFluidLoss>(new AddSessionFluidLossServiceCallDefinition(postData, dataContextId, dataTemplate, view));
		}

		/// <inheritdoc />
		public IServiceCaller<IMeasurementSessionInsertedMaterial> GetPreFillMaterialForFluidLossServiceCaller(HiXObjectReference fluidLossDefinitionId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, string dataTemplate = null, string viewName = null)
		{
			return Factory.CreateObjectServiceCaller<IMeasurementSessionInsertedMaterial, MeasurementSessionInsertedMaterial>(new GetPreFillMaterialForFluidLossServiceCallDefinition(fluidLossDefinitionId, administrationMethodId, dataContextId, dataTemplate, viewName));
		}

		/// <inheritdoc />
		public IServiceCaller<IMeasurementSessionInsertedMaterial> GetPreFillMaterialForFluidAdministrationServiceCaller(HiXObjectReference fluidAdministrationDefinitionId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, string dataTemplate = null, string viewName = null)
		{
			return Factory.CreateObjectServiceCaller<IMeasurementSessionInsertedMaterial, MeasurementSessionInsertedMaterial>(new PreFillMaterialForFluidAdministrationServiceCallDefinition(fluidAdministrationDefinitionId, administrationMethodId, dataContextId, dataTemplate, viewName));
		}

		/// <inheritdoc />
		public async Task<IServiceCaller<ISessionFluidLoss>> GetSessionFluidLossServiceCaller(HiXObjectReference sessionFluidLossId, params (string dataTemplate, string view)[] dataTemplateViewPairs)
		{
			// Projects the candidate pairs to their data templates, in the given order, and awaits
			// the version checker's choice among them.
			string dataTemplate = await VersionChecker.DataTemplateVersionerAsync(dataTemplateViewPairs.Select((templates) => templates.dataTemplate).ToArray());
			// Takes the view of the first pair whose template equals the chosen one, using
			// ordinary string equality. For pairs ("A","v1") and ("B","v2"), a choice of "B" gives
			// view "v2". If two pairs share a template, the earlier pair's view wins. If no pair
			// matches, First throws InvalidOperationException and no caller is created.
			var view = dataTemplateViewPairs.Where((templates) => templates.dataTemplate == dataTemplate).First().view;
			return Factory.CreateObjectServiceCaller<ISessionFluidLoss, SessionFluidLoss>(new GetSessionFluidLossServiceCallDefinition(sessionFluidLossId, dataTemplate, view));
		}

		/// <inheritdoc />
		public IServiceCaller<ISessionFluidAdministration> GetSessionFluidAdministrationServiceCaller(HiXObjectReference sessionFluidAdministrationId, string dataTemplate = null, string viewName = null)
		{
			return Factory.CreateObjectServiceCaller<ISessionFluidAdministration, SessionFluidAdministration>(new GetSessionFluidAdministrationServiceCallDefinition(sessionFluidAdministrationId, dataTemplate, viewName));
		}

		/// <inheritdoc />
		public async Task<IServiceCaller<IFluidAdministrationDefinition>> GetVersionedAdministrationDefinitionServiceCaller(HiXObjectReference administrationDefinitionId, params (string dataTemplate, string view)[] dataTemplateViewPairs)
		{
			// Uses the same template selection as GetSessionFluidLossServiceCaller. The await
			// finishes before any pair is matched or any definition is built.
			string dataTemplate = await VersionChecker.DataTemplateVersionerAsync(dataTemplateViewPairs.Select((templates) => templates.dataTemplate).ToArray());
			var view = dataTemplateViewPairs.Where((templates) => templates.dataTemplate == dataTemplate).First().view;
			// Builds the definition exactly as GetAdministrationDefinitionServiceCaller would with
			// the chosen pair. The result therefore matches calling that method with this template
			// and view.
			var administrationDefinitionServiceCall = new AdministrationDefinitionServiceCallDefinition(administrationDefinitionId, dataTemplate, view);
			return Factory.CreateObjectServiceCaller<IFluidAdministrationDefinition, FluidAdministrationDefinition>(administrationDefinitionServiceCall);
		}
	}
}
