using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a WorkflowActivityParameter.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IWorkflowActivityParameter : IObjectModel
    {
        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the value of the parameter.
        /// </summary>
        object Value { get; }

        /// <summary>
        /// Gets the value of the parameter as boolean.
        /// </summary>
        /// <exception cref="Exception">
        /// In case the properties HiXObject or BasicStringValue or BasicIntValue are not specified in the DBSON.
        /// In case the properties BasicStringValue and BasicIntValue are not both specified in the DBSON.
        /// In case the value in the DBSON is unsupported.
        /// </exception>
        bool ValueAsBoolean { get; }

        /// <summary>
        /// Gets the value of the parameter as collection.
        /// The collection contains objects that implement the <see cref="ICanBeValidated"/>.
        /// </summary>
        /// <exception cref="Exception">
        /// In case the property HiXObject is not specified in the DBSON.
        /// In case the property HiXObject.Properties with key 'HiXObjectCollection' is not found.
        /// In case the HiXObject.Properties is not of type <see cref="List{T}"/> or <see cref="HiXObjectReference"/>.
        /// In case the HiXObject.Properties items are all of the same type.
        /// In case the HiXObject.Properties item is not of type dictionary with key'a & 'b'.
        /// In case the contained values are unsupported.
        /// </exception>
        IEnumerable<IObjectModel> ValueAsCsCollection { get; }

        /// <summary>
        /// Gets the value of the parameter as CS object.
        /// When the value property is null after looking up the HiX object reference and and retrieving the base string value and base integer value,
        /// then this method returns null.
        /// </summary>
        /// <exception cref="Exception">
        /// In case the properties HiXObject or BasicStringValue or BasicIntValue are not specified in the DBSON.
        /// In case the properties BasicStringValue and BasicIntValue are not both specified in the DBSON.
        /// </exception>
        IObjectModel ValueAsCsObject { get; }

        /// <summary>
        /// Gets the value of the parameter as date time.
        /// </summary>
        /// <exception cref="Exception">
        /// In case the property BasicStringValue is not specified in the DBSON.
        /// </exception>
        DateTime ValueAsDateTime { get; }

        /// <summary>
        /// Gets the value of the parameter as float.
        /// </summary>
        /// <exception cref="Exception">
        /// In case the property BasicFloatValue is not specified in the DBSON.
        /// </exception>
        double ValueAsFloat { get; }

        /// <summary>
        /// Gets the value of the parameter as integer.
        /// </summary>
        /// <exception cref="Exception">
        /// In case the property BasicIntValue is not specified in the DBSON.
        /// </exception>
        int ValueAsInteger { get; }

        /// <summary>
        /// Gets the value of the parameter as string.
        /// </summary>
        /// <exception cref="Exception">
        /// In case the property BasicStringValue is not specified in the DBSON.
        /// </exception>
        string ValueAsString { get; }
    }
}
