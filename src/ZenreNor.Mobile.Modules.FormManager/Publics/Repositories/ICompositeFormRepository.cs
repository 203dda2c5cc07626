using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for composite forms.
    /// </summary>
    public interface ICompositeFormRepository : IRepository
    {
        /// <summary>
        /// A caller for the dynamic action data of one composite form.
        /// </summary>
        IServiceCaller<ICompositeForm> GetCompositeFormDynamicActionData(HiXObjectReference obj);

        /// <summary>
        /// A caller for the full definition of one composite form.
        /// </summary>
        IServiceCaller<ICompositeForm> GetCompositeForm(HiXObjectReference obj);

        /// <summary>
        /// A caller for the dynamic action data of all composite forms.
        /// </summary>
        IServiceCaller<IEnumerable<ICompositeForm>> GetCompositeForms();

        /// <summary>
        /// A caller for the composite forms available on mobile.
        /// </summary>
        IServiceCaller<IEnumerable<ICompositeForm>> GetMobileCompositeForms();

        /// <summary>
        /// A caller that creates the data of a composite form for the given parameter values.
        /// </summary>
        IServiceCaller<ICompositeFormData> CreateCompositeFormData(HiXObjectReference compositeFormId, List<ParameterValueBase> context);

        /// <summary>
        /// Whether the caller for the composite forms available on mobile can be used.
        /// </summary>
        Task<bool> IsMobileCompositeFormsServiceCallerAvailableAsync();
    }
}
