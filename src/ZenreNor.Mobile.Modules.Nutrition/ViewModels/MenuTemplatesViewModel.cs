using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <summary>
    /// Serves as a viewmodel for a menu template selection listview.
    /// </summary>
    public class MenuTemplatesViewModel : CollectionViewModel<MenuTemplateV1>
    {
        /// <summary>
        /// Gets or sets the selected item in the collection.
        /// </summary>
        public MenuTemplateV1 SelectedItem { get; set; }

        /// <summary>
        /// Represents the command that will be executed when a command item is selected from the collection view.
        /// </summary>
        public ICommand SelectItem { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuTemplatesViewModel"/> class.
        /// </summary>
        public MenuTemplatesViewModel(IEnumerable<MenuTemplateV1> menuTemplates)
        {
            // The given templates are shown as is; no loading or filtering happens here.
            CurrentCollection = menuTemplates;
            SelectItem = new AsyncCommand(SelectMenuItemExecute);
        }

        private async Task SelectMenuItemExecute(object arg)
        {
            // The argument must be a MenuTemplateV1; any other type throws an invalid cast before
            // the screen closes.
            SelectedItem = (MenuTemplateV1)arg;
            await this.CommitAndCloseAsync();
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            return SelectedItem;
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            // Discarding yields null, so a caller can tell cancellation from a chosen template.
            return null;
        }

    }
}
