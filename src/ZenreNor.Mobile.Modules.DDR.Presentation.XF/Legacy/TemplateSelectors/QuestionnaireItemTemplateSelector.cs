/*
 * Chooses the data template for a questionnaire control view model by testing the item's runtime
 * type against a fixed list of checks. The selector returns the template property that matches.
 * Those properties must be assigned by whoever builds the selector, and an unassigned one makes
 * the selection return null. Unsupported items get UnsupportedDataTemplate before any type test.
 * An item that is not an IBaseControlViewModel, or that matches no test, causes an exception.
 */
using System;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls;
using ZenreNor.Mobile.Modules.DDR.Publics.Data.Primitives;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.ViewModels;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Legacy.TemplateSelectors
{
    class QuestionnaireItemTemplateSelector : DataTemplateSelector
    {
        ///<inheritdoc/>
        public DataTemplate FreeValueDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate MemoDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate DateDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate TimeDataTemplate { get; set; }
        ///<inheritdoc/>
        public DataTemplate IntegerDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate NumberDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate SinglePickerDataTemplate { get; set; }
        ///<inheritdoc/>
        public DataTemplate LogicLookupDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate ThreeStateDataTemplate { get; set; }
        ///<inheritdoc/>
        public DataTemplate UnsupportedDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate MeasurementDataTemplate { get; set; }
        ///<inheritdoc/>
        public DataTemplate OrderDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate DateTimeDataTemplate { get; set; }
        ///<inheritdoc/>
        public DataTemplate RtfMemoDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate OrderFunctionalityDataTemplate { get; set; }
        ///<inheritdoc/>
        public DataTemplate IntegratedAnswerSetDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate MultiplePickerDataTemplate { get; set; }
        ///<inheritdoc/>
        public DataTemplate ObjectFieldDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate AdvancedObjectFieldDataTemplate { get; set; }
        ///<inheritdoc/>
        public DataTemplate MultiAnswerSetDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate DrawingDataTemplate { get; set; }
        /// <inheritdoc />
        public DataTemplate QuestionnaireDataTemplate { get; set; }

        /// <summary>
        /// The tests run from top to bottom and the first match wins. When a view model type
        /// derives from another listed type, only the earlier of the two tests can fire for it.
        /// Reordering the checks therefore changes which template such an item gets.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item also fails this cast and ends at the exception below.
            var typedItem = item as IBaseControlViewModel;
            if (typedItem != null)
            {
                // IsSupported is checked before the type, so an unsupported control of any type
                // always shows UnsupportedDataTemplate.
                if (!typedItem.IsSupported)
                {
                    return UnsupportedDataTemplate;
                }

                if (typedItem is MemoControlViewModel)
                {
                    return MemoDataTemplate;
                }

                // Radio groups, check lists and selection images all share FreeValueDataTemplate.
                if (typedItem is RadioGroupControlViewModel ||
                    typedItem is CheckListControlViewModel ||
                    typedItem is SelectionImageControlViewModel)
                {
                    return FreeValueDataTemplate;
                }

                if (typedItem is MultiChoiceOptionListControlViewModel)
                {
                    return MultiplePickerDataTemplate;
                }

                // The legacy non-lazy logic lookup is tested before LogicLookupControlViewModel
                // and shares the single-picker template with option lists. If it derives from the
                // lazy type, moving this test below that one would send it to
                // LogicLookupDataTemplate.
                if (typedItem is DDR.Legacy.ViewModels.Controls.Legacy.LogicLookupWithoutLazyLookupControlViewModel || 
                    typedItem is OptionListControlViewModel)
                {
                    return SinglePickerDataTemplate;
                }

                if (typedItem is LogicLookupControlViewModel)
                {
                    return LogicLookupDataTemplate;
                }

                if (typedItem is DateControlViewModel)
                {
                    return DateDataTemplate;
                }

                if (typedItem is TimeControlViewModel)
                {
                    return TimeDataTemplate;
                }

                // Slider view models map to IntegerDataTemplate.
                if (typedItem is SliderControlViewModel)
                {
                    return IntegerDataTemplate;
                }

                if (typedItem is NumericControlViewModel)
                {
                    return NumberDataTemplate;
                }

                // Both three-state variants share one template.
                if (typedItem is ThreeStateControlViewModel || typedItem is ThreeStateTextControlViewModel)
                {
                    return ThreeStateDataTemplate;
                }

                // This legacy date-time object field is tested before ObjectFieldControlViewModel
                // and gets ObjectFieldDataTemplate. Other object fields get
                // AdvancedObjectFieldDataTemplate.
                if (typedItem is DDR.Legacy.ViewModels.Controls.Legacy.ObjectFieldDateTimeControlViewModel)
                {
                    return ObjectFieldDataTemplate;
                }

                if (typedItem is ObjectFieldControlViewModel)
                {
                    return AdvancedObjectFieldDataTemplate;
                }

                if (typedItem is MeasurementControlViewModel)
                {
                    return MeasurementDataTemplate;
                }

                // Every subtype of OrderBaseControlViewModel lands here unless an earlier test has
                // already matched it.
                if (typedItem is OrderBaseControlViewModel)
                {
                    return OrderDataTemplate;
                }

                if (typedItem is RtfMemoControlViewModel)
                {
                    return RtfMemoDataTemplate;
                }

                if (typedItem is OrderFunctionalityControlViewModel)
                {
                    return OrderFunctionalityDataTemplate;
                }

                if (typedItem is QuestionnaireControlViewModel)
                {
                    return QuestionnaireDataTemplate;
                }

                if (typedItem is IntegratedAnswerSetControlViewModel)
                {
                    return IntegratedAnswerSetDataTemplate;
                }

                if (typedItem is MultiAnswerSetControlViewModel)
                {
                    return MultiAnswerSetDataTemplate;
                }

                if (typedItem is DrawingControlViewModel)
                {
                    return DrawingDataTemplate;
                }
            }

            // Reached for null, for items that are not IBaseControlViewModel, and for supported
            // items that match none of the tests above.
            throw new Exception("Unknown type");
        }
    }
}
