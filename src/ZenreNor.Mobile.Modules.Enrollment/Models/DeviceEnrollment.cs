using System.Runtime.Serialization;
using ZenreNor.Mobile.Modules.Enrollment.Publics;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <summary>
    /// An enrollment of the device, shared by every user who logs on with it.
    /// </summary>
    [DataContract(Namespace = Constants.DtoNamespace)]
    public class DeviceEnrollment : Publics.Models.Enrollment, IDeviceEnrollment
    {
        /// <inheritdoc />
        [DataMember]
        public EnrollmentType EnrollmentType { get; set; }
    }
}
