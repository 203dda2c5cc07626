/*
 * Builds view results for the filters screen and the picker-view selection screen. Each result
 * pairs a view interface with a view model factory, so the view model is created only when the
 * factory is invoked.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.MacAllan;
using System;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal class ApplicationController : ActionController
    {
        /// <summary>
        /// Both actions go to the filters view model unchanged, and discardAction may be left null.
        /// </summary>
        public ViewResult GetFiltersView(string title, object filtersRoot, Action applyAction, Action discardAction = null)
        {
            return new ViewResult<IFiltersView>(() => new FiltersViewModel(title, filtersRoot, applyAction, discardAction));
        }

        public ViewResult GetPickerViewSelectionView(object pickerView, Action applyAction)
        {
            return new ViewResult<IPickerViewSelectionView>(() => new PickerViewSelectionViewViewModel(pickerView, applyAction));
        }
    }
}
