/*
 * Binds a named view parameter to a scope, an optional scope target and a value, where the value
 * is an optional prefix plus a text part. The constructors validate the name and require a target
 * for field and command scopes. All setters are private and guarded by EnsureUnlocked. The
 * INamedItem name and ToString both build colon-separated forms, which is why a colon is forbidden
 * in the name.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    [DebuggerDisplay( "ViewParameterBinding: {Name}" )]
    public sealed class ViewParameterBinding : SealableObject, INamedItem, ILiveValue {
        ParameterScope _scope;
        string _scopeTarget;
        string _name;
        string _prefix;
        string _value;

        ViewParameterBinding() { }

        /// <summary>
        /// The prefix is set to empty here, so a binding built with this overload reports IsLive as
        /// false.
        /// </summary>
        public ViewParameterBinding( string name, ParameterScope scope, string textValue, string target = null ) {
            if( string.IsNullOrEmpty( name ) )
                throw new ArgumentNullException( nameof( name ) );
            // A colon is rejected because INamedItem.Name joins scope, target and name with
            // colons. A name like "a:b" would make the key ambiguous.
            if( name.IndexOf( ':' ) >= 0 )
                throw new InvalidOperationException( "'name' should not include a colon. value: " + name );

            // The four listed scopes need a non-empty target, and ArgumentNullException is thrown
            // even when the target is merely empty. Any other scope accepts a null target.
            switch( scope ) {
            case ParameterScope.ViewField:
            case ParameterScope.ObjectField:
            case ParameterScope.ViewCommand:
            case ParameterScope.Command:
                if( string.IsNullOrEmpty( target ) )
                    throw new ArgumentNullException( nameof( target ) );

                break;
            }

            Name = name;
            Scope = scope;
            ScopeTarget = target;
            Prefix = string.Empty;
            Value = textValue ?? string.Empty;
        }
        /// <summary>
        /// Same validation as above, but it takes an explicit prefix. A null prefix or value
        /// becomes empty, so a non-empty prefix makes the binding live.
        /// </summary>
        public ViewParameterBinding( string name, ParameterScope scope, string prefix, string value, string target = null ) {
            if( string.IsNullOrEmpty( name ) )
                throw new ArgumentNullException( nameof( name ) );
            if( name.IndexOf( ':' ) >= 0 )
                throw new InvalidOperationException( "'name' should not include a colon. value: " + name );

            switch( scope ) {
            case ParameterScope.ViewField:
            case ParameterScope.ObjectField:
            case ParameterScope.ViewCommand:
            case ParameterScope.Command:
                if( string.IsNullOrEmpty( target ) )
                    throw new ArgumentNullException( nameof( target ) );

                break;
            }

            Name = name;
            Scope = scope;
            ScopeTarget = target;
            Prefix = prefix ?? string.Empty;
            Value = value ?? string.Empty;
        }

        /// <summary>
        /// Parameter name
        /// </summary>
        [DataMember]
        public string Name {
            get => _name;
            private set {
                EnsureUnlocked();
                _name = value;
            }
        }

        [DataMember]
        public ParameterScope Scope {
            get => _scope;
            private set {
                EnsureUnlocked();
                _scope = value;
            }
        }

        [DataMember]
        public string ScopeTarget {
            get => _scopeTarget;
            private set {
                EnsureUnlocked();
                _scopeTarget = value;
            }
        }

        #region INamedItem

        /// <summary>
        /// Builds the lowercased scope, then ":" plus the target when one is present, then ":" plus
        /// the name. For example, scope ViewField with target "Grid" and name "id" gives
        /// "viewfield:Grid:id". Command with no target and name "x" gives "command:x".
        /// </summary>
        string INamedItem.Name {
            get {
                string suffix = null;
                if( !string.IsNullOrEmpty( _scopeTarget ) )
                    suffix = ":" + _scopeTarget;

                return _scope.ToString().ToLowerInvariant() + suffix + ":" + _name;
            }
        }

        #endregion

        /// <summary>
        /// Value prefix (the first part before the colon)
        /// </summary>
        [DataMember]
        public string Prefix {
            get => _prefix;
            private set {
                EnsureUnlocked();
                _prefix = value;
            }
        }
        /// <summary>
        /// Value itself (the second part after the colon)
        /// </summary>
        [DataMember]
        public string Value {
            get => _value;
            private set {
                EnsureUnlocked();
                _value = value;
            }
        }

        #region ToString

        /// <summary>
        /// Writes "Name,value". With a prefix, the value part is "prefix:Value", so Name "p",
        /// Prefix "field" and Value "Total" give "p,field:Total". With no prefix but a colon in
        /// Value "a:b", the result is "p,:a:b". The leading colon shows that the first colon
        /// belongs to the value rather than separating a prefix.
        /// </summary>
        public override string ToString() {
            string value;
            if( string.IsNullOrEmpty( Prefix ))
                if( null != Value && Value.IndexOf( ':' ) >= 0 )
                    value = ":" + Value;
                else
                    value = Value;
            else
                value = Prefix + ':' + Value;

            return Name + "," + value;
        }

        #endregion

        #region ILiveValue

        /// <summary>
        /// A binding is live exactly when it has a non-empty prefix. The Value text is then the
        /// input handed out through ILiveValue.Input.
        /// </summary>
        bool ILiveValue.IsLive {
            get {
                return !string.IsNullOrEmpty( Prefix );
            }
        }
        string ILiveValue.Input {
            get {
                return Value;
            }
        }

        #endregion
    }
}
