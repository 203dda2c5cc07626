/*
 * Immutable set of named string values with a validity window. The constructor rejects a window
 * that ends before it starts and copies the supplied dictionary; values are read back by name.
 */
namespace ZenreNor.PlatformServices.Shared.Security {
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  [DataContract]
  [Serializable]
  public sealed class MessageOptions {
    MessageOptions() {}

    public MessageOptions(DateTime validFrom, DateTime validTo, IDictionary<string, string> values) {
      // Equal from and to times are allowed; only a start after the end throws.
      if (validFrom > validTo) {
        throw new ArgumentOutOfRangeException("validFrom", string.Format("{0} > {1}", validFrom, validTo));
      }

      ValidFrom = validFrom;
      ValidTo = validTo;
      // The copy keeps later changes to the caller's dictionary from reaching this object; a null
      // dictionary throws ArgumentNullException.
      _values = new Dictionary<string, string>(values ?? throw new ArgumentNullException("values"));
    }

    [DataMember(IsRequired = true)]
    public DateTime ValidFrom { get; private set; }
    
    [DataMember(IsRequired = true)]
    public DateTime ValidTo { get; private set; }

    [DataMember(Name = "Values")] 
    private Dictionary<string, string> _values;

    public string this[string name] {
      get {
        // A missing name throws KeyNotFoundException; TryGetValue is the lookup that does not
        // throw.
        return _values[name];
      }
    }

    public bool TryGetValue(string name, out string value) {
      return _values.TryGetValue(name, out value);
    }
  }
}
