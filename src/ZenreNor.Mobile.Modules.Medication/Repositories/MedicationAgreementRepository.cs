namespace ZenreNor.Mobile.Modules.Medication.Repositories
{
    using System.Collections.Generic;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
    using ZenreNor.PlatformServices.Medication.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// MedicationAgreementRepository.
    /// </summary>
    public class MedicationAgreementRepository : Repository, IMedicationAgreementRepository
    {
        /// <summary>
        /// Gets the open medication agreements of the patient; no service contract has the operation, so the caller is never available.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetOpenMedicationAgreementsServiceCaller()
        {
            return this.Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(new EmptyHasServiceCallDefinition<IMedicationServiceAsync, ExchangeCollection>());
        }
    }
}
