/*
 * A floating action button item that also holds a collection of string-keyed groups of further
 * items, which the template selector renders with the grouped template. Its Title only forwards to
 * the base item's Title.
 */
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    public class FloatingActionButtonGroupItem : FloatingActionButtonItem, IGroupedFloatingActionButtonItems
    {
        private string _title;
        private ObservableCollection<ObservableGrouping<string, IFloatingActionButtonItem>> _groupedFloatingActionButtonItems = new ObservableCollection<ObservableGrouping<string, IFloatingActionButtonItem>>();

        /// <summary>
        /// A single instance created with the object and never replaced, so callers change its
        /// contents and any binding to it stays valid.
        /// </summary>
        public ObservableCollection<ObservableGrouping<string, IFloatingActionButtonItem>> GroupedFloatingActionButtonItems => _groupedFloatingActionButtonItems;

        public FloatingActionButtonGroupItem() : base()
        {
        }

        public FloatingActionButtonGroupItem(bool isGlobal) : base(isGlobal)
        {
        }

        public string Title
        {
            get => base.Title;
            set => base.Title = value;
        }
    }
}
