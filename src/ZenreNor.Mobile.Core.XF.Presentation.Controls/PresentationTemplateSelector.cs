using System;
using System.Collections.Generic;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates;

using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
	/// <summary>
	/// 	A <see cref="DataTemplateSelector" /> that uses presentation templates. 
	/// </summary>
	/// <remarks>
	/// 	<para>
	/// 		This DataTemplateSelector selects the right template based on the object that's currently handled.
	/// 	</para>
	/// 	<para>
	/// 		In order to know how to select the right template, this DataTemplateSelector requires a 
	///			<see cref="IPresentationTemplateService" /> instance from which it will retrieve the presentation template.
	///			When an <see cref="IServiceCaller" /> instance is set, the template bound to that caller is used for every item.
	/// 	</para>
	/// </remarks>
	internal class PresentationTemplateSelector : DataTemplateSelector, ISupportsPresentationTemplate
	{
		private readonly PresentationTemplates.PresentationTemplateViewType _viewType;
		private readonly IPresentationTemplateService _presentationTemplateService;

		private PresentationTemplate _callerTemplate;
		/// <summary>
		/// Keyed by class id only. Hits, generated templates and caller templates all share it, so
		/// whichever path stores a class first decides what later items of that class get.
		/// </summary>
		private readonly Dictionary<string, PresentationTemplate> _retrievedPresentationTemplates = new Dictionary<string, PresentationTemplate>();

		/// <summary>
		///		Initializes a new <see cref="PresentationTemplateSelector" /> for the given view type.
		/// </summary>
		/// <param name="presentationTemplateService">The <see cref="IPresentationTemplateService" /> instance this will use to retrieve the presentation templates.</param>
		/// <param name="viewType">The view type of the templates being retrieved.</param>
		internal PresentationTemplateSelector (IPresentationTemplateService presentationTemplateService, PresentationTemplates.PresentationTemplateViewType viewType)
		{
			_presentationTemplateService = presentationTemplateService ?? throw new ArgumentNullException(nameof(presentationTemplateService));
			_viewType = viewType;
		}


		/// <summary>
		///		A flag indicating whether this DataTemplateSelector should generate a template for classes for which it has no templates.
		/// </summary>
		public bool AllowGeneration { get; set; }


		/// <summary>
		///		The template bound to the <see cref="ServiceCaller" />.
		/// </summary>
		internal PresentationTemplate CallerTemplate
		{
			// Computed lazily and kept once found; a null result is not cached, so the lookup runs
			// again on each access until a template is found. Changing ServiceCaller after a
			// template was found has no effect.
			get 
			{
				if (_callerTemplate == null && ServiceCaller != null)
				{
					_callerTemplate = RetrievePresentationTemplate(ServiceCaller);
				}
				return _callerTemplate;
			}
		}

		/// <summary>
		///		The context in which this DataTemplateSelector will select the presentation template.
		/// </summary>
		internal String Context { get; set; }

		/// <summary>
		///		The template that will be used as a fallback when no proper template could be found.
		/// </summary>
		internal DataTemplate FallbackTemplate { get; set; }


		/// <summary>
		///		The service caller for which this DataTemplateSelector will select the presentation templates.
		/// </summary>
		/// <remarks>
		/// 	<para>
		/// 		When a service caller is bound to this DataTemplateSelector and a template exists for its class,
		///			that template is used for every item.
		/// 	</para>
		/// </remarks>
		internal IServiceCaller ServiceCaller { get; set; }


		protected override DataTemplate OnSelectTemplate (object item, BindableObject container)
		{
			// A caller template overrides the per-item choice for every item, including items that
			// are not IObjectModel.
			if (CallerTemplate != null)
			{
				return SelectActualTemplate(CallerTemplate.Template, item, container);
			}
			else
			{
				IObjectModel model = item as IObjectModel;
				if (model == null)
				{
					// May return null when no FallbackTemplate is set; generation is not attempted
					// because it needs an IObjectModel.
					return SelectActualTemplate(FallbackTemplate, item, container);
				}

				PresentationTemplate template = RetrievePresentationTemplate(model);
				if (template != null)
				{
					return SelectActualTemplate(template.Template, item, container);
				}
				else if (AllowGeneration)
				{
					template = GeneratePresentationTemplate(model);
					return template != null ? SelectActualTemplate(template.Template, item, container) : SelectActualTemplate(FallbackTemplate, item, container);
				}
				else if (FallbackTemplate != null)
				{
					return SelectActualTemplate(FallbackTemplate, item, container);
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Nested selectors are resolved here so the caller always receives a concrete template; a
		/// null template passes through as null.
		/// </summary>
		private DataTemplate SelectActualTemplate (DataTemplate template, object item, BindableObject container)
		{
			DataTemplateSelector selector = template as DataTemplateSelector;
			if (selector != null)
			{
				return selector.SelectTemplate(item, container);
			}
			return template;
		}


		private PresentationTemplate RetrievePresentationTemplate (IObjectModel model)
		{
			// Models without a class id are never cached and always return null here, leaving them
			// to the fallback or generation.
			string classId = (model as Data.IClassIdProvider)?.ClassId;

			if (classId == null)
			{
				return null;
			}

			if (_retrievedPresentationTemplates.TryGetValue(classId, out PresentationTemplate template))
			{
				return template;
			}

			PresentationTemplates.PresentationTemplateData data = _presentationTemplateService.GetPresentationTemplateData(classId, _viewType, Context);
			// Missing data is not cached, so the service is asked again for every item of that
			// class.
			if (data == null)
			{
				return null;
			}

			template = _presentationTemplateService.CreatePresentationTemplate(data);
			_retrievedPresentationTemplates[classId] = template;
			return template;
		}

		private PresentationTemplate RetrievePresentationTemplate (IServiceCaller caller)
		{
			string classId = (caller as Data.IClassIdProvider)?.ClassId;

			if (classId == null)
			{
				return null;
			}

			if (_retrievedPresentationTemplates.TryGetValue(classId, out PresentationTemplate template))
			{
				return template;
			}

			template = RetrievePresentationTemplate(classId);

			if (template == null)
			{
				return null;
			}

			// Applied only when the caller template is first found; later calls return the cached
			// template before this line and do not reapply the override.
			if (template.HASViewUri != null)
			{
				caller.Context.HASViewUriOverride = template.HASViewUri;
			}

			_retrievedPresentationTemplates[classId] = template;
			return template;
		}

		private PresentationTemplate RetrievePresentationTemplate (string classId)
		{
			if (_retrievedPresentationTemplates.TryGetValue(classId, out PresentationTemplate template))
			{
				return template;
			}

			PresentationTemplates.PresentationTemplateData data = _presentationTemplateService.GetPresentationTemplateData(classId, _viewType, Context);
			if (data == null)
			{
				return null;
			}

			template = _presentationTemplateService.CreatePresentationTemplate(data);
			_retrievedPresentationTemplates[classId] = template;
			return template;
		}


		private PresentationTemplate GeneratePresentationTemplate (IObjectModel model)
		{
			string classId = (model as Data.IClassIdProvider)?.ClassId;
			if (classId != null &&
				_retrievedPresentationTemplates.TryGetValue(classId, out PresentationTemplate template))
			{
				return template;
			}

			// Generation needs the model's view fields; without them null is returned and nothing
			// is cached.
			Data.IViewFieldsProvider viewFieldsProvider = model as Data.IViewFieldsProvider;
			if (viewFieldsProvider == null)
			{
				return null;
			}

			template = _presentationTemplateService.GeneratePresentationTemplate(viewFieldsProvider.ViewFields, _viewType);
			// Templates generated for models without a class id are rebuilt for every item.
			if (classId != null)
			{
				_retrievedPresentationTemplates[classId] = template;
			}
			return template;
		}

	}
}
