using Android.Content;
using Android.Widget;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using LongPressListView = ZenreNor.Mobile.Core.XF.Presentation.Controls.LongPressListView;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    /// <summary>
    /// Stelt dit gedrag in voor de native direct gegenereerde knop van de <see cref="LongPressListView"/> voor het Android platform.
    /// </summary>
    internal class LongPressListViewRenderer : Xamarin.Forms.Platform.Android.ListViewRenderer
    {
        #region Properties

        private LongPressListView _listView;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Standaard constructor van deze klasse.
        /// </summary>
        /// <param name="context">De context in <see cref="Android.Content.Context"/> van waaruit deze klasse wordt aangesproken.</param>
        public LongPressListViewRenderer(Context context) : base(context)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Functie die wordt opgeroepen bij het overladen <see cref="Xamarin.Forms.Platform.Android.ListViewRenderer"/>.
        /// </summary>
        /// <param name="e">De <see cref="ElementChangedEventArgs{LongPressListView}"/> parameter.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);

            _listView = Element as LongPressListView;

            if (e.OldElement != null)
            {
                // Removes the listener so the previous element no longer receives long presses.
                Control.OnItemLongClickListener = null;
            }

            if (e.NewElement != null)
            {
                Control.LongClickable = true;
                // The listener gets this renderer and calls FireLongPress back.
                Control.OnItemLongClickListener = new LongPressEventListener(this);
            }
        }

        /// <summary>
        /// Stelt deze methode in voor de Android specifieke implementatie van het uitvoeren van het LongPress-gebeuren
        /// </summary>
        internal void FireLongPress()
        {
            // Does nothing when the element is not a LongPressListView.
            _listView?.ExecuteLongPressCommand();
        }

        #endregion
    }
}
