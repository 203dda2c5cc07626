using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// What the preparers of one action link share: its parameters, the context to search and
    /// whether the link is prepared to be executed.
    /// </summary>
    public class ParametersPreparerArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParametersPreparerArgs"/> class.
        /// </summary>
        /// <param name="parameters">The parameters to prepare.</param>
        /// <param name="actionLink">The action link the parameters belong to.</param>
        /// <param name="context">The context in which values are searched.</param>
        /// <param name="isPrepareForExecute">Whether the link is prepared to be executed.</param>
        public ParametersPreparerArgs(IEnumerable<ActionLinkParameter> parameters, ActionLink actionLink, IContext context, bool isPrepareForExecute)
        {
            Parameters = parameters;
            Context = context;
            IsPreparingForExecution = isPrepareForExecute;
            Uri = actionLink.Uri;
            CreatorInfo = actionLink.CreatorInfo;
        }

        /// <summary>
        /// Gets the parameters to prepare.
        /// </summary>
        public IEnumerable<ActionLinkParameter> Parameters { get; }

        /// <summary>
        /// Gets the context in which values are searched.
        /// </summary>
        public IContext Context { get; }

        /// <summary>
        /// Gets whether the link is prepared to be executed; if not, it is only checked.
        /// </summary>
        public bool IsPreparingForExecution { get; }

        /// <summary>
        /// Gets the uri of the action.
        /// </summary>
        public string Uri { get; }

        /// <summary>
        /// Gets the information about the creator of the action link.
        /// </summary>
        public string CreatorInfo { get; }
    }
}
