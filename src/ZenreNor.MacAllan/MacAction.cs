using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// An action of a controller: its uri, texts, parameters, filters and the code that runs it.
    /// </summary>
    [DebuggerDisplay("MacAction {Uri}")]
    public sealed class MacAction
    {
        private readonly Func<IActionExecutingContext, IActionResult> _execute;
        private readonly Func<IActionExecutingContext, Task<IActionResult>> _executeAsync;
        private readonly List<IIsActionEnabledFilter> _isActionEnabledFilters = new List<IIsActionEnabledFilter>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MacAction"/> class. An action made this way
        /// is dynamic until the action processor says otherwise.
        /// </summary>
        internal MacAction(MacActionArgs args)
        {
            Controller = args.Controller;
            Name = args.ActionName;
            ResultType = args.ResultType;
            Folder = args.Folder;
            Text = args.Text;
            _execute = args.Execute;
            _executeAsync = args.ExecuteAsync;
            Uri = new ActionUri(Controller.Name, Name).ToString();
        }

        /// <summary>
        /// Gets the controller of the action.
        /// </summary>
        internal ActionController Controller { get; }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the name of the controller of the action.
        /// </summary>
        public string ControllerName => Controller.Name;

        /// <summary>
        /// Gets the uri of the action, "Controller/Action".
        /// </summary>
        public string Uri { get; }

        /// <summary>
        /// Gets the id of the module of the controller.
        /// </summary>
        public string ModuleId => Controller.ModuleId;

        /// <summary>
        /// Gets the text of the action.
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// Gets the folder of the action.
        /// </summary>
        public string Folder { get; }

        /// <summary>
        /// Gets or sets the description of the action.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the id of the image of the action.
        /// </summary>
        public Guid ImageId { get; set; }

        /// <summary>
        /// Gets or sets the level of the action.
        /// </summary>
        public ActionLevel ActionLevel { get; set; }

        /// <summary>
        /// Gets the type that the action returns.
        /// </summary>
        public Type ResultType { get; }

        /// <summary>
        /// Gets the generic argument of the action result type, if any.
        /// </summary>
        public Type ActionResultGenericType => TypeUtil.GetActionResultGenericType(ResultType);

        /// <summary>
        /// Gets the class id of the objects that the action results in, if known.
        /// </summary>
        public string ActionResultClassId { get; internal set; }

        /// <summary>
        /// Gets the parameters of the action.
        /// </summary>
        public ActionParameterCollection Parameters { get; } = new ActionParameterCollection();

        /// <summary>
        /// Gets whether the action was made at run time rather than from a controller method.
        /// </summary>
        public bool IsDynamic { get; internal set; } = true;

        /// <summary>
        /// Gets whether the action is enabled: every enabled filter, the engine's first, allows it.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                IActionExecutingContext context = MacAllanEngine.CreateActionExecutionContext(null, new ActionExecutionContextArgs(this));
                return MacAllanEngine.ActionBlockedFilter.IsActionEnabled(context)
                    && _isActionEnabledFilters.All(filter => filter.IsActionEnabled(context));
            }
        }

        internal bool IsAsync => _executeAsync != null;

        internal bool TextAttributeSet { get; set; }

        internal bool FolderAttributeSet { get; set; }

        internal bool StableCanExecute { get; set; }

        internal string StableCanExecuteParameterName { get; set; }

        internal bool LateCanExecute { get; set; }

        internal ActionPreparer CustomPreparer { get; set; }

        /// <summary>
        /// The last can-execute answer for the whole action, or null.
        /// </summary>
        internal CanInfo? CachedCanExecuteInfo { get; set; }

        /// <summary>
        /// The can-execute answers of a stable action per object id of its stable parameter.
        /// </summary>
        internal Dictionary<string, CanInfo> CachedCanExecuteInfoPerObjectId { get; } = new Dictionary<string, CanInfo>();

        internal List<ICanActionFilter> CanActionFilters { get; } = new List<ICanActionFilter>();

        internal List<IAsyncCanActionFilter> AsyncCanActionFilters { get; } = new List<IAsyncCanActionFilter>();

        internal List<IBeforeActionFilter> BeforeActionFilters { get; } = new List<IBeforeActionFilter>();

        internal List<IAfterActionFilter> AfterActionFilters { get; } = new List<IAfterActionFilter>();

        internal List<IAfterActionResultFilter> AfterActionResultFilters { get; } = new List<IAfterActionResultFilter>();

        /// <summary>
        /// Adds a parameter to the action, after the ones already added.
        /// </summary>
        public ActionParameter AddActionParameter(string parameterName, Type parameterType)
        {
            var actionParameter = new ActionParameter(this, parameterName, parameterType);
            Parameters.Add(actionParameter);
            return actionParameter;
        }

        internal void AddIsActionEnabledFilter(IIsActionEnabledFilter filter) => _isActionEnabledFilters.Add(filter);

        internal void AddCanActionFilter(ICanActionFilter filter) => CanActionFilters.Add(filter);

        internal void AddAsyncCanActionFilter(IAsyncCanActionFilter filter) => AsyncCanActionFilters.Add(filter);

        internal void AddBeforeActionFilter(IBeforeActionFilter filter) => BeforeActionFilters.Add(filter);

        internal void AddAfterActionFilter(IAfterActionFilter filter) => AfterActionFilters.Add(filter);

        internal void AddAfterActionResultFilter(IAfterActionResultFilter filter) => AfterActionResultFilters.Add(filter);

        /// <summary>
        /// Forgets the cached can-execute answers, which hold the enabled state they were given with.
        /// </summary>
        internal void ResetEnabled()
        {
            CachedCanExecuteInfo = null;
            CachedCanExecuteInfoPerObjectId.Clear();
        }

        /// <summary>
        /// Returns the class id of the generic argument of the result type, or null.
        /// </summary>
        internal string TryCalculateClassId()
        {
            Type genericType = ActionResultGenericType;
            return genericType != null && ObjectHelper.TryGetClassId(genericType, out string classId) ? classId : null;
        }

        internal IActionResult Execute(IActionExecutingContext context) => _execute(context);

        internal Task<IActionResult> ExecuteAsync(IActionExecutingContext context) => _executeAsync(context);
    }
}
