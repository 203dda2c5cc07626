/*
 * Shared base for the add-measurement callers. It keeps the template, posted values and context as
 * protected read-only fields for subclasses, and fixes the result class id and read-write access.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    internal abstract class BaseAddMeasurementServiceCaller : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeObject>
    {
        protected readonly HiXObjectReference _templateId;
        /// <summary>
        /// The list reference is read-only but its contents are not; the derived classes check it
        /// for emptiness.
        /// </summary>
        protected readonly List<PostParameterValue> _postValues;
        protected readonly HiXObjectReference _contextId;

        protected override string ResultClassId { get; } = "METINGEN_METINGEN";

        internal BaseAddMeasurementServiceCaller(HiXObjectReference templateId, List<PostParameterValue> postValues, HiXObjectReference contextId)
        {
            _templateId = templateId;
            _postValues = postValues;
            _contextId = contextId;
        }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;
    }
}
