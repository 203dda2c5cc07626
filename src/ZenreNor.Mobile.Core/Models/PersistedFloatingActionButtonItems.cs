/*
 * Serializable list of floating action button items; constructors start it empty, but
 * DataContractSerializer skips initializers, so missing data leaves Items null.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Models
{
    [DataContract]
    [System.Serializable]
    internal class PersistedFloatingActionButtonItems
    {
        [DataMember]
        public ObservableCollection<IFloatingActionButtonItem> Items { get; set; } = new ObservableCollection<IFloatingActionButtonItem>();
    }
}
