using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Legacy;
using System;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Resolvers
{
    /// <summary>
    /// Represents a base class for resolving a control view model.
    /// </summary>
    public abstract class ControlViewModelResolver : IControlViewModelResolver
    {
        /// <inheritdoc />
        public abstract IInternalControlViewModel Resolve();
    }

    /// <summary>
    /// Represents the default implementation for resolving a control view model.
    /// </summary>
    public class DefaultControlViewModelResolver : ControlViewModelResolver
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultControlViewModelResolver"/> class.
        /// </summary>
        /// <param name="createControlViewModelFunc">The function for creating a control view model.</param>
        public DefaultControlViewModelResolver(Func<IInternalControlViewModel> createControlViewModelFunc)
        {
            CreateControlViewModelFunc = createControlViewModelFunc;
        }

        /// <summary>
        /// Gets the create control view model function.
        /// </summary>
        public Func<IInternalControlViewModel> CreateControlViewModelFunc { get; }

        /// <inheritdoc />
        public override IInternalControlViewModel Resolve()
        {
            // Creates a new view model on each call through the supplied factory.
            return CreateControlViewModelFunc.Invoke();
        }
    }

    /// <summary>
    /// Represents the control view model resolver for the logic lookup control.
    /// </summary>
    public class LogicLookupControlViewModelResolver : ControlViewModelResolver
    {
        /// <inheritdoc />
        public override IInternalControlViewModel Resolve()
        {
            // Servers that support lazy lookup get the lazy control; others get the variant that
            // reads its options from the extra data.
            if (QuestionnaireCriteriaHolder.Instance.SupportsLazyLogicLookup)
            {
                return new LogicLookupControlViewModel();
            }

            return new LogicLookupWithoutLazyLookupControlViewModel();
        }
    }

    /// <summary>
    /// Represents the control view model resolver for the multi answer set control.
    /// </summary>
    public class MultiAnswerSetControlViewModelResolver : ControlViewModelResolver
    {
        /// <inheritdoc />
        public override IInternalControlViewModel Resolve()
        {
            // Without server support for multi answer sets, a placeholder that never blocks
            // completion is shown instead.
            if (QuestionnaireCriteriaHolder.Instance.SupportsMultiAnswerSets)
            {
                return new MultiAnswerSetControlViewModel();
            }

            return new UnsupportedControlViewModel();
        }
    }

    /// <summary>
    /// Represents the control view model resolver for the object field control.
    /// </summary>
    public class ObjectFieldControlViewModelResolver : ControlViewModelResolver
    {
        /// <inheritdoc />
        public override IInternalControlViewModel Resolve()
        {
            // Without server support for advanced object fields, falls back to the date and time
            // only control.
            if (QuestionnaireCriteriaHolder.Instance.SupportsAdvancedObjectFields)
            {
                return new ObjectFieldControlViewModel();
            }

            return new ObjectFieldDateTimeControlViewModel();
        }
    }
}
