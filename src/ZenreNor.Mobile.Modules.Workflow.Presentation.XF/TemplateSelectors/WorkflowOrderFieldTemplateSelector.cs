using System;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// A <see cref="DataTemplateSelector"/> to select a <see cref="DataTemplate"/> for a <see cref="Publics.Models.IWorkflowOrderField"/>.
    /// </summary>
    public class WorkflowOrderFieldTemplateSelector : DataTemplateSelector
    {
        #region ObjectFieldDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used for objects.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate ObjectFieldDataTemplate { get; set; }
        #endregion

        #region DateFieldDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used for date.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate DateFieldDataTemplate { get; set; }
        #endregion

        #region DateTimeFieldDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used for DateTime.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate DateTimeFieldDataTemplate { get; set; }
        #endregion

        #region TimeFieldDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used for times.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate TimeFieldDataTemplate { get; set; }
        #endregion

        #region StringFieldDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used for strings.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate StringFieldDataTemplate { get; set; }
        #endregion

        #region UnsupportedFieldDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used for unsupported field types.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate UnsupportedFieldDataTemplate { get; set; }
        #endregion

        #region MemoFieldDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used for memo's.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate MemoFieldDataTemplate { get; set; }
        #endregion

        #region PreferredDurationFieldDataTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used for the preffered duration.
        /// </summary>
        /// <value>The preferred duration field data template.</value>
        public DataTemplate PreferredDurationFieldDataTemplate { get; set; }
        #endregion

        #region OnSelectTemplate
        /// <summary>
        /// When implemented in a derived class, returns a <see cref="DataTemplate"/> based on custom logic.
        /// </summary>
        /// <returns>The <see cref="DataTemplate"/> that should be used.</returns>
        /// <param name="item">The 'specific' item.</param>
        /// <param name="container">The 'visual' parent.</param>
        protected override DataTemplate OnSelectTemplate (object item, BindableObject container)
        {
            // Items that are not IWorkflowOrderField, including null, drop straight to
            // UnsupportedFieldDataTemplate instead of throwing as OrderFieldDataTemplateSelector
            // does.
            IWorkflowOrderField workflowOrderField = item as IWorkflowOrderField;
            if (workflowOrderField != null)
            {
                // Field types without a case here leave the switch and get the unsupported
                // template below.
                switch (workflowOrderField.OrderFieldType)
                {
                    case OrderFieldTypes.Date:
                        return DateFieldDataTemplate;
                    case OrderFieldTypes.DateTime:
                        return DateTimeFieldDataTemplate;
                    case OrderFieldTypes.Time:
                        return TimeFieldDataTemplate;
                    case OrderFieldTypes.Object:
                        return ObjectFieldDataTemplate;
                    case OrderFieldTypes.String:
						// This is an exact, case-sensitive comparison on the field name. Only a
						// String field with this name gets the preferred-duration template; the
						// same name on another field type is not special-cased.
						if (workflowOrderField.FieldName == "GewensteDuur")
						{
							return PreferredDurationFieldDataTemplate;
						}
                        return StringFieldDataTemplate;
                    case OrderFieldTypes.Memo:
                        return MemoFieldDataTemplate;
                }
            }

            // This is the fallback for both unrecognised items and unlisted field types, so it
            // should always be set in XAML.
            return UnsupportedFieldDataTemplate;
        }
        #endregion
    }
}
