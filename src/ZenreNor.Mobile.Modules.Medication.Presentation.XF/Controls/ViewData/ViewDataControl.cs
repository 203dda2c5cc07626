/*
 * Lays out a ViewData model as a two-column Grid and keeps its element views bound to that model.
 * Each time the binding context changes, the grid is cleared and rebuilt from ViewData.Rows. A
 * leading Text or Name element becomes the row's header, and the remaining elements are grouped
 * two per grid row. The non-header views are collected so that when ViewData is replaced, each one
 * is rebound to the matching new element without rebuilding the layout.
 */
using ZenreNor.Mobile.Modules.Medication.Models.View;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Extensions;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.ViewData.Extensions;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.ViewData.Utils;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.ViewData
{
	public class ViewDataControl : Grid
	{
		public static readonly BindableProperty ReadOnlyProperty =
			BindableProperty.Create(nameof(ReadOnly), typeof(bool), typeof(ViewDataControl));

		/// <summary>
		/// Setting ViewData only rebinds existing views; the grid itself is rebuilt only from
		/// OnBindingContextChanged.
		/// </summary>
		public static readonly BindableProperty ViewDataProperty =
			BindableProperty.Create(nameof(ViewData), typeof(Models.View.ViewData), typeof(ViewDataControl),
				propertyChanged: (bindable, value, newValue) =>
				{
					var viewDataControl = (ViewDataControl)bindable;
					viewDataControl.ViewDataChanged();
				});

		public static readonly BindableProperty ElementChangedCommandProperty = 
			BindableProperty.Create(nameof(ElementChangedCommand), typeof(ICommand), typeof(ViewDataControl));

		public bool ReadOnly
		{
			get => (bool)GetValue(ReadOnlyProperty);
			set => SetValue(ReadOnlyProperty, value);
		}

		public Models.View.ViewData ViewData
		{
			get => (Models.View.ViewData)GetValue(ViewDataProperty);
			set => SetValue(ViewDataProperty, value);
		}

		public ICommand ElementChangedCommand
		{
			get => (ICommand)GetValue(ElementChangedCommandProperty);
			set => SetValue(ElementChangedCommandProperty, value);
		}

		/// <summary>
		/// Header views are never added to _nestedChildren, so only the paired element views are
		/// rebound here.
		/// </summary>
		private void ViewDataChanged()
		{
			if (ViewData == null)
				return;

			foreach (var nestedChild in _nestedChildren)
			{
				var obj = nestedChild.BindingContext;

				if (obj is not Models.View.Element element)
					continue;

				// A view matches only when both Sources are non-null and class id, field name and
				// type code agree; a view with no match keeps its old binding and behaviors.
				var matchingElement = ViewData.Elements.FirstOrDefault(obj => obj.Source != null && 
				                                                               element.Source != null && 
				                                                               obj.Source.ObjectId.ClassId == element.Source.ObjectId.ClassId && 
				                                                               obj.FieldName == element.FieldName && 
				                                                               obj.TypeCode == element.TypeCode);

				if (matchingElement == null)
					continue;

				nestedChild.BindingContext = matchingElement;
				nestedChild.Behaviors.Clear();

				nestedChild.AddOnChangeEvent(ElementChangedCommand, matchingElement);
			}
		}

		/// <summary>
		/// Collects the non-header views from all rows; Initialize resets it before each rebuild.
		/// </summary>
		private IEnumerable<View> _nestedChildren = new List<View>();

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			Initialize();
		}

		/// <summary>
		/// Resets every piece of layout state, so repeated binding-context changes don't stack
		/// children, rows or indexes.
		/// </summary>
		private void Initialize()
		{
			Children.Clear();
			RowDefinitions.Clear();
			ColumnDefinitions.Clear();
			_nestedChildren = new List<View>();
			_rowIndex = 1;
			_headerIndex = 0;
			CreateColumns();
			AddRowsToGrid();
		}

		private void CreateColumns()
		{
			this.AddColumn(GridUnitType.Star);
			this.AddColumn(GridUnitType.Auto);
		}

		/// <summary>
		/// Pair rows start one index ahead of the header row, which takes index 0 for the first
		/// data row.
		/// </summary>
		private int _rowIndex = 1;
		private int _headerIndex;

		private void AddRowsToGrid()
		{
			foreach (var row in ViewData.Rows)
			{
				View headerElement = null;
				var elementPairs = new List<List<View>>();

				foreach (var element in row.Elements)
				{
					if (elementPairs.Count == 0)
					{
						elementPairs.Add(new List<View>());
					}

					// A new group starts when the last one is full. A null result from
					// CreateElement adds nothing, so the next view fills that slot.
					if (elementPairs.Last().Count == 2)
					{
						elementPairs.Add(new List<View>());
					}

					var currentElementPair = elementPairs.Last();
					// ReadOnly is pushed onto each model element before its view is created.
					element.ReadOnly = ReadOnly;

					// Only a row's first element can become its header; a first element of any
					// other type is grouped like the rest.
					if (row.Elements.FirstOrDefault() == element && (element.TypeCode == "Text" || element.TypeCode == "Name"))
					{
						headerElement = element.CreateElement(ElementChangedCommand, true);
					}
					else
					{
						var newElement = element.CreateElement(ElementChangedCommand, false);
						if (newElement is not null)
						{
							currentElementPair.Add(newElement);
						}
					}
				}

				AddHeaderElementToRow(headerElement);
				AddElementPairsToRow(elementPairs);

				// With a header and two pairs: header at 0, pairs at 1 and 2, leaving headerIndex
				// 2 and rowIndex 3. These increments make them 3 and 4.
				_headerIndex++;
				_rowIndex++;
			}
		}

		private void AddHeaderElementToRow(View headerElement)
		{
			if (headerElement is null)
			{
				return;
			}

			this.AddRow(GridUnitType.Auto);
			this.AddChild(_headerIndex, 1, 0, 1, headerElement);
		}

		private void AddElementPairsToRow(List<List<View>> elementPairs)
		{
			foreach (var elementPair in elementPairs)
			{
				this.AddRow(GridUnitType.Auto);

				// A one-view group is added in a single call, while a full pair places each view
				// at its own index i.
				if (elementPair.Count == 1)
				{
					this.AddChild(_rowIndex, 1, 0, 2, elementPair.First());
				}
				else
				{
					for (var i = 0; i < elementPair.Count; i++)
					{
						this.AddChild(_rowIndex, 1, i, 1, elementPair[i]);
					}
				}

				// The views are appended so that ViewDataChanged can find them later.
				_nestedChildren = _nestedChildren.Concat(elementPair);

				_headerIndex++;
				_rowIndex++;
			}
		}
	}
}
