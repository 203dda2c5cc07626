/*
 * Asks the patient service whether a given patient can be selected and returns a status object.
 * The patient reference passed to the constructor drives the call and is also the single cache
 * input. The call may run live while offline.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    internal class CanSelectPatientServiceCallDefinition : HasServiceCallDefinition<IPatientServiceAsync, CanSelectPatientStatus>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _hiXPatient;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override string ResultClassId { get; }

        IEnumerable<CacheInput> ISupportsCache.Inputs 
        {
            get
            {
                // Because this is an iterator, the input is built anew on each enumeration. It
                // always yields exactly one input, named "HiXPatient", holding the constructor's
                // reference.
                yield return CacheInput.For("HiXPatient", _hiXPatient);
            }
        }

        public CanSelectPatientServiceCallDefinition(HiXObjectReference hixPatient)
        {
            _hiXPatient = hixPatient;
        }

        protected override async Task<CanSelectPatientStatus> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).CanSelectPatientAsync(_hiXPatient);
    }
}
