/*
 * Shows or hides one TableSection of a TableView by removing it from the table's Root and putting
 * it back as IsVisible changes. The section is looked up once, by Title or by name through
 * FindByName, and cached with its original index so it can return to the same position. The update
 * runs on IsVisible changes and on binding context changes. Nothing happens until
 * TableSectionTitleOrName is non-blank and the TableView has a Root.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
    /// <summary>
    /// Behavior responsible for showing or hiding table sections
    /// </summary>
    public class TableSectionVisibilityBehavior : BehaviorBase<TableView>
    {
        /// <summary>
        /// Bindable property for defining visible or hidden table section  
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(TableSectionVisibilityBehavior), true, BindingMode.OneWay,
                                    propertyChanged: (b, o, n) => ((TableSectionVisibilityBehavior)b).OnIsVisibleChanged());

        /// <summary>
        /// Looked up once and kept while the section is out of Root, so it can be added back.
        /// </summary>
        private TableSection _defaultTableSection;

        /// <summary>
        /// The position the section held in Root when it was first found, used as its insertion
        /// index.
        /// </summary>
        private int _index;

        /// <summary>
        /// Is table section visible or not
        /// </summary>
        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        /// <summary>
        /// Table section
        /// </summary>
        public string TableSectionTitleOrName { get; set; }

        /// <summary>
        /// On binding context changed
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Also applies the current IsVisible value when the context changes, covering a value
            // that was set before attaching.
            OnIsVisibleChanged();
        }

        private void OnIsVisibleChanged()
        {
            if (string.IsNullOrWhiteSpace(TableSectionTitleOrName))
            {
                return;
            }

            var tableRoot = AssociatedObject?.Root;

            if (tableRoot == null)
            {
                return;
            }

            if (_defaultTableSection == null)
            {
                // A Title match wins over a name match; if neither is found, the exception names
                // the missing section.
                _defaultTableSection = tableRoot.FirstOrDefault(tableSection => tableSection.Title == TableSectionTitleOrName) ??
                                       AssociatedObject.FindByName<TableSection>(TableSectionTitleOrName)
                                    ?? throw new NullReferenceException(
                                           $"TableSectionTitleOrName {TableSectionTitleOrName} can't be found.");
                _index = tableRoot.IndexOf(_defaultTableSection);
            }

            if (IsVisible && !tableRoot.Contains(_defaultTableSection))
            {
                // When earlier sections are also hidden, Root can be shorter than the saved index.
                // For example, with index 3 and only 2 sections present, the section is appended
                // instead.
                if (_index >= tableRoot.Count)
                {
                    tableRoot.Add(_defaultTableSection);
                }
                else
                {
                    tableRoot.Insert(_index, _defaultTableSection);
                }
            }
            else if (!IsVisible && tableRoot.Contains(_defaultTableSection))
            {
                tableRoot.Remove(_defaultTableSection);
            }
        }
    }
}
