/*
 * Builds an action's parameter list from a method's reflected parameters and turns each
 * parameter's attributes into settings on the matching ActionParameter. ProcessActionParameters is
 * the single entry point. It first caches every parameter's attributes, then adds and configures
 * each parameter in declaration order, then links DefineOtherClassId targets, then rejects chains
 * that loop. Finally it hands the attributes it did not recognise to subclass hooks. The linking
 * step must run after all parameters exist, because a parameter may name a target declared later
 * in the signature.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace ZenreNor.MacAllan
{
  internal abstract class ActionParameterProcessor
  {
    /// <summary>
    /// Reads parameters[0], so the array must not be empty; ActionProcessor only calls this method
    /// when the method has at least one parameter.
    /// </summary>
    public void ProcessActionParameters(ActionController actionController, MacAction action,
      ParameterInfo[] parameters)
    {
      // Collects DefineOtherClassId attributes per parameter during the loop; they are resolved
      // only after every parameter has been added to the action.
      var defineOtherClassIdInformation = new Dictionary<ActionParameter, Collection<DefineOtherClassIdAttribute>>();
      var parameterAttributesCache = BuildParameterAttributeCache(parameters);
      // Precomputed from the cache before any parameter is added, so subclasses receive the full
      // set of target names at once.
      var classIdIsDefined = BuildClassIdIsDefinedCollection(parameterAttributesCache);
      var unhandledParameters = new Dictionary<ActionParameter, List<object>>();
      // Process specific parameter attributes
      foreach (var parameter in parameters)
      {
        var actionParameter = action.AddActionParameter(parameter.Name, parameter.ParameterType);
        // Returns the attributes this class did not map to a property; they are kept per parameter
        // for ProcessUnhandledParameterAttributes.
        var unknownAttributes =
          ProcessActionParameter(actionParameter, parameterAttributesCache[parameter], defineOtherClassIdInformation);
        unhandledParameters.Add(actionParameter, unknownAttributes);
        // The default value is copied only for optional parameters, so required ones keep whatever
        // ActionParameter starts with.
        ProcessParameterValue(actionParameter, parameter);
      }

      // Process DefineOtherClassId attributes
      ProcessDefineOtherClassIdInformation(action, defineOtherClassIdInformation);

      // Check to stop the first accident loop
      CheckDefineClassIdLoop(action);

      // Receives the action's Uri, which lets subclasses report errors against the action.
      ProcessUnhandledParameterAttributes(actionController, action.Uri, unhandledParameters, classIdIsDefined);

      CompleteActionParameterProcessing(action, parameters[0].Member.DeclaringType);
    }

    private void ProcessParameterValue(ActionParameter actionParameter, ParameterInfo parameterInfo)
    {
      if (parameterInfo.IsOptional)
      {
        actionParameter.DefaultValue = parameterInfo.DefaultValue;
      }
    }

    /// <summary>
    /// Provide an overload for the sub classes where the subclasses can complete their processing
    /// when all parameters have been processed.
    /// </summary>
    /// <param name="action"></param>
    protected virtual void CompleteActionParameterProcessing(MacAction action, Type declaringType)
    { }

    /// <summary>
    /// Provides a virtual method for sub classes to implement custom parameter attribute processing.
    /// When a parameter attribute can't be processed, that parameter attribute is in the unhandled parameters.
    /// </summary>
    /// <param name="actionController"></param>
    /// <param name="uri"></param>
    /// <param name="unhandledParameters"></param>
    /// <param name="classIdIsDefined"></param>
    protected virtual void ProcessUnhandledParameterAttributes(ActionController actionController, string uri,
      Dictionary<ActionParameter, List<object>> unhandledParameters, Collection<string> classIdIsDefined)
    { }

    /// <summary>
    /// Reads attributes once per parameter, with inherit set to true, so the loop and
    /// BuildClassIdIsDefinedCollection share one reflection pass.
    /// </summary>
    private Dictionary<ParameterInfo, object[]> BuildParameterAttributeCache(ParameterInfo[] parameters)
    {
      var result = new Dictionary<ParameterInfo, object[]>();
      foreach (var parameter in parameters)
      {
        result.Add(parameter, parameter.GetCustomAttributes(true));
      }
      return result;
    }

    /// <summary>
    /// Returns the distinct OtherParameterName values across all parameters; for example, if a and
    /// c both carry DefineOtherClassId("b"), the result is just {"b"}.
    /// </summary>
    private Collection<string> BuildClassIdIsDefinedCollection(
      Dictionary<ParameterInfo, object[]> parameterAttributesCache)
    {
      var result = new Collection<string>();
      foreach (var parameterAttributes in parameterAttributesCache)
      {
        var attributes = parameterAttributes.Value;
        if (attributes != null)
        {
          foreach (var defineAttribute in attributes.OfType<DefineOtherClassIdAttribute>())
          {
            if (!result.Contains(defineAttribute.OtherParameterName))
            {
              result.Add(defineAttribute.OtherParameterName);
            }
          }
        }
      }
      return result;
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This needs refactoring")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Need further analysis what todo with this")]
    private List<object> ProcessActionParameter(ActionParameter actionParameter, object[] parameterAttributes,
      Dictionary<ActionParameter, Collection<DefineOtherClassIdAttribute>> defineOtherClassIdInformation)
    {
      var classIds = new Collection<string>();
      var unknownAttributes = new List<object>();
      var isDate = false;
      var isTime = false;

      foreach (var attribute in parameterAttributes)
      {
        // Matches this attribute by type name and reads its public ClassId property through
        // reflection; a ClassId that is not a string would make the cast throw.
        if (attribute.GetType().Name == "BelongsToLogicAttribute")
        {
          classIds.Add((string)attribute.GetType().GetProperty("ClassId", BindingFlags.Public | BindingFlags.Instance).GetValue(attribute));
        }
        else if (attribute is DefineOtherClassIdAttribute defineOtherClassIdAttribute)
        {
          // A parameter may carry several DefineOtherClassId attributes, so they are appended to
          // one list per parameter.
          if (!defineOtherClassIdInformation.TryGetValue(actionParameter, out var definedClassIData))
          {
            definedClassIData = new Collection<DefineOtherClassIdAttribute>();
            defineOtherClassIdInformation.Add(actionParameter, definedClassIData);
          }
          definedClassIData.Add(defineOtherClassIdAttribute);
        }
        else if (attribute is ParameterTextAttribute parameterTextAttribute && !string.IsNullOrEmpty(parameterTextAttribute.Text))
        {
          actionParameter.Text = parameterTextAttribute.Text;
        }
        else if (attribute is ParameterDescriptionAttribute parameterDescriptionAttribute && !string.IsNullOrEmpty(parameterDescriptionAttribute.Description))
        {
          actionParameter.Description = parameterDescriptionAttribute.Description;
        }
        else if (attribute is AllowNullAttribute)
        {
          actionParameter.AllowNull = true;
        }
        else if (attribute is IsDateAttribute)
        {
          isDate = true;
        }
        else if (attribute is IsTimeAttribute)
        {
          isTime = true;
        }
        else if (attribute is UseActiveVersionAttribute)
        {
          actionParameter.UseActiveVersion = true;
        }
        else if(attribute is CustomParameterPreparerAttribute customParameterPreparerAttribute)
        {
          actionParameter.CustomPreparer = Activator.CreateInstance(customParameterPreparerAttribute.CustomParameterPreparerType) as ActionParameterPreparer;
        }
        else
        {
          // Translatable parameters are flagged here but still fall through to unknownAttributes,
          // so subclass processing also sees them.
          if(attribute is TranslatableParameterAttribute)
          {
            actionParameter.IsTranslatable = true;
          }

          unknownAttributes.Add(attribute);
        }
      }

      // BelongsToLogic class ids are applied before the IsDate/IsTime check, so they are already
      // set on the parameter if that check throws.
      ProcessCustomSetBelongsToLogic(classIds, actionParameter);

      // IsDate and IsTime are gathered as flags during the loop and only validated after it, so
      // their order on the parameter does not matter.
      if (isDate && isTime)
      {
        throw new ActionParameterException(actionParameter, "Not allowed to combine [IsDate] and [IsTime]");
      }
      if (isDate)
      {
        actionParameter.DateTimeLimitation = DateTimeLimitation.OnlyDate;
      }
      else if (isTime)
      {
        actionParameter.DateTimeLimitation = DateTimeLimitation.OnlyTime;
      }

      return unknownAttributes;
    }

    private void ProcessDefineOtherClassIdInformation(MacAction action, Dictionary<ActionParameter, Collection<DefineOtherClassIdAttribute>> defineOtherClassIdInformation)
    {
      foreach (var actionParameter in defineOtherClassIdInformation)
      {
        foreach (var classIdData in actionParameter.Value)
        {
          var fieldPath = classIdData.FieldPath;
          // An unknown target name aborts processing of the whole action with an ActionException.
          if(!action.Parameters.TryGetValue(classIdData.OtherParameterName, out var otherParameter))
          {
            throw new ActionException(action.Uri, FormattableString.Invariant($"DefineOtherClassId - No parameter found with name: {classIdData.OtherParameterName}"));
          }

          // Relies on every parameter having been through ProcessActionParameter, so that
          // HasBelongsToLogic already reflects the target's attributes.
          if (otherParameter.HasBelongsToLogic)
          {
            throw new ActionException(action.Uri, FormattableString.Invariant($"Can't define ClassId for parameters with BelongsToLogic! ({classIdData.OtherParameterName})"));
          }

          actionParameter.Key.AddDefineOtherClassId(fieldPath, otherParameter);
        }
      }
    }

    /// <summary>
    /// Follows each parameter's ClassIdIsDefinedByParameter chain and throws when a link repeats;
    /// for example, with a defined by b and b defined by a, starting at a records b, then a, then
    /// meets b again and throws.
    /// </summary>
    private void CheckDefineClassIdLoop(MacAction action)
    {
      foreach (var parameter in action.Parameters)
      {
        Collection<ActionParameter> checkedParameters = new Collection<ActionParameter>();
        var nextParameter = parameter.ClassIdIsDefinedByParameter;
        checkedParameters.Add(nextParameter);
        while (nextParameter != null)
        {
          nextParameter = nextParameter.ClassIdIsDefinedByParameter;
          if (checkedParameters.Contains(nextParameter))
          {
            throw new ActionParameterException(parameter, "You created a loop with DefineOtherClassId");
          }
          checkedParameters.Add(nextParameter);
        }
      }
    }

    private void ProcessCustomSetBelongsToLogic(Collection<string> classIds, ActionParameter actionParameter)
    {
      if (classIds.Count > 0)
      {
        foreach (var classId in classIds)
        {
          actionParameter.AddBelongsToLogicClassId(classId);
        }
      }
    }
  }
}
