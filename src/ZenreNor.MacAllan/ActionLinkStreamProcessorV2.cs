/*
 * Turns a version 2 action link stream, held as an XmlElement, into an ActionLink.
 * StreamToActionLink checks the context requirement, resolves the action, copies Text,
 * Description, Folder and ImageId, and then passes the link to ProcessActionParametersStreamV2.
 * That method walks the parameter elements and, for each matched one, calls
 * InternalProcessActionParameterStreamV2 to apply a fixed value, field path, environment variable
 * or search settings. Unknown parameters are tolerated only when CanIgnoreRemovedParameter allows
 * it.
 */
using System;
using System.Xml;

namespace ZenreNor.MacAllan {
	internal class ActionLinkStreamProcessorV2 {

        public static bool StreamToActionLink(System.Xml.XmlElement actionLinkElement,
            object context, bool throwErrors, bool processParameterValues, out ActionLink actionLink)
		{
            actionLink = null;
            // The context requirement applies only when HasContext is exactly bool.TrueString
            // ("True"); "true" or "False" do not count, unlike version 1, which only checks that
            // the attribute is present.
            if (actionLinkElement.HasAttribute("HasContext") && actionLinkElement.GetAttribute("HasContext") == bool.TrueString) {
                if (context == null) {
                    if (throwErrors) {
                        throw new InvalidOperationException("Stream was designed with a context object, please provide one!");
                    }
                    else {
						return false;
                    }
                }
            }
            var actionUri = actionLinkElement.GetAttribute("Action");
            // Errors are always suppressed here, so an unresolvable action returns false even when
            // throwErrors is true.
            var action = ActionControllerFactory.ActionFromUri(actionUri, false);
            if (action == null) {
                return false;
            }
            actionLink = ActionLinkFactory.Create(action);
            actionLink.Context = context;

            if (actionLinkElement.HasAttribute("Text")) {
                actionLink.Text = actionLinkElement.GetAttribute("Text");
            }
            if (actionLinkElement.HasAttribute("Description")) {
                actionLink.Description = actionLinkElement.GetAttribute("Description");
            }
            if (actionLinkElement.HasAttribute("Folder")) {
                actionLink.Folder = actionLinkElement.GetAttribute("Folder");
            }
            if (actionLinkElement.HasAttribute("ImageId")) {
                // The Guid constructor throws a FormatException for malformed text whatever
                // throwErrors says.
                actionLink.ImageId = new Guid(actionLinkElement.GetAttribute("ImageId"));
            }

            // actionLink is already set, so when parameter processing fails the caller receives
            // false together with a non-null link; InfoFromStream relies on both values.
            return ProcessActionParametersStreamV2(actionLink, actionLinkElement, throwErrors, processParameterValues);
        }

        private static bool InternalProcessActionParameterStreamV2(System.Xml.XmlElement actionLinkParameterElement,
            ActionLinkParameter actionLinkParameter, bool throwErrors) {
            // Only the first present attribute in the order Value, FieldPath, EnvironmentVariable
            // is used; a parameter with none of them is treated as a search value.
            if (actionLinkParameterElement.HasAttribute("Value")) {
                var value = ValueStreamer.StringToValue(actionLinkParameterElement.GetAttribute("Value"),
                    actionLinkParameter.ParameterType, false, out var success);
                if (!success) {
                    if (throwErrors) {
                        var innerException = FormattableString.Invariant($"Can not convert {actionLinkParameterElement.GetAttribute("Value")} to {actionLinkParameter.ParameterType}");
                        throw new InvalidCastException(innerException);
                    }
                    return false; // not possible to cast..
                }
                // An empty error text from AllowedValueForParameterError means the converted value
                // is allowed for this parameter.
                if (string.IsNullOrEmpty(actionLinkParameter.ActionParameter.AllowedValueForParameterError(value))) {
                    actionLinkParameter.SetValueFromStream(value); // stream might be invalid, if you bypass this validation, your at your own risk
                } else {
                    if (throwErrors) {
                        actionLinkParameter.SetValue(value); // throw what the errorMessage dictates
                    } else {
                        return false; // parameter is not allowed to this value, can not get stream from it
                    }
                }
            } else if (actionLinkParameterElement.HasAttribute("FieldPath")) {
                actionLinkParameter.FieldPath = actionLinkParameterElement.GetAttribute("FieldPath");
            } else if (actionLinkParameterElement.HasAttribute("EnvironmentVariable")) {
                var variableString = actionLinkParameterElement.GetAttribute("EnvironmentVariable");
                actionLinkParameter.EnvironmentVariable = ActionHelper.StringToEnvironmentVariable(variableString);
            } else { // searchValue
                // Both flags count only when the attribute equals "True" exactly; a missing
                // attribute gives false.
                actionLinkParameter.ContextSearch = actionLinkParameterElement.GetAttribute("ContextSearch") == bool.TrueString;
                actionLinkParameter.UseDefaultSearchAction = actionLinkParameterElement.GetAttribute("UseDefaultSearchAction") == bool.TrueString;
                if (actionLinkParameterElement.HasAttribute("SearchActionUri")) {
                    var searchUri = actionLinkParameterElement.GetAttribute("SearchActionUri");
                    // The search URI must resolve to an action, or the whole stream is rejected;
                    // throwErrors is passed on to the lookup.
                    var searchAction = ActionControllerFactory.ActionFromUri(searchUri, throwErrors);
                    if (searchAction == null) {
                        return false;
                    }
                    actionLinkParameter.SearchActionUri = actionLinkParameterElement.GetAttribute("SearchActionUri");
                } else if (!string.IsNullOrEmpty(actionLinkParameter.SearchActionUri)) {
                    actionLinkParameter.SearchActionUri = null;
                }
            }
            // This flag is read after every branch above, so it applies whichever way the value
            // was determined.
            if (actionLinkParameterElement.HasAttribute("UseApplicationContextObjectRelations")) {
                actionLinkParameter.UseApplicationContextObjectRelations = actionLinkParameterElement.GetAttribute("UseApplicationContextObjectRelations") == bool.TrueString;
            }
            return true;
        }

        private static bool ProcessActionParametersStreamV2(ActionLink actionLink, System.Xml.XmlElement actionLinkElement, bool throwErrors, bool processParameterValues) {
            var parameters = actionLinkElement.GetElementsByTagName("ActionLinkParameter");
            // Parameters declared on the action but absent from the stream are not visited and
            // keep their defaults.
            foreach (XmlElement parameterElement in parameters) {
                var parameterName = parameterElement.GetAttribute("Name");
                var actionParameter = actionLink.Parameters[parameterName];
                if (actionParameter == null) {
                    // A stream parameter that the action no longer has is skipped only if
                    // CanIgnoreRemovedParameter approves; otherwise the result is an exception or
                    // false.
                    if (!CanIgnoreRemovedParameter(actionLink.Action, parameterElement)) {
                        if (throwErrors) {
                            throw new InvalidOperationException(FormattableString.Invariant(
                                $"Parameter {parameterName} does not exist for action {actionLink.Uri}"));
                        }
                        return false;
                    }
                }
                else if (processParameterValues) {
                    if (!InternalProcessActionParameterStreamV2(parameterElement, actionParameter, throwErrors)) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A removed parameter can be ignored only on a dynamic action and only when it carried no
        /// fixed Value or FieldPath; for example, a search-only or EnvironmentVariable parameter
        /// can be dropped.
        /// </summary>
        private static bool CanIgnoreRemovedParameter(MacAction action, XmlElement actionLinkParameter)  {
            return action.IsDynamic &&
			       !actionLinkParameter.HasAttribute("Value") &&
			       !actionLinkParameter.HasAttribute("FieldPath");
        }
    }
}
