using System;
using System.Xml.Linq;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Contains a pointer to an element with type "ActionLinkParameter".
    /// </summary>
    public sealed class ActionLinkParameterStream
    {
        /// <summary>
        /// Wraps the given element without copying it, so every property read or write acts on that
        /// element.
        /// </summary>
        internal ActionLinkParameterStream(XElement actionLinkParameterElement)
        {
            ActionLinkParameterElement = actionLinkParameterElement;
        }

        /// <summary>
        /// Gets the pointer to the transferred element.
        /// </summary>
        internal XElement ActionLinkParameterElement { get; }

        /// <summary>
        /// Gets or sets the name of the parameter.
        /// </summary>
        public String Name
        {
            get { return ActionLinkParameterElement.Attribute(nameof(Name))?.Value; }
            set { ActionLinkParameterElement.SetAttributeValue(nameof(Name), value); }
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates if its allowed to do a context search.
        /// </summary>
        public Boolean ContextSearch
        {
            // Any text except a case-insensitive "True", including a missing attribute, reads as
            // false.
            get { return Boolean.TrueString.Equals(ActionLinkParameterElement.Attribute(nameof(ContextSearch))?.Value, StringComparison.OrdinalIgnoreCase); }
            // Boolean.ToString writes "True" or "False", which the getter reads back.
            set { ActionLinkParameterElement.SetAttributeValue(nameof(ContextSearch), value.ToString()); }
        }

        /// <summary>
        /// Gets or sets a value that determines if the parameter preparer must do the search.
        /// </summary>
        public Boolean UseDefaultSearchAction
        {
            get { return Boolean.TrueString.Equals(ActionLinkParameterElement.Attribute(nameof(UseDefaultSearchAction))?.Value, StringComparison.OrdinalIgnoreCase); }
            set { ActionLinkParameterElement.SetAttributeValue(nameof(UseDefaultSearchAction), value.ToString()); }
        }

        /// <summary>
        /// Gets or sets the field path that is used in the search for possible values for the parameter.
        /// </summary>
        public String FieldPath
        {
            get { return ActionLinkParameterElement.Attribute(nameof(FieldPath))?.Value; }
            set { ActionLinkParameterElement.SetAttributeValue(nameof(FieldPath), value); }
        }

        /// <summary>
        /// Gets or sets the action that is used to search for possible values for the parameter.
        /// </summary>
        public String SearchActionUri
        {
            get { return ActionLinkParameterElement.Attribute(nameof(SearchActionUri))?.Value; }
            set { ActionLinkParameterElement.SetAttributeValue(nameof(SearchActionUri), value); }
        }

        /// <summary>
        /// Clears the value from the underlying <see cref="XElement"/>.
        /// </summary>
        public void ClearValue()
        {
            // The attribute is removed rather than emptied, so GetValue afterwards returns
            // default(T) instead of converting an empty string.
            ActionLinkParameterElement.Attribute("Value")?.Remove();
        }

        /// <summary>
        /// Sets a value to the parameter stream.
        /// </summary>
        public void SetValue(Object value)
        {
            ActionLinkParameterElement.SetAttributeValue("Value", ValueStreamer.ValueToString(value));
        }

        /// <summary>
        /// Gets the value from the parameter stream.
        /// </summary>
        public T GetValue<T>()
        {
            String value = ActionLinkParameterElement.Attribute("Value")?.Value;

            // A missing value gives default(T) with no conversion, so for value types it reads the
            // same as a stored zero or false.
            if (value == null)
            {
                return default(T);
            }

            return (T)ValueStreamer.StringToValue(value, typeof(T));
        }

        /// <summary>
        /// Tries to convert the value that is saved in the <see cref="ActionLinkParameterStream"/> to the TType.
        /// </summary>
        public Boolean TryGetValue<T>(out T resultValue)
        {
            String value = ActionLinkParameterElement.Attribute("Value")?.Value;

            if (value == null)
            {
                resultValue = default(T);
                return false;
            }

            // Unlike GetValue, a failed conversion returns false here instead of throwing.
            return ValueStreamer.TryStringToValue<T>(value, out resultValue);
        }
    }
}
