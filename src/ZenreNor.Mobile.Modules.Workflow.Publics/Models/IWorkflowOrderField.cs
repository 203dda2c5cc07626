using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents the different types of order fields.
    /// </summary>
    public enum OrderFieldTypes
    {
        /// <summary>
        /// Unsupported comes last, so new types added above it shift its numeric value.
        /// </summary>
        Object,
        String,
        Date,
        DateTime,
        Time,
        Memo,
        Unsupported,
        Handeling,
        Calculated,
        SystemCapability,
        CommandButton
    }
    /// <summary>
    /// Represents a WorkflowOrderField.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IWorkflowOrderField : IObjectModel
    {
        /// <summary>
        /// Gets the type of the order field.
        /// </summary>
        OrderFieldTypes OrderFieldType { get; }

        /// <summary>
        /// Gets if the value is read only.
        /// </summary>
        bool ReadOnly { get; }

        /// <summary>
        /// Gets if the value should not be initially shown.
        /// </summary>
        bool HideInitially { get; }

        /// <summary>
        /// Gets the description of the order field.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the copy from base order of the order field.
        /// 
        /// HACK: As this information was otherwise impossible to get at, this has been added as workaround.
        /// </summary>
        string CopyFromBaseOrder { get; }

        /// <summary>
        /// Gets the name of the order field.
        /// </summary>
        string FieldName { get; }

        /// <summary>
        /// Gets if the value is required.
        /// </summary>
        bool Required { get; }

        /// <summary>
        /// Gets the visibility;
        /// </summary>
        OrderFieldVisibility Visibility { get; }

        /// <summary>
        /// Gets the error message if the polling of the current value failed.
        /// </summary>
        string ErrorMessage { get; set; }

        /// <summary>
        /// Set a value to the order field.
        /// </summary>
        /// <param name="value"></param>
        void SetValue(object value);

        /// <summary>
        /// Set a value as string to the order field; but first tries to convert it to its correct type like a number
        /// </summary>
        /// <param name="value"></param>
        void SetValueAsString(string value);

        /// <summary>
        /// Gets the post value for the order field.
        /// </summary>
        /// <exception cref="UnknownDataTypeException">If the order field type is unknown.</exception>
        /// <returns>Instance of post value field.</returns>
        PostValueField GetPostValue();

        /// <summary>
        /// Initializes the current value of this order field in an asynchronous way by requesting an up to date version. Should not be used while validating!
        /// </summary>
        /// <returns></returns>
        Task InitializeAsync();

        /// <summary>
        /// Indicates if the order field has a valid value.
        /// </summary>
        bool HasValidValue { get; }

        /// <summary>
        /// Initializes the value by using the given value
        /// </summary>
        /// <param name="value"></param>
        void InitializeValue(object value);
    }
}
