/*
 * Repository for WhatsNew messages. Every method builds a fresh service call definition from its
 * arguments and passes it to the inherited Factory. GetMyMessages returns a collection caller, and
 * the five Update methods each return a caller for a single message. GetAttachmentDescriptionAsync
 * is the only method that executes its caller and returns the result. Instance resolves the
 * registered IWhatsNewRepository on first access and caches it in a static field.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.WhatsNew.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.WhatsNew.Repositories
{
	public class WhatsNewRepository : Repository, IWhatsNewRepository
	{
		/// <summary>
		/// Looked up during static initialisation, on first use of the type. The service locator
		/// must therefore already provide IResourceService at that point, or the type initialiser
		/// fails.
		/// </summary>
		public static String WhatsNewDescription = ServiceLocator.Default.GetService<Core.Services.Interface.IResourceService>().GetResource("WhatsNew", "WhatsNew_DisplayName");

		private static WhatsNewRepository _instance;
		public static WhatsNewRepository Instance
		{
			// Casting to the concrete class only works if the repository service registered
			// WhatsNewRepository for IWhatsNewRepository.
			get { return _instance ?? (_instance = (WhatsNewRepository)ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IWhatsNewRepository>()); }
		}

        public IServiceCaller<IEnumerable<IWhatsNewMessage>> GetMyMessages(DateTime fromDate, DateTime toDate, HiXCollectionReference physicianIds, HiXCollectionReference whatsNewSourceIds, HiXObjectReference clinicalPoliclinicalCode, Boolean onlyUnapproved)
        {
			// Every filter argument is passed through unchanged, and the final constructor
			// argument is null on every call from this method.
			var serviceCallDefinition = new GetMyMessagesServiceCallDefinition(fromDate, toDate, physicianIds, whatsNewSourceIds, clinicalPoliclinicalCode, onlyUnapproved, null);
            return Factory.CreateCollectionServiceCaller<IWhatsNewMessage,WhatsNewMessage>(serviceCallDefinition);
        }

        /// <summary>
        /// This method and the four Update methods after it share the same shape: a definition
        /// keyed by the message reference is paired with the WhatsNewMessage model, so each caller
        /// produces one IWhatsNewMessage.
        /// </summary>
        public IServiceCaller<IWhatsNewMessage> UpdateMessageMarkAsApproved(HiXObjectReference whatsNewId)
        {
			var serviceCallDefinition = new UpdateMessageMarkAsApprovedServiceCallDefinition(whatsNewId);
            return Factory.CreateObjectServiceCaller<IWhatsNewMessage,WhatsNewMessage>(serviceCallDefinition);
        }

        public IServiceCaller<IWhatsNewMessage> UpdateMessageMarkAsUnapproved(HiXObjectReference whatsNewId)
        {
			var serviceCallDefinition = new UpdateMessageMarkAsUnapprovedServiceCallDefinition(whatsNewId);
            return Factory.CreateObjectServiceCaller<IWhatsNewMessage,WhatsNewMessage>(serviceCallDefinition);
        }

        public IServiceCaller<IWhatsNewMessage> UpdateMessageMarkAsRead(HiXObjectReference whatsNewId)
        {
			var serviceCallDefinition = new UpdateMessageMarkAsReadServiceCallDefinition(whatsNewId);
            return Factory.CreateObjectServiceCaller<IWhatsNewMessage,WhatsNewMessage>(serviceCallDefinition);
        }

        public IServiceCaller<IWhatsNewMessage> UpdateMessageSetFollowUpMark(HiXObjectReference whatsNewId)
        {
			var serviceCallDefinition = new UpdateMessageSetFollowUpMarkServiceCallDefinition(whatsNewId);
            return Factory.CreateObjectServiceCaller<IWhatsNewMessage,WhatsNewMessage>(serviceCallDefinition);
        }

        public IServiceCaller<IWhatsNewMessage> UpdateMessageRemoveFollowUpMark(HiXObjectReference whatsNewId)
        {
			var serviceCallDefinition = new UpdateMessageRemoveFollowUpMarkServiceCallDefinition(whatsNewId);
            return Factory.CreateObjectServiceCaller<IWhatsNewMessage,WhatsNewMessage>(serviceCallDefinition);
        }

        public async Task<String> GetAttachmentDescriptionAsync(HiXObjectReference whatsNewId)
        {
			var serviceCallDefinition = new GetAttachmentDescriptionServiceCallDefinition(whatsNewId);
            // Awaits ExecuteAsync directly, so any exception raised by the service call propagates
            // to the code awaiting this method.
            return await Factory.CreateServiceCaller<String>(serviceCallDefinition).ExecuteAsync();
        }
	}
}
