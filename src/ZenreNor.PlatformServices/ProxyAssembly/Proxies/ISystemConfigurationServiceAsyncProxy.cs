/*
 * Maps every call on the system-configuration async contract onto one pattern: build an
 * ActionInfo, await the asynchronous work function supplied at construction, and cast its object
 * result back to the method's return type. The ActionInfo holds the operation name, its request
 * and reply action strings, the arguments in signature order, the declared return type and a
 * fallback value. Each argument is recorded as its name, declared type and value. Only the two
 * functions passed to the constructor are kept, so instances share no other state and calls need
 * no particular order. The void operations await the work function and discard its result.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  #region Usings

  using System;
  using System.Threading.Tasks;
  using ZenreNor.PlatformServices.Shared.Protocol;
  using ZenreNor.PlatformServices.Shared.Utilities;

  // Types defined in this assembly.
  using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

  // Types defined in other assemblies.
  using ZenreNor.PlatformServices.Authentication.Contracts;
  // ReSharper disable RedundantUsingDirective
  using ZenreNor.PlatformServices.Shared;
  using ZenreNor.PlatformServices.Shared.Utilities;
  // ReSharper restore RedundantUsingDirective

  #endregion

  public sealed class ISystemConfigurationServiceAsyncProxy : ISystemConfigurationServiceAsync, IServiceProxy
  {
    /// <summary>
    /// NewProxy is converted from a method group, so CreateServiceProxyDelegate has to keep the
    /// same shape as NewProxy: two work functions in, an IServiceProxy out.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

    private readonly Func<ActionInfo, object> _workFunc;
    /// <summary>
    /// Every contract method in this class ends by awaiting this function with the descriptor it
    /// built; the proxy adds no retry, caching or error handling of its own, so exceptions and
    /// faulted tasks from it reach the caller through the await.
    /// </summary>
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    /// <summary>
    /// Both functions are stored as given with no null check, so a null async function fails only
    /// when a contract method first invokes it, with NullReferenceException.
    /// </summary>
    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return new ISystemConfigurationServiceAsyncProxy(workFunc , workAsyncFunc);
    }

    public ISystemConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
        _workFunc = workFunc;
        _workAsyncFunc = workAsyncFunc;
    }


    public async Task<ExchangeCollection> GetEmergencyReasonsAsync(
      ServiceQueryOptions options
      )
    {
      // The second argument is the operation's action string and the third is the same text with
      // Response appended for the reply; both are literal text, so renaming the operation means
      // editing them and the first argument together.
      var actionInfo = new ActionInfo(
        "GetEmergencyReasonsAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetEmergencyReasons",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetEmergencyReasonsResponse",
        new[]
        {
          new ActionParameterInfo(
            "options",
            typeof(ServiceQueryOptions),
            options
          )
        },
        typeof(ExchangeCollection),
        null
        );

      // A reference-type cast: a null result comes back as null, while a result of any other type
      // raises InvalidCastException at this line rather than inside the work function.
      return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<string> GetGlobalStringSettingValueAsync(
      string settingsId,
      string subId
      )
    {
      // Parameters are listed in the same order as the method signature, each with its name
      // written as a string and its declared type given explicitly, so renaming or retyping a
      // parameter means updating its ActionParameterInfo to match.
      var actionInfo = new ActionInfo(
        "GetGlobalStringSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalStringSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalStringSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          )
        },
        typeof(string),
        null
        );

      // Unlike the value-type getters below, a null string from the work function is returned as
      // null rather than failing.
      return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<int> GetGlobalIntegerSettingValueAsync(
      string settingsId,
      string subId
      )
    {
      // The final argument is the fallback value handed to ActionInfo, here 0 to match the int
      // return type; the other setting getters likewise pass null, false, 0d or new DateTime() to
      // match their own return types.
      var actionInfo = new ActionInfo(
        "GetGlobalIntegerSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalIntegerSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalIntegerSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          )
        },
        typeof(int),
        0
        );

      // Unboxing an object to int needs a boxed int exactly: a null result throws
      // NullReferenceException and a boxed long or string throws InvalidCastException, so the work
      // function has to return the declared type.
      return (int) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<DateTime> GetGlobalDateSettingValueAsync(
      string settingsId,
      string subId
      )
    {
      // The fallback new DateTime() equals DateTime.MinValue with DateTimeKind.Unspecified, the
      // same value default(DateTime) would give.
      var actionInfo = new ActionInfo(
        "GetGlobalDateSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalDateSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalDateSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          )
        },
        typeof(DateTime),
        new DateTime()
        );

      // The unboxing cast keeps whatever Kind the returned DateTime carries; nothing here converts
      // between local time and UTC.
      return (DateTime) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<bool> GetGlobalBooleanSettingValueAsync(
      string settingsId,
      string subId
      )
    {
      // Only the operation name, action strings, return type and fallback differ from the string
      // and integer getters above; the settingsId and subId parameters are described identically.
      var actionInfo = new ActionInfo(
        "GetGlobalBooleanSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalBooleanSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalBooleanSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          )
        },
        typeof(bool),
        false
        );

      // A null result throws NullReferenceException when unboxed to bool, so an absent value has
      // to arrive as a boxed false rather than null.
      return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<string> GetGlobalFileSettingValueAsync(
      string settingsId,
      string subId
      )
    {
      // Declared with a string return like the plain string getter, so the cast below passes null
      // through; what the string holds is decided by the work function, not by this proxy.
      var actionInfo = new ActionInfo(
        "GetGlobalFileSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalFileSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalFileSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          )
        },
        typeof(string),
        null
        );

      return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<double> GetGlobalDoubleSettingValueAsync(
      string settingsId,
      string subId
      )
    {
      // The fallback 0d carries the d suffix so the literal is already a double, matching the
      // typeof(double) given just before it.
      var actionInfo = new ActionInfo(
        "GetGlobalDoubleSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalDoubleSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalDoubleSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          )
        },
        typeof(double),
        0d
        );

      // Unboxing requires a boxed double: a boxed float or int from the work function throws
      // InvalidCastException even though the numbers would convert.
      return (double) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<string> GetGlobalPathSettingValueAsync(
      string settingsId,
      string subId
      )
    {
      // Same shape as the file getter, differing only in operation name and action strings; the
      // returned string is not checked or normalised as a path here.
      var actionInfo = new ActionInfo(
        "GetGlobalPathSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalPathSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalPathSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          )
        },
        typeof(string),
        null
        );

      return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<ExchangeObject> GetGlobalObjectSettingValueAsync(
      string settingsId,
      string subId,
      ServiceViewOptions options
      )
    {
      // Three parameters travel in this descriptor, the two strings followed by the view options,
      // in signature order.
      var actionInfo = new ActionInfo(
        "GetGlobalObjectSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalObjectSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalObjectSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          ),
          new ActionParameterInfo(
            "options",
            typeof(ServiceViewOptions),
            options
          )
        },
        typeof(ExchangeObject),
        null
        );

      // A null ExchangeObject passes through the reference cast unchanged, so callers receive null
      // rather than an exception.
      return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<ExchangeCollection> GetGlobalCollectionSettingValueAsync(
      string settingsId,
      string subId,
      ServiceQueryOptions options
      )
    {
      // Mirrors the object getter above but carries ServiceQueryOptions and expects an
      // ExchangeCollection back, the same option and result pairing as GetEmergencyReasonsAsync.
      var actionInfo = new ActionInfo(
        "GetGlobalCollectionSettingValueAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalCollectionSettingValue",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetGlobalCollectionSettingValueResponse",
        new[]
        {
          new ActionParameterInfo(
            "settingsId",
            typeof(string),
            settingsId
          ),
          new ActionParameterInfo(
            "subId",
            typeof(string),
            subId
          ),
          new ActionParameterInfo(
            "options",
            typeof(ServiceQueryOptions),
            options
          )
        },
        typeof(ExchangeCollection),
        null
        );

      return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task SignOnAsync(
      string appID,
      string deviceID,
      string userID
      )
    {
      // typeof(void) marks the operation as returning nothing, with null as its fallback; the
      // three identifiers are sent as separate string parameters in the order appID, deviceID,
      // userID.
      var actionInfo = new ActionInfo(
        "SignOnAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/SignOn",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/SignOnResponse",
        new[]
        {
          new ActionParameterInfo(
            "appID",
            typeof(string),
            appID
          ),
          new ActionParameterInfo(
            "deviceID",
            typeof(string),
            deviceID
          ),
          new ActionParameterInfo(
            "userID",
            typeof(string),
            userID
          )
        },
        typeof(void),
        null
        );

      // The work function's result is awaited only to surface completion or failure and is then
      // discarded; a fault in it still propagates to the caller.
      await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task SignOffAsync(
      string appID,
      string deviceID,
      string userID
      )
    {
      // Built exactly like SignOnAsync apart from the operation name and action strings; the
      // parameter names and order are the same three strings.
      var actionInfo = new ActionInfo(
        "SignOffAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/SignOff",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/SignOffResponse",
        new[]
        {
          new ActionParameterInfo(
            "appID",
            typeof(string),
            appID
          ),
          new ActionParameterInfo(
            "deviceID",
            typeof(string),
            deviceID
          ),
          new ActionParameterInfo(
            "userID",
            typeof(string),
            userID
          )
        },
        typeof(void),
        null
        );

      await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task RegisterExternalDeviceIdAsync(
      string userCode,
      string appID,
      string deviceID,
      string externalDeviceID,
      string deviceOperatingSystemCode
      )
    {
      // Five string parameters are recorded, with userCode first, ahead of the appID and deviceID
      // pair that SignOn and SignOff start with.
      var actionInfo = new ActionInfo(
        "RegisterExternalDeviceIdAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/RegisterExternalDeviceId",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/RegisterExternalDeviceIdResponse",
        new[]
        {
          new ActionParameterInfo(
            "userCode",
            typeof(string),
            userCode
          ),
          new ActionParameterInfo(
            "appID",
            typeof(string),
            appID
          ),
          new ActionParameterInfo(
            "deviceID",
            typeof(string),
            deviceID
          ),
          new ActionParameterInfo(
            "externalDeviceID",
            typeof(string),
            externalDeviceID
          ),
          new ActionParameterInfo(
            "deviceOperatingSystemCode",
            typeof(string),
            deviceOperatingSystemCode
          )
        },
        typeof(void),
        null
        );

      await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<bool> UseUserCodeForAuthenticationAsync()
    {
      // Parameterless operations pass an empty ActionParameterInfo array rather than null, so
      // anything reading the descriptor can enumerate parameters without a null check.
      var actionInfo = new ActionInfo(
        "UseUserCodeForAuthenticationAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/UseUserCodeForAuthentication",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/UseUserCodeForAuthenticationResponse",
        new ActionParameterInfo[0],
        typeof(bool),
        false
        );

      // Unboxed to bool like the setting getter, so a null result from the work function throws
      // NullReferenceException.
      return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<string> GetMyLdapUserCodeAsync()
    {
      // Another parameterless descriptor with a string return and null fallback; no user is passed
      // in, so whose code comes back is decided outside this proxy.
      var actionInfo = new ActionInfo(
        "GetMyLdapUserCodeAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetMyLdapUserCode",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetMyLdapUserCodeResponse",
        new ActionParameterInfo[0],
        typeof(string),
        null
        );

      return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<ExchangeObject> GetLoginGroupAsync(
      [HiXClassId("ZISCON_INLOGGROEP")] HiXObjectReference objectId,
      ServiceViewOptions options
      )
    {
      // The HiXClassId attribute on objectId is metadata on the method parameter only; the
      // ActionParameterInfo built here records just the name, declared type and value, so that
      // attribute is not copied into the descriptor by this code.
      var actionInfo = new ActionInfo(
        "GetLoginGroupAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetLoginGroup",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetLoginGroupResponse",
        new[]
        {
          new ActionParameterInfo(
            "objectId",
            typeof(HiXObjectReference),
            objectId
          ),
          new ActionParameterInfo(
            "options",
            typeof(ServiceViewOptions),
            options
          )
        },
        typeof(ExchangeObject),
        null
        );

      return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<string> GetDefaultCultureAsync()
    {
      // The default, available and preferred culture calls all exchange culture values as plain
      // strings; none are parsed into CultureInfo here.
      var actionInfo = new ActionInfo(
        "GetDefaultCultureAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetDefaultCulture",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetDefaultCultureResponse",
        new ActionParameterInfo[0],
        typeof(string),
        null
        );

      return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<string[]> GetAvailableCulturesAsync()
    {
      var actionInfo = new ActionInfo(
        "GetAvailableCulturesAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetAvailableCultures",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetAvailableCulturesResponse",
        new ActionParameterInfo[0],
        typeof(string[]),
        null
        );

      // The cast to string[] returns the same array object the work function produced, without
      // copying it, and passes null through.
      return (string[]) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<string> UpdateMyPreferredCultureAsync(
      string cultureCode
      )
    {
      // The single cultureCode argument is forwarded as is, and the operation also returns a
      // string, which the cast passes through even when null.
      var actionInfo = new ActionInfo(
        "UpdateMyPreferredCultureAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/UpdateMyPreferredCulture",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/UpdateMyPreferredCultureResponse",
        new[]
        {
          new ActionParameterInfo(
            "cultureCode",
            typeof(string),
            cultureCode
          )
        },
        typeof(string),
        null
        );

      return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<string> GetMyPreferredCultureAsync()
    {
      var actionInfo = new ActionInfo(
        "GetMyPreferredCultureAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetMyPreferredCulture",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetMyPreferredCultureResponse",
        new ActionParameterInfo[0],
        typeof(string),
        null
        );

      return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<AppGracePeriodType> GetAppGracePeriodTypeForDeviceEnrollmentsAsync()
    {
      // The fallback is the named member AppGracePeriodType.ExtraShort rather than a numeric
      // literal, and both enrollment getters use the same member.
      var actionInfo = new ActionInfo(
        "GetAppGracePeriodTypeForDeviceEnrollmentsAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetAppGracePeriodTypeForDeviceEnrollments",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetAppGracePeriodTypeForDeviceEnrollmentsResponse",
        new ActionParameterInfo[0],
        typeof(AppGracePeriodType),
        AppGracePeriodType.ExtraShort
        );

      // Unboxing to AppGracePeriodType accepts a boxed value of that enum or of its underlying
      // integral type; a null result throws NullReferenceException.
      return (AppGracePeriodType) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }

    public async Task<AppGracePeriodType> GetAppGracePeriodTypeForPersonalEnrollmentsAsync()
    {
      // Identical to the device-enrollment getter except for the operation name and action
      // strings.
      var actionInfo = new ActionInfo(
        "GetAppGracePeriodTypeForPersonalEnrollmentsAsync",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetAppGracePeriodTypeForPersonalEnrollments",
        "http://schemas.zenrenor.com/platformservices/servicecontract/ISystemConfigurationService/GetAppGracePeriodTypeForPersonalEnrollmentsResponse",
        new ActionParameterInfo[0],
        typeof(AppGracePeriodType),
        AppGracePeriodType.ExtraShort
        );

      return (AppGracePeriodType) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
    }
  }
}
