/*
 * Provides dialog views: a searchable picker that can also turn typed free text into an object,
 * and a yes/no question. SelectYesNoDialog routes by name to GetYesNoDialogView with the question
 * text, shows it modally and is typed to return a DialogResult.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Core.Views;
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Application.Controllers
{
    [DisableConfig]
    internal sealed class DialogController : ActionController
    {
        /// <summary>
        /// Every argument, callbacks included, goes unchanged and in the same order to
        /// SelectObjectWithFreeTextViewModel; the last four are optional, and by default free
        /// values and reset are allowed.
        /// </summary>
        public ViewResult SelectObjectWithFreeTextView(IEnumerable<object> pickerItems, string title, string placeholderText, Func<object, string> getDisplayValue, Func<string, object> createObjectFromFreeText, Func<string, object, bool> doesSearchStringApply, Action<object> itemSelectedCallback, bool freeValueAllowed = true, Func<object, string>? getSubDisplayValue = null, bool resetable = true, Func<object, IImageObjectModelField>? getHiXImageField = null)
        {
            return new ViewResult<ISelectObjectWithFreeTextView>(() => new SelectObjectWithFreeTextViewModel(pickerItems, title, placeholderText, getDisplayValue, createObjectFromFreeText, doesSearchStringApply, itemSelectedCallback, freeValueAllowed, getSubDisplayValue, resetable, getHiXImageField));
        }

        public ShowViewResult<DialogResult> SelectYesNoDialog(string question)
        {
            return new (Name + "/" + nameof(GetYesNoDialogView), question) { Mode = ShowViewMode.Modal };
        }

        public ViewResult GetYesNoDialogView(string question) => new ViewResult<IYesNoDialogView>(() => new YesNoDialogViewModel(question));
    }
}
