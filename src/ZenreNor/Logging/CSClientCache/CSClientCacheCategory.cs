/*
 * Names the CSClientCache trace category and fetches its localized description from the resources
 * of this type's assembly.
 */
namespace ZenreNor.Logging.CSClientCache {
  using ZenreNor.PlatformServices.Diagnostics;
  using ZenreNor.PlatformServices.Shared.Localization;

  [System.Serializable]
  public sealed class CSClientCacheCategory : ITraceEventCategory {
    public string Name {
      get {
        return "CSClientCache";
      }
    }

    public string Description {
      get {
        // Looked up on every read, using the resource name from GetResourceName and a fixed
        // description key.
        return LocalizationHelper.GetResourceString(typeof(CSClientCacheCategory).Assembly, GetResourceName(), "CSClientCache.description");
      }
    }

    private string GetResourceName() {
      return "CSClientCache";
    }
  }
}
