using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base
{
    /// <summary>
    /// A base filter option that can be used as an universal for all filter options in the admittance module
    /// </summary>
    /// <typeparam name="T">The object that is set as selected in a filter screen</typeparam>
    public interface IBaseAdmittanceFilterOption<T>
    {
        /// <summary>
        /// The value chosen in the filter screen; changing it is what IsChanged reports against the
        /// persisted state.
        /// </summary>
        T Selected { get; set; }

        bool IsChanged { get; }

        /// <summary>
        /// Awaited before offering this option, since the option only makes sense when the server
        /// supports its operation.
        /// </summary>
        Task<bool> ServiceOperationExistsAsync { get; }

        string SelectedTitle { get; }

        /// <summary>
        /// Restores the stored selection into Selected; SaveFilterOptionAsync writes it back.
        /// </summary>
        Task LoadPersistedFilterOptionAsync();

        Task SaveFilterOptionAsync();

        Filter Filter { get; }
    }

    /// <summary>
    /// A base admittance filter option that also has a service caller
    /// </summary>
    /// <typeparam name="T">The type the service caller can resolve</typeparam>
    public interface IBaseAdmittanceServiceCallerFilterOption<T> : IBaseAdmittanceFilterOption<T>
    {
        /// <summary>
        /// Resolves the list of choices the user can pick Selected from.
        /// </summary>
        IServiceCaller<IEnumerable<T>> ServiceCaller { get; }

        /// <summary>
        /// Must complete before ServiceCaller is used.
        /// </summary>
        Task InitializeServiceCallerAsync();
    }
}
