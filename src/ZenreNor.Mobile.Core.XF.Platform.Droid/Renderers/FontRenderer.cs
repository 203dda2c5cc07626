using System;
using System.ComponentModel;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using MonoSpaceLabel = ZenreNor.Mobile.Core.XF.Presentation.Controls.MonoSpaceLabel;
using Switch = ZenreNor.Mobile.Core.XF.Presentation.Controls.Switch;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Widget;
using SearchBar = ZenreNor.Mobile.Core.XF.Presentation.Controls.SearchBar;
// Voor BuildVersionCodes
using Build = Android.OS.Build;
using Forms = Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    /// <summary>
    /// Stelt de renderer met bijhorende logica in voor het monospace <see cref="MonoSpaceLabel"/> op het Android platform.
    /// </summary>
    internal class MonoSpaceLabelRenderer : LabelRenderer
    {
        #region Properties
        private MonoSpaceLabel _monoSpaceLabel;

        public MonoSpaceLabelRenderer(Context context) : base(context)
        { }
        #endregion
        #region Methods
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            _monoSpaceLabel = (MonoSpaceLabel)Element;
            if (_monoSpaceLabel != null)
            {
                SetFontFamily();
            }
        }

        private void SetFontFamily()
        {
            // The font file must be in the Android assets; it is loaded anew each time an element
            // is set.
            Control.Typeface = Android.Graphics.Typeface.CreateFromAsset(Context.Assets, "Mplus1m.ttf");
        }

        #endregion
    }

    /// <summary>
    /// Stelt dit gedrag in voor de native direct gegenereerde knop van de <see cref="Picker"/> voor het Android platform.
    /// </summary>
    internal class PickerRenderer : Xamarin.Forms.Platform.Android.PickerRenderer
    {
        #region Properties
        
        private ZenreNor.Mobile.Core.XF.Presentation.Controls.Picker _picker;
     
        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Standaard constructor van deze klasse.
        /// </summary>
        /// <param name="context">De context in <see cref="Android.Content.Context"/> van waaruit deze klasse wordt aangesproken.</param>
        public PickerRenderer(Context context) : base(context) { }

        #endregion

        #region Methods

        /// <summary>
        /// Functie die wordt opgeroepen bij het overladen <see cref="Picker"/>.
        /// </summary>
        /// <param name="e">De <see cref="ElementChangedEventArgs{Picker}"/> parameter.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);
            // The cast throws when the element is a plain Forms Picker rather than the custom one.
            _picker = (ZenreNor.Mobile.Core.XF.Presentation.Controls.Picker)Element;

            if (_picker != null)
            {
                SetBorderStyle();
                SetTextColor();
                UpdateFontSize();
            }
            if (Control != null)
            {
                // De volgende lijn zorgt ervoor dat de tekst beknopt kan worden weergegeven (met ... wanneer er niet genoeg plaats is)
                Control.SetSingleLine(true);
                Control.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
                Control.Gravity = Android.Views.GravityFlags.CenterVertical;
            }
        }

        /// <summary>
        /// Zet de zichtbare omtrek van het control op een gewenste grootte.
        /// </summary>
        private void SetBorderStyle()
        {
            ShapeDrawable shapeDrawable = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RectShape());
            shapeDrawable.Paint.Color = _picker.BorderColor.XamarinColorToAndroidColor();
            // The border thickness is converted with the display density, so it scales with the
            // screen.
            shapeDrawable.Paint.StrokeWidth = _picker.BorderThickness.ThicknessConverter(Resources.DisplayMetrics.Density);
            // Stroke style draws only the outline, leaving the inside transparent.
            shapeDrawable.Paint.SetStyle(Paint.Style.Stroke);
            Control.Background = shapeDrawable;
        }

        /// <summary>
        /// Geeft het Control de opgegeven Font grootte door.
        /// </summary>
        private void UpdateFontSize()
        {
            // Sp units let the size follow the user's font scale setting.
            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)_picker.FontSize);
        }

        /// <summary>
        /// Geeft het Control de opgegeven text kleur door.
        /// </summary>
        private void SetTextColor()
        {
            Control.SetTextColor(_picker.TextColor.XamarinColorToAndroidColor());
        }
    
        #endregion
    }

    /// <summary>
    /// Stelt dit gedrag in voor de native direct gegenereerde knop van de <see cref="SearchBar"/> voor het Android platform.
    /// </summary>
    internal class SearchBarRenderer : Xamarin.Forms.Platform.Android.SearchBarRenderer
    {
        #region Properties

        private AutoCompleteTextView _searchQuery;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Standaard constructor van deze klasse.
        /// </summary>
        /// <param name="context">De context in <see cref="Android.Content.Context"/> van waaruit deze klasse wordt aangesproken.</param>
        public SearchBarRenderer(Context context) : base(context)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Functie die wordt opgeroepen bij het overladen <see cref="Xamarin.Forms.SearchBar"/>.
        /// </summary>
        /// <param name="e">De <see cref="ElementChangedEventArgs{SearchBar}"/> parameter.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Forms.SearchBar> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                if (_searchQuery != null)
                {
                    _searchQuery.EditorAction -= SearchQuery_EditorAction;
                }
            }

            if (e.NewElement != null)
            {
                if (e.NewElement is SearchBar pxSearchBar)
                {
                    // Android Soft Keyboard
                    if (pxSearchBar.IsNumericKeyboard)
                    {
                        // Only the number class is set, so no signed or decimal input is allowed.
                        Control?.SetInputType(Android.Text.InputTypes.ClassNumber);
                    }

                    if (Build.VERSION.SdkInt == Android.OS.BuildVersionCodes.N)
                    {
                        // Exactly API 24 (N); other versions keep their own height.
                        pxSearchBar.HeightRequest = 42; // Anders is de volledige knop niet zichtbaar op Android API 24
                    }

                    // The inner text field is found by its platform id; a missing view makes the
                    // subscription below throw.
                    _searchQuery = Control.FindViewById<AutoCompleteTextView>(Context.Resources.GetIdentifier("android:id/search_src_text", null, null));
                    _searchQuery.EditorAction += SearchQuery_EditorAction;
                }
            }
            if (Control != null)
            {
                int searchPlateId = Resources.GetIdentifier("android:id/search_plate", null, null);
                Android.Views.View searchPlateView = Control.FindViewById(searchPlateId);
                // Verwijderen van de underline
                searchPlateView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
        }

        private void SearchQuery_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            ((SearchView.IOnQueryTextListener)this).OnQueryTextSubmit(Control.Query);
            e.Handled = true;
        }

        #endregion
    }

    /// <summary>
    /// Stelt dit gedrag in voor de native direct gegenereerde knop van de <see cref="ZenreNor.Mobile.Core.XF.Presentation.Controls.ShapeView"/> voor het Android platform.
    /// </summary>
    internal class ShapeRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<ZenreNor.Mobile.Core.XF.Presentation.Controls.ShapeView, ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Shape>
    {
        #region Constructors & Destructors

        public ShapeRenderer(Context context) : base(context)
        {
        }

        #endregion

        /// <summary>
        /// Functie die wordt opgeroepen bij het overladen <see cref="Xamarin.Forms.Platform.Android.VisualElementRenderer{TElement,TNativeView}"/>.
        /// </summary>
        /// <param name="e">De <see cref="ElementChangedEventArgs{Presentation.Shape}"/> parameter.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<ZenreNor.Mobile.Core.XF.Presentation.Controls.ShapeView> e)
        {
            base.OnElementChanged(e);

            // The native shape is created only for the first element; a later element swap keeps
            // the existing control and points it at the new element.
            if (e.OldElement != null || Element == null)
            {
                if (Control != null && Element != null)
                {
                    Control.ShapeView = Element;
                    Control.Invalidate();
                }
                return;
            }

            var view = new ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Shape(Resources.DisplayMetrics.Density,Context)
            {
                ShapeView = Element,
            };

            SetNativeControl(view);
        }

        /// <summary>
        /// Handler die uitgevoerd wordt van zodra een attribuut wordt gewijzigd. Hier wordt de Native Control op basis van de juiste
        /// attribuut info opnieuw getekend. Als deze methode niet wordt uitgevoerd en de Control wordt niet gerenderd terwijl hij wel in het object draagt.
        /// </summary>
        /// <param name="sender">Geeft het object weer die dit voorval triggerde.</param>
        /// <param name="e">Genereer een nieuw instantie van <see cref="System.EventArgs"/> met gebeurtenisgegevens.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Every property change redraws the shape, as the native view reads its values from
            // ShapeView while drawing.
            Control.Invalidate();
        }     
    }

    /// <summary>
    /// Stelt dit gedrag in voor de native direct gegenereerde knop van de <see cref="Switch"/> voor het Android platform.
    /// </summary>
    internal class SwitchRenderer : Xamarin.Forms.Platform.Android.SwitchRenderer
    {
        #region Properties

        private Switch _switch;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Standaard constructor van deze klasse.
        /// </summary>
        /// <param name="context">De context in <see cref="Android.Content.Context"/> van waaruit deze klasse wordt aangesproken.</param>
        public SwitchRenderer(Context context) : base(context) { }

        #endregion

        /// <summary>
        /// Functie die wordt opgeroepen bij het overladen <see cref="Xamarin.Forms.Platform.Android.SwitchRenderer"/>.
        /// </summary>
        /// <param name="e">De <see cref="ElementChangedEventArgs{Presentation.Switch}"/> parameter.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Switch> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                _switch = (Switch)Element;
                SetSwitchColor();
            }
        }

        /// <summary>
        /// Handler die uitgevoerd wordt van zodra een attribuut wordt gewijzigd. Hier wordt de Native Control op basis van de juiste
        /// attribuut info opnieuw getekend. Als deze methode niet wordt uitgevoerd en de Control wordt niet gerenderd terwijl hij wel in het object draagt.
        /// </summary>
        /// <param name="sender">Geeft het object weer die dit voorval triggerde.</param>
        /// <param name="e">Genereer een nieuw instantie van <see cref="System.EventArgs"/> met gebeurtenisgegevens.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // A toggle or a change of either colour recolours the thumb.
            if (e.PropertyName == Xamarin.Forms.Switch.IsToggledProperty.PropertyName
                || e.PropertyName == nameof(Switch.SwitchOnColor)
                || e.PropertyName == nameof(Switch.SwitchOffColor))
            {
                SetSwitchColor();
            }
        }

        /// <summary>
        /// Hier worden de kleuren van het Switch control gezet.
        /// </summary>
        void SetSwitchColor()
        {
            // SrcAtop tints only the thumb's drawn pixels and keeps its shape.
            Control?.ThumbDrawable?.SetColorFilter(_switch.IsToggled ? _switch.SwitchOnColor.ToAndroid() : _switch.SwitchOffColor.ToAndroid(), PorterDuff.Mode.SrcAtop);
        }
    }
}
