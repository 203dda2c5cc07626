using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ZenreNor.MacAllan
{
  /// <summary>
  ///   <para>Represents a parameter of an <see cref="ActionLink"/> with a certain <see cref="DefinedClassId"/> and a <see cref="Value"/>.</para>
  /// </summary>
  [DebuggerDisplay("ActionLinkParameter {Name} {" + nameof(Value) + "}", Name = "ActionLinkParameter {" + nameof(Name) + "}")]
  public sealed class ActionLinkParameter : IParameterValue, IEquatable<ActionLinkParameter>
  {
    private String _fieldPath;
    private Object _value;
    private ActionResource _valueResource;
    private HashSet<String> _belongsToLogicClassIds;
    private Object _environmentVariable;
    private bool _contextSearch = false;
    private bool _useDefaultSearchAction = false;
    private String _searchActionUri = null;

    private readonly ActionLink _parentActionLink;
    private readonly List<ActionLinkParameter> _sisterActionLinkParameters;

    internal ActionLinkParameter(ActionLink parentActionLink, List<ActionLinkParameter> sisterActionLinkParameters, ActionParameter actionParameter)
    {
      // The sister list is kept by reference, so parameters added to it later can still be found
      // by GetSisterParameter. ActionParameter is assigned first because every property set below
      // reads it; a null actionParameter throws ArgumentNullException.
      _sisterActionLinkParameters = sisterActionLinkParameters;
      ActionParameter             = actionParameter ?? throw new ArgumentNullException(nameof(actionParameter));

      _parentActionLink = parentActionLink;

      // ContextSearchOptions is copied before ContextSearch is set. The ContextSearch setter may
      // throw ActionParameterException when the action parameter asks for a context search but no
      // class ids can be determined.
      ContextSearchOptions = ActionParameter.ContextSearchOptions;
      ContextSearch        = ActionParameter.ContextSearch;
      // The default search applies to a required parameter when the action parameter enables it.
      // It applies to an optional one only when SearchOptionalParameter is also true. Example:
      // optional, UseDefaultSearchAction true, SearchOptionalParameter false gives false.
      UseDefaultSearchAction = !ActionParameter.IsOptional && ActionParameter.UseDefaultSearchAction || ActionParameter.IsOptional && ActionParameter.UseDefaultSearchAction && ActionParameter.SearchOptionalParameter;
      // A non-null SearchActionUri resets UseDefaultSearchAction to false, so a configured uri
      // overrides the flag set on the line above.
      if (!ActionParameter.IsOptional || ActionParameter.SearchOptionalParameter)
      {
        // if there is a SearchActionUri, the SearchOptionalParameter must be set to true, since there
        // might be optional parameters with a default value for which is than a default search would 
        // be done when creating an action link from an action
        SearchActionUri = ActionParameter.SearchActionUri;
      }

      // This runs last so the class id set is built from the fully configured parameter.
      UpdateClassIds();
    }

    /// <summary>
    ///   <para>Specify the context relations option.</para>
    ///   <para>'UseRelations' reflects the property in the <see cref="ActionParameter"/>.</para>
    /// </summary>
    /// <exception cref="ActionParameterException">Context relations can not be used if no ClassIds are known and no category is given!</exception>
    public Boolean UseApplicationContextObjectRelations
    {
      // This reads this parameter's own ContextSearchOptions, not the one on ActionParameter.
      get { return ContextSearchOptions.UseRelations; }
      set
      {
        // Only enabling is checked; setting false is always allowed.
        if (value && !ActionParameter.ClassIdIsKnownOrCanBeDetermined)
        {
          throw new ActionParameterException(
            ActionParameter,
            "Context relations can not be used if no ClassIds are known and no category is given!",
            creatorInfo: _parentActionLink.CreatorInfo);
        }

        // Reading, changing and reassigning makes the change stick even if ContextSearchOptions is
        // a value type.
        var oldContextSearchOptions = ContextSearchOptions;
        oldContextSearchOptions.UseRelations = value;
        ContextSearchOptions                 = oldContextSearchOptions;
      }
    }

    internal ActionParameterPreparer CustomPreparer
    {
      get { return ActionParameter.CustomPreparer; }
    }

    /// <summary>
    ///   <para>True if value of this actionlink parameter should not be used when comparing this <see cref="ActionLink"/> for singleton validation.</para>
    /// </summary>
    public Boolean IgnoreParameterForSingleton
    {
      get { return ActionParameter.IgnoreParameterForSingleton; }
    }

    /// <summary>
    ///   <para>Specifies if the value of the parameter is translatable.</para>
    ///   <para>'Translatable' reflects the property in the <see cref="ActionParameter"/>.</para>
    /// </summary>
    public Boolean IsTranslatable
    {
      get { return ActionParameter.IsTranslatable; }
    }

    /// <summary>
    ///   <para>Specifies if a context search should be done for this parameter during execution of an action link.</para>
    /// </summary>
    /// <exception cref="ActionParameterException">Parameter can not be context searched if no ClassIds are known!</exception>
    /// <exception cref="ActionParameterException">Parameter can not be context searched with 'ExactMatch = false' if no ClassIds are known!</exception>
    public Boolean ContextSearch
    {
      get { return _contextSearch; }
      set
      {
        // Only enabling is checked. Without determinable class ids, a category other than Unknown
        // is required. Non-exact matching is then allowed only for ClassIdOfFacileAction.
        if (value && !ActionParameter.ClassIdIsKnownOrCanBeDetermined)
        {
          if (ActionParameter.ContextSearchCategory == ExportToContextCategory.Unknown)
          {
            throw new ActionParameterException(
              ActionParameter,
              "Parameter can not be context searched if no ClassIds are known!",
              creatorInfo: _parentActionLink.CreatorInfo);
          }

          if (ActionParameter.ContextSearchCategory != ExportToContextCategory.ClassIdOfFacileAction && !ActionParameter.ContextSearchOptions.ExactMatch)
          {
            throw new ActionParameterException(
              ActionParameter,
              "Parameter can not be context searched with 'ExactMatch = false' if no ClassIds are known!",
              creatorInfo: _parentActionLink.CreatorInfo);
          }
        }

        _contextSearch = value;
      }
    }

    /// <summary>
    ///   <para>Specifies if the default search action should be used during execution of an <see cref="ActionLink"/> to obtain a value for this parameter.</para>
    /// </summary>
    /// <exception cref="ActionParameterException">Parameter can not be default searched if no ClassIds are known!</exception>
    public Boolean UseDefaultSearchAction
    {
      get { return _useDefaultSearchAction; }
      set
      {
        if (value && !ActionParameter.ClassIdIsKnownOrCanBeDetermined)
        {
          throw new ActionParameterException(
            ActionParameter,
            "Parameter can not be default searched if no ClassIds are known!",
            creatorInfo: _parentActionLink.CreatorInfo);
        }

        // A default search and a search uri exclude each other. Enabling one clears the other.
        // Neither setter calls back into the other when clearing, so there is no recursion.
        if (value)
        {
          SearchActionUri = null;
        }

        _useDefaultSearchAction = value;
      }
    }

    /// <summary>
    ///   <para>Specifies the search action uri that should be used during execution of an <see cref="ActionLink"/> to obtain a value for
    ///         this parameter.</para>
    /// </summary>
    public String SearchActionUri
    {
      get { return _searchActionUri; }
      set
      {
        // Assigning null leaves UseDefaultSearchAction unchanged.
        if (value != null)
        {
          UseDefaultSearchAction = false;
        }

        _searchActionUri = value;
      }
    }

    /// <summary>
    ///   <para>Returns true if <see cref="Value"/> has been set.</para>
    /// </summary>
    public Boolean HasValue { get; internal set; }

    /// <summary>
    ///   <para>Get the name of this global action parameter.</para>
    /// </summary>
    public String Name
    {
      get { return ActionParameter.Name; }
    }

    /// <summary>
    ///   <para>Returns a readable text (to be displayed in a GUI) if available, otherwise returns Name.</para>
    ///   <seealso cref="Value" />
    /// </summary>
    public String Text
    {
      get { return ActionParameter.Text; }
    }

    /// <summary>
    ///   <para>Get the description of this global action parameter.</para>
    /// </summary>
    public String Description
    {
      get { return ActionParameter.Description; }
    }

    /// <summary>
    ///   <para>A field path that should be used to obtain the value for this parameter from a (runtime) data object (Deprecated: Use <see cref="IFacileObjectData{T}.Infer"/> when providing dataobjects to Actionlinks containing
    ///         an <see cref="ActionParameter"/> with a <see cref="ActionParameter.FieldPath"/> set).
    ///         <remarks>When constructing an <see cref="ActionLinkGroup"/> or setting the reference object for an <see cref="ActionLink"/> and a parameter
    ///           has a field path configured, the specified field path will be used instead of obtaining the value from the field with the value generator name.</remarks>
    ///   </para>
    /// </summary>
    public String FieldPath
    {
      get { return _fieldPath; }
      set
      {
        // Changing the field path discards any set value, and HasValue becomes false.
        _fieldPath = value;
        ClearValue();
      }
    }
    
    /// <summary>
    ///   <para>Get type of parameter</para>
    /// </summary>
    public Type ParameterType
    {
      get { return ActionParameter.ParameterType; }
    }

    /// <summary>
    ///   <para>Get the calculated required state.</para>
    ///   <para>IsOptional and IsNotNull are used to calculate this state.</para>
    /// </summary>
    public Boolean CalculatedAllowNull
    {
      get { return ActionParameter.CalculatedAllowNull; }
    }

    /// <summary>
    /// This is recomputed on every read.
    /// </summary>
    internal String DefinedClassId
    {
      get { return ActionHelper.DetermineDefinedClassId(this); }
    }

    internal ActionLinkParameter ClassIdIsDefinedByParameter
    {
      get
      {
        // This returns null when no sister has the defining parameter's name.
        if (ActionParameter.ClassIdIsDefinedByParameter != null)
        {
          return GetSisterParameter(ActionParameter.ClassIdIsDefinedByParameter.Name);
        }
        return null;
      }
    }

    /// <summary>
    ///   <para>Get and set the value of this parameter.</para>
    /// </summary>
    public Object Value
    {
      get { return _value; }
      set { SetValue(value); }
    }

    /// <summary>
    ///   <para>Indicates whether <see cref="BelongsToLogicClassIds"/> contains one or more logicClassId's.</para>
    /// </summary>
    public Boolean HasBelongsToLogic
    {
      get { return _belongsToLogicClassIds != null && _belongsToLogicClassIds.Count > 0; }
    }

    /// <summary>
    ///   <para>Get the logic classids obtained from Logic blocks of the schema.</para>
    /// </summary>
    public IEnumerable<String> BelongsToLogicClassIds
    {
      get { return _belongsToLogicClassIds ?? Enumerable.Empty<String>(); }
    }

    /// <summary>
    ///   <para>Specify the environment variable from which a value should be read if no value has been set on the actionlink parameter.</para>
    /// </summary>
    public Object EnvironmentVariable
    {
      get { return _environmentVariable; }
      set
      {
        // Changing the environment variable discards any set value, and HasValue becomes false.
        _environmentVariable = value;
        ClearValue();
      }
    }

    internal ActionResource ValueResource
    {
      get { return _valueResource; }
      set
      {
        _valueResource = value;
        // Assigning null keeps the current Value. A non-null resource pushes its Text through
        // SetValue, which means validation, HasValue and the sister updates.
        if (_valueResource != null)
        {
          Value = _valueResource.Text;
        }
      }
    }

    /// <summary>
    ///   <para>Check whether this action link is optional or not.</para>
    /// </summary>
    public Boolean IsOptional
    {
      get { return ActionParameter.IsOptional; }
    }

    /// <summary>
    ///   <para>Returns the <see cref="ActionLink"/> default value. Obtained from the <see cref="Action"/> at the time of execution.</para>
    /// </summary>
    public Object DefaultValue
    {
      get { return ActionParameter.DefaultValue; }
    }

    /// <summary>
    ///   <para>Determine whether this actionlink parameter is an ignore for singleton parameter.</para>
    /// </summary>
    public Boolean IsIgnoreForSingletonParameter
    {
      get { return ActionParameter.IgnoreParameterForSingleton; }
    }

    /// <summary>
    ///   <para>Get referenced action parameter.</para>
    /// </summary>
    internal ActionParameter ActionParameter { get; private set; }

    /// <summary>
    ///   <para>For parameters where <see cref="ContextSearch"/> is true, this defined how the search should be performed.</para>
    /// </summary>
    public ContextSearchOptions ContextSearchOptions { get; set; }

    /// <summary>
    ///   <para>Determine whether another parameter defines this paramaters ClassId.</para>
    /// </summary>
    public Boolean IsClassIdDefinedByOtherParameter
    {
      get { return ActionParameter.ClassIdIsDefinedByParameter != null; }
    }

    /// <summary>
    ///   <para>Determine whether this parameter defines (part of) another parameters ClassId.</para>
    /// </summary>
    public Int32 DefineOtherClassIdDepth
    {
      get { return ActionParameter.DefineOtherClassIdDepth; }
    }

    internal void ThrowIfContainsInvalidValue()
    {
      ActionHelper.ValueValidator.ThrowIfContainsInvalidValue(new ValueValidatorArguments(Value, this, _parentActionLink));
    }

    /// <summary>
    ///   <para>Explicitly sets the value of the parameter.</para>
    /// </summary>
    public void SetValue(Object value)
    {
      // The stored value is whatever the validator's ProcessValue returns, which may differ from
      // the argument.
      _value = ActionHelper.ValueValidator.ProcessValue(new ValueValidatorArguments(value, this, _parentActionLink));
      if (IsTranslatable)
      {
        // For a translatable parameter the resource follows the value. A non-string value gives
        // null text.
        _valueResource = ActionResource.AddOrUpdate(_valueResource, _value as String);
      }

      // _value and HasValue are set before the sisters are refreshed, so their recalculation sees
      // the new value.
      HasValue = true;

      foreach (var defineOtherClassIdInformation in ActionParameter.DefineOtherClassIdInformation)
      {
        // Every parameter named in DefineOtherClassIdInformation must be among the sisters;
        // otherwise the next line throws NullReferenceException.
        var otherParameter = GetSisterParameter(defineOtherClassIdInformation.Key.Name);
        otherParameter.UpdateClassIds();
      }
    }

    /// <summary>
    ///   <para>Returns whether this parameter has a valid value, e.g. a value that can be safely passed to <see cref="Value"/>.</para>
    /// </summary>
    // ReSharper disable once MemberCanBeMadeStatic.Global
    // ReSharper disable once UnusedMember.Global
    [DebuggerStepThrough]
    public Boolean IsValidValue()
    {
      return IsValidValue(_value);
    }

    /// <summary>
    ///   <para>Returns whether the supplied object is valid value for this parameter.</para>
    /// </summary>
    // ReSharper disable once MemberCanBeMadeStatic.Global
    public Boolean IsValidValue(Object value)
    {
      return ActionHelper.ValueValidator.ValidateValueForParameter(new ValueValidatorArguments(value, this, _parentActionLink));
    }

    private void ClearValue()
    {
      // _valueResource is left as it is.
      HasValue = false;
      _value   = null;
    }

    internal void CloneFrom(ActionLinkParameter actionLinkParameter)
    {
      // The EnvironmentVariable setter clears the value, which is why CopyValueFrom comes last.
      EnvironmentVariable    = actionLinkParameter.EnvironmentVariable;
      ContextSearch          = actionLinkParameter.ContextSearch;
      SearchActionUri        = actionLinkParameter.SearchActionUri;
      UseDefaultSearchAction = actionLinkParameter.UseDefaultSearchAction;
      ContextSearchOptions   = actionLinkParameter.ContextSearchOptions;
      CopyValueFrom(actionLinkParameter);
    }

    /// <summary>
    ///   <para>Copies <see cref="Value"/>, <see cref="EnvironmentVariable"/> and <see cref="FieldPath"/> from the specified <see cref="ActionLinkParameter"/>.</para>
    ///   <seealso cref="ActionParameter.UseActiveVersion" />
    /// </summary>
    public void CopyValueFrom(ActionLinkParameter actionLinkParameter)
    {
      // When the source has no value, HasValue becomes false but the previous _value is kept.
      // Copied values skip the validator and the sister updates.
      HasValue = actionLinkParameter.HasValue;
      if (actionLinkParameter.HasValue)
      {
        if (actionLinkParameter.ActionParameter.UseActiveVersion)
        {
          // The source's value is converted against this parameter's ActionParameter.
          _value = ActionHelper.ValueToActiveVersionValue(actionLinkParameter.Value, this.ActionParameter);
        }
        else
        {
          _value = actionLinkParameter.Value;
        }
      }

      // The field is written directly so that FieldPath's setter does not clear the value just
      // copied.
      _fieldPath = actionLinkParameter.FieldPath;
    }

    [DebuggerStepThrough]
    internal void SetValueFromStream(Object value)
    {
      SetValue(value);
    }

    /// <inheritdoc />
    public override Int32 GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <inheritdoc />
    public Boolean Equals(ActionLinkParameter other)
    {
      // Equality is delegated to ActionLinkParameterComparer.
      return ActionLinkParameterComparer.Instance.Equals(this, other);
    }

    /// <inheritdoc />
    public override Boolean Equals(object obj)
    {
      return Equals(obj as ActionLinkParameter);
    }

    internal void UpdateClassIds()
    {
      // Returning early leaves _belongsToLogicClassIds null, so HasBelongsToLogic is false and
      // BelongsToLogicClassIds is empty.
      if (!ActionParameter.HasBelongsToLogic && ActionParameter.ClassIdIsDefinedByParameter == null)
      {
        return;
      }

      // The target set is the logic class ids plus the defined class id when that is not empty.
      var allClassIds = ActionParameter.BelongsToLogicClassIds.ToList();
      if (!String.IsNullOrEmpty(DefinedClassId))
      {
        allClassIds.Add(DefinedClassId);
      }

      if (_belongsToLogicClassIds == null)
      {
        _belongsToLogicClassIds = new HashSet<String>();
      }

      // The set is updated in place by difference. Example: current {A, B} with target [B, C]
      // removes A and adds C. Both lists are built before any change because modifying a HashSet
      // during enumeration throws.
      var classIdsToRemove = _belongsToLogicClassIds.Where(x => !allClassIds.Contains(x)).ToList();
      var classIdsToAdd    = allClassIds.Where(x => !_belongsToLogicClassIds.Contains(x)).ToList();

      foreach (var classid in classIdsToRemove)
      {
        _belongsToLogicClassIds.Remove(classid);
      }

      foreach (var classid in classIdsToAdd)
      {
        _belongsToLogicClassIds.Add(classid);
      }
    }

    private ActionLinkParameter GetSisterParameter(String parameterName)
    {
      // The match is ordinal and case-sensitive. The first match wins, and the result is null when
      // there is none.
      return _sisterActionLinkParameters.FirstOrDefault(parameter => parameter.Name.Equals(parameterName, StringComparison.Ordinal));
    }
  }
}
