/*
 * Gives every function-request service call definition the RONTGEN_RONTAANV result class id, on
 * the radiology service contract.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    internal abstract class BaseFunctionRequestServiceCallDefinition : HasObjectServiceCallDefinition<IRadiologyServiceAsync>
    {
        protected override string ResultClassId { get; } = "RONTGEN_RONTAANV";
    }
}
