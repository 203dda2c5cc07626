/*
 * Object whose exportable properties are known only at run time: values by name through an
 * indexer, each name's class id and type, and change notification.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZenreNor.MacAllan
{
    public interface IDynamicExportToContextProperties : INotifyPropertyChanged
    {
        object this[string propertyName] { get; set; }

        IEnumerable<string> DynamicPropertyNames { get; }

        string ClassIdOfProperty( string propertyName );

        System.Type TypeOfProperty( string propertyName );
    }
}
