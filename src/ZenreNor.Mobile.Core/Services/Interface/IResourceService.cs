/*
 * Registers IResourceRepository generators per string group and looks up string resources by key,
 * optionally by group and by CultureInfo, through three GetResource overloads.
 */
using System.Globalization;
using ZenreNor.Mobile.Core.Globalization;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IResourceService
    {
        void RegisterRepository(string group, System.Func<IResourceRepository> repositoryGenerator);

        IResourceRepository GetRepository(string group);

        string GetResource(string key);

        string GetResource(string group, string key);

        string GetResource(string group, string key, CultureInfo culture);
    }
}
