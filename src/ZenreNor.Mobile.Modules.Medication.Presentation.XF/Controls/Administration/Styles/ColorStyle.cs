/*
 * Maps administration items and actions to the colours these controls paint with. Each colour is a
 * lazily created property backed by a nullable static field. The Get methods choose among these
 * colours based on the item's administration state, its flags or its status code. GetBorderColor
 * for items reuses GetBackgroundColor, so the border matches the background for administered, not
 * administered, stopped-then-administered, inactive and disallowed items. WithAlpha is an
 * extension method that DefaultItem uses to fade inactive tiles.
 */
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles
{
    public static class ColorStyle
    {
        /// <summary>
        /// Each field stays null until its property is first read; the ?? assignment then stores
        /// the colour and returns it, and later reads reuse the stored value.
        /// </summary>
        private static Color? _defaultColor;
        private static Color? _borderColor;
        private static Color? _administeredColor;
        private static Color? _notAdministeredColor;
        private static Color? _administeredWithOtherDosageColor;
        private static Color? _administeredAfterStopColor;
        private static Color? _disabledColor;
        private static Color? _postponedColor;
        private static Color? _stoppedUntilFurtherNoticeColor;
        private static Color? _emptyTimeStatusBackgroundcolor;
        private static Color? _approvedColor;
        private static Color? _noStatusColor;
        private static Color? _timeLineBarColor;
        private static Color? _infusionLineColor;

        /// <summary>
        /// Status information codes compared with AdministrationItem.StatusInformationCode in
        /// GetStatusBackgroundColor.
        /// </summary>
        private const string HasPreparation = "P";
        private const string IsDispensedAndNotAdministered = "D";
        private const string IsDispensedAndStopped = "S";

        public static Color DefaultColor => _defaultColor ?? (_defaultColor = Color.FromHex("#ffffff")).Value;

        public static Color BorderColor => _borderColor ?? (_borderColor = Color.FromHex("#95989a")).Value;

        public static Color AdministeredColor => _administeredColor ?? (_administeredColor = Color.FromHex("#94cf52")).Value;

        public static Color NotAdministeredColor => _notAdministeredColor ?? (_notAdministeredColor = Color.FromHex("#fe8972")).Value;

        public static Color AdministeredWithOtherDosageColor => _administeredWithOtherDosageColor ?? (_administeredWithOtherDosageColor = Color.FromHex("#ffc34b")).Value;

        public static Color AdministeredAfterStopColor => _administeredAfterStopColor ?? (_administeredAfterStopColor = Color.FromHex("#69b6c8")).Value;

        public static Color DisabledColor => _disabledColor ?? (_disabledColor = Color.FromHex("#d7d7d7")).Value;

        public static Color PostponedColor => _postponedColor ?? (_postponedColor = Color.FromHex("#b4b4b4")).Value;

        public static Color StoppedUntilFurtherNoticeColor => _stoppedUntilFurtherNoticeColor ?? (_stoppedUntilFurtherNoticeColor = Color.FromHex("#c1a560")).Value;

        public static Color ApprovedColor => _approvedColor ?? (_approvedColor = Color.FromHex("94cf52")).Value;

        public static Color NoStatusColor => _noStatusColor ?? (_noStatusColor = Color.Transparent).Value;
        
        public static Color EmptyTimeStatusBackgroundcolor => _emptyTimeStatusBackgroundcolor ?? (_emptyTimeStatusBackgroundcolor = Color.FromHex("#296c99")).Value;

        public static Color TimeLineBarColor => _timeLineBarColor ?? (_timeLineBarColor = Color.FromHex("#f4f5f9")).Value;

        public static Color InfusionLineColor => _infusionLineColor ?? (_infusionLineColor = Color.FromHex("#cccccc")).Value;

        public static Color GetBackgroundColor(AdministrationItem item)
        {
            // Covers both a null item and an item with no current dose, so GetBorderColor(null)
            // gets DefaultColor rather than an exception.
            if (item?.CurrentDosageOnTime == null)
            {
                return DefaultColor;
            }

            // States not listed here, such as None, fall through to the IsAllowed check below. So
            // does Administered without dispensing.
            switch (item.CurrentDosageOnTime.AdministrationState)
            {
            case AdministrationState.Postponed:
                return PostponedColor;
            case AdministrationState.AdministeredAfterStop:
                return GetAdministeredAfterStopColor(item);
            case AdministrationState.AdministeredAfterPrescriptionChangeEndDate:
            case AdministrationState.AdministeredPrescriptionChange:
            case AdministrationState.AdministeredPrescriptionChangeIntake:
            case AdministrationState.AdministeredPrescriptionChangeRenewed:
            // Because of the when guard, an Administered item that is not dispensing skips this
            // case and ends up default or disabled.
            case AdministrationState.Administered when item.IsDispensing:
                return AdministeredColor;
            case AdministrationState.NotAdministered:
                return NotAdministeredColor;
            case AdministrationState.AdministeredWithOtherDosage:
                return AdministeredWithOtherDosageColor;
            case AdministrationState.StoppedUntilFurtherNotice:
                return StoppedUntilFurtherNoticeColor;
            case AdministrationState.NotAllowed:
                return DisabledColor;
            }

            return item.IsAllowed ? DefaultColor : DisabledColor;
        }

        public static Color GetAdministerActionBackgroundColor(AdministrationItem item, AdministerAction action)
        {
            // Three-way choice on the nullable flag: true gives AdministeredColor, false gives
            // NotAdministeredColor, and null falls back to the item's prescribe colour.
            return action.IsAdministered.HasValue ? action.IsAdministered == true ? AdministeredColor : NotAdministeredColor : GetPrescribeActionBackgroundColor(item);
        }

        public static Color GetPrescribeActionBackgroundColor(AdministrationItem item)
        {
            // Reads CurrentDosageOnTime without a null check, so the item must have one. Only the
            // None state keeps the default colour.
            return item.CurrentDosageOnTime.AdministrationState == AdministrationState.None ? DefaultColor : DisabledColor;
        }

        private static Color GetAdministeredAfterStopColor(AdministrationItem item)
        {
            // IsAdministered is checked before IsNotAdministered; an item with neither flag is
            // shown as disabled.
            if (item.IsAdministered)
            {
                return AdministeredAfterStopColor;
            }

            return item.IsNotAdministered ? NotAdministeredColor : DisabledColor;
        }
        
        public static Color GetStatusBackgroundColor(AdministrationItem item)
        {
            // Codes other than these three, including null and "N", give DefaultColor.
            switch (item.StatusInformationCode)
            {
                case IsDispensedAndNotAdministered:
                    return AdministeredColor;
                case IsDispensedAndStopped:
                    return AdministeredAfterStopColor;
                case HasPreparation:
                    return AdministeredWithOtherDosageColor;
                default:
                    return DefaultColor;
            }
        }

        public static Color GetBorderColor(AdministrationItem item)
        {
            // A null item reaches GetBackgroundColor and gets DefaultColor. An item in any of
            // these states has a border in its background colour, so no separate outline shows.
            // Any other item gets the shared BorderColor.
            if (item == null || item.IsAdministered || item.IsNotAdministered || item.IsAdministeredAfterStop || item.IsInactive || !item.IsAllowed)
            {
                return GetBackgroundColor(item);
            }

            return BorderColor;
        }

        public static Color GetBorderColor(AdministerAction action)
        {
            if (action == null)
            {
                return BorderColor;
            }

            // A null IsAdministered counts as false, so only a confirmed administration changes
            // the border.
            return action.IsAdministered ?? false ? AdministeredColor : BorderColor;
        }

        public static Color GetApprovalColor(AdministerAction action)
        {
            if (action == null)
            {
                return NoStatusColor;
            }
            
            // A null or unapproved action gets the transparent NoStatusColor.
            return action.IsApproved ? ApprovedColor : NoStatusColor;
        }

        public static Color WithAlpha(this Color color, double opacity)
        {
            // Keeps red, green and blue and sets alpha to the given opacity, for example 0.45 from
            // ControlStyle.InactiveOpacity.
            return Color.FromRgba(color.R, color.G, color.B, opacity);
        }
    }
}
