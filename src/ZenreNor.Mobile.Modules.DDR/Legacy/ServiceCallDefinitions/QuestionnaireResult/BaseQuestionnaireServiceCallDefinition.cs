using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.Mobile.Modules.DDR.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Basisclass voor ophalen van alle vragenlijst aanroepen.
    /// </summary>
    abstract class BaseQuestionnaireServiceCallDefinition<TService, TResult> : HasServiceCallDefinition<TService, TResult>, IPerformLiveCallDuringOfflineMode where TService : class
    {
        #region Fields

        /// <summary>
        /// De data template versies op volgorde van nieuwste naar oudste.
        /// </summary>
        private IEnumerable<DataTemplateVersion> _dataTemplateVersions;

        /// <summary>
        /// Geeft een opsomming die aangeeft welke data template versies ondersteund worden door de client.
        /// De ordering definieert de prioriteit van deze versies.
        /// </summary>
        protected abstract IEnumerable<DataTemplateVersion> GetDataTemplateVersions();

        #endregion Fields

        #region Protected Properties

        /// <summary>
        /// Haalt de data template versies op volgorde van nieuwste naar oudste.
        /// </summary>
        protected IEnumerable<DataTemplateVersion> DataTemplateVersions => _dataTemplateVersions ?? (_dataTemplateVersions = GetDataTemplateVersions());

        /// <summary>
        /// Haalt de actieve data template op.
        /// </summary>
        protected string CurrentDataTemplate { get; set; }

        #endregion Protected Properties

        #region Protected Methods

        /// <summary>
        /// Bepaalt de actieve data template versie.
        /// </summary>
        protected async Task DetermineActiveDataTemplateVersionAsync()
        {
            // Versions are tried in the order the subclass yields them, and the first one the
            // server supports wins. Putting an older template earlier would hide every newer one
            // that follows it.
            foreach (var dataTemplateVersion in DataTemplateVersions)
            {
                if (await ((HasVersionChecker)VersionChecker).DataTemplatesExistsAsync(dataTemplateVersion.DataTemplate))
                {
                    // The chosen version is written to a shared singleton, so other code reads
                    // whichever version this call picked last.
                    QuestionnaireCriteriaHolder.Instance.CurrentDataTemplateVersion = dataTemplateVersion;
                    CurrentDataTemplate = dataTemplateVersion.DataTemplate;
                    // If no version is supported, neither the singleton nor CurrentDataTemplate is
                    // changed, and CurrentDataTemplate keeps its previous value, which is null on
                    // first use.
                    return;
                }
            }
        }

        #endregion
    }
}
