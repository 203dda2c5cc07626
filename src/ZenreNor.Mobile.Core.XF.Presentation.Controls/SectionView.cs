using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Represents a View with default styling. It can have a title and a content.
    /// </summary>
    [ContentProperty("VisibleChildren")]
    public class SectionView : SectionBase
    {
        #region BindableProperties

        /// <summary>
        /// Identifies the <see cref="SectionStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SectionStyleProperty = BindableProperty.Create(nameof(SectionStyle), typeof(SectionType), typeof(SectionView), SectionType.Normal, BindingMode.OneWay, propertyChanged: (b, o, n) => ((SectionView)b).OnSectionStyleChanged());

        /// <summary>
        /// Gets or sets the style of this <see cref="SectionView"/>.
        /// </summary>
        /// <value>The style of this <see cref="SectionView"/>.</value>
        public SectionType SectionStyle
        {
            // Reading back after setting SeparatedExtraLarge returns Separated, because the
            // changed handler rewrites the value.
            get => (SectionType) GetValue(SectionStyleProperty);
            set => SetValue(SectionStyleProperty, value);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="SectionView"/>-instance.
        /// </summary>
        public SectionView()
        { }

        #endregion

        #region Methods

        #region Internal Members

        /// <summary>
        /// Specifies the framework to perform actions when the <see cref="Content"/> of this <see cref="SectionView"/> is changing.
        /// </summary>
        /// <param name="oldView">The current content.</param>
        /// <param name="newView">The new content.</param>
        public override void OnContentChanging(View oldView, View newView)
        {
            // Only defers to the base class; the override is a place where subclasses or later
            // logic can hook content changes.
            base.OnContentChanging(oldView, newView);
        }

        private void OnSectionStyleChanged()
        {
            // SeparatedExtraLarge is split into two settings: style Separated plus ExtraLarge =
            // true. Setting SectionStyle here raises this handler again with Separated, which does
            // not match, so the recursion stops after one level. Choosing another style later does
            // not reset ExtraLarge.
            if (SectionStyle == SectionType.SeparatedExtraLarge)
            {
                SectionStyle = SectionType.Separated;
                ExtraLarge = true;
            }
        }
        #endregion

        #endregion
    }
}
