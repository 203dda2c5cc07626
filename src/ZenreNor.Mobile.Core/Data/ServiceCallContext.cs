/*
 * Holds the per-call settings a service call runs with: the server session, the offline and cache
 * flags, the patient id and the client action helper for each authentication level. Override
 * fields, when set, take precedence over values otherwise read from application state or the
 * communication service. Once Seal is called, IsOffline, UseCache and SetPatientIdAsync throw on
 * change, while Clone copies every setting except the seal to give an editable copy. Communication
 * helpers and the view cache come from the server session and require it to implement IHasContext.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Core.Data
{
  public sealed class ServiceCallContext
  {
    private bool? _isOfflineOverride;
    private bool _useCache;
    private ClientActionHelper _patientClientActionHelperOverride;
    private string _patientIdOverride;

    private IRepositoryService RepositoryService
    {
      get { return ServiceLocator.Default.GetService<IRepositoryService>(); }
    }

    private IResourceService ResourceService
    {
      get { return ServiceLocator.Default.GetService<IResourceService>(); }
    }

    /// <summary>
    /// Uses HasContext.Default as the session; Clone relies on this constructor and then replaces
    /// ServerSessionContext.
    /// </summary>
    internal ServiceCallContext()
      : this(ZenreNor.Mobile.Core.Data.HasContext.Default)
    {
    }

    internal ServiceCallContext(IServerContext serverContext)
    {
      if (serverContext == null)
      {
        throw new ArgumentException("serverContext");
      }

      ServerSessionContext = serverContext;
    }

    public IServerContext ServerSessionContext { get; private set; }

    internal IHasContext HasContext
    {
      get
      {
        // Members reached through this property, such as CommunicationService and
        // ViewCacheAccessor, also throw when the session is not an IHasContext; HasHasContext
        // tests this without throwing.
        if (ServerSessionContext is IHasContext ctx)
        {
          return ctx;
        }

        throw new InvalidOperationException("No HAS context available");
      }
    }

    public bool HasHasContext => ServerSessionContext is IHasContext;

    internal IInternalHasContext InternalHasContext => (IInternalHasContext) HasContext;

    internal IInternalHasCommunicationService CommunicationService =>
      (IInternalHasCommunicationService) HasContext.CommunicationService;

    

    public ViewCacheAccessorBase ViewCacheAccessor => InternalHasContext.ViewCacheAccessor;

    internal bool IsOffline
    {
      // With no override the app-wide offline flag is read on each access, so the value can change
      // between reads.
      get { return _isOfflineOverride ?? ApplicationInfo.AppIsWorkingOffline; }
      set
      {
        if (IsSealed)
        {
          throw new InvalidOperationException("Cannot modify sealed ServiceCallContext");
        }

        _isOfflineOverride = value;
      }
    }

    internal bool UseCache
    {
      get { return _useCache; }
      set
      {
        if (IsSealed)
        {
          throw new InvalidOperationException("Cannot modify sealed ServiceCallContext");
        }

        _useCache = value;
      }
    }

    private ClientActionHelper UnauthenticatedClientActionHelper =>
      CommunicationService.UnauthenticatedClientActionHelper;

    private ClientActionHelper AuthenticatedClientActionHelper =>
      CommunicationService.AuthenticatedClientActionHelper;

    private ClientActionHelper PatientClientActionHelper
    {
      // An explicit override always wins. Otherwise the communication service's patient helper is
      // returned only when offline or when the cache is not in use; for example, online with
      // UseCache true and no override yields null.
      get { return _patientClientActionHelperOverride ?? ((IsOffline || !UseCache) ? CommunicationService.PatientClientActionHelper : null); }
      set { _patientClientActionHelperOverride = value; }
    }

    internal TService GetService<TService>(ClientActionHelperLevel level)
    {
      return GetClientActionHelper(level).Service<TService>();
    }

    internal string PatientId
    {
      get { return _patientIdOverride ?? ApplicationServices.Instance.CurrentPatientId; }
      set { _patientIdOverride = value; }
    }

    internal async Task<bool> SetPatientIdAsync(string patientId)
    {
      if (IsSealed)
      {
        throw new InvalidOperationException("Cannot modify sealed ServiceCallContext");
      }

      if (patientId == null)
      {
        throw new ArgumentNullException("patientId");
      }

      // Offline, the id is stored without any authorization check and no patient helper is
      // created.
      if (IsOffline)
      {
        PatientId = patientId;
      }
      else
      {
        IServiceCaller<CanSelectPatientStatus> canSelectPatientAnswer =
          RepositoryService.GetRepository<IAuthorizationRepository>().CanSelectPatientServiceCaller(patientId);

        // The caller's Context setter accepts only sealed contexts, so a sealed copy is used and
        // this context itself stays unsealed.
        ServiceCallContext context = Clone();
        context.Seal();

        canSelectPatientAnswer.Context = context;

        CanSelectPatientStatus canSelectPatientStatus = (CanSelectPatientStatus) await canSelectPatientAnswer.ExecuteAsync();

        ClientActionHelper patientClientActionHelper;
        // Only AlreadySelected and SecuredByEmergencyProcedure produce a patient helper; the
        // emergency case marks the authentication as an emergency procedure with a localized
        // reason. Any other status leaves the helper null.
        switch (canSelectPatientStatus)
        {
          case CanSelectPatientStatus.AlreadySelected:
            PatientAuthenticationSettings patientAuthenticationSettings = PatientAuthenticationSettings.Default;

            patientClientActionHelper = await CommunicationService.CreatePatientClientActionHelperAsync(patientId, patientAuthenticationSettings);

            break;
          case CanSelectPatientStatus.SecuredByEmergencyProcedure:
            PatientAuthenticationSettings emergencyAccessSettings =
              new PatientAuthenticationSettings {IsEmergencyProcedure = true, EmergencyReason = ResourceService.GetResource("Patient", "SelectPatientByNumber_EmergencyReason")};
            patientClientActionHelper = await CommunicationService.CreatePatientClientActionHelperAsync(patientId, emergencyAccessSettings);
            break;
          default:
            patientClientActionHelper = null;
            break;
        }

        // On failure neither the helper nor the patient id changes, so the context keeps its
        // previous patient.
        if (patientClientActionHelper == null)
        {
          ServiceLocator.Default.GetService<ILogService>().LogWarning($"Failed to create action helper for patient: {patientId} patientstatus: {canSelectPatientStatus}");
          return false;
        }

        // Stored as the override, so PatientClientActionHelper returns it regardless of the
        // offline and cache flags.
        PatientClientActionHelper = patientClientActionHelper;
        PatientId = patientId;
      }

      return true;
    }

    internal string HASViewUriOverride { get; set; }

    internal ServiceCallContext Clone()
    {
      // IsSealed is not copied, so the clone starts unsealed and can be adjusted before it is
      // sealed.
      ServiceCallContext clonedServiceCallContext = new ServiceCallContext
      {
        _isOfflineOverride = _isOfflineOverride,
        _patientClientActionHelperOverride = _patientClientActionHelperOverride,
        _patientIdOverride = _patientIdOverride,
        _useCache = _useCache,
        ServerSessionContext = ServerSessionContext,
        HASViewUriOverride = HASViewUriOverride
      };
      return clonedServiceCallContext;
    }

    internal bool IsSealed { get; private set; }

    internal void Seal()
    {
      IsSealed = true;
    }

    internal ClientActionHelper GetClientActionHelper(ClientActionHelperLevel level)
    {
      // The Patient level may yield null, following the PatientClientActionHelper rules; any level
      // not listed throws NotSupportedException.
      switch (level)
      {
        case ClientActionHelperLevel.None:
          return UnauthenticatedClientActionHelper;
        case ClientActionHelperLevel.User:
          return AuthenticatedClientActionHelper;
        case ClientActionHelperLevel.Patient:
          return PatientClientActionHelper;
        default:
          throw new NotSupportedException($"{nameof(ClientActionHelperLevel)} {level} is not supported");
      }
    }
  }
}
