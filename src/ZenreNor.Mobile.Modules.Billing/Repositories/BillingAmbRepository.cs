using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Billing.Models;
using ZenreNor.Mobile.Modules.SystemResources.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Billing.Repositories
{
    /// <summary>
    /// Implements the billing amb repository.
    /// </summary>
    /// <preliminary/>
    /// <seealso cref="Repository" />
    /// <seealso cref="IBillingRepository" />
    [ClassId("AMBULANT_VERRICHT")]
    public class BillingAmbRepository : Repository, IBillingRepository
    {
        /// <summary>
        /// Resource name probed by IsTemplateGroupV3Available. Changing it changes which template
        /// resource decides whether V3 template groups count as available.
        /// </summary>
        private const string BillingTemplateGroupTemplate = "BillingTemplateGroupTemplateV3";

        /// <summary>Creates a service caller to get if billing is available in the hix environment</summary>
        /// <returns>The service caller to get if billing is available in the hix environment</returns>
        public IServiceCaller<bool> IsBillingAvailableServiceCaller()
        {
            // A new definition and caller are built on every call and nothing is cached, so each
            // caller gets its own independent service caller.
            return Factory.CreateServiceCaller(new IsBillingAvailableServiceCallDefinition());
        }

        /// <summary>Creates a service caller to get the act collection object</summary>
        /// <returns>The service caller to get the act collection object</returns>
        IServiceCaller<IEnumerable<IActInfo>> IBillingRepository.GetActsServiceCaller()
        {
            // Each returned item is materialised as an ActObject, so that constructor's parsing
            // and metadata rules apply to every act in the list.
            return Factory.CreateCollectionServiceCaller<IActInfo, ActObject>(new GetActsServiceCallDefinition());
        }

        /// <summary>Creates a service caller to get the Post object</summary>
        /// <param name="patient">Object to define the patient</param>
        /// <param name="templateItem">The template item for which to create a new <see cref="ActObject"/>.</param>
        /// <returns>The service caller to get the Post object</returns>
        IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> IBillingRepository.GetAddActServiceCaller(IPatientInfo patient, ITemplateItem templateItem)
        {
            // Explicit interface implementation, reachable only through an IBillingRepository
            // reference. Update, by contrast, is public on the class.
            return Factory.CreateServiceCaller(new GetAddActServiceCallDefinition(patient, templateItem));
        }

        /// <summary>Creates a service caller to get the Post object</summary>
        /// <param name="patient">Object to define the patient</param>
        /// <param name="act">object to define the act</param>
        /// <returns>The service caller to get the Post object</returns>
        public IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetUpdateActServiceCaller(IPatientInfo patient, IActInfo act)
        {
            return Factory.CreateServiceCaller(new GetUpdateActServiceCallDefinition(patient, act));
        }

        /// <summary>Creates a service caller to get the delete object</summary>
        /// <param name="patient">Object to define the patient</param>
        /// <param name="act">object to define the act</param>
        /// <returns>The service caller to get the post delete object</returns>
        IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> IBillingRepository.GetDeleteActServiceCaller(IPatientInfo patient, IActInfo act)
        {
            // Also an explicit interface member. The patient and the act are both passed, so the
            // definition can address the act within that patient's record.
            return Factory.CreateServiceCaller(new GetDeleteActServiceCallDefinition(patient, act));
        }

        /// <summary>Creates a service caller to get the physician of the patient's current admittance.</summary>
        /// <returns>The service caller to get the physician of the current admittance</returns>
        public IServiceCaller<IPhysician> GetPhysicianFromCurrentAdmittanceServiceCaller()
        {
            return Factory.CreateObjectServiceCaller<IPhysician, Physician>(new GetPhysicianFromCurrentAdmittanceServiceCallDefinition());
        }

        /// <summary>Creates a service caller to get the template groups.</summary>
        /// <param name="patient">The patient</param>
        /// <returns>The service caller to get the template groups</returns>
        public IServiceCaller<IEnumerable<ITemplateGroup>> GetTemplateGroupsServiceCaller(IPatientInfo patient)
        {
            // Groups are materialised as TemplateGroupObject, whose identity is built from
            // template code and group code.
            return Factory.CreateCollectionServiceCaller<ITemplateGroup, TemplateGroupObject>(new GetTemplateGroupsServiceCallDefinition(patient));
        }

        /// <summary>Creates a service caller to get the template items.</summary>
        /// <param name="templateGroup">The template group to retrieve the template items from</param>
        /// <returns>The service caller to get the template items</returns>
        public IServiceCaller<IEnumerable<ITemplateItem>> GetTemplateItemsServiceCaller(ITemplateGroup templateGroup)
        {
            return Factory.CreateCollectionServiceCaller<ITemplateItem, TemplateItemObject>(new GetTemplateItemsServiceCallDefinition(templateGroup));
        }
        
        /// <summary>Gets a value indicating whether the template group V3 resources are available</summary>
        /// <returns>Whether the template group V3 resources are available</returns>
        public async Task<bool> IsTemplateGroupV3Available()
        {
            // The awaited result is cast explicitly, so it must arrive as a non-null boolean
            // value.
            return (bool) await VersionChecker.DataTemplatesExistsAsync(BillingTemplateGroupTemplate);
        }
    }
}
