/*
 * Defines a templated view with bindable Title and IconImageSource values, and a subclass that
 * adds Subtitle, Detail and three style enums. Every property defaults to two-way binding, so a
 * value set inside the view flows back to a bound source. The subclass copies Title into Detail
 * whenever Title changes while its template style is TitleDetail. Its only constructor throws
 * NotSupportedException, so it cannot be constructed.
 */
using System.ComponentModel;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
	public class TemplatedView : Xamarin.Forms.TemplatedView
	{
		/// <summary>
		/// Title and IconImageSource are typed object, so a value of any type can be bound to them;
		/// both start as null.
		/// </summary>
		public static readonly BindableProperty TitleProperty =
			BindableProperty.Create(nameof(Title), typeof(object), typeof(TemplatedView), null,
				BindingMode.TwoWay);

		public static readonly BindableProperty IconImageSourceProperty =
			BindableProperty.Create(nameof(IconImageSource), typeof(object), typeof(TemplatedView), null,
				BindingMode.TwoWay);

		public object Title
		{
			get => GetValue(TitleProperty);
			set => SetValue(TitleProperty, value);
		}

		public object IconImageSource
		{
			get => GetValue(IconImageSourceProperty);
			set => SetValue(IconImageSourceProperty, value);
		}

		/// <summary>
		/// Hidden from editor completion; exposes whatever the GetBindableObjectController
		/// extension returns for this instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object Controller => this.GetBindableObjectController();
	}

	/// <summary>
	/// Detail is the content property, so a child written inside the element in XAML is assigned to
	/// Detail.
	/// </summary>
	[ContentProperty(nameof(Detail))]
	internal class TemplatesView : TemplatedView
	{
		public static readonly BindableProperty SubtitleProperty =
			BindableProperty.Create(nameof(Subtitle), typeof(object), typeof(TemplatesView), null, BindingMode.TwoWay);

		public static readonly BindableProperty DetailProperty =
			BindableProperty.Create(nameof(Detail), typeof(object), typeof(TemplatesView), null, BindingMode.TwoWay);

		public static readonly BindableProperty TemplateStyleProperty =
			BindableProperty.Create(nameof(TemplateStyle), typeof(TemplateStyles), typeof(TemplatesView), default(TemplateStyles),
				BindingMode.TwoWay);

		/// <summary>
		/// PaddingStyle starts at FormsDefault, whereas TemplateStyle and SeparatorStyle start at
		/// their enums' default value.
		/// </summary>
		public static readonly BindableProperty PaddingStyleProperty =
			BindableProperty.Create(nameof(PaddingStyle), typeof(TemplatePaddingStyles), typeof(TemplatesView),
				TemplatePaddingStyles.FormsDefault, BindingMode.TwoWay);

		public static readonly BindableProperty SeparatorStyleProperty =
			BindableProperty.Create(nameof(SeparatorStyle), typeof(SeparatorStyles), typeof(TemplatesView),
				default(SeparatorStyles), BindingMode.TwoWay);

		/// <summary>
		/// This is the only constructor and it always throws, so no instance can be created,
		/// including an instance of a subclass, which must chain to it.
		/// </summary>
		public TemplatesView()
		{
			throw new System.NotSupportedException(
				"TemplatesView is not to be used due to performance issues");
		}

		public object Subtitle
		{
			get => GetValue(SubtitleProperty);
			set => SetValue(SubtitleProperty, value);
		}

		public object Detail
		{
			get => GetValue(DetailProperty);
			set => SetValue(DetailProperty, value);
		}

		public TemplateStyles TemplateStyle
		{
			get => (TemplateStyles) GetValue(TemplateStyleProperty);
			set => SetValue(TemplateStyleProperty, value);
		}

		public TemplatePaddingStyles PaddingStyle
		{
			get => (TemplatePaddingStyles) GetValue(PaddingStyleProperty);
			set => SetValue(PaddingStyleProperty, value);
		}

		public SeparatorStyles SeparatorStyle
		{
			get => (SeparatorStyles) GetValue(SeparatorStyleProperty);
			set => SetValue(SeparatorStyleProperty, value);
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			// Only a change of Title is acted on, and only while TemplateStyle is TitleDetail.
			// Switching TemplateStyle to TitleDetail later does not copy the current Title.
			if (propertyName != TitleProperty.PropertyName ||
			    TemplateStyle != TemplateStyles.TitleDetail)
				return;
			// Because Detail binds two-way, the copied Title also reaches any source bound to
			// Detail.
			Detail = Title;
		}
	}
}
