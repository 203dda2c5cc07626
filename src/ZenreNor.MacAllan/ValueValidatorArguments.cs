namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Class which contains the arguments which needs to be validated.
    /// </summary>
    internal class ValueValidatorArguments
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueValidatorArguments"/> class.
        /// </summary>
        /// <param name="value">The value of the action parameter.</param>
        /// <param name="actionLinkParameter">The link parameter.</param>
        /// <param name="actionLink">The action link.</param>
        internal ValueValidatorArguments(object? value, ActionLinkParameter actionLinkParameter, ActionLink actionLink)
        {
            // Value may be null; the other two arguments are not checked here.
            Value = value;
            ActionLinkParameter = actionLinkParameter;
            ActionLink = actionLink;
        }

        /// <summary>
        /// Gets the value of the action parameter.
        /// </summary>
        public object? Value { get; }

        /// <summary>
        /// Gets the link parameter.
        /// </summary>
        public ActionLinkParameter ActionLinkParameter { get; }

        /// <summary>
        /// Gets the action link.
        /// </summary>
        public ActionLink ActionLink { get; }

        /// <summary>
        /// Gets the action parameter.
        /// </summary>
        public ActionParameter ActionParameter => ActionLinkParameter.ActionParameter;

        /// <summary>
        /// Gets the creator info.
        /// </summary>
        public string? CreatorInfo => ActionLink.CreatorInfo;
    }
}
