/*
 * Opens a composite form from its executer alone, passing the executer's form as the current
 * object, together with the executer itself, to the base view model.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;

namespace ZenreNor.Mobile.Modules.FormManager.ViewModels
{
    /// <summary>
    /// Represents the viewmodel for the CompositeFormViewer view
    /// </summary>
    public class CompositeFormViewerViewModel : CompositeFormViewModel
    {

        public CompositeFormViewerViewModel(CompositeFormExecuter compositeFormExecuter) : base(compositeFormExecuter.CompositeForm, compositeFormExecuter)
        {
        }
    }
}
