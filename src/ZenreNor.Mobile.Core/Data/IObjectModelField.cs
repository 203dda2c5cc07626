namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Represents an instance of a managed field that resides inside a managed object.
    /// </summary>
    /// <remarks>
    /// Most of the time, you don't need to explicitly wrap an instance of this type in
    /// an object model instance. All properties of types managed in CALLdata models
    /// will return one of these instances instead of the underlying data type. Also,
    /// you can bind to (properties of) instances of this type explicitly.
    /// 
    /// Examples:
    /// <code>
    /// public async Task<bool> MyCalldataHandler()
    /// {
    ///   newTask.Details = "This is the task to be created.";
    ///   
    ///   await newTask.CommitChangesAsync();
    /// }
    /// </code>
    /// In this example, <c>newTask.Details</c> will return an instance of this type,
    /// to provide the ability to specify the <c>Value</c> property as shown here. Also,
    /// accessing this property returns a value indicating if the field has been marked
    /// dirty to indicate it has been changed, which is used by the <see cref="ObjectModel.CommitChangesAsync"/>
    /// method.
    /// 
    /// <code>
    /// public async Task<bool> MyCalldataInitializer()
    /// {
    ///   await newTask.InitializeAsync();
    /// }
    /// </code>
    /// In this example, the <c>Details</c> property will be supplied with a value from the CALLdata servers
    /// as a result of the <c>newTask.InitializeAsync()</c> call.
    /// </remarks>
    public interface IObjectModelField : ICanBeValidated
    {
        /// <summary>
        /// Gets a textual representation of the value of this instance.
        /// </summary>
        string DisplayValue { get; }

        /// <summary>
        /// Gets the name of the managed field this instance represents.
        /// </summary>
        string FieldName { get; }

        /// <summary>
        /// Gets the datatype of the managed field this instance represents.
        /// </summary>
        ExchangeFieldValueType FieldType { get; }

        /// <summary>
        /// Gets a value indicating whether this instance represent a read-only object model field.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets a value indicating whether this object model field indicates a required value.
        /// </summary>
        bool? IsRequired { get; }

        /// <summary>
        /// Gets the original value supplied to this instance.
        /// </summary>
        object OriginalValue { get; }

        /// <summary>
        /// Gets or sets the value of this instance.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Whether this object model field is dirty or not.
        /// </summary>
        bool IsDirty { get; }

        /// <summary>
        /// Whether this presentationtemplate field is set to IsFlexField attribute as true. Which means this ObjectModelField should fuction as a FlexField even if no type or typeFLagValue in its serverside definition.
        /// </summary>
        bool IsFlexField { get; set; }

        /// <summary>
        /// Tooltip string based on presentationtemplate. Will return empty string if no presentationtemplate or tooltip attribute is defined.
        /// </summary>
        string Tooltip { get; }

        /// <summary>
        /// This row-ServiceCaller could be set by the presentationtemplate. It will be used for a RequestLookupField type which way has definded its LookupFieldPath for example to read out possible lookup-values in a lookup-Field.
        /// </summary>
        IServiceCaller LookupServiceCaller { get; set; }

        /// <summary>
        /// The lookup fieldpath where the LookupFieldType have for example will its lookup-values
        /// </summary>
        string LookupFieldPath { get; set; }


        /// <summary>
        /// by default set to true, so the LookupServiceCaller will be executed automatically. If set to false it will not execute this automatically and you have to execute it manually.
        /// </summary>
        bool AutoExecuteServiceCaller { get; set; }


        /// <summary>
        /// calls the object models GetStreamableValue.
        /// </summary>
        /// <returns></returns>
        object GetStreamableValue();

    }
}
