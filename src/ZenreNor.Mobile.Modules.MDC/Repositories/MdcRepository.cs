using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.MDC.Models;
using ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.Repositories
{
	/// <summary>
	/// Creates the service callers of the multidisciplinary consultation registrations.
	/// </summary>
	public class MdcRepository : Repository, IMdcRepository
	{
		/// <summary>
		/// Gets the registered <see cref="IMdcRepository"/>.
		/// </summary>
		public static MdcRepository Instance => (MdcRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMdcRepository>();

		/// <summary>
		/// The registrations of the user's planning between the dates, for the kinds of consultation and locations.
		/// </summary>
		public IServiceCaller<IEnumerable<MdcRegistration>> GetMdcRegistrationsServiceCaller(DateTime fromDate, DateTime toDate, HiXCollectionReference mdcDefinitionIds, HiXCollectionReference locationIds) =>
			Factory.CreateCollectionServiceCaller<MdcRegistration>(new GetMdcRegistrationsForSelectionServiceCallDefinition(fromDate, toDate, mdcDefinitionIds, locationIds));

		/// <summary>
		/// The filter data of the patients in planning.
		/// </summary>
		public IServiceCaller<MdcRegistrationFilterData> GetMdcRegistrationsFilterDataServiceCaller() =>
			Factory.CreateObjectServiceCaller<MdcRegistrationFilterData>(new GetMdcRegistrationFilterDataServiceCallDefinition());

		/// <summary>
		/// The registrations of the selected patient for the kinds of consultation.
		/// </summary>
		public IServiceCaller<IEnumerable<MdcRegistration>> GetMdcMdcRegistrationsPerPatientServiceCaller(HiXCollectionReference mdcDefinitionIds) =>
			Factory.CreateCollectionServiceCaller<MdcRegistration>(new GetMdcMdcRegistrationsPerPatientServiceCallDefinition(mdcDefinitionIds));

		/// <summary>
		/// The filter data of the registrations per patient.
		/// </summary>
		public IServiceCaller<MdcRegistrationFilterData> GetMdcRegistrationsPerPatientFilterDataServiceCaller() =>
			Factory.CreateObjectServiceCaller<MdcRegistrationFilterData>(new GetMdcRegistrationsPerPatientFilterDataServiceCallDefinition());

		/// <summary>
		/// One registration, read with the given data template and, when given, view.
		/// </summary>
		public IServiceCaller<MdcRegistration> GetMdcRegistrationServiceCaller(HiXObjectReference mdcRegistrationId, string dataTemplate, string viewName) =>
			Factory.CreateObjectServiceCaller<MdcRegistration>(new GetMdcRegistrationServiceCallDefinition(mdcRegistrationId, dataTemplate, viewName));

		/// <summary>
		/// The answer sets of a registration.
		/// </summary>
		public IServiceCaller<IEnumerable<MdcRegistrationAnswerSet>> GetMdcRegistrationAnswerSetsServiceCaller(HiXObjectReference mdcRegistrationId) =>
			Factory.CreateCollectionServiceCaller<MdcRegistrationAnswerSet>(new GetMdcRegistrationAnswerSetsServiceCallDefinition(mdcRegistrationId));

		/// <summary>
		/// Whether the user may add answer sets (a preparation form) to the registration now.
		/// </summary>
		public IServiceCaller<bool> CanAddMdcAnswerSetServiceCaller(HiXObjectReference mdcRegistrationId) =>
			Factory.CreateServiceCaller(new CanAddMdcAnswerSetServiceCallDefinition(mdcRegistrationId));

		/// <summary>
		/// Links the answer set to the registration as the user's preparation form.
		/// </summary>
		public IServiceCaller<bool> AddMdcRegistrationPreparationAnswerSetServiceCaller(HiXObjectReference mdcRegistrationId, HiXObjectReference answerSetId) =>
			Factory.CreateServiceCaller(new AddMdcRegistrationPreparationAnswerSetServicecallDefinition(mdcRegistrationId, answerSetId));

		/// <inheritdoc />
		public async Task<bool> IsMdcRegistrationsAvailableAsync() =>
			await GetMdcRegistrationsServiceCaller(DateTime.Today, DateTime.Today, null, null).IsAvailableAsync()
			&& await GetMdcRegistrationsFilterDataServiceCaller().IsAvailableAsync();

		/// <inheritdoc />
		public async Task<bool> IsMdcRegistrationsPerPatientAvailableAsync() =>
			await GetMdcMdcRegistrationsPerPatientServiceCaller(null).IsAvailableAsync()
			&& await GetMdcRegistrationsPerPatientFilterDataServiceCaller().IsAvailableAsync();
	}
}
