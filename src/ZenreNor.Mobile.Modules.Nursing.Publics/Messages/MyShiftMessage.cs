using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Messages
{
    /// <summary>
    /// Message for MyShift events and updates.
    /// </summary>
    public class MyShiftMessage : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyShiftMessage"/> class.
        /// </summary>
        public MyShiftMessage()
        {
            // The patient is captured once from the authorization service when the message is
            // built, so it reflects the patient selected at send time, not at handling time. It
            // cannot be set afterwards; create the message only after a patient has been selected.
            PatientInfo = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
        }

        /// <summary>
        /// The action that happened. 
        /// </summary>
        public MyShiftBedOccupationAction Action { get; set; }

        /// <summary>
        /// Patient where the event relates to.
        /// </summary>
        public IPatientInfo PatientInfo { get; private set; }

        /// <summary>
        /// The activity where the update/changes happened, depending on the <see cref="Action"/> there could be no activity. 
        /// </summary>
        public IActivity Activity { get; set; }

        /// <summary>
        /// The value of the annotation that got updated, depending on the <see cref="Action"/>
        /// </summary>
        public string AnnotationValue { get; set; }
    }
}
