/*
 * Describes one parameter of a MacAction: its type, whether it is optional or nullable, and how a
 * value may be found (context search, a search action, a filter or a lookup, or another parameter
 * that defines its class id). Setters check each setting against ParameterType and the known class
 * ids and throw ActionParameterException when a rule is broken. So the order of configuration
 * matters: class ids must be known before context search, default search, relations or a search
 * action URI can be enabled. A parameter can define another parameter's class id through a field
 * path, and each target may have only one such definer.
 */
namespace ZenreNor.MacAllan
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;

  [DebuggerDisplay("ActionParameter {Name} {ParentAction?.Uri}")]
  public sealed class ActionParameter
  {
    #region Fields

    private Boolean _allowNull = true;
    private Object _defaultValue;
    private DateTimeLimitation _dateTimeLimitation = DateTimeLimitation.None;
    private Dictionary<ActionParameter, String> _defineOtherClassIdInformation;
    private HashSet<String> _belongsToLogicClassIds;
    private Func<ParameterValueCollection, Object> _parameterValuesFilter;
    private Func<ParameterValueCollection, Object> _parameterValuesLookup;
    private Boolean _contextSearch = false;
    private Boolean _useDefaultSearchAction = false;
    private String _searchActionUri = null;
    private Boolean _useActiveVersion = false;
    private Boolean _isTranslatable = false;

    #endregion Fields

    #region Constructors and Destructors

    internal ActionParameter(MacAction parentAction, String parameterName, Type parameterType)
    {
      ParentAction = parentAction ?? throw new ArgumentNullException(nameof(parentAction));
      ParameterType = parameterType ?? throw new ArgumentNullException(nameof(parameterType));
      Name = parameterName;

      // The AllowNull setter accepts only object or collection types, the same check made here, so
      // it cannot throw at this point. Parameters of other types keep the field default of true.
      if (ObjectHelper.IsAssignableFromObjectOrCollection(ParameterType))
      {
        AllowNull = false; //Only collections or types inheriting ICS_Object allow null
      }

      if (ObjectHelper.TryGetClassId(parameterType, out var classId))
      {
        // The class id must be added before the two flags below, because their setters throw when
        // no class id is known.
        AddBelongsToLogicClassId(classId); // Implicit add as classId of parameter

        ContextSearch = true; // Can simply be searched from context
        UseDefaultSearchAction = true;
      }

      // Assigned after ContextSearch was set above. That setter reads ContextSearchCategory only
      // when no class id is known, and a class id was just added, so the && stops before the
      // options are read.
      ContextSearchOptions = new ContextSearchOptions(ExportToContextCategory.Unknown, true, false, true, null);
    }

    #endregion

    #region Public Properties

    public Boolean IgnoreParameterForSingleton
    {
      get;
      set;
    }

    public String ReactivateViewModelPropertyName { get; set; }

    public Boolean UseApplicationContextObjectRelations
    {
      get => ContextSearchOptions.UseRelations;
      // Copies the options, changes UseRelations and assigns them back, so the change goes through
      // the ContextSearchOptions setter.
      set
      {
        if (value && !ClassIdIsKnownOrCanBeDetermined)
        {
          throw new ActionParameterException(this, "Context relations can not be used if no ClassIds are known!");
        }

        var contextSearchOptions = ContextSearchOptions;
        contextSearchOptions.UseRelations = value;
        ContextSearchOptions = contextSearchOptions;
      }
    }

    internal MacAction ParentAction { get; }

    public String Name { get; }

    public String Description { get; set; }

    public String Text { get; set; }

    internal Boolean IsClassIdDefinedByParameter => ClassIdIsDefinedByParameter != null;

    /// <summary>
    /// Scans the parent action's parameters for one whose define-other map holds this parameter.
    /// AddDefineOtherClassId allows at most one such parameter per target.
    /// </summary>
    internal ActionParameter ClassIdIsDefinedByParameter => ParentAction.Parameters.FirstOrDefault(ap => ap.DefinesOtherClassIdForParameter(this));

    /// <summary>
    /// Follows the chain of defining parameters. For example, if A defines B's class id and B
    /// defines C's, then C has depth 2 and A has depth 0.
    /// </summary>
    internal Int32 DefineOtherClassIdDepth
    {
      get
      {
        var foundDepth = 0;
        var defineOtherClassIdParameter = ClassIdIsDefinedByParameter;
        while (defineOtherClassIdParameter != null)
        {
          foundDepth++;
          defineOtherClassIdParameter = defineOtherClassIdParameter.ClassIdIsDefinedByParameter;
        }

        return foundDepth;
      }
    }

    public Boolean IsOptional { get; private set; }

    internal Boolean IsPreparableType => ObjectHelper.IsAssignableFromObjectOrCollection(ParameterType);

    /// <summary>
    /// An optional parameter can always be prepared. A required one also needs an object or
    /// collection type and at least one class id.
    /// </summary>
    internal Boolean CanBePrepared
    {
      get
      {
        if (!IsOptional)
        {
          if (!IsPreparableType)
          {
            return false;
          }

          if (!HasBelongsToLogic)
          {
            return false;
          }
        }

        return true;
      }
    }

    internal Boolean ParameterTypeIsNullable => TypeUtil.TryGetNullableType(ParameterType, out var _);

    public Boolean AllowNull
    {
      get => _allowNull;
      set
      {
        if (!IsPreparableType)
        {
          throw new ActionParameterException(this, "AllowNull attribute can only be set on ICS_Object/ICS_Collection or derivatives");
        }

        _allowNull = value;
      }
    }

    /// <summary>
    /// Non-nullable value types never allow null, and object or collection types allow it only when
    /// optional or AllowNull is set. Every other type allows it: int gives false, int? gives true,
    /// and String gives true.
    /// </summary>
    internal Boolean CalculatedAllowNull
    {
      get
      {
        if (ParameterType.IsValueType && !ParameterTypeIsNullable)
        {
          return false;
        }

        if (ObjectHelper.IsAssignableFromObjectOrCollection(ParameterType))
        {
          return IsOptional || AllowNull;
        }

        return true;
      }
    }

    public Object DefaultValue
    {
      get => _defaultValue;
      // Setting any default, null included, makes the parameter optional.
      // AllowedValueForParameterError rejects a value of the wrong type, and rejects null only for
      // a non-nullable value type.
      set
      {
        IsOptional = true;

        var error = AllowedValueForParameterError(value);
        if (error != null)
        {
          throw new ActionParameterException(this, error);
        }

        _defaultValue = value;
      }
    }

    public Type ParameterType { get; }

    public DateTimeLimitation DateTimeLimitation
    {
      get => _dateTimeLimitation;
      set
      {
        _dateTimeLimitation = value;

        // Any limitation other than None needs a DateTime or DateTime? parameter, because the
        // Nullable wrapper is removed before the type check.
        if (value != DateTimeLimitation.None)
        {
          var concreteType = ParameterType;
          if (TypeUtil.TryGetNullableType(concreteType, out var underlyingType))
          {
            concreteType = underlyingType;
          }

          if(concreteType != typeof(DateTime))
          {
            throw new ActionParameterException(this, "Limitation on DateTime only valid for type DateTime");
          }
        }
      }
    }

    public ActionParameterPreparer CustomPreparer
    {
      get;
      set;
    }

    /// <summary>
    /// The class id set is created on the first AddBelongsToLogicClassId call, so this turns true
    /// once any class id has been added.
    /// </summary>
    public Boolean HasBelongsToLogic => _belongsToLogicClassIds != null;

    internal IEnumerable<String> BelongsToLogicClassIds => _belongsToLogicClassIds ?? Enumerable.Empty<String>();

    public Func<ParameterValueCollection, Object> ParameterValuesFilterMethod
    {
      get => _parameterValuesFilter;
      // A filter and a lookup exclude each other. Once a lookup exists, even assigning null to the
      // filter throws, and the lookup setter below does the same in reverse.
      set
      {
        if (HasLookup)
        {
          throw new ActionException(ParentAction.Uri, "A lookup is already defined, cannot apply filter");
        }

        _parameterValuesFilter = value;
      }
    }

    public Func<ParameterValueCollection, Object> ParameterValuesLookup
    {
      get => _parameterValuesLookup;
      set
      {
        if (HasFilter)
        {
          throw new ActionException(ParentAction.Uri, "A filter is already defined, cannot apply lookup");
        }

        _parameterValuesLookup = value;
      }
    }

    public Boolean HasFilter => ParameterValuesFilterMethod != null;

    public Boolean HasLookup => ParameterValuesLookup != null;

    public ContextSearchOptions ContextSearchOptions
    {
      get;
      set;
    }

    public Boolean ClassIdIsKnownOrCanBeDetermined => HasBelongsToLogic || ClassIdIsDefinedByParameter != null;

    public Boolean ContextSearch
    {
      get => _contextSearch;
      // Turning context search on needs a class id (its own or one defined by another parameter)
      // or a category other than Unknown. Turning it off is always allowed.
      set
      {
        if (value && !ClassIdIsKnownOrCanBeDetermined && ContextSearchCategory == ExportToContextCategory.Unknown)
        {
          throw new ActionParameterException(this, "Parameter can not be context searched if no ClassIds are known and no ContextSearchCategory is given!");
        }

        _contextSearch = value;
      }
    }

    public Boolean SearchOptionalParameter
    {
      get;
      set;
    }

    public Boolean UseDefaultSearchAction
    {
      get => _useDefaultSearchAction;
      // Default search and a custom search action URI exclude each other. Enabling one clears the
      // other, and each clears the other by assigning the value that skips its own clearing
      // branch, so the two setters do not call each other endlessly.
      set
      {
        if (value && !ClassIdIsKnownOrCanBeDetermined)
        {
          throw new ActionParameterException(this, "Parameter can not be default searched if no ClassIds are known!");
        }

        if (value)
        {
          SearchActionUri = null;
        }

        _useDefaultSearchAction = value;
      }
    }

    public String SearchActionUri
    {
      get => _searchActionUri;
      // Stricter than UseDefaultSearchAction: a non-null URI needs class ids on this parameter
      // itself, and a class id defined by another parameter is not enough.
      set
      {
        if (value != null)
        {
          if (!HasBelongsToLogic)
          {
            throw new ActionParameterException(this, "(Custom) SearchAction can not be context searched if no ClassIds are known!");
          }
          UseDefaultSearchAction = false;
        }

        _searchActionUri = value;
      }
    }

    public Boolean IsTranslatable
    {
      get => _isTranslatable;
      // ActionLinkStreamProcessorV3 writes the values of translatable parameters as resource ids,
      // and only String parameters may be marked.
      set
      {
        if (value && ParameterType != typeof(String))
        {
          throw new ActionParameterException(this, "Only parameters of the type string can be marked translatable!");
        }

        _isTranslatable = value;
      }
    }

    public ExportToContextCategory ContextSearchCategory
    {
      get => ContextSearchOptions.Category;
      set
      {
        var contextSearchOptions = ContextSearchOptions;
        contextSearchOptions.Category = value;
        ContextSearchOptions = contextSearchOptions;
      }
    }

    public Boolean UseActiveVersion
    {
      get => _useActiveVersion;
      // Accepts only object types, unlike AllowNull, which also accepts collection types.
      set
      {
        if (value && !ObjectHelper.IsAssignableFromObject(ParameterType))
        {
          throw new ActionParameterException(this, "UseActiveVersion attribute can only be set on ICS_Object or derivatives");
        }

        _useActiveVersion = value;
      }
    }
    #endregion Properties

    #region Public Methods and Operators

    internal IEnumerable<KeyValuePair<ActionParameter, String>> DefineOtherClassIdInformation => _defineOtherClassIdInformation ?? Enumerable.Empty<KeyValuePair<ActionParameter, String>>();

    /// <summary>
    /// Records that this object-typed parameter supplies otherParameter's class id through
    /// fieldPath. The call is rejected when any parameter of the parent action already defines the
    /// class id for that target.
    /// </summary>
    public void AddDefineOtherClassId(String fieldPath, ActionParameter otherParameter)
    {
      if (!ObjectHelper.IsAssignableFromObject(ParameterType))
      {
        throw new ActionParameterException(this, "Define other ClassId only available for ICS_Object derivatives");
      }

      if (otherParameter == null)
      {
        throw new ActionParameterException(this, "No other parameter found.", new ArgumentNullException(nameof(otherParameter)));
      }

      if (_defineOtherClassIdInformation == null)
      {
        _defineOtherClassIdInformation = new Dictionary<ActionParameter, String>();
      }

      if (_defineOtherClassIdInformation.ContainsKey(otherParameter))
      {
        throw new ActionParameterException(this, "Only one ClassId determination per target parameter possible!");
      }

      foreach (var ap in ParentAction.Parameters)
      {
        if (ap.DefinesOtherClassIdForParameter(otherParameter))
        {
          throw new ActionParameterException(this, "Only one ClassId determination per target parameter possible!");
        }
      }

      _defineOtherClassIdInformation.Add(otherParameter, fieldPath);
    }

    private Boolean DefinesOtherClassIdForParameter(ActionParameter parameter) => _defineOtherClassIdInformation?.ContainsKey(parameter) ?? false;

    public void AddBelongsToLogicClassId(String classId)
    {
      if (!ObjectHelper.IsAssignableFromObjectOrCollection(ParameterType))
      {
        throw new ActionParameterException(this, FormattableString.Invariant($"ClassId '{classId}' on parameter can not be set because it does not inherit from ICS_Object/ICS_Collection"));
      }

      if (_belongsToLogicClassIds == null)
      {
        _belongsToLogicClassIds = new HashSet<String>();
      }

      // Because the ids are held in a HashSet, adding the same class id twice has no effect.
      _belongsToLogicClassIds.Add(classId);
    }

    /// <summary>
    /// Returns null when the value is allowed, otherwise an error message. For an int? parameter, a
    /// boxed 5 has type int, which matches the underlying type and so passes; a string "5" returns
    /// the type error.
    /// </summary>
    internal String AllowedValueForParameterError(Object value)
    {
      if (value == null)
      {
        if (ParameterType.IsValueType && !ParameterTypeIsNullable)
        {
          return FormattableString.Invariant($"Parameter {Name}({ParameterType}) is a ValueType and does not allow a null-value");
        }

        return null;
      }

      var concreteParameterType = ParameterTypeIsNullable ? Nullable.GetUnderlyingType(ParameterType) : ParameterType;
      if (!concreteParameterType.IsAssignableFrom(value.GetType()))
      {
        return FormattableString.Invariant($"Parameter {Name}({ParameterType}) can not be set to a value of type {value.GetType()}");
      }

      return null;
    }

    #endregion
  }
}
