/*
 * Maps control id strings to resolvers that build control view models, and builds the matching
 * view model for a treelay item. The single instance fills its table once, when first requested,
 * and lookups then read that table. List items bypass the table, and ids it lacks fall back to an
 * unsupported-control view model. Each built view model receives its treelay item and answer set
 * before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Resolvers;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.Legacy
{
    internal class ControlClassRegistry
    {
        /// <summary>
        /// Keyed by control id. Filled only during construction, so every lookup sees the same set
        /// of ids.
        /// </summary>
        private Dictionary<string, IControlViewModelResolver> _controlViewModels;

        #region Private Constructor

        private ControlClassRegistry()
        {
            BuildControlClassRegistry();
        }

        #endregion

        #region Instance
        private static ControlClassRegistry _instance;

        /// <summary>
        /// Created lazily on first access. The constructor fills the table, so any caller that
        /// reaches the registry through here sees it populated.
        /// </summary>
        public static ControlClassRegistry Instance => _instance ?? (_instance = new ControlClassRegistry());
        #endregion

        private void BuildControlClassRegistry()
        {
            // The empty check below makes a repeated call return without registering anything
            // again.
            if (_controlViewModels == null)
            {
                _controlViewModels = new Dictionary<string, IControlViewModelResolver>();
            }

            if (_controlViewModels.Any())
            {
                return;
            }

            RegisterControlViewModel("0000000001", new DefaultControlViewModelResolver(() => new MemoControlViewModel()));
            RegisterControlViewModel("0000000002", new DefaultControlViewModelResolver(() => new RadioGroupControlViewModel()));
            RegisterControlViewModel("0000000003", new DefaultControlViewModelResolver(() => new OptionListControlViewModel()));
            RegisterControlViewModel("0000000005", new DefaultControlViewModelResolver(() => new SliderControlViewModel()));
            RegisterControlViewModel("0000000006", new DefaultControlViewModelResolver(() => new DateControlViewModel()));
            RegisterControlViewModel("0000000007", new DefaultControlViewModelResolver(() => new CheckListControlViewModel()));
            RegisterControlViewModel("0000000010", new DefaultControlViewModelResolver(() => new TimeControlViewModel()));
            RegisterControlViewModel("0000000011", new DefaultControlViewModelResolver(() => new SelectionImageControlViewModel()));
            RegisterControlViewModel("0000000012", new LogicLookupControlViewModelResolver());
            RegisterControlViewModel("0000000013", new DefaultControlViewModelResolver(() => new ThreeStateControlViewModel()));
            RegisterControlViewModel("0000000014", new DefaultControlViewModelResolver(() => new ThreeStateTextControlViewModel()));
            RegisterControlViewModel("0000000017", new DefaultControlViewModelResolver(() => new NumericControlViewModel()));
            RegisterControlViewModel("0000000021", new ObjectFieldControlViewModelResolver());
            RegisterControlViewModel("0000000022", new DefaultControlViewModelResolver(() => new MeasurementControlViewModel()));
            RegisterControlViewModel("0000000026", new DefaultControlViewModelResolver(() => new MultiChoiceOptionListControlViewModel()));
            RegisterControlViewModel("0000000033", new DefaultControlViewModelResolver(() => new RtfMemoControlViewModel()));
            RegisterControlViewModel("0000000029", new DefaultControlViewModelResolver(() => new OrderControlViewModel()));
            // Several ids resolve to the same measurement view model type, each through its own
            // resolver instance.
            RegisterControlViewModel("0000000044", new DefaultControlViewModelResolver(() => new MeasurementControlViewModel()));
            RegisterControlViewModel("0000000046", new DefaultControlViewModelResolver(() => new MeasurementControlViewModel()));
            RegisterControlViewModel("0000000047", new DefaultControlViewModelResolver(() => new OrderFunctionalityControlViewModel()));
            RegisterControlViewModel("0000000035", new DefaultControlViewModelResolver(() => new IntegratedAnswerSetControlViewModel()));
            RegisterControlViewModel("0000000051", new DefaultControlViewModelResolver(() => new WorkflowControlViewModel()));
            RegisterControlViewModel("0000000053", new DefaultControlViewModelResolver(() => new MeasurementControlViewModel()));
            RegisterControlViewModel("0000000031", new MultiAnswerSetControlViewModelResolver());
            RegisterControlViewModel("0000000019", new DefaultControlViewModelResolver(() => new UnsupportedDrawingControlViewModel()));
        }

        private void RegisterControlViewModel(string controlId, IControlViewModelResolver createViewModel)
        {
            // If an id is registered twice, the first resolver is kept and later ones are ignored
            // instead of letting Dictionary.Add throw.
            if (!_controlViewModels.Keys.Contains(controlId))
            {
                _controlViewModels.Add(controlId, createViewModel);
            }
        }

        /// <summary>
        /// A list item always yields a questionnaire view model, whatever its control id. Other
        /// items are looked up by Question.ControlId. An unregistered id, or a resolver that
        /// returns null, yields an unsupported-control view model. For example, a non-list item
        /// with id "0000000017" gets a numeric control, and one with an unregistered id gets the
        /// unsupported control.
        /// </summary>
        public IInternalControlViewModel GetControlViewModelByTreelayItem(ITreelayItem treelayItem, AnswerSetModel answerSet)
        {
            IInternalControlViewModel control = null;

            if (treelayItem.IsList)
            {
                control = new QuestionnaireControlViewModel();
            }

            // The null check short-circuits, so a list item's Question is never read. A null
            // ControlId on a non-list item makes TryGetValue throw ArgumentNullException.
            if (control == null && _controlViewModels.TryGetValue(treelayItem.Question.ControlId, out var controlResolver))
            {
                control = controlResolver.Resolve();
            }

            if (control == null)
            {
                control = new UnsupportedControlViewModel();
            }

            // Set on every path, including the fallback, so each returned control is bound to its
            // item and answer set.
            control.TreelayItem = treelayItem;
            control.AnswerSet = answerSet;

            return control;
        }

        public List<string> GetSupportedControlIds()
        {
            // ToList returns a new list, so changing it does not alter the registry.
            return _controlViewModels.Keys.ToList();
        }
    }
}
