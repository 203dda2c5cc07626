/*
 * A menu item for a floating action button, with a serializable Uri and Title, a Title kept in
 * step with Text, and a bindable IsVisible. When the parent is a RootTemplatedView, changing
 * IsVisible adds the item to that view's FloatingActionButtonItems list or removes it, so
 * visibility is expressed as list membership.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    [Serializable]
    [DataContract]
    public class FloatingActionButtonItem : MenuItem, IFloatingActionButtonItem
    {
        private string _uri;

        public FloatingActionButtonItem(bool isGlobal)
        {
            IsGlobal = isGlobal;
        }

        public FloatingActionButtonItem()
        {
        }

        [DataMember]
        public string Uri
        {
            get => _uri;
            set => _uri = value;
        }

        [DataMember]
        public string Title { get; set; }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Each new Text is copied into Title, so the serialized Title follows the text the
            // menu item shows.
            if (propertyName == TextProperty.PropertyName)
            {
                Title = Text;
            }
        }

        private void OnIsVisibleChanged()
        {
            // With any other parent, or none, a change of IsVisible touches no list.
            if (Parent is RootTemplatedView rootTemplatedView)
            {
                // The Contains checks keep the list free of duplicates and skip removing an item
                // that is already absent.
                if (IsVisible && !rootTemplatedView.FloatingActionButtonItems.Contains(this))
                {
                    rootTemplatedView.FloatingActionButtonItems.Add(this);
                }
                else if (!IsVisible && rootTemplatedView.FloatingActionButtonItems.Contains(this))
                {
                    rootTemplatedView.FloatingActionButtonItems.Remove(this);
                }
            }
        }

        /// <summary>
        /// The default is true and the callback runs only on a change, so an item that stays
        /// visible is never added here.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(
                nameof(IsVisible),
                typeof(bool),
                typeof(FloatingActionButtonItem),
                true,
                Xamarin.Forms.BindingMode.OneWay,
                propertyChanged: (b, o, n) => { ((FloatingActionButtonItem) b).OnIsVisibleChanged(); });

        /// <summary>
        /// False unless set through the isGlobal constructor or by a subclass.
        /// </summary>
        public bool IsGlobal
        {
            get;
            protected set;
        }
    }
}
