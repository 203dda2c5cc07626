using System;
using Xamarin.Forms;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using System.Globalization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// This <see cref="DataTemplateSelector"/> will select the specific <see cref="DataTemplate"/> for the provided <see cref="IOrderField"/> based on <see cref="IOrderField.Type"/>.
    /// </summary>
    public class OrderFieldDataTemplateSelector : DataTemplateSelector
    {
        #region Dependency Properties

        #region OrderFieldTypeOfObjectDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="OrderFieldDataTemplateSelector"/> used when <see cref="IOrderField.Type"/> is of type <see cref="IOrderField.Type.VT_OBJECT"/>.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate OrderFieldTypeOfObjectDataTemplate { get; set; }
        #endregion

        #region OrderFieldTypeOfMemoDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="OrderFieldDataTemplateSelector"/> used when <see cref="IOrderField.Type"/> is of type <see cref="IOrderField.Type.VT_MEMO"/>.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate OrderFieldTypeOfMemoDataTemplate { get; set; }
        #endregion

        #region OrderFieldTypeOfStringDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="OrderFieldDataTemplateSelector"/> used when <see cref="IOrderField.Type"/> is of type <see cref="IOrderField.Type.VT_STRING"/>.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate OrderFieldTypeOfStringDataTemplate { get; set; }
        #endregion

        #endregion

        #region OnSelectTemplate
        /// <summary>
        /// When implemented in a derived class, returns a <see cref="T:Xamarin.Forms.DataTemplate" /> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select a template.</param>
        /// <param name="container">The object to which the template will be bound.</param>
        /// <returns>
        /// Returns a <see cref="T:Xamarin.Forms.DataTemplate" /> to use, based on custom logic.
        /// </returns>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any item that is not an IOrderField, including null, falls through to the
            // InvalidCastException below instead of getting a fallback template.
            IOrderField orderField = item as IOrderField;
            if (orderField != null)
            {
                // Only three exchange value types have templates here; every other type throws, so
                // adding a field type to the data means adding a property and a case.
                switch (orderField.Type)
                {
                    case ExchangeFieldValueType.VT_OBJECT:
                        // The returned template may be null if the matching property was never set
                        // in XAML; nothing here checks that.
                        return OrderFieldTypeOfObjectDataTemplate;
                    case ExchangeFieldValueType.VT_MEMO:
                        return OrderFieldTypeOfMemoDataTemplate;
                    case ExchangeFieldValueType.VT_STRING:
                        return OrderFieldTypeOfStringDataTemplate;
                    default:
                        // The message uses the current culture, so the text can differ between
                        // devices.
                        throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Field type {0} is not supported", orderField.Type));
                }
            }

            // The null-conditional keeps a null item from throwing a NullReferenceException while
            // the message is built; the type name then formats as empty.
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Unable to cast object of type {0} to type IOrderField", item?.GetType()));
        }
        #endregion
    }
}
