/*
 * Tab listing a patient's functional examinations. Its title comes from the "Radiology" resources,
 * and its items come from the radiology repository's functional examinations caller, wrapped as a
 * pager.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.Mobile.Modules.Radiology.Utilities;

namespace ZenreNor.Mobile.Modules.Radiology.ViewModels
{
    internal class PatientFunctionProceduresOverviewViewModel : BaseTabOverviewViewModel
    {
        public PatientFunctionProceduresOverviewViewModel(IPatientInfo patient) : base(patient)
        {
        }

        /// <summary>
        /// Looked up on each read, from the module's own "Radiology" resource set.
        /// </summary>
        public override string Title => ResourceService.GetResource("Radiology", "FunctionProcedure_Title");

        public override IPager<IEnumerable<IRadiologyProcedure>> ProvideServiceCaller()
        {
            return RepositoryService.GetRepository<IRadiologyRepository>().GetFunctionalExaminationsServiceCaller().AsPager();
        }
    }
}
