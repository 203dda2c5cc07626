using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.VisualTreeHelper
{
    /// <summary>
    /// Finds elements up and down the tree of elements.
    /// </summary>
    public static class VisualTreeHelperXamarinExtension
    {
        /// <summary>
        /// Returns all elements of the type below the element, in depth-first order.
        /// </summary>
        /// <typeparam name="T">The type of the elements looked for.</typeparam>
        /// <param name="element">The element whose descendants are searched.</param>
        /// <returns>The descendants of the type.</returns>
        public static IEnumerable<T> GetChildren<T>(this Element element) where T : Element
        {
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                if (child is T typedChild)
                {
                    yield return typedChild;
                }

                foreach (T descendant in child.GetChildren<T>())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Calls back with the nearest ancestor of the type: at once when the element already has
        /// one, otherwise as soon as the element, or one of its ancestors, gets a parent that makes
        /// one appear.
        /// </summary>
        /// <typeparam name="T">The type of the ancestor looked for.</typeparam>
        /// <param name="element">The element whose ancestor is looked for.</param>
        /// <param name="onParentFound">Called once with the ancestor.</param>
        public static void GetParent<T>(Element element, Action<T> onParentFound) where T : Element
        {
            T parent = FindParent<T>(element);

            if (parent != null)
            {
                onParentFound(parent);
                return;
            }

            List<Element> chain = GetChain(element).ToList();

            void OnParentChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName != nameof(Element.Parent))
                {
                    return;
                }

                chain.ForEach(link => link.PropertyChanged -= OnParentChanged);
                GetParent(element, onParentFound);
            }

            chain.ForEach(link => link.PropertyChanged += OnParentChanged);
        }

        /// <summary>
        /// Gives the element the binding context as inherited context, so a context set on the
        /// element itself keeps precedence.
        /// </summary>
        /// <param name="bindable">The element.</param>
        /// <param name="value">The binding context.</param>
        public static void SetInheritedBindingContext(this BindableObject bindable, object value)
        {
            BindableObject.SetInheritedBindingContext(bindable, value);
        }

        private static T FindParent<T>(Element element) where T : Element
        {
            return GetChain(element).Skip(1).OfType<T>().FirstOrDefault();
        }

        private static IEnumerable<Element> GetChain(Element element)
        {
            for (Element link = element; link != null; link = link.Parent)
            {
                yield return link;
            }
        }
    }
}
