using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.FormManager.Contracts.v10;
using ZenreNor.PlatformServices.Shared.Protocol;
using ListValue = ZenreNor.PlatformServices.FormManager.Contracts.v2.ListValue;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    /// <summary>
    /// Represents a <see cref="IServiceCallDefinition{TResult}"/> which may be used to execute the <see cref="FormManagerHelper.CreateCompositeFormData"/> method via an <see cref="IServiceCaller{TResult}"/>.
    /// </summary>
    /// <param name="compositeFormId">ID of the composite form.</param>
    /// <param name="context">The context in which the composite form is to be initialized. If not given, the latest context will be used.</param>
    public class CreateCompositeFormDataServiceCallDefinition : ObjectServiceCallDefinition
    {
        /// <summary>
        /// ID of the composite form containing the panes and parameters which need to be created.
        /// </summary>
        public HiXObjectReference CompositeFormId { get; set; }

        /// <summary>
        /// List holder with the composite form context to be send.
        /// </summary>
        public List<ParameterValueBase> Context { get; set; }

        /// <summary>
        /// Constructor that defines a new instance of a service call definition and sets the composite form ID.
        /// </summary>
        /// <param name="compositeFormId">ID of the composite form.</param>
        public CreateCompositeFormDataServiceCallDefinition(HiXObjectReference compositeFormId)
        {
            // Context stays null with this constructor, so GetParameters sends no context and the
            // service uses the latest one.
            CompositeFormId = compositeFormId;
        }

        /// <summary>
        /// Constructor that defines a new instance of a service call definition and sets the composite form ID and the context.
        /// </summary>
        /// <param name="compositeFormId">ID of the composite form.</param>
        /// <param name="context">List holder with the composite form context to be send.</param>
        public CreateCompositeFormDataServiceCallDefinition(HiXObjectReference compositeFormId, List<ParameterValueBase> context)
        {
            // The context list is kept by reference until GetParameters copies it, so changes made
            // before the call is executed are still sent.
            CompositeFormId = compositeFormId;
            Context = context;
        }

        /// <inheritdoc/>
        public override List<ExchangeParameter> GetParameters()
        {
            // A null context is passed through as null rather than as an empty list, which lets
            // the service fall back to the latest context; an empty list would be sent as an empty
            // ListValue instead. ToList copies the list so later changes to Context do not alter
            // the value being sent.
            var context = Context != null ? new ListValue(Context.ToList()) : null;

            // The parameter names must match those the service function expects, and the context
            // is declared as HiXObject even though it is sent as a ListValue.
            return new List<ExchangeParameter>
            {
                new ExchangeParameter("CompositeFormId", typeof(HiXObjectReference), CompositeFormId),
                new ExchangeParameter("Context", typeof(HiXObject), context),
            };
        }

        /// <inheritdoc/>
        public override string Destination => PlatformServices.Shared.Global.FormManagerModule;

        /// <inheritdoc/>
        public override string Function => "FormManagerHelper_CreateCompositeFormData";

        /// <inheritdoc/>
        public override bool Deterministic => false;

        /// <inheritdoc/>
        public override IReadOnlyDictionary<string, MessageVersion> ExpectedVersions => new Dictionary<string, MessageVersion>
        {
            { nameof(HiXObjectReference), new HiXObjectReferenceVersion10() },
            { nameof(ParameterValueBase), new ParameterValueVersion10() },
            { nameof(ListValue), new ListValueVersion10() },
        };
    }
}
