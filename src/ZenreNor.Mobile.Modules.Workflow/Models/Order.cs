using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Client wrapper around OrderModel that keeps one OrderStep object per server step across
    /// refreshes.
    /// </summary>
    public class Order : CustomObjectModel<OrderModel>, IOrder
    {
        public HiXObjectReference DefinitionId => DataSource.DefinitionId;

        public HiXObjectReference PatientId => DataSource.PatientId;

        public HiXObjectReference LinkedObjectId => DataSource.LinkedObjectId;

        public HiXObjectReference StateId => DataSource.StateId;

        public HiXObjectReference CurrentTransitionId => DataSource.CurrentTransitionId;

        public string FullDescription => DataSource.FullDescription;

        public string Name => DataSource.Name;

        public bool IsCompleted => DataSource.IsCompleted;

        public IEnumerable<IOrderStep> Steps { get; private set; }
        
        internal bool AutoMoveToNextStep { get; set; }

        public override HiXObjectReference ObjectId => DataSource.ObjectId;

        public string LastErrorMessage { get; internal set; }

        public override OrderModel DataSource
        {
            get => base.DataSource;
            // Completed steps must already exist in Steps, matched on NextTransitionId, or First
            // throws; each uncompleted step refreshes the open OrderStep with the same
            // NextTransitionId, or is appended as a new OrderStep when Steps has none.
            set
            {
                base.DataSource = value;
                if (value != null)
                {
                    foreach (var stepModel in value.Steps.Where(sm => sm.IsCompleted))
                    {
                        ((OrderStep)Steps.First(s => s.ObjectId == stepModel.NextTransitionId)).DataSource = stepModel;
                    }

                    foreach (var stepModel in value.Steps.Where(sm => !sm.IsCompleted))
                    {
                        var openStep = (OrderStep)Steps?.FirstOrDefault(s => !s.IsCompleted && s.ObjectId == stepModel.NextTransitionId);
                        if (openStep != null)
                        {
                            openStep.DataSource = stepModel;
                            continue;
                        }

                        var step = new OrderStep(this, stepModel);
                        AddStep(step);
                    }
                }
            }
        }

        public Order(OrderModel dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// An order without data, which only carries <see cref="LastErrorMessage"/>.
        /// </summary>
        internal Order()
        {
        }

        /// <summary>
        /// Steps stays null until the first step is added, so members that enumerate Steps throw on
        /// an order without steps.
        /// </summary>
        private void AddStep(OrderStep step)
        {
            if (Steps == null)
            {
                Steps = new List<IOrderStep>();
            }

            ((IList<IOrderStep>)Steps).Add(step);
        }

        /// <summary>
        /// All step commits finish before the order itself is committed, so the repository sees the
        /// steps' final data.
        /// </summary>
        public override async Task CommitChangesAsync()
        {
            await 
                Task.WhenAll((Steps ?? Enumerable.Empty<IOrderStep>()).Select(step => step.CommitChangesAsync()));
            
            await RepositoryService.GetRepository<IOrderRepository>().CommitOrderAsync(this);
        }

        /// <summary>
        /// This method verifies if the order contains steps that cannot be handled by the app.
        /// For example if this order contains steps with activities that need additional clientside handling which is not
        /// implemented.
        /// </summary>
        /// <returns></returns>
        public bool ContainsUnsupportedSteps()
        {
            // A completed order has nothing left for the client to run, so it never counts as
            // unsupported.
            if (IsCompleted)
            {
                return false;
            }

            // The order is not completed so you current step is not completed either and it can be handled by the repsective app.
            var unHandledSteps = Steps.Where(s => !s.IsCompleted);
            foreach (OrderStep orderStep in unHandledSteps)
            {
                // if there are no activities the order does not have to be handled by the repsective app, since it has no clientside steps to execute.
                if (!orderStep.Activities.Any())
                {
                    return true;
                }

                foreach (var orderActivity in orderStep.Activities)
                {
                    // if the order has one or more activities which need to be processed by client code, but the activities are unknown this order has to be handled by the respective app
                    if (!OrderActivity.IsActivitySupported((OrderActivity)orderActivity))
                    {
                        return true;
                    }
                }                    
            }

            return false;
        }
    }
}
