/*
 * Captures a handwritten signature from a renderer and saves it as a handwriting annotation. When
 * the renderer is assigned, it is seeded either with existing annotation XML or with the
 * configured colour and stroke width. On commit, the renderer's completed paths are turned into an
 * Annotation with one drawing detail per path. That annotation is saved through the annotation
 * repository together with the drawing control config, and the saved object's id becomes the
 * commit result. Discarding needs no confirmation, and clearing runs a view-supplied action and
 * re-enables input.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Renderer;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.MultiMedia.Contracts.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    public class SignatureViewModel : ViewModel, IAnnotationProvider
    {
        /// <summary>
        /// Set by CommitAsync before the base commit runs, so DetermineCommitResult can read its
        /// id.
        /// </summary>
        private IDdrAnnotation DdrAnnotationResult { get; set; }
        private readonly HiXObjectReference _drawingControlConfig;
        private readonly string _annotationXml;
        private readonly string _color;
        private readonly float _strokeWidth;
        private IRenderer _renderer;
        public Command ClearAnnotationCommand { get; set; }
        /// <summary>
        /// Must be assigned before ClearAnnotation runs, because it is invoked without a null
        /// check.
        /// </summary>
        public Action ClearAnnotationAction { get; set; }
        private bool _isEnabled = true;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;

                RaisePropertyChanged(nameof(IsEnabled));
            }
        }
        /// <summary>
        /// Defaults are opaque black ("#FF000000") with a stroke width of 5. These are used only
        /// when no annotation XML is given.
        /// </summary>
        public SignatureViewModel(HiXObjectReference drawingControlConfig = null,string annotationXml = null, string color = "#FF000000", float strokeWidth = 5f)
        {
            Mode = ViewModelMode.EditNew;

            _drawingControlConfig = drawingControlConfig;
            _annotationXml = annotationXml;
            _color = color;
            _strokeWidth = strokeWidth;

            ClearAnnotationCommand = new Command(obj => ClearAnnotation());
        }

        private async Task<IDdrAnnotation> AddSignatureAnnotation(Annotation annotation)
        {            
            return await RepositoryService.GetRepository<IAnnotationRepository>().AddSignatureAnnotationAsync(annotation, _drawingControlConfig);
        }

        public IRenderer Renderer
        {
            get => _renderer;
            set
            {
                _renderer = value;
                // Existing XML takes precedence, and the colour and stroke width are then not
                // applied. Assigning null throws, because the setter calls into the new renderer.
                if (!string.IsNullOrEmpty(_annotationXml))
                {
                    Renderer.SetAnnotations(_annotationXml);
                }
                else
                {
                    Renderer.SetColorAndStrokeWidth(_color, _strokeWidth);
                }
            }
        }

        protected override Task<Core.Data.ConfirmationResult> ConfirmDiscardAsync()
        {
            return Task.FromResult(Core.Data.ConfirmationResult.CreateConfirmed());
        }

        private Annotation ProvideAnnotation()
        {
            Annotation retVal = new Annotation();
            // With no renderer, the null-conditional makes the comparison false; with no completed
            // paths, the default empty Annotation is returned.
            if (Renderer?.CompletedPaths.Count > 0)
            {
                retVal = new Annotation
                {
                    CanvasHeight = Renderer.SaveBitmap.Height,
                    CanvasWidth = Renderer.SaveBitmap.Width,
                    Type = AnnotationType.Handwriting,
                    AnnotationDetailCollection = new List<AnnotationDetail>()
                };
                // A single paint is read once, so every detail gets the renderer's current colour
                // and stroke width rather than a per-path value.
                var paint = Renderer.Paint;
                foreach (var path in Renderer.CompletedPaths)
                {
                    var annotationDetail = new AnnotationDetail
                    {
                        Type = AnnotationDetailType.Drawing,
                        ForegroundColor = new HiXColorObject(paint.Color.Alpha, paint.Color.Red, paint.Color.Green,
                            paint.Color.Blue),
                        StrokeWidth = paint.StrokeWidth,
                        AnnotationPoints = new List<AnnotationPoint>()
                    };
                    // Points are copied one to one: a path of 3 points yields 3 AnnotationPoints.
                    foreach (var point in path.Points)
                    {
                        var skPoint = new AnnotationPoint
                        {
                            X = point.X,
                            Y = point.Y
                        };
                        annotationDetail.AnnotationPoints.Add(skPoint);
                    }

                    retVal.AnnotationDetailCollection.Add(annotationDetail);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Saves the drawn signature as an annotation; its reference is the commit result.
        /// </summary>
        protected override async Task CommitAsync(Core.CommitViewModelEventArgs e)
        {
            // The save must finish before the base commit, because the commit result is taken from
            // DdrAnnotationResult.
            DdrAnnotationResult = await AddSignatureAnnotation(GetCurrentAnnotation());
            await base.CommitAsync(e);
        }

        /// <summary>
        /// Null if the repository returned no annotation.
        /// </summary>
        protected override object DetermineCommitResult() => DdrAnnotationResult?.ObjectId;

        public Annotation GetCurrentAnnotation()
        {
            return ProvideAnnotation();
        }

        public void ClearAnnotation()
        {
            // After the view clears its drawing, input is switched back on through the notifying
            // property.
            ClearAnnotationAction.Invoke();
            SetIsEnabled(true);
        }
        
        public void SetIsEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

    }
}
