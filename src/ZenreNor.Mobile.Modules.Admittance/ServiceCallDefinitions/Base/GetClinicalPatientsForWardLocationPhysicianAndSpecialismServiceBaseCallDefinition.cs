/*
 * Reads the ward location, physician, specialism and co-practitioner choices out of an admittance
 * filter and keeps them as fields for subclasses that request pages of clinical patients from the
 * admittance service. The constructor casts each filter option to its concrete option type. An
 * absent option, or an option of another type, leaves its reference null and the flag false.
 * Subclasses call CreateServiceQueryOptions while executing to get query options bound to the
 * admittance period data template and the clinical patients view.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.FilterOptions;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions.Base
{
    internal abstract class GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceBaseCallDefinition : HasPagedCollectionServiceCallDefinition<IAdmittanceServiceAsync>
    {
        protected readonly HiXObjectReference _wardLocationId;
        protected readonly HiXObjectReference _physicianId;
        protected readonly HiXObjectReference _specialismId;
        protected readonly bool _includeCoPractitioners;

        protected override string ResultClassId => "OPNAME_OPNMUT";

        protected GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceBaseCallDefinition(IAdmittanceFilter admittanceFilterData)
        {
            // The cast and the null-conditional chain together turn a missing option or missing
            // selection into a null reference, which is passed on unchanged to the service call.
            _wardLocationId = (admittanceFilterData.WardLocationFilterOption as WardLocationFilterOption)?.Selected?.ObjectId;
            _physicianId = (admittanceFilterData.PhysicianFilterOption as PhysicianFilterOption)?.Selected?.ObjectId;
            _specialismId = (admittanceFilterData.SpecialismFilterOption as SpecialismFilterOption)?.Selected?.ObjectId;
            // Comparing with true maps a null Selected to false, so co-practitioners are only
            // included when explicitly chosen.
            _includeCoPractitioners = (admittanceFilterData.IncludeCoPractitionersFilterOption as IncludeCoPractitionersFilterOption)?.Selected == true;
        }

        // ReSharper disable once UnusedMember.Local
        protected GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceBaseCallDefinition()
        {
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Frontend;

        /// <summary>
        /// Virtual so that a subclass can change the data template or view while reusing the
        /// captured filter fields.
        /// </summary>
        protected virtual ServiceQueryOptions CreateServiceQueryOptions(ServiceCallContext context)
        {
            return CreateQueryOptions(context, "AdmittancePeriodDataTemplate", Views.ClinicalPatientsView);
        }
    }
}
