/*
 * Converts an action link to a single-line XML string marked Version 3, and reads such a string
 * back into a link. ActionLinkToStream writes the action URI and a context flag. It adds resource
 * ids only where the link's folder, text, description or image differ from its action, then writes
 * one Parameter child per link parameter. TryStreamToActionLink and its async twin resolve the
 * action from the URI and create a new link from it. ProcessActionStream then restores the
 * resource ids, and ProcessActionParametersStream restores each parameter. The reading paths
 * report failure by returning false, or by throwing when throwErrors is set.
 */
namespace ZenreNor.MacAllan
{
  using System;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Xml.Linq;

  internal class ActionLinkStreamProcessorV3 : IActionLinkStreamProcessor
  {
    public String ActionLinkToStream(ActionLink actionLink)
    {
      // HasContext records whether a context object was attached. Both reading methods refuse a
      // stream whose HasContext is true when they are given no context.
      XElement actionLinkStream = new XElement("ActionLink",
                                      new XAttribute("Action", actionLink.Uri),
                                      new XAttribute("Version", 3),
                                      new XAttribute("HasContext", actionLink.Context != null));

      // Each resource id is written only when the link overrides its action's value, and a
      // resource that is not ReadOnly is first posted through ActionHelper.Post. A description
      // that differs but is empty writes no DescriptionId.
      TryWriteActionResource(actionLinkStream, actionLink.ActionResourceFolder, "FolderId", actionLink.Folder != actionLink.Action.Folder);
      TryWriteActionResource(actionLinkStream, actionLink.ActionResourceText, "TextId", actionLink.Text != actionLink.Action.Text);
      TryWriteActionResource(actionLinkStream, actionLink.ActionResourceDescription, "DescriptionId", actionLink.Description != actionLink.Action.Description && !String.IsNullOrEmpty(actionLink.Description));
      // The reader parses this attribute with new Guid, so the text written here must be in a Guid
      // format.
      if (actionLink.ImageId != actionLink.Action.ImageId)
      {
        actionLinkStream.Add(new XAttribute("ImageId", actionLink.ImageId));
      }

      // The Parameters element is written even when there are no parameters, because the reader
      // goes straight to its child elements and expects the element to exist.
      actionLinkStream.Add(new XElement("Parameters", actionLink.Parameters.Select(parameter => ActionLinkParameterToElement(parameter))));

      // DisableFormatting gives one line of text with no indentation or line breaks.
      return actionLinkStream.ToString(SaveOptions.DisableFormatting);
    }

    /// <summary>
    /// Returns isActive so the caller can branch on whether the attribute was written. When
    /// isActive is false, nothing is posted or added.
    /// </summary>
    private static Boolean TryWriteActionResource(XElement parentElement, ActionResource actionResource, String name, Boolean isActive)
    {
      if (isActive)
      {
        if (!actionResource.ReadOnly)
        {
          ActionHelper.Post(actionResource);
        }

        parentElement.Add(new XAttribute(name, actionResource.Id));
      }

      return isActive;
    }

    /// <summary>
    /// Turns a stored id back into a resource object through ActionHelper.Spawn.
    /// </summary>
    private static ActionResource SpawnActionResource(XAttribute attribute)
    {
      return ActionHelper.Spawn(attribute.Value);
    }

    public XElement CreateParameterElement(String parameterName)
    {
      return new XElement("Parameter", new XAttribute("Name", parameterName));
    }

    /// <summary>
    /// Writes exactly one value source per parameter, checked in this order: translatable value as
    /// ValueId, literal Value, FieldPath, EnvironmentVariable, and otherwise the context-search
    /// settings. For example, a non-translatable parameter that has a value writes only Value, even
    /// when a FieldPath is also set.
    /// </summary>
    private XElement ActionLinkParameterToElement(ActionLinkParameter parameter)
    {
      var parameterElement = CreateParameterElement(parameter.Name);

      // A resource is used only for translatable parameters that hold a value; otherwise the
      // branches below pick the source.
      if (TryWriteActionResource(parameterElement, parameter.ValueResource, "ValueId", parameter.IsTranslatable && parameter.HasValue))
      {
        return parameterElement;
      }
      else
      {
        if (parameter.HasValue)
        {
          parameterElement.Add(new XAttribute("Value", ValueStreamer.ValueToString(parameter.Value)));
        }
        else if (!String.IsNullOrEmpty(parameter.FieldPath))
        {
          parameterElement.Add(new XAttribute("FieldPath", parameter.FieldPath));
        }
        else if (parameter.EnvironmentVariable != null)
        {
          parameterElement.Add(new XAttribute("EnvironmentVariable", ValueStreamer.ValueToString(parameter.EnvironmentVariable)));
        }
        else
        {
          // XAttribute writes bool values as lowercase "true" or "false". The reader still matches
          // them, because it compares against bool.TrueString ignoring case.
          parameterElement.Add(new XAttribute("ContextSearch", parameter.ContextSearch));
          parameterElement.Add(new XAttribute("UseApplicationContextObjectRelations", parameter.UseApplicationContextObjectRelations));
          parameterElement.Add(new XAttribute("UseDefaultSearchAction", parameter.UseDefaultSearchAction));
          if (!String.IsNullOrEmpty(parameter.SearchActionUri))
          {
            parameterElement.Add(new XAttribute("SearchActionUri", parameter.SearchActionUri));
          }
        }

        return parameterElement;
      }
    }

    /// <summary>
    /// actionLink stays null on the two early exits (context missing, action not found). Once the
    /// action resolves, the link is handed out even if parameter processing later returns false, so
    /// it may be only partly restored.
    /// </summary>
    public bool TryStreamToActionLink(XElement actionLinkElement, Object context, Boolean throwErrors, Boolean processParameterValues, out ActionLink actionLink)
    {
      actionLink = null;

      // A missing HasContext attribute counts as false, so a stream without it is accepted when no
      // context is given.
      if (context == null && (actionLinkElement.Attribute("HasContext")?.Value.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase) ?? false))
      {
        if (throwErrors)
        {
          throw new InvalidOperationException("Stream was designed with a context object, please provide one!");
        }

        return false;
      }

      var uri = actionLinkElement.Attribute("Action").Value;
      // When the URI resolves to no action, this returns false whatever throwErrors says.
      var action = ActionControllerFactory.ActionFromUri(uri, false);
      if (action == null)
      {
        return false;
      }

      actionLink = ActionLinkFactory.Create(action);

      return ProcessActionStream(actionLinkElement, actionLink, context, action, throwErrors, processParameterValues);
    }

    /// <summary>
    /// Async twin of TryStreamToActionLink. An async method cannot have an out parameter, so the
    /// new link is passed to onActionLinkProvided instead. The callback runs only after the action
    /// resolves and before the parameters are processed, so the caller receives the link even when
    /// this then returns false.
    /// </summary>
    public async Task<Boolean> TryStreamToActionLinkAsync(XElement actionLinkElement, Object context, Boolean throwErrors, Boolean processParameterValues, Action<ActionLink> onActionLinkProvided)
    {
      if (context == null && (actionLinkElement.Attribute("HasContext")?.Value.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase) ?? false))
      {
        if (throwErrors)
        {
          throw new InvalidOperationException("Stream was designed with a context object, please provide one!");
        }

        return false;
      }

      var actionUri = actionLinkElement.Attribute("Action").Value;
      var action = await ActionControllerFactory.ActionFromUriAsync(actionUri, false);
      if (action == null)
      {
        return false;
      }

      var actionLink = ActionLinkFactory.Create(action);
      onActionLinkProvided(actionLink);

      return ProcessActionStream(actionLinkElement, actionLink, context, action, throwErrors, processParameterValues);
    }

    private static Boolean ProcessActionStream(XElement actionLinkElement, ActionLink actionLink, Object context, MacAction action, Boolean throwErrors, Boolean processParameterValues)
    {
      // The context is set first. Each id below overrides the value from ActionLinkFactory.Create
      // only when its attribute is present; otherwise the link keeps what Create gave it.
      actionLink.Context = context;

      var actionTextId = actionLinkElement.Attribute("TextId");
      if (actionTextId != null)
      {
        actionLink.ActionResourceText = SpawnActionResource(actionTextId);
      }

      var actionFolderId = actionLinkElement.Attribute("FolderId");
      if (actionFolderId != null)
      {
        actionLink.ActionResourceFolder = SpawnActionResource(actionFolderId);
      }

      var actionDescriptionId = actionLinkElement.Attribute("DescriptionId");
      if (actionDescriptionId != null)
      {
        actionLink.ActionResourceDescription = SpawnActionResource(actionDescriptionId);
      }

      var actionImageId = actionLinkElement.Attribute("ImageId");
      if (actionImageId != null)
      {
        actionLink.ImageId = new Guid(actionImageId.Value);
      }

      return ProcessActionParametersStream(actionLink, actionLinkElement, throwErrors, processParameterValues);
    }

    /// <summary>
    /// Stops at the first parameter that fails and returns false, leaving parameters already
    /// applied in place. When processParameterValues is false, only the parameter names are checked
    /// against the link and no values are applied.
    /// </summary>
    private static Boolean ProcessActionParametersStream(ActionLink actionLink, XElement actionLinkElement, Boolean throwErrors, Boolean processParameterValues)
    {
      foreach (var parameterElement in actionLinkElement.Element("Parameters").Elements())
      {
        var parameterName = parameterElement.Attribute("Name").Value;

        var actionLinkParameter = actionLink.Parameters[parameterName];
        if (actionLinkParameter == null)
        {
          // A name the link no longer has is skipped only when CanIgnoreRemovedParameter allows
          // it. Otherwise it fails or throws.
          if (!CanIgnoreRemovedParameter(actionLink.Action, parameterElement))
          {
            if (throwErrors)
            {
              throw new InvalidOperationException(FormattableString.Invariant($"Parameter {parameterName} does not exist for action {actionLink.Uri}"));
            }

            return false;
          }

          continue;
        }

        if (!processParameterValues)
        {
          continue;
        }

        if (!InternalProcessActionParameterStream(parameterElement, actionLinkParameter, throwErrors))
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// True only for a dynamic action whose stored parameter has neither Value nor FieldPath. For
    /// example, an element holding just context-search flags is skipped, while one with Value="5"
    /// causes a failure.
    /// </summary>
    private static Boolean CanIgnoreRemovedParameter(MacAction action, XElement actionLinkParameter)
    {
      return action.IsDynamic && actionLinkParameter.Attribute("Value") == null && actionLinkParameter.Attribute("FieldPath") == null;
    }

    /// <summary>
    /// Reads the attributes in the order Value, ValueId, FieldPath, EnvironmentVariable, then the
    /// search settings. The writer emits only one of these sources, so this order picks the same
    /// one it wrote.
    /// </summary>
    private static Boolean InternalProcessActionParameterStream(XElement parameterElement, ActionLinkParameter actionLinkParameter, Boolean throwErrors)
    {
      var valueAttribute = parameterElement.Attribute("Value");

      if (valueAttribute != null)
      {
        object value;
        Boolean isConverted;
        // Converts the text to ParameterType through ValueStreamer. When isConverted is false,
        // this fails with InvalidCastException or a false result.
        value = ValueStreamer.StringToValue(valueAttribute.Value, actionLinkParameter.ParameterType, false, out isConverted);
        if (!isConverted)
        {
          if (throwErrors)
          {
            throw new InvalidCastException(FormattableString.Invariant($"Can not convert {valueAttribute.Value} to {actionLinkParameter.ParameterType}"));
          }

          return false;
        }

        // AllowedValueForParameterError returns null when the converted value suits ParameterType,
        // and only then is the value stored through SetValueFromStream.
        if (String.IsNullOrEmpty(actionLinkParameter.ActionParameter.AllowedValueForParameterError(value)))
        {
          actionLinkParameter.SetValueFromStream(value);
        }
        else
        {
          if (throwErrors)
          {
            actionLinkParameter.SetValue(value);
            return true;
          }

          return false;
        }
      }
      else
      {
        var valueIdHref = parameterElement.Attribute("ValueId");
        if (valueIdHref != null)
        {
          actionLinkParameter.ValueResource = SpawnActionResource(valueIdHref);

          return true;
        }

        var fieldPathAttribute = parameterElement.Attribute("FieldPath");
        if (fieldPathAttribute != null)
        {
          actionLinkParameter.FieldPath = fieldPathAttribute.Value;

          return true;
        }

        var environmentVariableAttribute = parameterElement.Attribute("EnvironmentVariable");
        if (environmentVariableAttribute != null)
        {
          actionLinkParameter.EnvironmentVariable = ActionHelper.StringToEnvironmentVariable(environmentVariableAttribute.Value);

          return true;
        }

        // Reached only when no value source attribute exists. A missing flag attribute compares
        // against null and becomes false.
        actionLinkParameter.ContextSearch = bool.TrueString.Equals(parameterElement.Attribute("ContextSearch")?.Value, StringComparison.OrdinalIgnoreCase);
        actionLinkParameter.UseApplicationContextObjectRelations = bool.TrueString.Equals(parameterElement.Attribute("UseApplicationContextObjectRelations")?.Value, StringComparison.OrdinalIgnoreCase);
        actionLinkParameter.UseDefaultSearchAction = bool.TrueString.Equals(parameterElement.Attribute("UseDefaultSearchAction")?.Value, StringComparison.OrdinalIgnoreCase);

        var searchActionUriAttribute = parameterElement.Attribute("SearchActionUri");
        // A stored search action must still resolve, or the parameter fails. ActionFromUri
        // receives throwErrors, so it may throw instead. When the attribute is absent, any search
        // action URI already on the link parameter is cleared.
        if (searchActionUriAttribute != null)
        {
          var uri = searchActionUriAttribute.Value;
          var action = ActionControllerFactory.ActionFromUri(uri, throwErrors);
          if (action == null)
          {
            return false;
          }
          actionLinkParameter.SearchActionUri = uri;
        }
        else if (!String.IsNullOrEmpty(actionLinkParameter.SearchActionUri))
        {
          actionLinkParameter.SearchActionUri = null;
        }

        return true;
      }

      // Reached only after a Value attribute was converted, accepted and stored through
      // SetValueFromStream.
      return true;
    }
  }
}
