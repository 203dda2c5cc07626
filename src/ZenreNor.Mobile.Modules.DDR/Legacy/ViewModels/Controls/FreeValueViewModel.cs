/*
 * Base for option lists that may add a free-text entry. Initialize builds the visible options
 * before it sets SupportsFreeText. The setter appends the free-text option to Options and calls
 * SetGivenFreeValueAnswer in the subclass, so Options must exist before the flag is set. The
 * shared Command casts its argument to ChoiceListItemWrapper and routes it to SelectItem, and it
 * can execute only while the control is editable.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Modules.DDR.Models;
    using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
    using ZenreNor.Mobile.Modules.DDR.Publics.Models;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

    public abstract class FreeValueViewModel<TTypedValue> : OptionListBaseControlViewModel<TTypedValue>
        where TTypedValue : UnstructuredTextValue
    {
        private bool _supportsFreeText;

        /// <inheritdoc />
        public FreeValueViewModel()
        {
            Command = new Command(
                obj =>
                {
                    SelectItem((ChoiceListItemWrapper)obj);
                },
                obj =>
                {
                    return IsEditable;
                });
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            Options = DetermineVisibleChoiceListItems();
            SupportsFreeText = GetIfControlSupportsFreeText();
        }

        /// <summary>
        /// Every assignment of true appends another free-text option and reapplies the stored free
        /// value. False only records the flag.
        /// </summary>
        public bool SupportsFreeText
        {
            get => _supportsFreeText;

            set
            {
                _supportsFreeText = value;
                if (_supportsFreeText)
                {
                    Options.Add(GetFreeTextOption());
                    SetGivenFreeValueAnswer();
                }
            }
        }

        protected abstract void SetGivenFreeValueAnswer();

        private bool GetIfControlSupportsFreeText()
        {
            var freeValueIsConfigured = GetConfigurationObject<OptionListConfiguration>().FreeTextOption;
            // Free text is offered when it is configured, or when the stored answer already has
            // unstructured text, so existing text stays visible.
            return freeValueIsConfigured || Answer.HasUnstructuredText;
        }

        private ChoiceListItemWrapper GetFreeTextOption()
        {
            return new ZenreNor.Mobile.Modules.DDR.Models.ChoiceListItemWrapper
            { IsFreeValue = true, Description = ResourceService.GetResource("DDR", "FreeValueChoiceItem_Text") };
        }

        protected virtual void SelectItem(ChoiceListItemWrapper option)
        {
            // This runs before a subclass toggles IsSelected. A selected free option is about to
            // be deselected, so its text is cleared here.
            if (option.IsFreeValue && option.IsSelected)
            {
                option.FreeValue = string.Empty;
            }
        }

        protected void ResetSelectedOptions()
        {
            foreach (var option in Options)
            {
                option.IsSelected = false;
            }
        }
    }
}
