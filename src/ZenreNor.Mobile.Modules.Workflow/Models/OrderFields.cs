/*
 * Builds and caches OrderField wrappers for an order's fields, putting the "Omschrijving" field
 * first. It then combines validation, IsFixed and IsInitialized across those wrappers. Order
 * should be set before Fields is first read, because each wrapper copies Order when it is created
 * and the array is cached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class OrderFields : CustomObjectModel<OrderFieldsResultModel>, IOrderFields
    {
        public OrderFields(OrderFieldsResultModel dataSource)
            : base(dataSource)
        {
        }

        public override HiXObjectReference ObjectId => default;

        internal IOrder Order { get; set; }

        protected override async Task<ValidationResult> ValidateAsync()
        {
            // Fields are validated one after another, and the first invalid result is returned;
            // base validation runs only when every field passes.
            foreach (var item in Fields)
            {
                var res = await item.ValidateAsync();
                if (!res.IsValid)
                {
                    return res;
                }
            }

            return await base.ValidateAsync();
        }

        /// <summary>
        /// True only when every field is fixed; an empty field list gives true.
        /// </summary>
        internal bool IsFixed
        {
            get
            {
                foreach (OrderField item in Fields)
                {
                    if (!item.IsFixed)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Reports readiness only after InitializeAsync has finished on every cached field; an
        /// empty list gives true.
        /// </summary>
        internal bool IsInitialized
        {
            get
            {
                foreach (OrderField item in Fields)
                {
                    if (!item.IsInitialized)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        private const string descriptionField = "Omschrijving";
        private const string remarkField = "Opmerking";

        private IEnumerable<IOrderField> GetFieldsFromDataSource()
        {
            var descriptionModel = DataSource.Fields.Where(field => field.Path == descriptionField).FirstOrDefault();
            if (descriptionModel != null)
                yield return new OrderField(descriptionModel) { ShowLabel = true, Order = Order };

            foreach (var item in DataSource.Fields.Where(field => field.Path != descriptionField))
            {
                // A lone "Opmerking" field hides its label. When more than one field exists in the
                // data source, counting the description, every field shows its label.
                yield return new OrderField(item) { ShowLabel = item.Path != remarkField || DataSource.Fields.Count > 1, Order = Order };
            }
        }

        private IEnumerable<IOrderField> _fields;
        /// <summary>
        /// ToArray keeps the same OrderField instances across reads, so their IsInitialized and
        /// IsFixed state survives.
        /// </summary>
        public IEnumerable<IOrderField> Fields => _fields ?? (_fields = GetFieldsFromDataSource().ToArray());
    }
}
