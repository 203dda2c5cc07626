using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models
{
    /// <summary>
    /// Callback for a trigger/calculation with all specific information to update the question
    /// </summary>
    public class ExecutedAnswerHolderWrapper : CustomObjectModel<ExecutedAnswerHolder>
    {
        /// <summary>
        /// Built lazily from DataSource and cached. It stays null while the source has no wizard
        /// properties, so the check is repeated on each access until it appears.
        /// </summary>
        private IWizardProperties _wizardProperties;
        private IAnswerWrapper _answer;

        /// <inheritdoc />
        public override HiXObjectReference ObjectId => null;
        
        /// <summary>
        /// The wizard properties for the trigger
        /// </summary>
        public IWizardProperties WizardProperties
        {
            get
            {
                // Once it is created, later changes to DataSource.WizardProperties are not picked
                // up.
                if (_wizardProperties == null && DataSource.WizardProperties != null)
                {
                    _wizardProperties = new WizardProperties(DataSource.WizardProperties);
                }
                return _wizardProperties;
            }
        }

        /// <summary>
        /// The Anwser for this trigger/calculation
        /// </summary>
        public IAnswerWrapper Answer
        {
            get
            {
                // The wrapper type is chosen by the registry from the answer. It is cached after
                // the first non-null answer, and a null answer is rechecked on every access.
                if (_answer == null && DataSource.Answer != null)
                {
                    _answer = AnswerWrapperRegistry.Instance.Get(DataSource.Answer);
                }

                return _answer;
            }
        }
        
        /// <summary>
        /// The ItemPath for the question of this trigger/calculation
        /// </summary>
        public ItemPath ItemPath => DataSource.ItemPath;    

        /// <summary>
        /// Create an ExecutedAnswerHolder wrapper around a executedAnswerHolder
        /// </summary>
        /// <param name="dataSource"></param>
        public ExecutedAnswerHolderWrapper(ExecutedAnswerHolder dataSource) : base(dataSource)
        {
        }
    }
}
