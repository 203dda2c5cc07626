/*
 * Describes the CSLocalization trace category with a fixed name. Its description is read on each
 * access from this assembly's CSLocalization resources under the key "CSLocalization.description".
 */
using System;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSLocalization
{
  [Serializable]
  public sealed class CSLocalizationCategory : ITraceEventCategory
  {
    public string Name
    {
      get { return "CSLocalization"; }
    }

    public string Description
    {
      get { return LocalizationHelper.GetResourceString(typeof(CSLocalizationCategory).Assembly, GetResourceName(), "CSLocalization.description"); }
    }

    private string GetResourceName()
    {
      return "CSLocalization";
    }
  }
}
