/*
 * Reads embedded resources as a stream by path, or asynchronously as JSON into a requested result
 * type.
 */
using System.IO;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IEmbeddedStorageService
    {
        Stream Read(string resourcePath);
        Task<TResult> ReadJsonAsync<TResult>(string resourceName);
    }
}
