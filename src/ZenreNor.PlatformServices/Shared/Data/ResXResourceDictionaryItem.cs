/*
 * Value struct pairing one resource value with its runtime type and comment; the setters are
 * internal, so only this assembly fills them in.
 */
using System;
namespace ZenreNor.PlatformServices.Shared.Data {
    public struct ResXResourceDictionaryItem {
        public Type ValueType { get; internal set; }
        public Object Value { get; internal set; }
        public String Comment { get; internal set; }
    }
}
