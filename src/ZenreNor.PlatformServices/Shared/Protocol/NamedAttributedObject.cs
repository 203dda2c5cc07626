/*
 * Sealable data-contract base holding a named collection of T items, where T implements
 * INamedItem. The collection is created on first read, lookups by name fall back to a supplied
 * default, and sealing the object seals the collection.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public abstract class NamedAttributedObject<T> : SealableObject where T : INamedItem
    {
        private SealableNamedCollection<T> _attributes;
        [DataMember]
        public SealableNamedCollection<T> Attributes
        {
            get { return _attributes ?? (_attributes = new SealableNamedCollection<T>()); }
            private set { _attributes = value; }
        }

        public T GetAttributeValueOrDefault(string name)
        {
            // default(T) is null when T is a reference type, so a missing name then returns null.
            return GetAttributeValueOrDefault(name, default(T));
        }
        
        public T GetAttributeValueOrDefault(string name, T defaultValue)
        {
            if (Attributes.ContainsKey(name))
            {
                return Attributes[name];
            }
            return defaultValue;
        }

        protected override void SealInternal()
        {
            base.SealInternal();
            Attributes.Seal();
        }
    }
}
