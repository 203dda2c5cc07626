/*
 * Builds service callers for the My Shift feature: bed occupation items, patient annotations,
 * adding activities and the feature switch, each through a new service call definition passed to
 * the inherited Factory. Two helpers answer capability questions instead: one asks a freshly built
 * bed occupation caller whether its service is available, and the other checks that a named data
 * template exists. The shared instance is resolved on first access and cached.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.MyShift;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.MyShift;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Repositories
{
    public class MyShiftRepository : Repository, IMyShiftRepository
    {
        private static MyShiftRepository _instance;

        /// <summary>
        /// Returns an instance of this repository.
        /// </summary>
        public static MyShiftRepository Instance
        {
            // This uses the same lazy lookup and cast as the other repositories, so a mismatched
            // registration throws InvalidCastException.
            get { return _instance ?? (_instance = (MyShiftRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMyShiftRepository>()); }
        }

        public IServiceCaller<IEnumerable<MyShiftBedOccupation>> GetMyShiftBedOccupationItemsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<MyShiftBedOccupation>(new GetMyShiftBedOccupationItemsServiceCallDefinition());
        }

        public IServiceCaller<MyShiftAnnotation> GetMyShiftAnnotationForPatientServiceCaller(bool getEditable)
        {
            return Factory.CreateObjectServiceCaller<MyShiftAnnotation>(new GetMyShiftAnnotationForPatientServiceCallDefinition(getEditable));
        }

        public IServiceCaller<MyShiftAnnotation> UpdateMyShiftAnnotationService(MyShiftAnnotation myShiftAnnotation, string annotationValue)
        {
            // Only the annotation's ObjectId and the new text go into the definition. The cast
            // throws InvalidCastException for an annotation that is not a
            // CustomObjectModel<ExchangeObject>, and a null annotation fails with
            // NullReferenceException when ObjectId is read.
            return Factory.CreateObjectServiceCaller<MyShiftAnnotation>(new UpdateMyShiftAnnotationServiceCallDefinition(((CustomObjectModel<ExchangeObject>) myShiftAnnotation).ObjectId, annotationValue));
        }

        public IServiceCaller<MyShiftActivity> AddActivityToMyShiftService(Activity nursingActivity)
        {
            // Only the activity's ObjectId is sent; a null activity throws NullReferenceException
            // before any caller is built.
            return Factory.CreateObjectServiceCaller<MyShiftActivity>(new AddActivityToMyShiftServiceCallDefinition(nursingActivity.ObjectId));
        }

        public IServiceCaller<bool> GetMyShiftEnabledServiceCaller()
        {
            return base.Factory.CreateServiceCaller<bool>(new GetMyShiftEnabledServiceCallDefinition());
        }

        public Task<bool> IsMyShiftBedOccupationServiceCallerAvailableAsync()
        {
            // This builds a new caller on every call just to query availability; the caller is
            // never executed.
            return GetMyShiftBedOccupationItemsServiceCaller().IsAvailableAsync();
        }

        public async Task<bool> CanRetrieveHasTreatmentLimitationAsync()
        {
            // The template name is passed as a one-element array, and the boolean from the version
            // checker is returned unchanged.
            return await VersionChecker.DataTemplatesExistsAsync(new[] { "MyShiftBedOccupationDataTemplate_v2" });
        }
    }
}
