/*
 * Internal registry that accepts modules and presentation modules through separate registration
 * methods.
 */
using ZenreNor.Mobile.Core.Extensibility;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface IExtensibilityService
    {
        void RegisterModule(IModule module);

        void RegisterPresentationModule(IPresentationModule presentationModule);
    }
}
