using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for acts and billing templates.
    /// </summary>
    public interface IBillingRepository : IRepository
    {
        /// <summary>
        /// A caller that tells whether billing is available.
        /// </summary>
        IServiceCaller<bool> IsBillingAvailableServiceCaller();

        /// <summary>
        /// A caller for the acts of the patient in the call's context.
        /// </summary>
        IServiceCaller<IEnumerable<IActInfo>> GetActsServiceCaller();

        /// <summary>
        /// A caller that adds an act for the given template item.
        /// </summary>
        IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetAddActServiceCaller(IPatientInfo patient, ITemplateItem templateItem);

        /// <summary>
        /// A caller that updates the given act.
        /// </summary>
        IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetUpdateActServiceCaller(IPatientInfo patient, IActInfo act);

        /// <summary>
        /// A caller that deletes the given act.
        /// </summary>
        IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetDeleteActServiceCaller(IPatientInfo patient, IActInfo act);

        /// <summary>
        /// A caller for the physician of the patient's current admittance.
        /// </summary>
        IServiceCaller<IPhysician> GetPhysicianFromCurrentAdmittanceServiceCaller();

        /// <summary>
        /// A caller for the template groups of the patient.
        /// </summary>
        IServiceCaller<IEnumerable<ITemplateGroup>> GetTemplateGroupsServiceCaller(IPatientInfo patient);

        /// <summary>
        /// A caller for the items of the given template group.
        /// </summary>
        IServiceCaller<IEnumerable<ITemplateItem>> GetTemplateItemsServiceCaller(ITemplateGroup templateGroup);

        /// <summary>
        /// Whether the server holds version 3 of the template group data template.
        /// </summary>
        Task<bool> IsTemplateGroupV3Available();
    }
}
