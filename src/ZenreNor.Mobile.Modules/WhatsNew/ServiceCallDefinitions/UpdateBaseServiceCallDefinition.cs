/*
 * Provides the shared execution for calls that change the state of one WhatsNew message. A
 * subclass supplies the service method name and a delegate that performs the update.
 * ExecuteCallAsync first asks VersionChecker whether that operation and the "WhatsNewObject_V2"
 * template exist, and only then builds view options and invokes the delegate with the stored
 * message reference.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.WhatsNew.Contracts;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
    /// <summary>
    ///     Base CallDefinition for the HAS methods that update a WhatsNew message.
    /// </summary>
    internal abstract class UpdateBaseServiceCallDefinition : HasObjectServiceCallDefinition<IWhatsNewServiceAsync>
    {
        protected readonly HiXObjectReference _whatsNewId;
        /// <summary>
        /// This delegate must call the same operation that HASMethodName names; otherwise the
        /// availability check guards a different operation from the one invoked.
        /// </summary>
        protected abstract Func<ServiceCallContext, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>> updateFunction { get; }
        protected abstract string HASMethodName { get; }

        /// <summary>
        ///     Creates a new <see cref="UpdateBaseServiceCallDefinition" />.
        /// </summary>
        public UpdateBaseServiceCallDefinition(HiXObjectReference whatsNewId)
        {
            _whatsNewId = whatsNewId ?? throw new ArgumentNullException(nameof(whatsNewId));
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientUserAction;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.WriteOnly;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "WHATSNEW_WHATSNEW";

        /// <inheritdoc />
        protected override async Task<ExchangeObject>
            ExecuteCallAsync(ServiceCallContext context)
        {
            var result = await VersionChecker.ServiceOperationsAndDataTemplatesExistsAsync(new[] { HASMethodName }, new[] { "WhatsNewObject_V2" });
            // When the operation or the template is absent, no request is sent and the caller
            // receives null instead of an updated object.
            if (!result)
                return null;
            // The template is the versioned name, while the view path uses the unversioned one.
            var serviceQueryOptions = CreateViewOptions(context, "WhatsNewObject_V2", ApplicationInfo.ApplicationViewFolder + "WhatsNewObject", ServiceDataOptions.ReturnData);

            return await updateFunction(context, _whatsNewId, serviceQueryOptions);
        }
    }
}
