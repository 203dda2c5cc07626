/*
 * Turns a version 1 action link stream, already parsed into an XmlElement, into an ActionLink.
 * StreamToActionLink resolves the root's Action attribute to an action, copies the Text,
 * Description and Folder attributes, and then matches each ActionLinkParameter element by name
 * against the new link's parameters. When values are requested, ProcessActionParameterStreamV1
 * applies each parameter's ValueDetermination, and the search variant goes to
 * ProcessActionParameterSearchValue. Failures throw or return false depending on throwErrors,
 * except the missing-context check, which always throws.
 */
using System;
#pragma warning disable 618

namespace ZenreNor.MacAllan {
    /// <summary>
    /// Actionlink streaming helper class
    /// </summary>
    internal class ActionLinkStreamProcessorV1 {
        public static bool StreamToActionLink(System.Xml.XmlElement actionLinkElement, object context, bool throwErrors,
			bool processParameterValues, out ActionLink actionLink) {
            actionLink = null;
            // Only the presence of HasContext is tested, so HasContext="False" still demands a
            // context, and the exception is raised even when throwErrors is false.
            if (actionLinkElement.HasAttribute("HasContext")) {
                if (context == null) {
                    throw new InvalidOperationException("Stream was designed with a context object, please provide one!");
                }
            }
            var actionUri = actionLinkElement.GetAttribute("Action");
            // throwErrors is passed on, and a null action ends streaming with a false result and a
            // null actionLink.
            var action = ActionControllerFactory.ActionFromUri(actionUri, throwErrors);
            if (action == null) {
                return false;
            }
            // The link is assigned before any parameter is checked, so a later false return still
            // leaves this partly built link in the out parameter.
            actionLink = new ActionLink(action) {Context = context};

            if (actionLinkElement.HasAttribute("Text")) {
                actionLink.Text = actionLinkElement.GetAttribute("Text");
            }
            if (actionLinkElement.HasAttribute("Description")) {
                actionLink.Description = actionLinkElement.GetAttribute("Description");
            }
            if (actionLinkElement.HasAttribute("Folder")) {
                actionLink.Folder = actionLinkElement.GetAttribute("Folder");
            }
            //check parameters
            var parameters = actionLinkElement.GetElementsByTagName("ActionLinkParameter");
            // GetElementsByTagName finds matching elements at any depth, in document order, so the
            // first unknown or failing parameter stops the loop.
            foreach (System.Xml.XmlElement alpElement in parameters) {
                var name = alpElement.GetAttribute("Name");
                var actionParameter = actionLink.Parameters[name];
                if (actionParameter == null) {
                    if (throwErrors) {
                        throw new InvalidOperationException(FormattableString.Invariant($"Parameter does not exist: {name}"));
                    }
                    return false;
                }
                // With processParameterValues false, only the parameter names are validated and no
                // values are applied; ActionLinkStreamer uses this for its metadata checks.
                if (processParameterValues) {
                    if (!ProcessActionParameterStreamV1(alpElement, actionParameter, throwErrors)) {
                        return false;
                    }
                }
            }
            return true;
        }

        private static bool ProcessActionParameterStreamV1(System.Xml.XmlElement actionLinkParameterElement,
			ActionLinkParameter actionParameter, bool throwErrors) {
            var valueDetermination = actionLinkParameterElement.GetAttribute("ValueDetermination");
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so a
            // missing or unrecognised ValueDetermination matches no case and leaves the parameter
            // unchanged while still returning true.
            switch (valueDetermination) {
                case "DefaultValue":
                    break;
                case "DefaultWithContext":
                    actionParameter.ContextSearch = true;
                    break;
                case "SearchValue":
                    ProcessActionParameterSearchValue(actionLinkParameterElement, actionParameter);
                    break;
                case "SolidValue":
                    var solidValueString = actionLinkParameterElement.GetAttribute("SolidValue");
                    // Conversion uses the parameter's own type, so a SolidValue of "12" becomes an
                    // int for an int parameter; text that cannot be converted takes the failure
                    // branch below.
                    var solidValue = ValueStreamer.StringToValue(solidValueString, actionParameter.ParameterType, false, out var success);
                    if (!success) {
                        if (throwErrors) {
                            throw new System.InvalidCastException("Can not convert " + solidValueString + " to " +
                                                                  actionParameter.ParameterType);
                        }
                        return false;
                    }
                    // A null or empty error text from AllowedValueForParameterError means the
                    // value is allowed.
                    if (string.IsNullOrEmpty(actionParameter.ActionParameter.AllowedValueForParameterError(solidValue))) {
                        actionParameter.Value = solidValue;
                    } else {
                        if (throwErrors) {
                            actionParameter.Value = solidValue; // throw what the errorMessage dictates
                        } else {
                            return false; // parameter is not allowed to this value, can not get stream from it
                        }
                    }
                    break;
                case "Expression":
                    // Expressions share FieldPath with a leading "=" marker; for example, an
                    // Expression attribute of "A+B" is stored as "=A+B".
                    actionParameter.FieldPath = "=" + actionLinkParameterElement.GetAttribute("Expression");
                    break;
                case "FieldPath":
                    actionParameter.FieldPath = actionLinkParameterElement.GetAttribute("FieldPath");
                    break;
            }
            return true;
        }

        private static void ProcessActionParameterSearchValue(System.Xml.XmlElement actionLinkParameterElement,
			ActionLinkParameter actionParameter) {
            string contextSearchBehaviour;
            // A ValueFromContext attribute with an unrecognised value leaves ContextSearch as it
            // was; only a missing attribute forces it to false.
            if (actionLinkParameterElement.HasAttribute("ValueFromContext")) {
                contextSearchBehaviour = actionLinkParameterElement.GetAttribute("ValueFromContext");
                switch (contextSearchBehaviour) {
                    case "SearchContext":
                        actionParameter.ContextSearch = true;
                        break;
                    case "DoNotSearchContext":
                        actionParameter.ContextSearch = false;
                        break;
                }
            } else {
                actionParameter.ContextSearch = false; // defaults to false
            }

            string valueByUserBehaviour;
            // A missing ValueFromUser yields an empty string, which matches no case and keeps the
            // current search action settings.
            valueByUserBehaviour = actionLinkParameterElement.GetAttribute("ValueFromUser");
            switch (valueByUserBehaviour) {
                case "AskUserWithDefaultAction":
                    actionParameter.UseDefaultSearchAction = true;
                    actionParameter.SearchActionUri = null;
                    break;
                case "AskUserWithCustomAction":
                    actionParameter.UseDefaultSearchAction = false;
                    // The custom search URI is stored as it appears in the stream, without being
                    // resolved here.
                    actionParameter.SearchActionUri = actionLinkParameterElement.GetAttribute("CustomSearchActionUri");
                    break;
                case "DoNotAskUser":
                    actionParameter.UseDefaultSearchAction = false;
                    actionParameter.SearchActionUri = null;
                    break;
            }
        }
    }
}
