/*
 * Serves two views for the WhatsNew module: an overview view, registered through attributes as the
 * WhatsNew overview with a title resource and an image, and an attachment view. Each view model is
 * built inside a lambda handed to the ViewResult rather than built at once. The attachment view
 * model receives the caller's pager and the chosen message, so it can page through the same list.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.MacAllan;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.WhatsNew.Controllers {
    internal sealed class WhatsNewController : ActionController {
        [OverviewType(OverviewType.WhatsNew)]
        [ActionText("WhatsNew/WhatsNew_Title")]
        [ActionImage("{733F4CEE-43B7-4831-BD27-C3F48112FE4F}")]
        public ViewResult GetWhatsNewOverviewView() =>
            new ViewResult<Publics.Views.IWhatsNewView>(() => new ViewModels.WhatsNewViewModel());

        public ViewResult GetWhatsNewAttachmentView(Mobile.Core.Data.IPager<IEnumerable<Publics.Models.IWhatsNewMessage>> whatsNewMessagesServicecaller,
                                                       Publics.Models.IWhatsNewMessage whatsNewMessage) =>
            new ViewResult<Publics.Views.IWhatsNewAttachmentView>(() => new ViewModels.WhatsNewAttachmentViewModel(whatsNewMessagesServicecaller, whatsNewMessage));
    }
}
