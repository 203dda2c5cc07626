/*
 * Describes the CSJsonEncoding trace category with a fixed name. Its description is read on each
 * access from this assembly's CSJsonEncoding resources under the key "CSJsonEncoding.description".
 */
using System;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.Logging.CSJsonEncoding
{
  [Serializable]
  public sealed class CSJsonEncodingCategory : ITraceEventCategory
  {
    public string Name
    {
      get { return "CSJsonEncoding"; }
    }

    public string Description
    {
      get { return LocalizationHelper.GetResourceString(typeof(CSJsonEncodingCategory).Assembly, GetResourceName(), "CSJsonEncoding.description"); }
    }

    private string GetResourceName()
    {
      return "CSJsonEncoding";
    }
  }
}
