using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.FormManager.Contracts.v3;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    /// <summary>
    /// Represents a <see cref="IServiceCallDefinition{TResult}"/> which may be used to execute the <see cref="FormManagerHelper.GetCompositeFormsDynamicActionData"/> method via an <see cref="IServiceCaller{TResult}"/>.
    /// </summary>
    public class GetCompositeFormsDynamicActionDataServiceCallDefinition : CollectionServiceCallDefinition
    {
        /// <inheritdoc/>
        public override string Destination => PlatformServices.Shared.Global.FormManagerModule;

        /// <inheritdoc/>
        public override string Function => "FormManagerHelper_GetCompositeFormsDynamicActionData";

        /// <inheritdoc/>
        public override bool Deterministic => false;

        /// <inheritdoc/>
        public override IReadOnlyDictionary<string, MessageVersion> ExpectedVersions => new Dictionary<string, MessageVersion>();
    }
}
