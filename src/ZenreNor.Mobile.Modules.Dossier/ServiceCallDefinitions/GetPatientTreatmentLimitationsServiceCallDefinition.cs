/*
 * Retrieves the patient's treatment limitations as a single object from
 * GetPatientTreatmentLimitationsAsync on the PatientRecord service. The request names both a data
 * template and a view called AnswerSetResult, with the view prefixed by the application view
 * folder, plus the ProcessResults data options. No ids are stored, so the call passes the view
 * options alone.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for the 'GetPatientTreatmentLimitationsAsync' service method in the PatientRecord service.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientRecordServiceAsync), "GetPatientTreatmentLimitationsAsync")]
    [RequiresHasDataTemplate("AnswerSetResult")]
    internal class GetPatientTreatmentLimitationsServiceCallDefinition : HasObjectServiceCallDefinition<IPatientRecordServiceAsync>
    {
        /// <summary>
        /// Must stay equal to the RequiresHasDataTemplate value on the class, because both name the
        /// template this call depends on.
        /// </summary>
        private const string _answerSetResultDataTemplate = "AnswerSetResult";
        /// <summary>
        /// Static, so it is built once from ApplicationViewFolder and shared by all instances.
        /// </summary>
        private static string _answerSetResultView = ApplicationInfo.ApplicationViewFolder + "AnswerSetResult";

        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Dynamic;

        /// <inheritdoc cref="HasObjectServiceCallDefinition2&lt;TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, _answerSetResultDataTemplate, _answerSetResultView, ServiceDataOptions.ProcessResults);
            return await GetService(context).GetPatientTreatmentLimitationsAsync(viewOptions);
        }
    }
}
