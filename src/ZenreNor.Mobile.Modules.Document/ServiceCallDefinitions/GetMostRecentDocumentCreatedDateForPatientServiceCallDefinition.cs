/*
 * Defines a service call that asks the document service for the date and time of the last document
 * and returns it as a DateTime. It reads from the client database level and has no result class
 * id.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Document.Contracts;

namespace ZenreNor.Mobile.Modules.Document.ServiceCallDefinitions
{
    /// <summary>
    /// The operation is named by string here, so it must stay in step with the service method
    /// called in ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IDocumentServiceAsync), "GetLastDocumentDateTimeForPatientAsync")]
    internal class GetMostRecentDocumentCreatedDateForPatientServiceCallDefinition : HasServiceCallDefinition<IDocumentServiceAsync, DateTime>
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.UseClientDatabase;

        /// <inheritdoc />
        protected override string ResultClassId => string.Empty;

        /// <inheritdoc />
        protected override Task<DateTime> ExecuteCallAsync(ServiceCallContext context)
        {
            // No arguments are passed, so nothing in this class selects a patient or document.
            return GetService(context).GetLastDocumentDateTimeForPatientAsync();
        }
    }
}
