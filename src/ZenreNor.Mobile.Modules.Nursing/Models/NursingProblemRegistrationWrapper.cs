/*
 * Pairs a problem registration with report text and a timestamp for editing. At construction it
 * fetches a service caller for the predefined texts. Callers for executing a specific text are
 * built on demand. Both go through the INursingReportRepository resolved from the service locator.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    using System;
    using System.Collections.Generic;
    using Core;
    using Core.Data;
    using Core.Services.Interface;
    using Publics.Models;
    using Publics.Repositories;

    public class NursingProblemRegistrationWrapper
    {   
        /// <summary>
        /// The repository service is resolved from the locator on every access rather than stored.
        /// </summary>
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// Invoking this delegate asks the repository for a caller built from the object ids of the
        /// predefined text, the dictionary link and this wrapper's registration.
        /// </summary>
        public Func<IObjectModel, IObjectModel, IServiceCaller<string>> ExecuteServiceCallerFunc =>
            CreateExecuteServiceCaller;

        public IProblemRegistration ProblemRegistration { get; }

        public IServiceCaller<IEnumerable<IObjectModel>> PredefinedTextServiceCaller { get; }

        public string Report { get; set; }

        public DateTime? DateTimeAdded { get; set; }

        /// <summary>
        /// The registration must be non-null because its ObjectId is read immediately.
        /// IRepositoryService must already be registered when the constructor runs.
        /// </summary>
        public NursingProblemRegistrationWrapper(IProblemRegistration problemRegistration)
        {   
            ProblemRegistration = problemRegistration;
            PredefinedTextServiceCaller = RepositoryService.GetRepository<INursingReportRepository>().GetPredefinedTextExecutorsForReportServiceCallDefinition(ProblemRegistration.ObjectId);
        }

        private IServiceCaller<string> CreateExecuteServiceCaller(IObjectModel predefinedText, IObjectModel dictionaryLink)
        {
            return RepositoryService.GetRepository<INursingReportRepository>().GetExecutePredefinedTextForReportServiceCaller(predefinedText.ObjectId, dictionaryLink.ObjectId, ProblemRegistration.ObjectId);
        }
    }
}
