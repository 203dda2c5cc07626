/*
 * Launches a file by path; the content type is optional and defaults to null.
 */
namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IFileLaunchService
    {
        void LaunchFile(string path, string contentType = null);
    }
}
