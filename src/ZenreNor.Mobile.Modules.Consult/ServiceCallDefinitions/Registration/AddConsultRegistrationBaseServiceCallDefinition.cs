/*
 * Abstract base for service calls against the consult registration service. It fixes the searching
 * level, the result class id and structure data access, and keeps the three object references
 * given at construction so derived calls can use them.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration
{
    internal abstract class AddConsultRegistrationBaseServiceCallDefinition :
        HasObjectServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;
        protected override string ResultClassId => "CONSULT_REG_DFT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Structure;
        public readonly HiXObjectReference _objectsProviderId;
        public readonly HiXObjectReference _templateId;
        public readonly HiXObjectReference _patientSubDossierId;
        /// <summary>
        /// Only the objects provider is required. Template and patient sub-dossier default to null
        /// when omitted, and their fields then stay null.
        /// </summary>
        public AddConsultRegistrationBaseServiceCallDefinition(HiXObjectReference objectsProviderId, HiXObjectReference templateId = null, HiXObjectReference patientSubDossierId = null)
        {
            _objectsProviderId = objectsProviderId;
            _templateId = templateId;
            _patientSubDossierId = patientSubDossierId;
        }
    }
}
