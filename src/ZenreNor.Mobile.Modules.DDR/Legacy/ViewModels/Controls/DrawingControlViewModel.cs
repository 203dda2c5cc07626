/*
 * Hosts a drawing answer through a signature view obtained from the Multimedia action link. When a
 * drawing already exists, the view is loaded with that value and its annotation editing is
 * switched off. Otherwise an empty view is requested. Validate commits the view's current
 * annotation first, so required-field checks see what was drawn.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    using System.Linq;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
    using ZenreNor.Mobile.Modules.DDR.Utilities;
    using ZenreNor.PlatformServices.MultiMedia.Contracts;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
    using ZenreNor.Mobile.Core.Data;
    using MacAllan;

    public class DrawingControlViewModel : BaseControlViewModel<MemoValue>
    {
        public IViewViewModelPair Target { get; private set; }

        /// <summary>
        /// This needs both the global drawing criterion and a drawing value that reports itself
        /// supported. Unsupported controls skip loading and committing.
        /// </summary>
        public override bool IsSupported =>
            QuestionnaireCriteriaHolder.Instance.SupportsDrawing &&
            Answer.DrawingValue != null &&
            Answer.DrawingValue.IsSupported;

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            if (!IsSupported)
            {
                return;
            }

            // With a stored drawing value, the view is loaded with it and its annotation provider
            // is disabled. With no value, a blank view is requested without arguments.
            if (!string.IsNullOrEmpty(Answer.DrawingValue.Value))
            {
                Target =
                    await ActionLink.ExecuteAsync<IViewViewModelPair>(
                        "Multimedia/GetSignatureView",
                        null,
                        Answer.DrawingValue.Value);
                if (Target.ViewModel is IAnnotationProvider annotationProvider)
                {
                    annotationProvider.SetIsEnabled(false);
                }
            }
            else
            {
                Target = await ActionLink.ExecuteAsync<IViewViewModelPair>("Multimedia/GetSignatureView");
            }
        }

        /// <summary>
        /// This requires a drawing value and at least one annotation detail. An empty detail list
        /// therefore counts as unfilled.
        /// </summary>
        public override bool IsFilledRequiredField() =>
            Answer != null
            && Answer.DrawingValue != null
            && Answer.DrawingValue.Value != null
            && Answer.DrawingValue.Annotation != null
            && Answer.DrawingValue.Annotation.AnnotationDetailCollection != null
            && Answer.DrawingValue.Annotation.AnnotationDetailCollection.Any();

        protected override void CommitAnswer()
        {
            if (!IsSupported)
            {
                return;
            }

            // The annotation is only read when the view model implements IAnnotationProvider. A
            // null annotation leaves the existing answer untouched.
            if (Target.ViewModel is IAnnotationProvider provider)
            {
                var annotation = provider.GetCurrentAnnotation();
                if (annotation == null)
                {
                    return;
                }

                // A null detail collection becomes an empty list, so the Any() check in
                // IsFilledRequiredField can run.
                annotation.AnnotationDetailCollection ??= new System.Collections.Generic.List<AnnotationDetail>();
                Answer.DrawingValue.Annotation = annotation;
            }
        }

        protected override bool GetIsEditable()
        {
            return false;
        }

        protected override ValidationResult Validate()
        {
            // Committing before base validation makes the required-field check use the latest
            // drawing.
            CommitAnswer();
            return base.Validate();
        }
    }
}
