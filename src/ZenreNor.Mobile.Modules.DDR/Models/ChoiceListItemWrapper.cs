/*
 * Bindable wrapper around a choice option that adds selection state and a free-text value. It
 * caches the wrapped item's description and free-value flag unless these are overridden through
 * the setters.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    public class ChoiceListItemWrapper : Notifier, IChoiceListItemWrapper
    {
        public string _description;
        private bool? _isFreeValue;
        private string _freeValue;
        private bool _isSelected;

        public IChoiceListItemBase ChoiceListItem { get; }

        /// <summary>
        /// Leaves ChoiceListItem null, so Description stays null and IsFreeValue false until they
        /// are set directly.
        /// </summary>
        public ChoiceListItemWrapper()
        {
        }

        public ChoiceListItemWrapper(IChoiceListItemBase choiceListItem)
        {
            ChoiceListItem = choiceListItem;
        }

        public string Description
        {
            get
            {
                // Null and empty both count as unset, so assigning an empty string makes the next
                // read fall back to the wrapped item's description.
                if (String.IsNullOrEmpty(_description))
                {
                    _description = ChoiceListItem?.Description;
                }

                return _description;
            }
            set
            {
                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        public bool IsFreeValue
        {
            get
            {
                // Caches the wrapped flag on first read. Fallback reads raise no change
                // notification, and with no wrapped item the lookup repeats on every read and
                // yields false.
                if (!_isFreeValue.HasValue)
                {
                    _isFreeValue = ChoiceListItem?.IsFreeValue;
                }
                
                return _isFreeValue ?? false;
            }
            set
            {
                _isFreeValue = value;
                RaisePropertyChanged(nameof(IsFreeValue));
            }
        }

        public string FreeValue
        {
            get => _freeValue;
            set
            {
                _freeValue = value;
                RaisePropertyChanged(nameof(FreeValue));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }
    }
}
