using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.FormManager.Contracts.v3;
using ZenreNor.PlatformServices.FormManager.Contracts.v6;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    /// <summary>
    /// Represents a <see cref="IServiceCallDefinition{TResult}"/> which may be used to execute the <see cref="FormManagerHelper.GetCompositeForm"/> method via an <see cref="IServiceCaller{TResult}"/>.
    /// </summary>
    /// <param name="obj">Location of the form to return.</param> 
    public class GetCompositeFormServiceCallDefinition : ObjectServiceCallDefinition
    {
        /// <summary>
        /// The location of the form to return.
        /// </summary>
        public HiXObjectReference Obj { get; set; }

        /// <summary>
        /// Constructor that defines a new instance of a service call definition and sets the location of the form to return.
        /// </summary>
        /// <param name="obj">Location of the form to return.</param>
        public GetCompositeFormServiceCallDefinition(HiXObjectReference obj)
        {
            // Obj is not checked for null here; it is passed on to the service unchanged.
            Obj = obj;
        }

        /// <inheritdoc/>
        public override List<ExchangeParameter> GetParameters()
        {
            // "Obj" must match the argument name of the service function, and this single
            // parameter is serialized with the version 10 reference format listed in
            // ExpectedVersions.
            return new List<ExchangeParameter>
            {
                new ExchangeParameter("Obj", typeof(HiXObjectReference), Obj),
            };
        }

        /// <inheritdoc/>
        public override string Destination => PlatformServices.Shared.Global.FormManagerModule;

        /// <inheritdoc/>
        public override string Function => "FormManagerHelper_GetCompositeForm";

        /// <inheritdoc/>
        public override bool Deterministic => false;

        /// <inheritdoc/>
        public override IReadOnlyDictionary<string, MessageVersion> ExpectedVersions => new Dictionary<string, MessageVersion>
        {
            { nameof(HiXObjectReference), new HiXObjectReferenceVersion10() },
        };
    }
}
