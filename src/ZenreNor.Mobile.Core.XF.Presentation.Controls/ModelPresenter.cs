/*
 * A content view that renders an IObjectModel through a template chosen by a
 * PresentationTemplateSelector. It can also take a service caller and bind Model to that caller's
 * DataSource. Each change of Model clears Content, selects a template for the new model, creates
 * its content and sets that content's binding context to the model. Setting a ServiceCaller binds
 * Model and starts retrieval if none has run, so the results reach OnModelChanged through the
 * binding. FallbackTemplate is the XAML content property and is passed on to the selector.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates;
using ZenreNor.Mobile.Core.Logging;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///  Control for rendering <see cref="IObjectModel"/> values and retrieving <see cref="IObjectModel"/> from <see cref="IServiceCaller{IObjectModel}"/>
    /// </summary>
    [ContentProperty("FallbackTemplate")]
    public class ModelPresenter : ContentView
    {
        /// <summary>
        /// Value of the model.
        /// </summary>
        public static readonly BindableProperty ModelProperty =
            BindableProperty.Create(
                nameof(Model),
                typeof(IObjectModel),
                typeof(ModelPresenter),
                null,
                BindingMode.OneWay,
                propertyChanged: (b, o, n) => ((ModelPresenter)b).OnModelChanged(n as IObjectModel));

        /// <summary>
        /// Value of the service caller.
        /// </summary>
        public static readonly BindableProperty ServiceCallerProperty =
            BindableProperty.Create(
                nameof(ServiceCaller),
                typeof(IServiceCaller<IObjectModel>),
                typeof(ModelPresenter),
                null,
                BindingMode.OneWay,
                propertyChanged: (b, o, n) =>
                    ((ModelPresenter)b).OnServiceCallerChanged(n as IServiceCaller<IObjectModel>));

        /// <summary>
        /// Created once in the constructor. FallbackTemplate and
        /// AllowPresentationTemplateGeneration read and write its settings directly.
        /// </summary>
        private readonly PresentationTemplateSelector _actualTemplate;

        public ModelPresenter()
        {
            // Takes the results of PT.GetViewType and PT.GetContext for this control as they are
            // at construction, and uses FormsView when the view type is null.
            _actualTemplate = new PresentationTemplateSelector(
                    ServiceLocator.Default.GetService<IPresentationTemplateService>(),
                    PT.GetViewType(this) ?? PresentationTemplateViewType.FormsView
                )
            { Context = PT.GetContext(this) };
        }

        /// <summary>
        /// See <see cref="PresentationTemplateSelector.AllowGeneration"/>.
        /// </summary>
        internal bool AllowPresentationTemplateGeneration
        {
            get => _actualTemplate.AllowGeneration;
            set => _actualTemplate.AllowGeneration = value;
        }

        /// <summary>
        /// Gets or sets the fallback <see cref="DataTemplate"/> if no model presentation template can be found.
        /// </summary>
        public DataTemplate FallbackTemplate
        {
            get => _actualTemplate.FallbackTemplate;
            set => _actualTemplate.FallbackTemplate = value;
        }

        /// <summary>
        /// Gets or sets the bindable value of the model.
        /// </summary>
        public IObjectModel Model
        {
            get => (IObjectModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }

        private void OnModelChanged(IObjectModel model)
        {
            // Cleared first so that a null model, a missing template or an unusable template all
            // leave the presenter empty instead of showing the previous model.
            Content = null;
            if (model == null)
            {
                return;
            }

            var template = _actualTemplate.SelectTemplate(model, this);
            if (template == null)
            {
                ServiceLocator.Default.GetOptionalService<ILogService>()?.LogWarning($"No template available for {model}");
                return;
            }

            var view = template.CreateContent();
            // Cell templates also work here, because for a ViewCell its inner View becomes the
            // content.
            if (view is View contentView)
            {
                Content = contentView;
            }
            else if (view is ViewCell viewCell)
            {
                Content = viewCell.View;
            }
            else
            {
                ServiceLocator.Default.GetOptionalService<ILogService>()?.LogWarning($"Template for {model} must return {nameof(View)} or {nameof(ViewCell)}");
                return;
            }

            // The model is set on the created content and not on the presenter, so the presenter's
            // own binding context is unchanged.
            Content.BindingContext = model;
        }

        /// <summary>
        /// Gets or sets the bindable value of the serviceCaller
        /// </summary>
        public IServiceCaller<IObjectModel> ServiceCaller
        {
            get => (IServiceCaller<IObjectModel>)GetValue(ServiceCallerProperty);
            set => SetValue(ServiceCallerProperty, value);
        }

        private void OnServiceCallerChanged(IServiceCaller<IObjectModel> caller)
        {
            if (caller == null)
            {
                // A null caller only removes the binding, so Model stops following any earlier
                // caller.
                RemoveBinding(ModelProperty);
                return;
            }
            // The caller is the binding source, so Model follows the caller's DataSource whatever
            // the presenter's BindingContext is.
            SetBinding(ModelProperty, new Binding(nameof(caller.DataSource), BindingMode.Default, null, null, null, caller));
            // Retrieval starts only when no retrieval has been attempted yet. Its task is not
            // awaited, so the model arrives later through the binding.
            if (caller.RetrievalStatus == DataRetrievalStatus.NotSet)
            {
                caller.ExecuteAsync();
            }
        }
    }
}
