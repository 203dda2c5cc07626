/*
 * Provides the detail view for a wound order. It finds the wound order setting whose order
 * definition id equals the order's definition ObjectId. That setting supplies the answer overview
 * template, the photo and check action ids, and the check description to the base class. The photo
 * and all-photos descriptions come from the Workflow resources. The setting is found on first
 * access and cached, and because the constructor reads it, a missing setting fails construction.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Workflow.Models.Legacy;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
    /// <summary>
    /// ViewModel for the wound order action menu and question answers.
    /// </summary>
    public class WoundOrderDetailViewModel : OrderDetailBaseViewModel
    {
        /// <summary>
        /// Gets the wound order setting.
        /// </summary>
        public WoundOrderSetting WoundOrderSetting
        {
            // The setting is found on first read and reused afterwards.
            get
            {
                // Null means no lookup has succeeded yet, so a failed lookup is tried again on the
                // next read.
                if (_woundOrderSetting == null)
                {
                    // A setting matches when its OrderDefinitionId equals the ObjectId of the
                    // order's definition.
                    var setting = WoundOrderSetting.AllWoundOrderSettings
                                .Find((item => item.OrderDefinitionId == Order.Definition.ObjectId));
                    if (setting == null)
                    {
                        // There is no fallback setting. The exception reaches whoever reads the
                        // property, including the constructor and every override below.
                        throw new Exception($"Could not find {nameof(WoundOrderSetting)} for {Order.Definition.ObjectId}");
                    }
                    // Only a found setting is cached.
                    _woundOrderSetting = setting;
                }
                return _woundOrderSetting;
            }
            private set { _woundOrderSetting = value; }
        }

        /// <summary>
        /// Constructs the <see cref="WoundOrderDetailViewModel"/>.
        /// </summary>
        /// <param name="order">The wound order.</param>
        public WoundOrderDetailViewModel(IOrder order) : base(order)
        {
            // Reading the property here runs the lookup at construction, so this depends on Order
            // being available once the base constructor returns. Checking is allowed only when the
            // setting has a check action id.
            CanCheckOrder = WoundOrderSetting.CheckGlobalActionId != null;
        }

        /// <summary>
        /// No initializer is needed, because the default null marks the setting as not yet
        /// resolved.
        /// </summary>
        private WoundOrderSetting _woundOrderSetting;

        /// <see cref="OrderDetailBaseViewModel.AnswerOverviewTemplateId" />
        protected override HiXObjectReference AnswerOverviewTemplateId => WoundOrderSetting.AnswerOverviewTemplateId;

        /// <see cref="OrderDetailBaseViewModel.TakePhotoGlobalActionId" />
        protected override HiXObjectReference TakePhotoGlobalActionId => WoundOrderSetting.TakePhotoGlobalActionId;

        /// <see cref="OrderDetailBaseViewModel.CheckGlobalActionId" />
        protected override HiXObjectReference CheckGlobalActionId => WoundOrderSetting.CheckGlobalActionId;

        /// <see cref="OrderDetailBaseViewModel.ShowPhotosDescription" />
        public override string ShowPhotosDescription => ResourceService.GetResource("Workflow", "WoundForm_AllPhotos");

        /// <see cref="OrderDetailBaseViewModel.CheckOrderDescription" />
        public override string CheckOrderDescription => WoundOrderSetting.CheckDescription;

        /// <see cref="OrderDetailBaseViewModel.TakePhotoDescription" />
        public override string TakePhotoDescription => ResourceService.GetResource("Workflow", "WoundForm_TakePhoto");

        /// <see cref="OrderDetailBaseViewModel.CanTakePhotoAsync" />
        protected override async Task<bool> CanTakePhotoAsync()
        {
            // The base condition is checked first, and && skips the setting check when it is
            // false. Otherwise a photo needs a configured photo action id.
            return await base.CanTakePhotoAsync() &&
                   (WoundOrderSetting.TakePhotoGlobalActionId != null);
        }
    }
}
