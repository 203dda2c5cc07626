using System;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Extensions;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// ViewModel for an order with repetition
    /// </summary>
    public class OrderWithRepetition : ObjectModel, IOrderWithRepetition
    {
        private HiXObjectReference _objectId;
        private string _orderId;

        /// <summary>
        /// Constructor of <see cref="OrderWithRepetition"/>.
        /// </summary>
        /// <param name="dataSource">Exchange object with the needed data</param>
        public OrderWithRepetition(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Object reference of the order with repetition.
        /// </summary>
        public HiXObjectReference ObjectId
        {
            get
            {
                // The cached reference is only taken from the base on first read; once set, later
                // changes in the base are not seen.
                if (_objectId == null)
                {
                    _objectId = base.ObjectId;
                }

                return _objectId;
            }
            // Setting null makes the next read fall back to the base reference again.
            set => _objectId = value;
        }

        /// <summary>
        /// Order ID of order with repetition.
        /// </summary>
        public string OrderId
        {
            get
            {
                // An empty string counts as unset, so an empty assigned value is replaced by the
                // exchange field on the next read.
                if (string.IsNullOrEmpty(_orderId))
                {
                    // The cast throws if the field holds a non-string value; a null value stays
                    // null and is read again each time.
                    _orderId = (string)this["Ordernummer"].Value;
                }

                return _orderId;
            }
            set
            {
                _orderId = value;
                RaisePropertyChanged(nameof(OrderId));
            }
        }

        /// <summary>
        /// Repetition.
        /// </summary>
        public IObjectModel Repetition => (ObjectModel)this["Herhaling"].Value;

        /// <summary>
        /// Start date and time.
        /// </summary>
        public DateTime StartDateTime => (DateTime)this["Startdatumtijd"].Value;

        /// <summary>
        /// Gets a value indicating whether this object reference with repetition is virtual.
        /// </summary>
        public bool IsVirtual => ObjectId.IsVirtual();
    }
}
