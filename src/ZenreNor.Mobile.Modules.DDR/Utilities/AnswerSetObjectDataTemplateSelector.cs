/*
 * Returns the name of the newest AnswerSetObject data template that the server reports, preferring
 * the v2 template over the plain one. It returns an empty string when neither exists.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DDR.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Utilities
{
    /// <summary>
    /// Tries to detect the highest version of the <see cref="PlatformServices.DDR.Contracts.AnswerSetObject">AnswerSetObject</see> datatemplate on the server.
    /// </summary>
    static class AnswerSetObjectDataTemplateSelector
    {
        public static async Task<string> GetAnswerSetObjectDataTemplateAsync(HasVersionChecker<IPatientStatusServiceAsync> versionChecker, ServiceCallContext context)
        {
            // The checks run in order and stop at the first hit, so the plain template is queried
            // only when v2 is missing.
            if (await versionChecker.DataTemplatesExistsAsync("AnswerSetObjectTemplate_v2"))
            {
                return "AnswerSetObjectTemplate_v2";
            }
            else if (await versionChecker.DataTemplatesExistsAsync("AnswerSetObjectTemplate"))
            {
                return "AnswerSetObjectTemplate";
            }
            return string.Empty;
        }
    }
}
