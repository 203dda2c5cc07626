/*
 * Sealable data-contract base holding a string-keyed attribute dictionary of T. The dictionary is
 * built on first read, lookups return a caller-supplied default for absent names, and sealing the
 * object seals the dictionary too.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public abstract class AttributedObject<T> : SealableObject where T : class
    {
        private SealableStringDictionary<T> _attributes;
        [DataMember]
        public SealableStringDictionary<T> Attributes
        {
            // Because the dictionary is created on demand, a null field, as after deserialization
            // without this member, still yields an empty dictionary.
            get { return _attributes ?? (_attributes = new SealableStringDictionary<T>()); }
            private set { _attributes = value; }
        }

        public T GetAttributeValueOrDefault(string name)
        {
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
