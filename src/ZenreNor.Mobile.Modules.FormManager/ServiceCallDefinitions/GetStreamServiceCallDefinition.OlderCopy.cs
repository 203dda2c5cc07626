using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.FormManager.Contracts.v3;
using ZenreNor.PlatformServices.FormManager.Contracts.v10;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    /// <summary>
    /// Represents a <see cref="IServiceCallDefinition{TResult}"/> which may be used to execute the <see cref="FormManagerHelper.GetStream"/> method via an <see cref="IServiceCaller{TResult}"/>.
    /// </summary>
    /// <param name="obj">Location of the object with the stream property.</param>
    /// <param name="stream">The name of the aggregating or archive stream to retrieve.</param>
    public class GetStreamServiceCallDefinition : ServiceCallDefinition<string>
    {
        /// <summary>
        /// Location of the object with the stream property.
        /// </summary>
        public HiXObjectReference Obj { get; set; }

        /// <summary>
        /// The name of the aggregating or archive stream to retrieve.
        /// </summary>
        public string Stream { get; set; }

        /// <summary>
        /// Constructor that defines a new instance of a service call definition and sets the location of the object with the stream property.
        /// </summary>
        /// <param name="obj">Location of the object with the stream property.</param>
        public GetStreamServiceCallDefinition(HiXObjectReference obj)
        {
            // Stream stays null with this constructor and is still sent as a parameter, so the
            // service receives an explicit null stream name.
            Obj = obj;
        }

        /// <summary>
        /// Constructor that defines a new instance of a service call definition and sets the location of the object with the stream property and the stream name.
        /// </summary>
        /// <param name="obj">Location of the object with the stream property.</param>
        /// <param name="stream">The name of the aggregating or archive stream to retrieve.</param>
        public GetStreamServiceCallDefinition(HiXObjectReference obj, string stream)
        {
            // Both values are stored unchecked; a null or empty stream name is passed to the
            // service as given.
            Obj = obj;
            Stream = stream;
        }

        /// <inheritdoc/>
        public override List<ExchangeParameter> GetParameters()
        {
            // Both parameters are always sent, even when Stream is null, and their names must
            // match the arguments of the service function.
            return new List<ExchangeParameter>
            {
                new ExchangeParameter("Obj", typeof(HiXObjectReference), Obj),
                new ExchangeParameter("Stream", typeof(string), Stream),
             };
        }

        /// <inheritdoc/>
        public override string Destination => PlatformServices.Shared.Global.FormManagerModule;

        /// <inheritdoc/>
        public override string Function => "FormManagerHelper_GetStream";

        /// <inheritdoc/>
        public override bool Deterministic => false;

        /// <inheritdoc/>
        public override IReadOnlyDictionary<string, MessageVersion> ExpectedVersions => new Dictionary<string, MessageVersion>
        {
            { nameof(HiXObjectReference), new HiXObjectReferenceVersion10() },
        };
    }
}
