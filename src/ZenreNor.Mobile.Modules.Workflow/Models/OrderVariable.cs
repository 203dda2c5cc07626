/*
 * Wraps a workflow variable whose Data reads and writes the model's UntypedData. Without a data
 * source, reads return null and writes are ignored. CommitChangesAsync copies
 * DataSourceModel.DataSource into Data on a thread-pool task.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class OrderVariable : CustomObjectModel<OrderVariableModel>, IOrderVariable
    {
        public OrderVariable(OrderVariableModel dataSource)
            : base(dataSource)
        {
        }

        public IObjectModel DataSourceModel { get; set; }

        public override HiXObjectReference ObjectId => DataSource.ObjectId;

        public override async Task CommitChangesAsync()
        {
            await Task.Run(() =>
            {
                // When DataSourceModel is unset, committing leaves Data unchanged.
                if (DataSourceModel != null)
                {
                    Data = DataSourceModel.DataSource;
                }
            });
        }

        public HiXObjectReference ActivityId => DataSource.ActivityId;

        public object Data
        {
            get
            {
                if (DataSource == null)
                {
                    return null;
                }
                return DataSource.UntypedData;
            }

            set
            {
                if (DataSource != null)
                {
                    DataSource.UntypedData = value;
                }
            }
        }
    }
}
