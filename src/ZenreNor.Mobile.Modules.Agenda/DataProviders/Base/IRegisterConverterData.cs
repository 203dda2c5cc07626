using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders.Base
{
    /// <summary>
    /// Takes the converter a data provider applies to the result of its service caller before the result
    /// becomes the data source.
    /// </summary>
    internal interface IRegisterConverterData
    {
        /// <summary>
        /// Registers a converter that converts the result asynchronously.
        /// </summary>
        void RegisterAsyncConverter<T>(Func<object, Task<T>> converter);

        /// <summary>
        /// Registers a converter that converts the result at once.
        /// </summary>
        void RegisterConverter<T>(Func<object, T> converter);
    }
}
