/*
 * Repository contract with two parameterless methods, each returning a service caller typed to
 * IObjectModel; the callers are handed back unrun, so whoever receives one decides when to execute
 * it.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Repositories
{
    public interface IGoalReportRepository : IRepository
    {
        /// <summary>
        /// GetGoalReportForPatientQuestionnaireServiceCaller.
        /// </summary>
        /// <returns>serviceCaller.</returns>
        IServiceCaller<IObjectModel> GetGoalReportForPatientQuestionnaireServiceCaller();

        /// <summary>
        /// GetGoalReportQuestionnaireServiceCaller.
        /// </summary>
        /// <returns>serviceCaller.</returns>
        IServiceCaller<IObjectModel> GetGoalReportQuestionnaireServiceCaller();
    }
}
