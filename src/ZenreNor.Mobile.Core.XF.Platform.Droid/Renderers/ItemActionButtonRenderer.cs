using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Apps;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Button = Xamarin.Forms.Button;
using ItemActionButton = ZenreNor.Mobile.Core.XF.Presentation.Controls.ItemActionButton;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    /// <summary>
    /// Stelt dit gedrag in voor de native direct gegenereerde knop van de <see cref="ItemActionButton"/> voor het Android platform.
    /// </summary>
    internal class ItemActionButtonRenderer : ButtonRenderer
    {
        #region Properties

        private PopupMenu _menu;
        private Button _button;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Standaard constructor van deze klasse.
        /// </summary>
        /// <param name="context">De context in <see cref="Android.Content.Context"/> van waaruit deze klasse wordt aangesproken.</param>
        public ItemActionButtonRenderer(Context context) : base(context)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Functie die wordt opgeroepen bij het overladen <see cref="ButtonRenderer"/>.
        /// </summary>
        /// <param name="e">De <see cref="ElementChangedEventArgs{Button}"/> parameter.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Unsubscribe from the old button so a reused renderer does not open menus for it.
                e.OldElement.Clicked -= OnButtonClicked;
            }
            if (e.NewElement != null)
            {                
                e.NewElement.Clicked += OnButtonClicked;
                // Kept so Dispose can unsubscribe even after Element is cleared.
                _button = e.NewElement;
            }
        }

        /// <summary>
        /// Functie die wordt opgeroepen bij het vrijgeven van de <see cref="ButtonRenderer"/>.
        /// </summary>
        /// <param name="disposing"> Geeft aan dat de vrijgave werd geïnitieerd door de methode <see cref="VisualElementRenderer{TElement,TNativeView}.Dispose()"/></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (_button != null)
                {
                    _button.Clicked -= OnButtonClicked;
                }
            }
        }

        /// <summary>
        /// Handler die uitgevoerd wordt van zodra er op de aangepaste native knop wordt geklikt.
        /// </summary>
        /// <param name="sender">Geeft het object weer die dit voorval triggerde.</param>
        /// <param name="e">Genereer een nieuw instantie van <see cref="EventArgs"/> met gebeurtenisgegevens.</param>
        private void OnButtonClicked(object sender, EventArgs e)
        {
            ShowButtonContextMenu();
        }

        /// <summary>
        /// Toont een contextmenu.
        /// </summary>
        private void ShowButtonContextMenu()
        {
            // A new menu is built on every click; _menu always points to the most recent one,
            // which the lifecycle handler dismisses.
            _menu = new PopupMenu(Context, ViewGroup);
            ItemActionButton itemActionButton = (ItemActionButton)Element;           
            if (itemActionButton.ItemActionsSource == null)
            {
                // With no actions the menu is never shown and no handlers are attached.
                return;
            }
            // Menu items are added in order, so index matches the item just added.
            int index = 0;
            foreach (ItemAction action in itemActionButton.ItemActionsSource)
            {
                _menu.Menu.Add(action.Text);
                // The action's own Parameter wins; otherwise the element's BindingContext is
                // passed, both for CanExecute and Execute.
                if (action.CanExecute(action.Parameter != null ? action.Parameter : Element.BindingContext))
                {
                    _menu.Menu.GetItem(index).SetEnabled(true);
                }
                else
                {
                    _menu.Menu.GetItem(index).SetEnabled(false);
                }
                index++;
            }
            _menu.MenuItemClick += Menu_MenuItemClick;
            _menu.DismissEvent += Menu_DismissEvent;
            _menu.Show();
            // Subscribed only while a menu is open; the dismiss handler removes it again.
            BaseMainActivity.ActivityLifecycle += Handle_ActivityLifecycle;
        }

        /// <summary>
        /// Hendler die wordt uitgevoerd bij selecteren van <see cref="MenuItem"/> 
        /// </summary>
        /// <param name="sender">Geeft het object weer die dit voorval triggerde.</param>
        /// <param name="e">Genereer een nieuw instantie van <see cref="EventArgs"/> met gebeurtenisgegevens.</param>
        private void Menu_MenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            PopupMenu menu = (PopupMenu)sender;
            // Actions are matched by visible text, so two actions with the same Text always
            // resolve to the first one.
            ItemAction action = ((ItemActionButton)Element).ItemActionsSource.FirstOrDefault(arg => arg.Text == e.Item.TitleFormatted.ToString());
            if (action != null)
            {
                // CanExecute is checked again because it may have changed since the menu was
                // built.
                if (action.CanExecute(action.Parameter != null ? action.Parameter : Element.BindingContext))
                {
                    action.Execute(action.Parameter != null ? action.Parameter : Element.BindingContext);
                }
            }
        }

        /// <summary>
        /// Hendler die wordt uitgevoerd bij sluiten van <see cref="PopupMenu"/> 
        /// </summary>
        /// <param name="sender">Geeft het object weer die dit voorval triggerde.</param>
        /// <param name="e">Genereer een nieuw instantie van <see cref="EventArgs"/> met gebeurtenisgegevens.</param>
        private void Menu_DismissEvent(object sender, PopupMenu.DismissEventArgs e)
        {
            PopupMenu menu = (PopupMenu)sender;
            // Unsubscribing and disposing here releases every menu, since each click creates a new
            // one.
            menu.MenuItemClick -= Menu_MenuItemClick;
            menu.DismissEvent -= Menu_DismissEvent;
            menu.Dispose();
            BaseMainActivity.ActivityLifecycle -= Handle_ActivityLifecycle;
        }

        /// <summary>
        /// Handler die uitgevoerd wordt bij een lifecycle-gebeurtenis van de activity, deze zorgt ervoor dat het geopende menu bij pauzeren gesloten wordt.
        /// </summary>
        /// <param name="sender">Geeft het object weer die dit voorval triggerde.</param>
        /// <param name="e">Genereer een nieuw instantie van <see cref="EventArgs"/> met gebeurtenisgegevens.</param>
        private void Handle_ActivityLifecycle(object sender, ActivityLifecycleEventArgs e)
        {
            if (e.LifecycleName == "OnPause")
            {
                // Dismissing triggers the dismiss handler, which also drops this lifecycle
                // subscription.
                _menu?.Dismiss();
            }
        }

        #endregion
    }
}
