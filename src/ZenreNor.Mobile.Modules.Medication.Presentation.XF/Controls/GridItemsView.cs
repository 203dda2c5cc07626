/*
 * Lays out a table of labels in a Grid, with one row per item of ItemsSource and one column per
 * name in Fields, and fills each cell from that item's value for that field. Setting either
 * property rebuilds the whole grid from scratch, but only once both are non-null; until then the
 * current children stay as they are. The first and last columns size to their content and the
 * middle columns share the remaining width. Labels in the last column are end-aligned and all
 * others are start-aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.FieldBinders;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Extensions;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls
{
    public class GridItemsView : Grid
    {
        #region ItemSources

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), 
                typeof(IEnumerable<ObjectModel>), 
                typeof(GridItemsView), 
                null, 
                BindingMode.OneWay, 
                null, 
                (b, o, n) => ((GridItemsView)b).OnItemsSourceChanged(o, n));


        public IEnumerable<ObjectModel> ItemsSource
        {
            get { return (IEnumerable<ObjectModel>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }


        private void OnItemsSourceChanged(object o, object n)
        {
            UpdateGrid();
        }

        #endregion

        #region Fields

        public static readonly BindableProperty FieldsProperty =
            BindableProperty.Create(nameof(Fields), typeof(IEnumerable<string>), typeof(GridItemsView), null, BindingMode.OneWay, null, (b, o, n) => ((GridItemsView)b).OnFieldsChanged(o, n));

        public IEnumerable<string> Fields
        {
            get { return (IEnumerable<string>)GetValue(FieldsProperty); }
            set { SetValue(FieldsProperty, value); }
        }

        private void OnFieldsChanged(object o, object n)
        {
            UpdateGrid();
        }

        #endregion

        #region Update grid

        private void UpdateGrid()
        {
            // Both inputs are needed; if either one is later set to null, the grid built earlier
            // stays on screen.
            if (Fields == null || ItemsSource == null)
            {
                return;
            }

            // Clearing first keeps repeated updates from stacking extra row and column definitions
            // or duplicate children.
            ClearGrid();

            AddColumnDefinitions();
            AddRowDefinitions();
            AddItems();
        }

        private void ClearGrid()
        {
            Children.Clear();
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();
        }

        private void AddColumnDefinitions()
        {
            var fieldsCount = Fields.Count();
            for (int i = 0; i < fieldsCount; i++)
            {
                // With 4 fields the columns are Auto, Star, Star, Auto. With 2 fields both columns
                // are Auto, and a single field gets one Auto column from this first branch.
                if (i == 0)
                {
                    this.AddColumn(GridUnitType.Auto);
                }
                else if (i == fieldsCount - 1)
                {
                    this.AddColumn(GridUnitType.Auto);
                }
                else
                {
                    this.AddColumn(GridUnitType.Star);
                }
            }
        }

        private void AddRowDefinitions()
        {
            // ItemsSource is enumerated here and again in AddItems, so it must yield the same
            // items each time for the rows and children to line up.
            var rowCount = ItemsSource.Count();
            for (int i = 0; i < rowCount; i++)
            {
                this.AddRow(GridUnitType.Auto);
            }
        }

        private void AddItems()
        {
            int row = 0;
            foreach (var item in ItemsSource)
            {
                int column = 0;
                foreach (var field in Fields)
                {
                    // Only the last field's column gets End alignment; with 3 fields, columns 0
                    // and 1 are Start and column 2 is End.
                    this.AddChild(row, 1, column, 1, CreateLabel(item, field, column == Fields.Count() - 1 ? LayoutOptions.End : LayoutOptions.Start));
                    column++;
                }

                row++;
            }
        }

        private ZenreNor.Mobile.Core.XF.Presentation.Controls.Label CreateLabel(ObjectModel model, string field, LayoutOptions horizontalOptions)
        {
            var label = new ZenreNor.Mobile.Core.XF.Presentation.Controls.Label();
            label.HorizontalOptions = horizontalOptions;
            // Each label shows the item's value under the field name and is attached through
            // FieldBinding.
            FieldBinding.SetField(label, model[field]);
            return label;
        }
        #endregion
    }
}
