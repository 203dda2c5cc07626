/*
 * Tab listing a patient's radiology procedures, paged from the radiology repository's patient
 * procedure caller.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Radiology.ViewModels
{
    internal class PatientRadiologyOverviewViewModel : BaseTabOverviewViewModel

    {
        public PatientRadiologyOverviewViewModel(IPatientInfo patient) : base(patient)
        {
        }

        /// <summary>
        /// Unlike the functional tab, the title comes from the "Application" resource set, not
        /// "Radiology".
        /// </summary>
        public override string Title => ResourceService.GetResource("Application", "Radiology_Title");

        public override IPager<IEnumerable<IRadiologyProcedure>> ProvideServiceCaller()
        {
            return RepositoryService.GetRepository<IRadiologyRepository>().PatientRadiologyProcedureServiceCaller().AsPager();
        }
    }
}
