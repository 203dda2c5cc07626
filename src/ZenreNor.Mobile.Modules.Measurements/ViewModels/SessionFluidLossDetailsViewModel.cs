/*
 * Shows one session fluid loss record and derives the display flags its view binds to. Setting
 * SessionFluidLoss re-raises change notifications for the record and for every derived flag, so
 * bindings refresh together. On initialization it resolves, through an action link, the view and
 * view-model pair for the record's first answer set and exposes it as FirstAnswerSetRegionTarget.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using static ZenreNor.PlatformServices.Shared.SharedConstants;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    public class SessionFluidLossDetailsViewModel : ViewModel
    {
        public ISessionFluidLoss SessionFluidLoss
        {
            get => _sessionFluidLoss;
            set
            {
                if (!Equals(_sessionFluidLoss, value))
                {
                    _sessionFluidLoss = value;
                    RaisePropertyChanged();
                    // The flags below have no setters and are computed from SessionFluidLoss, so
                    // they must be announced here or bound views keep showing values from the
                    // previous record.
                    RaisePropertyChanged(nameof(IsInsertedMaterialVisible));
                    RaisePropertyChanged(nameof(IsCumulative));
                    RaisePropertyChanged(nameof(HasEndTime));
                    RaisePropertyChanged(nameof(ShouldShowEndTime));
                    RaisePropertyChanged(nameof(IsEmptyable));
                }
            }
        }

        public bool IsInsertedMaterialVisible => SessionFluidLoss?.AdministrationMethod?.WithInsertedMaterial == true;

        /// <summary>
        /// True only for a non-continuous cumulative entry that has a non-empty CumulativeOwner. A
        /// continuous entry is never treated as cumulative, even when IsCumulative is set on it.
        /// </summary>
        public bool IsCumulative => !SessionFluidLoss.IsContinuous && SessionFluidLoss.IsCumulative && !String.IsNullOrEmpty(SessionFluidLoss.CumulativeOwner);

        /// <summary>
        /// A continuous entry counts as having an end time even when IsWithEndTime is false.
        /// </summary>
        public bool HasEndTime => SessionFluidLoss.IsWithEndTime || SessionFluidLoss.IsContinuous;

        /// <summary>
        /// The end time is hidden while it still equals the empty date constant, even when
        /// HasEndTime is true.
        /// </summary>
        public bool ShouldShowEndTime => HasEndTime && SessionFluidLoss.EndDateTime != CSDateTime.CSEMPTYDT;

        /// <summary>
        /// Requires the cumulative rules above, plus this entry being the last cumulative one and
        /// carrying an explicit end time.
        /// </summary>
        public bool IsEmptyable => IsCumulative && SessionFluidLoss.IsLastCumulative && SessionFluidLoss.IsWithEndTime;

        /// <summary>
        /// The definition's WithLineRegistration decides only when inserted material is available
        /// and present. In every other case the result is true.
        /// </summary>
        public bool WithLineRegistrationVisible => SessionFluidLoss?.IsInsertedMaterialAvailable == true && SessionFluidLoss?.InsertedMaterial != null ? SessionFluidLoss?.InsertedMaterial?.Definition?.WithLineRegistration == true : true;

        public IViewViewModelPair FirstAnswerSetRegionTarget
        {
            get => _firstAnswerSetRegionTarget;
            set
            {
                if (!Equals(_firstAnswerSetRegionTarget, value))
                {
                    _firstAnswerSetRegionTarget = value;
                    RaisePropertyChanged();
                }
            }
        }

        public SessionFluidLossDetailsViewModel(ISessionFluidLoss sessionFluidLoss)
        {
            this.SessionFluidLoss = sessionFluidLoss;
        }

        protected override async Task InitializeDataAsync()
        {
            await UpdateFirstAnswerSetRegionTargetAsync();
        }

        private async Task UpdateFirstAnswerSetRegionTargetAsync()
        {
            // A null FirstAnswerSet passes a null id to the action link, and whatever the link
            // returns becomes the target.
            var target = await ActionLink.ExecuteAsync<IViewViewModelPair>("AnswerSet/GetAnswerSetResultForAnswerSetIdView", SessionFluidLoss.FirstAnswerSet?.ObjectId);
            FirstAnswerSetRegionTarget = target;
        }

        private ISessionFluidLoss _sessionFluidLoss;
        private IViewViewModelPair _firstAnswerSetRegionTarget;
    }
}
