/*
 * Resolves the image for an authorization's completion state. One of two fixed GUIDs is chosen
 * from isComplete, and the image is fetched through the located IImageService.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers
{
    internal static class AuthorizationCompletionHelper
    {
        public static async Task<ImageValue> DetermineCompletionImage(bool isComplete)
        {
            string challengeGuid = isComplete ? "{266848D1-C065-4A66-81A6-30634606BF34}" : "{B57E3218-26C1-4A47-8467-5356CE068F47}";

            return await ServiceLocator.Default.GetService<IImageService>()
                .GetImageFromGuidAsync(challengeGuid, true);
        }
    }
}
