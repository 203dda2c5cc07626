using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represents a workflow ObjectModel for order task, ORDERCOM_ACTIE
    /// </summary>
    [Model("ORDERCOM_ACTIE")]
    public class OrderTask : ObjectModel, IOrderTask
    {
        private HiXObjectReference _orderId;
        private HiXObjectReference _patientId;

        /// <summary>
        /// Gets the reference of relating prescription
        /// </summary>
        public HiXObjectReference OrderId
        {
            get
            {
                // The reference is built on first access and then cached, so later changes to the
                // "Ordernummer" field are not reflected.
                if (_orderId == null)
                {
                    // A missing or non-string value gives a reference with a null id rather than
                    // throwing.
                    var orderId = this["Ordernummer"].Value as string;
                    _orderId = new HiXObjectReference("ORDERCOM_ORDER", orderId);
                }

                return _orderId;
            }
        }

        /// <summary>
        /// Gets the reference of relating patient
        /// </summary>
        public HiXObjectReference PatientId
        {
            get
            {
                // It is cached like OrderId and built from "Patientnummer" on first access.
                if (_patientId == null)
                {
                    var patientId = this["Patientnummer"].Value as string;
                    _patientId = new HiXObjectReference("PATIENT_PATIENT", patientId);
                }

                return _patientId;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderTask"/> class.
        /// </summary>
        public OrderTask(ExchangeObject source) : base(source)
        {
        }
    }
}
