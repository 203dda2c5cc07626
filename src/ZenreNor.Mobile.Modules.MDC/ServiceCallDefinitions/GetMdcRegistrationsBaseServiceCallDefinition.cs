/*
 * Shared base for paged MDC registration queries. It holds the date range and the definition and
 * location filter references that derived constructors fill in, and it sets the result class to
 * "MDC_REGISTRATION".
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
    public abstract class GetMdcRegistrationsBaseServiceCallDefinition
        : HasPagedCollectionServiceCallDefinition<IMdcServiceAsync>
    {
        protected DateTime _fromDate;
        protected DateTime _toDate;
        protected HiXCollectionReference _mdcDefinitionIds;
        protected HiXCollectionReference _locationIds;
        protected override string ResultClassId { get; } = "MDC_REGISTRATION";
    }
}
