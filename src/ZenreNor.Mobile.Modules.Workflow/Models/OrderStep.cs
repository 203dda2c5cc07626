/*
 * Wraps an order step together with OrderActivity wrappers for its activities. The wrappers are
 * created the first time a non-null data source is assigned. Later assignments update the existing
 * wrappers in place by matching ObjectId, so the instances are kept. Initialization, commit and
 * validation are passed on to the activities, and the step's ObjectId is its next transition id.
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
    internal class OrderStep : CustomObjectModel<OrderStepModel>, IOrderStep
    {
        public OrderStep(IOrder order, OrderStepModel dataSource)
            : base(dataSource)
        {
            Order = order;
        }

        public IEnumerable<IOrderActivity> Activities { get; private set; }

        public bool IsCompleted => DataSource.IsCompleted;

        public bool HasQuestionnaireActivity => Activities.Any(activity => activity.IsQuestionnaireActivity);

        /// <summary>
        /// Matches an activity that has no target and whose result is known without one.
        /// </summary>
        public bool HasActivityWithDirectlyDeterminedResult => Activities.Any(activity => activity.Target == null && activity.HasResultWithoutTarget);

        /// <summary>
        /// Matches an activity that has a target and whose result does not come without it.
        /// </summary>
        public bool HasActivityWithResultDeterminedByTarget => Activities.Any(activity => activity.Target != null && activity.HasResultWithoutTarget == false);

        public override HiXObjectReference ObjectId => DataSource.NextTransitionId;

        public override OrderStepModel DataSource
        {
            get => base.DataSource;
            set
            {
                base.DataSource = value;

                if (value != null)
                { 
                    if (Activities == null)
                    {
                        // Runs only when no wrappers exist yet.
                        Activities = value.Activities.Select(act => new OrderActivity(this, act)).ToArray();
                    }
                    else
                    {
                        foreach (var activityModel in value.Activities)
                        {
                            // An incoming activity model whose ObjectId matches no existing
                            // wrapper makes First throw. Existing wrappers that are absent from
                            // the new model keep their old data source.
                            var activity = (OrderActivity)Activities.First(a => a.ObjectId == activityModel.ObjectId);
                            activity.DataSource = activityModel;
                        }
                    }
                }
            }
        }

        public IOrder Order { get; }

        public Task InitializeAsync()
        {
            // Target initialization runs concurrently for all activities.
            return Task.WhenAll(Activities.Select(activity => ((OrderActivity)activity).InitializeTargetAsync()));
        }

        public override async Task CommitChangesAsync()
        {
            // Activities commit one at a time, in order; the base commit is not called.
            foreach (var activity in Activities)
            {
                await activity.CommitChangesAsync();
            }
        }

        protected override async Task<ValidationResult> ValidateAsync()
        {
            // A completed step skips activity validation entirely.
            if (IsCompleted)
            {
                return ValidationResult.CreateValid();
            }

            // All activities are validated concurrently. The first invalid result, in activity
            // order, wins; the base validation runs only when all of them pass.
            return (await Task.WhenAll(Activities.Select(act => act.ValidateAsync()).ToArray())).FirstOrDefault(vr => !vr.IsValid) ?? await base.ValidateAsync();
        }
    }
}
