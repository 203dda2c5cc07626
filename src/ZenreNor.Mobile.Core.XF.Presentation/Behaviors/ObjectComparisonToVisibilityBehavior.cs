using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
	/// <summary>
	///     Behavior that is attached to <see cref="VisualElement" /> to handle changing its visibility based on if its
	///     <see cref="VisualElement.BindingContext" /> equals the supplied object.
	/// </summary>
	public class ObjectComparisonToVisibilityBehavior : Behavior<VisualElement>
	{
		private VisualElement Element
		{
			get;
			set;
		}

		#region Instance Properties

		/// <summary>
		///     <see cref="BindableProperty" /> for the <see cref="CompareTo" />.
		/// </summary>
		public static readonly BindableProperty CompareToProperty = BindableProperty.Create(
		                                                                                    nameof(CompareTo),
		                                                                                    typeof(object),
		                                                                                    typeof(ObjectComparisonToVisibilityBehavior),
		                                                                                    default(object),
		                                                                                    BindingMode.OneWay,
		                                                                                    propertyChanged: CompareToPropertyChanged);

		/// <summary>
		///     The object that the <see cref="VisualElement.BindingContext" /> of the <see cref="VisualElement" /> that has the Behavior
		///     attached will be compared to.
		/// </summary>
		public object CompareTo
		{
			get => GetValue(CompareToProperty);
			set => SetValue(CompareToProperty, value);
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		///     The method that is fired when a <see cref="CompareTo" /> is bound.
		///     It determines the <see cref="VisualElement" />'s visibility.
		/// </summary>
		/// <param name="bindable">The bindable object</param>
		/// <param name="oldValue">Old Value of the Property </param>
		/// <param name="newValue">New Value of the Property </param>
		private static void CompareToPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// The property is declared on this behavior, so the bindable is always the behavior
			// itself.
			ObjectComparisonToVisibilityBehavior comparisonBehavior = (ObjectComparisonToVisibilityBehavior) bindable;
			comparisonBehavior.DetermineElementVisibility(newValue);
		}

		/// <summary>
		///     Method used to set the <see cref="VisualElement" />'s visibility to false initially.
		/// </summary>
		/// <param name="bindable">
		///     <inheritdoc cref="Behavior{T}" />
		/// </param>
		protected override void OnAttachedTo(VisualElement bindable)
		{
			base.OnAttachedTo(bindable);

			Element = bindable;

			// The element starts hidden; a CompareTo set before attach is compared here.
			Element.IsVisible = false;

			if (CompareTo != null)
			{
				DetermineElementVisibility(CompareTo);
			}
		}

		/// <summary>
		///     <inheritdoc cref="Behavior{T}" />
		/// </summary>
		/// <param name="bindable">
		///     <inheritdoc cref="Behavior{T}" />
		/// </param>
		protected override void OnDetachingFrom(VisualElement bindable)
		{
			base.OnDetachingFrom(bindable);
		}

		#endregion

		#region Private Methods

		/// <summary>
		///     Method used to change the <see cref="VisualElement" />'s visibility based on if its
		///     <see cref="VisualElement.BindingContext" /> is the supplied object.
		/// </summary>
		/// <param name="newValue">The new object to compare to.</param>
		private void DetermineElementVisibility(object newValue)
		{
			if (Element != null)
			{
				// Object == is reference equality, so a distinct but equal object hides the
				// element, and a null CompareTo with a null BindingContext shows it.
				// BindingContext changes alone never trigger this check.
				Element.IsVisible = newValue == Element.BindingContext;
			}
		}

		#endregion
	}
}
