using System;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Converts action links to and from their XML text form.
    /// </summary>
    interface IActionLinkStreamProcessor
    {
        /// <summary>
        /// Builds the XML element that holds one named parameter.
        /// </summary>
        XElement CreateParameterElement(string parameterName);

        string ActionLinkToStream(ActionLink actionLink);

        /// <summary>
        /// Converts LoadAction action link to ActionLink.
        /// </summary>
        /// <param name="actionLinkElement">The load action link to convert to ActionLink.</param>
        /// <param name="throwErrors">If set to <c>true</c> and conversion fails, an exception is thrown.</param>
        /// <param name="processParameterValues">If set to <c>true</c> tries to convert parameter values to correct type.</param>
        /// <param name="context">The context that might be used to retrieve parameter names from context.</param>
        /// <param name="actionLink">The action link produced by this method.</param>
        /// <returns><c>true</c> if conversion successful, <c>false</c> otherwise.</returns>
        bool TryStreamToActionLink(XElement actionLinkElement, object context, bool throwErrors, bool processParameterValues, out ActionLink actionLink);

		/// <summary>
		/// Converts LoadAction action link to ActionLink.
		/// </summary>
		/// <param name="actionLinkElement">The load action link to convert to ActionLink.</param>
		/// <param name="throwErrors">If set to <c>true</c> and conversion fails, an exception is thrown.</param>
		/// <param name="processParameterValues">If set to <c>true</c> tries to convert parameter values to correct type.</param>
		/// <param name="context">The context that might be used to retrieve parameter names from context.</param>
		/// <param name="onActionLinkProvided">Receives the action link produced by this method.</param>
		/// <returns><c>true</c> if conversion successful, <c>false</c> otherwise.</returns>
		Task<bool> TryStreamToActionLinkAsync( XElement actionLinkElement, object context, bool throwErrors, bool processParameterValues, Action<ActionLink> onActionLinkProvided );
    }
}
