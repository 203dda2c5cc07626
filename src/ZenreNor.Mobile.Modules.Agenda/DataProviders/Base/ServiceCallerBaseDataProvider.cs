using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders.Base
{
    /// <summary>
    /// Provides a base display list data provider implementation, which uses a service caller to provide data;
    /// The caller is executed and on a successful result the base provider will check if a conversion is required.
    /// E.g. reference data is converted, for this derived data providers need to register a converter.
    /// </summary>
    internal abstract class ServiceCallerBaseDataProvider : BaseDataProvider
    {
        #region Fields
        /// <summary>
        /// Built once in the constructor; the last converter registered replaces any earlier one.
        /// </summary>
        protected readonly RegisterConverterData _converterData;
        private readonly ViewModel _viewModel;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor wich sets the callingcontext of the resulting serviceCaller
        /// </summary>
        /// <param name="viewModel"> The used viewmodel </param>
        public ServiceCallerBaseDataProvider([NotNull] ViewModel viewModel) : this()
        {
            _viewModel = viewModel;
        }

        public ServiceCallerBaseDataProvider()
        {
            _converterData = new RegisterConverterData();
            // This virtual call runs before derived constructors, so overrides see their own
            // fields still unset.
            RegisterConverter(_converterData);
        }
        #endregion

        protected abstract Task<IServiceCaller> CreateServiceCaller();

        protected abstract Task<bool> CanCreateServiceCaller();

        /// <inheritdoc />
        public override async Task<Core.Data.DataProvider> RetrieveDataProviderAsync()
        {
            // The hook runs before the CanCreateServiceCaller check, even when no caller is then
            // created.
            await BeforeRetrieveDataProviderAsync();
            if (!await CanCreateServiceCaller())
            {
                return await GetDefaultDataProvider();
            }

            var serviceCaller = await CreateServiceCaller();

            // Set the type of the viewModel as the calling type of the service caller.
            SetCallingContextOfViewModelIfNeeded(serviceCaller);

            // Without a registered converter, the raw service result is passed through unchanged.
            return _converterData.Converter == null
                ? DataProvider.CreateWithServiceCallerStatus(serviceCaller)
                : DataProvider.CreateWithServiceCallerStatus(serviceCaller, _converterData.Converter);
        }

        private void SetCallingContextOfViewModelIfNeeded(IServiceCaller serviceCaller)
        {
            // The parameterless constructor leaves _viewModel null, so the calling context is left
            // as it was.
            if (_viewModel == null)
                return;

            serviceCaller.CallingContext.CallingType = _viewModel.GetType();
        } 

        protected virtual Task<DataProvider> GetDefaultDataProvider()
        {
            return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
        }

        protected virtual void RegisterConverter(IRegisterConverterData data)
        {
        }

        protected virtual Task BeforeRetrieveDataProviderAsync()
        {
            return Task.CompletedTask;
        }

        protected class RegisterConverterData : IRegisterConverterData
        {
            public Func<object, Task<object>> Converter { get; private set; }

            public void RegisterAsyncConverter<T>(Func<object, Task<T>> converter)
            {
                // The generic result is boxed to object so one delegate type can hold converters
                // of any T.
                Converter = async o => await converter(o);
            }

            public void RegisterConverter<T>(Func<object, T> converter)
            {
                // A synchronous converter is wrapped in a completed task; an exception it throws
                // faults that task instead of being thrown at the call site.
                RegisterAsyncConverter(o => Task.FromResult(converter(o)));
            }
        }
    }
}
