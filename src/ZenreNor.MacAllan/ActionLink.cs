using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

#pragma warning disable CS1591, CS1573 // Missing XML comment for publicly visible type or member


namespace ZenreNor.MacAllan
{
    /// <summary>
    ///     Class that represents an Action along with (optionally) the given parameters.
    /// </summary>
    [DebuggerDisplay("ActionLink {Uri} {Folder}/{Text}", Name = "ActionLink {Uri} {Folder}/{Text}")]
    public class ActionLink
    {
        /// <summary>
        ///     This field holds the ID that is used to lookup the image in the image storage service for this link.
        /// </summary>
        private Guid _imageId;

        /// <summary>
        ///     This field holds the ActionResource object for the <see cref="ActionLink.Text" /> property.
        /// </summary>
        private ActionResource _actionResourceText;

        /// <summary>
        ///     This field holds the ActionResource object for the <see cref="ActionLink.Folder" /> property.
        /// </summary>
        private ActionResource _actionResourceFolder;

        /// <summary>
        ///     This field holds the ActionResource object for the <see cref="ActionLink.Description" /> property.
        /// </summary>
        private ActionResource _actionResourceDescription;

        /// <summary>
        ///     This field holds the extra ApplicationContext. You should not use this field directly.
        /// </summary>
        private Collection<object> _extraApplicationContext;

        /// <summary>
        ///     This internal field is (re)generated once per IActionLink creation and will stay the same during an entire UI session.
        /// </summary>
        internal UniqueId UniqueId { get; } = new UniqueId();

        /// <summary>
        ///     Internal constructor for Action that can initializes all supported parameters.
        /// </summary>
        /// <param name="action"> The action </param>
        /// <param name="parameters"> Values for the action parameters </param>
        internal ActionLink(
            MacAction action,
            params object[] parameters)
        {
            // A null action is rejected before anything else, because Settings, Parameters and
            // every pass-through property read from Action.
            Action = action ?? throw new ArgumentNullException(nameof(action));
            // Settings is created before the parameters so the engine sees this link as soon as it
            // exists; clones later replace it with a copy bound to the clone.
            Settings = MacAllanEngine.CreateActionExecutionSettings(this);

            // An action without parameters shares the static empty collections instead of
            // allocating new ones per link.
            if (Action.Parameters.Count > 0)
            {
                // The list is handed to the collection before it is filled, so the collection and
                // every parameter see the same list and each parameter can reach its sister
                // parameters once all are added.
                var actionLinkParameters = new List<ActionLinkParameter>();
                Parameters = new ActionLinkParameterCollection(actionLinkParameters);

                // Create the actual action parameters. ('declare all vars before use all vars')
                foreach (var parameter in Action.Parameters)
                {
                    // Every parameter is created before any value is set, so a value that depends
                    // on another parameter finds that parameter already present.
                    var actionLinkParameter = CreateActionLinkParameter(parameter, actionLinkParameters);
                    actionLinkParameters.Add(actionLinkParameter);
                }

                // ParameterValues wraps the finished Parameters collection, so it must be built
                // after the loop.
                ParameterValues = new ParameterValueCollection(Parameters);

                // Initialize the parameters
                InitializeParameters(parameters);
            }
            else
            {
                Parameters = ActionLinkParameterCollection.Empty;
                ParameterValues = ParameterValueCollection.Empty;
            }
        }

        /// <summary>
        ///     The internal initialize parameters method.
        /// </summary>
        /// <param name="parameters"> An array of parameter values </param>
        private void InitializeParameters(object[] parameters)
        {
            // A null array leaves every parameter at its default; fewer values than parameters
            // fill only the leading ones.
            switch (parameters)
            {
                case null:
                    return;
                // Extra values are rejected rather than ignored; for example three values for an
                // action with two parameters throws, naming both counts.
                case var _ when parameters.Length > Parameters.Count:
                    throw new ArgumentException(
                        FormattableString.Invariant($"Too many actual parameters for action {Uri}. Given: {parameters.Length} parameters, action accepts: {Parameters.Count} parameters."));
            }

            // Values are matched by position, so value i goes to the parameter declared at index i
            // of the action.
            for (var i = 0; i < parameters.Length; i++)
            {
                // SetValue is called even for a null value, so an explicit null overrides the
                // parameter default.
                Parameters[i].SetValue(parameters[i]);
            }
        }

        //Note: Visibility is set to internal due usage in unit tests.
        internal bool CanExecuteHasThrownError { get; set; }
        
        /// <summary>
        ///     Optional information about the object that created the Action.
        /// </summary>
        /// <value> The creator info. </value>
        public string CreatorInfo { get; set; }

        /// <summary>
        ///     Gets a value indicating whether this instance has custom text.
        /// </summary>
        /// <value> <c> true </c> if this instance has custom text; otherwise, <c> false </c> . </value>
        public bool HasCustomText { get; internal set; }

        /// <summary>
        ///     Gets a value indicating whether this instance has custom description.
        /// </summary>
        /// <value> <c> true </c> if this instance has custom description; otherwise, <c> false </c> . </value>
        public bool HasCustomDescription { get; internal set; }

        /// <summary>
        ///     Gets a value indicating whether this instance has custom folder.
        /// </summary>
        /// <value> <c> true </c> if this instance has custom folder; otherwise, <c> false </c> . </value>
        public bool HasCustomFolder { get; internal set; }

        /// <summary>
        ///     Gets a value indicating whether this instance has custom image id.
        /// </summary>
        /// <value> <c> true </c> if this instance has custom image id; otherwise, <c> false </c> . </value>
        public bool HasCustomImageId { get; private set; }

        /// <summary>
        ///     Defines if this ActionLink should let other sessions wait if they execute a same ActionLinkStream.
        /// </summary>
        /// <value> <c> true </c> if [wait for complete]; otherwise, <c> false </c> . </value>
        public bool WaitForCompletion { get; set; }

        /// <summary>
        ///     Skip all filters that are related to the CanExecute methods. When set to true, the Execute method of the ActionLink
        ///     doesn't check if it can be executed. Normally, this is a developer specified check that can be configured by overriding
        ///     the CanExecute (sync or async) methods of the Action. When this is set to true, the CanExecute of the action is not
        ///     executed. This also applies to the module and systemmodule level. This value is per default set to false. Note that
        ///     the <strong> IsEnabled </strong> check will still be executed, when set to true.
        /// </summary>
        /// <value> <c> true </c> if the ActionLink [can be executed]; otherwise, <c> false </c> . </value>
        internal bool SkipCanFilters { get; set; }

        /// <summary>
        ///     Specifies whether the ActionLink is prepared by the CanExecute method that is automatically called bij the execute
        ///     method. This flag is only used for remoting and streaming calls.
        /// </summary>
        /// <value><c> true </c> if this instance is prepared; otherwise, <c> false </c> .</value>
        internal bool IsPrepared { get; set; }

        /// <summary>
        ///     Specifies whether the ActionLink is executed by the CanExecute method that is automatically called bij the execute
        ///     method.
        /// </summary>
        /// <value> <c> true </c> if this instance will remember the execution; otherwise, <c> false </c> . </value>
        internal bool RememberExecute { get; set; }

        /// <summary>
        ///     Is set to <c>true</c> when a clone is made, and is needed to determine whether an ActionInvoked event should be shown
        ///     for the clone.
        /// </summary>
        internal bool IsClone { get; set; }

        /// <summary>
        ///     The ContextProvider property enables consumers of the ActionLink to specify the local context via an object
        ///     implementing <see cref="IContextProvider" />.
        ///     The local context is stored in ActionLinkStreams to enable fully automatic restoration of all local contexts.
        /// </summary>
        public IContextProvider LocalContext { get; set; }

        /// <summary>
        /// Gets the values of the parameters as an <see cref="IEnumerable{T}"/>, 
        /// which can be helpful for generic code that needed to iterate over the parameter values.
        /// </summary>
        /// <value>
        ///The parameter values.
        /// </value>
        public ParameterValueCollection ParameterValues { get; protected set; }

        /// <summary>
        /// Gets the extra application context. 
        /// The purpose of this is to provide a clone with an extended application context, 
        /// so it is also possible to clone extended application context.
        /// It is important to NOT overwrite the ApplicationContext when cloning. 
        /// So during cloning this property is given back the extended application context.
        /// </summary>
        /// <value>
        /// The extra application context.
        /// </value>
        internal IEnumerable<object> ExtraApplicationContext => _extraApplicationContext ?? Enumerable.Empty<object>();

        /// <summary>
        ///     Gets or sets the action execution settings.
        /// </summary>
        /// <value> The settings. </value>
        internal ActionExecutionSettings Settings { get; set; }

        /// <summary>
        ///     The action
        /// </summary>
        /// <value> The action. </value>
        internal MacAction Action { get; private set; }

        /// <summary>
        /// Gets the parameters of this action
        /// </summary>
        /// <value>The parameters.</value>
        public ActionLinkParameterCollection Parameters { get; }

        /// <summary>
        ///     Gets or sets the result callback.
        /// </summary>
        /// <value> The result callback. </value>
        internal Delegate ResultCallback { get; private set; }

        /// <summary>
        ///     If the action implements IActionResult{T} this gets the qualified name of the type specified in IActionResult{T}
        /// </summary>
        public string ActionResultClassId => Action.ActionResultClassId;

        /// <summary>
        ///     This member is used to get and set the text resource.
        /// </summary>
        /// <value> The action resource text. </value>
        internal ActionResource ActionResourceText
        {
            get => _actionResourceText;
            set
            {
                // The field is assigned first so the Text setter below updates this resource
                // instead of creating a new one.
                _actionResourceText = value;

                // Assigning null clears the stored resource but leaves HasCustomText as it was.
                if (_actionResourceText != null)
                {
                    // Going through the Text setter marks the text as custom.
                    Text = _actionResourceText.Text;
                }
            }
        }

        /// <summary>
        ///     This member is used to get and set the description resource.
        /// </summary>
        /// <value> The action resource description. </value>
        internal ActionResource ActionResourceDescription
        {
            get => _actionResourceDescription;
            set
            {
                // Same pattern as ActionResourceText: store the resource, then route its text
                // through the property setter to set the custom flag.
                _actionResourceDescription = value;

                if (_actionResourceDescription != null)
                {
                    // Setting Description also marks it custom.
                    Description = _actionResourceDescription.Text;
                }
            }
        }

        /// <summary>
        ///     This member is used to get and set the folder resource.
        /// </summary>
        /// <value> The action resource folder. </value>
        internal ActionResource ActionResourceFolder
        {
            get => _actionResourceFolder;
            set
            {
                // Store the resource first so the Folder setter updates it in place.
                _actionResourceFolder = value;

                if (_actionResourceFolder != null)
                {
                    // Passing through Folder marks it custom; a null resource text would throw
                    // there.
                    Folder = _actionResourceFolder.Text;
                }
            }
        }

        /// <summary>
        ///     Gets or sets the text.
        /// </summary>
        /// <value> The text. </value>
        /// <exception cref="ActionException"> Thrown when the given ActionException is invalid. </exception>
        public string Text
        {
            // The link's own text wins only once a custom value was set; otherwise the action text
            // is returned, so changes on the action show through.
            get => HasCustomText ? ActionResourceText.Text : Action.Text;

            set
            {
                // Null is refused so the getter never has to fall back silently; use the action
                // text by not setting this property.
                if (value is null)
                {
                    throw new ActionException(Uri, "ActionLink.Text can't be null");
                }

                // AddOrUpdate receives the current resource, which is null on the first
                // assignment.
                _actionResourceText = ActionResource.AddOrUpdate(ActionResourceText, value);
                HasCustomText = true;
            }
        }

        /// <summary>
        ///     Gets or sets the description.
        /// </summary>
        /// <value> The description. </value>
        public string Description
        {
            // Falls back to the action description until a custom one is set.
            get => HasCustomDescription ? ActionResourceDescription.Text : Action.Description;

            set
            {
                // Unlike Text and Folder, a null description is accepted and still counts as
                // custom.
                _actionResourceDescription = ActionResource.AddOrUpdate(ActionResourceDescription, value);
                HasCustomDescription = true;
            }
        }

        /// <summary>
        ///     Gets or sets the name of the folder (giving the action a tree-like name).
        /// </summary>
        /// <value> The folder. </value>
        public string Folder
        {
            // Falls back to the action folder until a custom one is set.
            get => HasCustomFolder ? ActionResourceFolder.Text : Action.Folder;

            set
            {
                // Null is refused, as for Text.
                if (value == null)
                {
                    throw new ActionException(Uri, "ActionLink.Folder can't be null");
                }

                // The existing folder resource is passed so it can be updated rather than
                // replaced.
                _actionResourceFolder = ActionResource.AddOrUpdate(ActionResourceFolder, value);

                HasCustomFolder = true;
            }
        }

        /// <summary>
        ///     Gets or sets the ID that is used to lookup the image for this link in an external image storage service.
        ///     Will return the image id of the action if not set.
        /// </summary>
        public Guid ImageId
        {
            // Any assigned value, Guid.Empty included, counts as custom and hides the action's
            // image id.
            get => HasCustomImageId ? _imageId : Action.ImageId;

            set
            {
                // There is no way back to the action image once set, since HasCustomImageId is
                // never cleared here.
                _imageId = value;

                HasCustomImageId = true;
            }
        }

        /// <summary>
        ///     Gets always the value from the Action.IsEnabled and cannot been set.
        /// </summary>
        public bool IsEnabled => Action.IsEnabled;

        /// <summary>
        ///     Gets the URI.
        /// </summary>
        /// <value> The URI. </value>
        public string Uri => Action.Uri;

        /// <summary>
        ///     Gets or sets the context. You can pass a context in different ways. For instance, you can specify an object which
        ///     represents the context in the Execute
        ///     call: ActionLinkFactory.Current.Execute("an_uri", myContext); When you perform dynamic action links for instance
        ///     managing these with
        ///     <c> Action </c> , then you have to execute the following: myActionLinkA.ActionContext = myContext; or you have to set
        ///     the context in the ParameterValue
        ///     directly. myActionLinkA.Parameters["AContextParameter"].Value = myContext;
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        ///     Gets the generic ActionResult type of the className if available
        /// </summary>
        public Type ActionResultType => Action.ResultType;

        /// <summary>
        ///     Gets the generic parameter of the className if available
        /// </summary>
        public Type ActionResultGenericType => Action.ActionResultGenericType;

        /// <summary>
        ///     Gets the id of the module this ActionLink was registered with.
        /// </summary>
        /// <value> The ID of the module. </value>
        public string ModuleId => Action.ModuleId;

        /// <summary>
        ///     Sometimes you only need the actionUri from an ActionLinkStream. This method let you avoid ActionUri.Parse
        ///     overhead.
        /// </summary>
        [DebuggerStepThrough]
        public static string ActionUriFromActionLinkStream(string stream) => ActionLinkStreamer.ActionUriFromActionLinkStream(stream);

        /// <summary>
        ///     This method executes the action with the specified ActionUri and one or more ParameterValues
        /// </summary>
        /// <param name="actionUri">The action URI.</param>
        /// <param name="parameters">The parameters.</param>
        [DebuggerStepThrough]
        public static void Execute(ActionUri actionUri, params object[] parameters) => ActionLinkFactory.Execute(actionUri, parameters);

        /// <summary> 
        ///     This method executes the action with the specified uri and one or
        ///     more ParameterValues
        /// </summary>
        /// <param name="uri"> The ActionUri represented as string </param>
        /// <param name="parameters"> The parameters </param>
        /// <exception cref="ZenreNor.MacAllan.ActionException"> When <paramref name="uri" /> is invalid. </exception>
        [DebuggerStepThrough]
        public static void Execute(string uri, params object[] parameters) => ActionLinkFactory.Execute(uri, parameters);

        /// <summary>
        /// Executes the action asynchronous.
        /// </summary>
        /// <param name="actionUri">The action URI.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static Task ExecuteAsync(ActionUri actionUri, params object[] parameters) => ActionLinkFactory.ExecuteAsync(actionUri, parameters);

        /// <summary>
        /// Executes the action asynchronous.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static Task ExecuteAsync(string uri, params object[] parameters) => ActionLinkFactory.ExecuteAsync(uri, parameters);
        /// <summary>
        /// This method executes the action with the specified ActionUri and one or more ParameterValues, returning a Result.
        /// </summary>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="actionUri">The ActionUri.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>an object of type <typeparamref name="TResult" /></returns>
        [DebuggerStepThrough]
        public static TResult Execute<TResult>(ActionUri actionUri, params object[] parameters) => ActionLinkFactory.Execute<TResult>(actionUri, parameters);

        /// <summary>
        ///     This method executes the action with the specified uri and one or more ParameterValues, returning a Result.
        /// </summary>
        /// <typeparam name="TResult"> The type of the result. </typeparam>
        /// <param name="uri"> The ActionUri represented as string </param>
        /// <param name="parameters"> The parameters </param>
        /// <returns> an object of type <typeparamref name="TResult" /> </returns>
        /// <exception cref="ZenreNor.MacAllan.ActionException"> When <paramref name="uri" /> is invalid. </exception>
        [DebuggerStepThrough]
        public static TResult Execute<TResult>(string uri, params object[] parameters) => ActionLinkFactory.Execute<TResult>(uri, parameters);

        /// <summary>
        ///     This method asynchronously executes the action with the specified ActionUri and one or
        ///     more ParameterValues, returning a Result.
        /// </summary>
        /// <typeparam name="TResult"> The type of the result. </typeparam>
        /// <param name="actionUri"> The ActionUri. </param>
        /// <param name="parameters"> The parameters </param>
        /// <returns> an object of type <see cref="Task" />. </returns>
        [DebuggerStepThrough]
        public static Task<TResult> ExecuteAsync<TResult>(ActionUri actionUri, params object[] parameters) =>
            ActionLinkFactory.Instance.ExecuteActionLinkAsync<TResult>(actionUri, parameters);

        /// <summary>
        ///     This method asynchronously executes the action with the specified ActionUri and one or
        ///     more ParameterValues, returning a Result.
        /// </summary>
        /// <typeparam name="TResult"> The type of the result. </typeparam>
        /// <param name="uri"> The ActionUri represented as string </param>
        /// <param name="parameters"> The parameters </param>
        /// <returns> an object of type <see cref="Task" />. </returns>
        /// <exception cref="ZenreNor.MacAllan.ActionException"> When <paramref name="uri" /> is invalid. </exception>
        [DebuggerStepThrough]
        public static Task<TResult> ExecuteAsync<TResult>(string uri, params object[] parameters) => ActionLinkFactory.Instance.ExecuteActionLinkAsync<TResult>(ActionUri.Parse(uri), parameters);

        /// <summary>
        ///     Compares two ActionLink streams if the underling Actions and the parameter values are the same.
        /// </summary>
        /// <param name="actionLinkStream1"> The action link stream1. </param>
        /// <param name="actionLinkStream2"> The action link stream2. </param>
        /// <returns> <c> true </c>  if both streams are call the same action with the same values; otherwise, <c> false </c>  </returns>
        [DebuggerStepThrough]
        public static bool CompareActionLinkStreamSameActionAndParameters(string actionLinkStream1, string actionLinkStream2) => ActionLinkStreamer.CompareActionLinkStreamSameActionAndParameters(actionLinkStream1, actionLinkStream2);

        /// <summary>
        ///     Compares the two ActionLink Streams if they are the same using a string compare.
        /// </summary>
        /// <param name="actionLinkStream1"> The action link stream1. </param>
        /// <param name="actionLinkStream2"> The action link stream2. </param>
        /// <returns> <c> true </c>  if the streams are the same; otherwise, <c> false </c>  </returns>
        [DebuggerStepThrough]
        public static bool CompareActionLinkStream(string actionLinkStream1, string actionLinkStream2) => ActionLinkStreamer.CompareActionLinkStream(actionLinkStream1, actionLinkStream2);

        /// <summary>
        ///     Gets the header info from the ActionLink Stream
        /// </summary>
        [DebuggerStepThrough]
        public static IActionLinkStreamInfo InfoFromStream(string stream) => ActionLinkStreamer.InfoFromStream(stream);

        /// <summary>
        ///     Gets the header info from the ActionLink Stream
        ///     but ignores the context in the IActionLinkStreamInfo if it's empty
        /// </summary>
        [DebuggerStepThrough]
        public static IActionLinkStreamInfo InfoFromStreamIgnoreEmptyContext(string stream, object context, bool throwErrors) => ActionLinkStreamer.InfoFromStreamIgnoreEmptyContext(stream, context, throwErrors);

        /// <summary>
        ///     Returns an ActionLink created from the ActionLink stream.
        /// </summary>
        /// <param name="stream"> The stream. </param>
        /// <param name="context"> The context. </param>
        /// <param name="throwErrors"> if set to <c> true </c> [throw errors]. </param>
        [DebuggerStepThrough]
        public static ActionLink FromStream(string stream, object context = null, bool throwErrors = true) => ActionLinkStreamer.StreamToActionLink(stream, context, throwErrors);

        /// <summary>
        /// Returns a ActionLink created from the ActionLink stream asynchronously
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="context">The context.</param>
        /// <param name="throwErrors">if set to <c>true</c> [throw errors].</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static Task<ActionLink> FromStreamAsync(string stream, object context = null, bool throwErrors = true) => ActionLinkStreamer.StreamToActionLinkAsync(stream, context, throwErrors);

        /// <summary>
        /// Creates the action link parameter.
        /// </summary>
        /// <param name="actionParameter">The action parameter.</param>
        /// <param name="sisterActionLinkParameters">The sister action link parameters.</param>
        /// <returns>ActionLinkParameter.</returns>
        [DebuggerStepThrough]
        protected ActionLinkParameter CreateActionLinkParameter(ActionParameter actionParameter, List<ActionLinkParameter> sisterActionLinkParameters) => new ActionLinkParameter(this, sisterActionLinkParameters, actionParameter);

        /// <summary>
        ///     Returns an Action object or a default with an error instead of throwing an exception.
        /// </summary>
        [DebuggerStepThrough]
        public IActionResult ActionResultFromAction() => MacAllanEngine.ActionLinkExecuter.ActionResultFromAction(this);

        /// <summary>
        /// Returns an Action object or a default with an error instead of throwing an exception.
        /// </summary>
        /// <returns>Task&lt;IActionResult&gt;.</returns>
        [DebuggerStepThrough]
        public Task<IActionResult> ActionResultFromActionAsync() => MacAllanEngine.ActionLinkExecuter.ActionResultFromActionAsync(this);

        /// <summary>
        ///     Returns an ActionLink that is a clone, with a new ActionLinkId, of this ActionLink.
        ///     The clone will have the same values for its parameters as the current ActionLink had.
        /// </summary>
        /// <param name="clonedParameters">
        ///     An optional <see cref="ActionLinkParameterCollection" /> that will be used as the new
        ///     parameters of the cloned actionLink.
        /// </param>
        /// <returns>ActionLink.</returns>
        public ActionLink Clone(ActionLinkParameterCollection clonedParameters = null)
        {
            // The clone is created through the factory so it gets its own UniqueId, Settings and
            // parameter objects for the same action.
            var clone = ActionLinkFactory.Create(Action);
            // Without explicit parameters the clone copies this link's own parameter values.
            clone.CloneFromActionLink(this, clonedParameters ?? Parameters);
            clone.IsClone = true;
            return clone;
        }

        /// <summary>
        ///     Returns a string representation of the actionLink and its parameters.
        /// </summary>
        /// <returns>A string</returns>
        [DebuggerStepThrough]
        public string ToStream() => ActionLinkStreamer.ActionLinkToStream(this);

        /// <summary>
        /// Will handle pre-Action checks such as access control and plugins.
        /// If the pre-action was automatically called by one of the executers then in some cases a CanExecuteCheckException can be thrown
        /// It can throw an ActionException
        /// </summary>
        [DebuggerStepThrough]
        public ActionLink Prepare() => MacAllanEngine.ActionLinkExecuter.Prepare(this, true);
        /// <summary>
        /// Will handle pre-Action checks such as access control and plugins.
        /// If the pre-action was automatically called by one of the executers then in some cases a CanExecuteCheckException can be thrown
        /// It can throw an ActionException
        /// </summary>
        [DebuggerStepThrough]
        public Task<ActionLink> PrepareAsync() => MacAllanEngine.ActionLinkExecuter.PrepareAsync(this, true);

        /// <summary>
        /// Can the action be executed?
        /// </summary>
        /// <returns>The actionResullt which tells if it can be executed and might tell a reason if not</returns>
        [DebuggerStepThrough]
        public CanInfo CanExecuteInfo() => MacAllanEngine.ActionLinkExecuter.CanExecuteInfo(this, true);
        /// <summary>
        /// Can the action be executed?
        /// </summary>
        /// <returns>The actionResullt which tells if it can be executed and might tell a reason if not</returns>
        [DebuggerStepThrough]
        public Task<CanInfo> CanExecuteInfoAsync() => MacAllanEngine.ActionLinkExecuter.CanExecuteInfoAsync(this, true);

        /// <summary>
        /// Can the action be executed?
        /// </summary>
        /// <returns></returns>
        [DebuggerStepThrough]
        public bool CanExecute() => MacAllanEngine.ActionLinkExecuter.CanExecute(this).Can;

        /// <summary>
        /// Can the action be executed asynchronously?
        /// </summary>
        /// <returns></returns>
        [DebuggerStepThrough]
        public async Task<bool> CanExecuteAsync() {
            // Only the Can flag is returned; use CanExecuteInfoAsync to see the reason when it is
            // false.
            var canExecute = await MacAllanEngine.ActionLinkExecuter.CanExecuteAsync(this);
            return canExecute.Can;
        }

        /// <summary>
        ///     This method executes the action represented by the ActionLink.
        /// </summary>
        [DebuggerStepThrough]
        public void Execute() => Execute<VoidResult>();

        /// <summary>
        /// Executes the action represented by the ActionLink.
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <exception cref="ImproperlyConfiguredException"></exception>
        [DebuggerStepThrough]
        public TResult Execute<TResult>() => MacAllanEngine.ActionLinkExecuter.Execute<TResult>(this);

        /// <summary>
        /// Executes this action that is represented by this ActionLink asynchronously.
        /// </summary>
        /// <returns><see cref="Task"/></returns>
        [DebuggerStepThrough]
        public Task ExecuteAsync() => ExecuteAsync<VoidResult>();

        /// <summary>
        /// Executes this action that is represented by this ActionLink asynchronously.
        /// </summary>
        /// <typeparam name="T">Type of the result.</typeparam>
        /// <returns><see cref="Task"/></returns>
        /// <exception cref="ImproperlyConfiguredException">Thrown when the used ActionLink has no action.</exception>
        [DebuggerStepThrough]
        public Task<T> ExecuteAsync<T>()
        {
            // The task completes through the callbacks passed below, not through the returned task
            // of the inner call.
            var completionSource = new TaskCompletionSource<T>();
            // The inner task is discarded on purpose; its exceptions reach the caller through
            // SetException, so none are lost.
            var _ = ExecuteWithResultCallbackAsync<T>(completionSource.SetResult, completionSource.SetException);
            // If the executer never calls the result callback, this task never completes.
            return completionSource.Task;
        }

        /// <summary>
        ///     Execute as a non static method of this class.
        /// </summary>
        private async Task ExecuteWithResultCallbackAsync<T>(Action<T> resultCallback, Action<Exception> exceptionCallback)
        {
            // The callback is stored on the link before execution so the executer can deliver the
            // result, including a delayed one.
            ResultCallback = resultCallback;
            try
            {
                // Any exception thrown while executing is routed to the exception callback instead
                // of escaping from this task.
                await MacAllanEngine.ActionLinkExecuter.ExecuteAsync<T>(this);
            }
            catch (Exception exception)
            {
                // Exceptions are reported through the callback, so the awaiting caller sees them.
                exceptionCallback(exception);
            }
        }

        /// <summary>
        ///     Applies properties and parameters (by reference for Context) of a same action type actionLink to this actionLink. This is a lightweight clone method. UniqueId
        ///     and ContextProviderId is not copied
        /// </summary>
        /// <param name="actionLink"> a same type action link that is a clone or retrieved from a streams </param>
        /// <param name="clonedParameters"> cloned parameters </param>
        protected internal void CloneFromActionLink(ActionLink actionLink, ActionLinkParameterCollection clonedParameters)
        {
            // Action is taken from the source so both links refer to the same action.
            Action = actionLink.Action;

            // Clone (by reference) the common properties
            CloneCommonPropertiesFromActionLink(actionLink);

            // Copy all action parameters by reference(!). For Context this is a direct reference
            foreach (var actionLinkParameter in Parameters)
            {
                // Parameters are looked up by name, so the source collection must contain every
                // parameter name of this link or the lookup fails.
                actionLinkParameter.CloneFrom(clonedParameters[actionLinkParameter.Name]);
            }

            // Class ids are refreshed in a second pass, after all values are copied, so a
            // parameter that reads a sister parameter sees its final value.
            foreach (var actionLinkParameter in Parameters)
            {
                // Runs once per parameter after copying.
                actionLinkParameter.UpdateClassIds();
            }
        }

        /// <summary>
        /// Update all the common properties object (by reference) but ContextProviderId, ActionResult and ActionParameters.
        /// </summary>
        /// <param name="actionLink">The action link.</param>
        protected internal void CloneCommonPropertiesFromActionLink(ActionLink actionLink)
        {
            // Direct clone only these properties. Do not copy ContextProviderId and/or ActionResult
            IsClone = actionLink.IsClone;
            // These are reference copies: Context, LocalContext and the extra context collection
            // are shared with the source link.
            WaitForCompletion = actionLink.WaitForCompletion;
            Context = actionLink.Context;
            SkipCanFilters = actionLink.SkipCanFilters;
            // The collection itself is shared, so adding extra application context on either link
            // shows up on both.
            _extraApplicationContext = actionLink._extraApplicationContext;
            LocalContext = actionLink.LocalContext;
            // The result callback is shared so a clone can deliver a result to the original
            // caller.
            ResultCallback = actionLink.ResultCallback;
            // Settings are cloned and bound to this link rather than shared.
            Settings = actionLink.Settings.Clone(this);
            // The link's own text goes with it, so that a prepared clone is named as the link was.
            _actionResourceText = actionLink._actionResourceText;
            HasCustomText = actionLink.HasCustomText;
        }

        /// <summary>
        ///     This method adds an object to the application context of the ActionLink.
        ///     The purpose of this is to provide a clone with an extended application context,
        ///     so it is also possible to clone extended application context.
        ///     It is important to NOT overwrite the ApplicationContext when cloning.
        /// </summary>
        /// <param name="contextObject">The context object to add to the application context.</param>
        internal void AddExtraApplicationContext(object contextObject)
        {
            // The collection is created lazily; ExtraApplicationContext returns an empty sequence
            // until then.
            if (_extraApplicationContext == null)
            {
                _extraApplicationContext = new Collection<object>();
            }

            // Duplicates are skipped, so adding the same object twice keeps one entry.
            if (!_extraApplicationContext.Contains(contextObject))
            {
                _extraApplicationContext.Add(contextObject);
            }
        }

        /// <summary>
        ///     This method clears all extra application context of the ActionLink.
        /// </summary>
        internal void ClearExtraApplicationContext() => _extraApplicationContext?.Clear();
    }
}
