/*
 * Keeps one templated section in a TableView's root in step with the data. Whenever the binding
 * context or IsVisible changes, it builds a section from TableSectionTemplate, asking a
 * DataTemplateSelector for the concrete template when one is set. It then inserts, replaces or
 * removes the section it placed before. That section is tracked in _tableSection, so later passes
 * update the same slot rather than adding duplicates.
 */
using ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF.Behaviors;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF.Behaviors {
    internal class TemplatedTableSectionBehavior : CustomBehavior<TableView> {
        /// <summary>
        /// A visibility change reruns the rebuild directly, because no binding context change
        /// happens in that case.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible),
                                                                                            typeof(bool),
                                                                                            typeof(TemplatedTableSectionBehavior),
                                                                                            true,
                                                                                            propertyChanged: (bindable, value, newValue) => ((TemplatedTableSectionBehavior)bindable).OnBindingContextChanged());

        public static readonly BindableProperty TableSectionTemplateProperty = BindableProperty.Create(nameof(TableSectionTemplate),
                                                                                                       typeof(DataTemplate),
                                                                                                       typeof(TemplatedTableSectionBehavior));

        private TableSection? _tableSection;

        public bool IsVisible {
            get { return (bool) GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        /// <summary>
        /// Plain position in the root to insert at; when null, the section is appended at the end.
        /// </summary>
        public int? Index { get; set; }

        public DataTemplate? TableSectionTemplate {
            get { return (DataTemplate) GetValue(TableSectionTemplateProperty); }
            set { SetValue(TableSectionTemplateProperty, value); }
        }

        protected override void OnBindingContextChanged() {
            var tv = AssociatedObject;
            // Either property can change before attach or after detach; with no table there is
            // nothing to update.
            if (tv == null) {
                return;
            }

            // A new section is created on every pass, so the template is re-evaluated for the
            // current context; the cast throws if the template's content is not a TableSection.
            var tableSection = (TableSection?) (TableSectionTemplate is DataTemplateSelector selector ? selector.SelectTemplate(tv.BindingContext, tv) : TableSectionTemplate)?.CreateContent();

            if (tableSection == null || !IsVisible) {
                if (_tableSection != null) {
                    tv.Root.Remove(_tableSection);
                }

                return;
            }

            // _tableSection is absent from the root on the first pass or after an earlier removal,
            // so it is inserted; otherwise the old section is swapped in place and keeps its
            // position.
            if (!tv.Root.Contains(_tableSection) && IsVisible) {
                if (Index != null) {
                    tv.Root.Insert((int) Index, _tableSection = tableSection);
                }
                else {
                    tv.Root.Add(_tableSection = tableSection);
                }
            }
            else {
                tv.Root[tv.Root.IndexOf(_tableSection!)] = _tableSection = tableSection;
            }
        }
    }
}
