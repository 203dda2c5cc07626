 using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces
{
    /// <summary>
    ///     Provides the interface for a <see cref="TemplatedGrid" />.
    /// </summary>
    public interface ITemplatedGrid
    {
        /// <summary>
        ///     Gets or sets an icon that is to be shown on a <see cref="TemplatedGrid" />.
        /// </summary>
        /// <value>The Icon.</value>
        object Icon { get; set; }

        /// <summary>
        ///     Gets or sets a title that is to be shown on a header of <see cref="TemplatedGrid" />.
        /// </summary>
        /// <value>The HeaderTitle.</value>
        object HeaderTitle { get; set; }

        /// <summary>
        ///     Gets or sets a title that is to be shown on a <see cref="TemplatedGrid" />.
        /// </summary>
        /// <value>The title.</value>
        object Title { get; set; }

        /// <summary>
        ///     Gets or sets a value that indicates whether to use word wrapping in the title.
        /// </summary>
        /// <value>
        ///     <see langword="true" /> if the ListContentPage uses word wrapping in the title; otherwise,
        ///     <see langword="false"/>.
        /// </value>
        bool TitleWordWrap { get; set; }

        /// <summary>
        ///     Gets or sets a subtitle that is to be shown on a <see cref="TemplatedGrid" />.
        /// </summary>
        /// <value>
        ///     The Subtitle.
        /// </value>
        object Subtitle { get; set; }

        /// <summary>
        ///     Gets or sets a right detail text that is to be shown on a <see cref="TemplatedGrid" />.
        /// </summary>
        /// <value>
        ///     The Detail.
        /// </value>
        object RightDetail { get; set; }

        /// <summary>
        ///     Gets or sets the error message.
        /// </summary>
        object ErrorMessage { get; set; }

        /// <summary>
        ///     Gets or sets the main view of the Grid.
        /// </summary>
        /// <value>The Template.</value>
        View DataView { get; set; }

        /// <summary>
        ///     Gets or sets a key for a resource defined in the page resources. The
        ///     KeyPair contains a Setter key value and a regular key.
        /// </summary>
        /// <value>
        ///     <see cref="KeyValuePair{T,T}" /> using the Setter key and the regular key defined in the page
        ///     resources.
        /// </value>
        KeyValuePair<string, string> SelectionIndicatorResourceKeyPair { get; set; }

        /// <summary>
        ///     Gets or sets the secondary view.
        /// </summary>
        /// <value>
        ///     The Secondary Item View.
        /// </value>
        View SecondaryItem { get; set; }

        /// <summary>
        ///     Gets or sets the width of the icon.
        /// </summary>
        /// <value>The width.</value>
        double IconWidth { get; set; }

        /// <summary>
        ///     Gets or sets the height of the icon.
        /// </summary>
        /// <value>The height.</value>
        double IconHeight { get; set; }

        /// <summary>
        ///     Gets or sets the width of the column that is used for the tile.
        /// </summary>
        /// <value>The width of the title column.</value>
        GridLength TitleColumnWidth { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this <see cref="TemplatedGrid" /> is selected.
        /// </summary>
        /// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
        bool IsSelected { get; set; }

        /// <summary>
        ///     Gets or sets the tap command.
        /// </summary>
        /// <value>The tap command.</value>
        System.Windows.Input.ICommand Command { get; set; }

        /// <summary>
        ///     Gets or sets the tap command paramter.
        /// </summary>
        /// <value>The tap command paramter.</value>
        object CommandParameter { get; set; }

        /// <summary>
        /// Actions offered for the item.
        /// </summary>
        IEnumerable<ItemAction> ItemActionsSource { get; set; }

        /// <summary>
        ///     Gets or sets the color of the background.
        /// </summary>
        /// <value>The color of the background.</value>
        Color BackgroundColor { get; set; }

        /// <summary>
        ///     Indicate that this item is required to have a value defined.
        /// </summary>
        bool IsRequired { get; set; }

        /// <summary>
        ///     Action that resets all the grids views to their initial state.
        /// </summary>
        Action ResetPropertiesAction { get; }

        /// <summary>
        ///     Gets or sets a value indicating whether the selection indicator should be visible.
        /// </summary>
        bool IsSelectionIndicatorVisible { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this <see cref="TemplatedGrid" /> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        bool IsEnabled { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this <see cref="TemplatedGrid" /> is goup header.
        /// </summary>
        /// <value><c>true</c> if group header is visible; otherwise, <c>false</c>.</value>
        bool IsGroupHeader { get; set; }

        /// <summary>
        ///     Gets or sets the binding context.
        /// </summary>
        object BindingContext { get; set; }

        /// <summary>
        ///     Update the secondary item.
        /// </summary>
        void UpdateSecondaryItem();

        /// <summary>
        ///     Set the parent <see cref="ListView" /> of the TemplatedGrid.
        /// </summary>
        /// <remarks>Sometimes in a ListView context we need to get reference to the itself</remarks>
        void SetParentListView(ListView parentListView);

        /// <summary>
        ///     Restore all the variables of this tiles to their initial state
        /// </summary>
        void ResetProperties();

        /// <summary>
        /// Returns the value of a bindable property.
        /// </summary>
        /// <returns>The value of the property.</returns>
        /// <param name="property">The property to return the value of.</param>
        object GetValue(BindableProperty property);

        /// <summary>
        /// Removes a set binding for the given property.
        /// </summary>
        /// <param name="property">The property whose binding should be removed.</param>
        void RemoveBinding(BindableProperty property);

        /// <summary>
        /// Applies the specified binding to this object for the given property.
        /// </summary>
        /// <param name="targetProperty">Property to target the binding; must be a BindableProperty.</param>
        /// <param name="binding">The binding that should be applied to the target property.</param>
        void SetBinding(BindableProperty targetProperty, BindingBase binding);

        /// <summary>
        /// Sets the value of a bindable property.
        /// </summary>
        /// <param name="property">The property to set the value of.</param>
        /// <param name="value">The new value for the property.</param>
        void SetValue(BindableProperty property, object value);

        /// <summary>
        /// TemplatedGrid changed event arguments.
        /// </summary>
        event EventHandler<ObjectChangedEventArgs<object>> ObjectChanged;
        /// <summary>
        /// Occurs whenever the BindingContext property value changes.
        /// </summary>
        event EventHandler BindingContextChanged;
    }
}
