// Stand-in for the Java runtime types of Mono.Android (java.lang, java.lang.reflect): .NET objects are their own
// "Java peers", so a Java class is the .NET type behind it and reflection is .NET reflection.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>
    /// The root of every Java type: a handle that stays non-zero until the object is disposed, the object's class,
    /// and the boxing conversions the bindings offer for primitive values.
    /// </summary>
    public class Object : IJavaObject
    {
        private static long _lastHandle;

        /// <summary>
        /// Creates the object with a fresh non-zero handle.
        /// </summary>
        public Object()
        {
            Handle = new IntPtr(Interlocked.Increment(ref _lastHandle));
        }

        /// <summary>
        /// The peer's handle; zero once disposed.
        /// </summary>
        public IntPtr Handle { get; private set; }

        /// <summary>
        /// The object's Java class.
        /// </summary>
        public Class Class => Class.FromType(GetType());

        /// <summary>
        /// The .NET value a boxed Java value stands for; the object itself otherwise.
        /// </summary>
        internal virtual object Value => this;

        /// <summary>
        /// Releases the peer: the handle becomes zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            Handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases what a subclass holds.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>Boxes a bool as java.lang.Boolean.</summary>
        public static implicit operator Object(bool value) => new Boolean(value);

        /// <summary>Boxes an int as java.lang.Integer.</summary>
        public static implicit operator Object(int value) => new Integer(value);

        /// <summary>Boxes a float as java.lang.Float.</summary>
        public static implicit operator Object(float value) => new Float(value);

        /// <summary>Unboxes a java.lang.Boolean.</summary>
        public static explicit operator bool(Object value) => Convert.ToBoolean(value.Value);

        /// <summary>Unboxes a java.lang.Number as int.</summary>
        public static explicit operator int(Object value) => Convert.ToInt32(value.Value);

        /// <summary>Unboxes a java.lang.Number as double.</summary>
        public static explicit operator double(Object value) => Convert.ToDouble(value.Value);

        /// <summary>The object's string form; null stays null.</summary>
        public static explicit operator string(Object value) => value?.ToString();

        /// <summary>Unwraps a Java float[].</summary>
        public static explicit operator float[](Object value) => (float[])value?.Value;
    }

    /// <summary>
    /// A boxed .NET value (a primitive or an array) seen as a Java object.
    /// </summary>
    internal sealed class Boxed : Object
    {
        private readonly object _value;

        internal Boxed(object value)
        {
            _value = value;
        }

        internal override object Value => _value;

        /// <summary>The Java object for a .NET value: itself when it is one, else boxed.</summary>
        internal static Object Wrap(object value) => value switch
        {
            null => null,
            Object javaObject => javaObject,
            bool b => b,
            int i => i,
            float f => f,
            string s => new String(s),
            _ => new Boxed(value),
        };

        public override string ToString() => Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// java.lang.Boolean.
    /// </summary>
    public sealed class Boolean : Object
    {
        private readonly bool _value;

        /// <summary>Boxes the value.</summary>
        public Boolean(bool value)
        {
            _value = value;
        }

        /// <summary>The class of the primitive boolean.</summary>
        public static Class Type => Class.FromType(typeof(bool));

        internal override object Value => _value;

        public override string ToString() => _value ? "true" : "false";
    }

    /// <summary>
    /// java.lang.Integer.
    /// </summary>
    public sealed class Integer : Object
    {
        private readonly int _value;

        /// <summary>Boxes the value.</summary>
        public Integer(int value)
        {
            _value = value;
        }

        internal override object Value => _value;

        /// <summary>The boxed value.</summary>
        public int IntValue() => _value;

        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// java.lang.Float.
    /// </summary>
    public sealed class Float : Object
    {
        private readonly float _value;

        /// <summary>Boxes the value.</summary>
        public Float(float value)
        {
            _value = value;
        }

        internal override object Value => _value;

        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// java.lang.CharSequence: text, plain or styled.
    /// </summary>
    public interface ICharSequence : IJavaObject
    {
        /// <summary>The number of chars.</summary>
        int Length();
    }

    /// <summary>
    /// java.lang.String.
    /// </summary>
    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;

        /// <summary>Wraps the text.</summary>
        public String(string value)
        {
            _value = value;
        }

        internal override object Value => _value;

        /// <inheritdoc />
        public int Length() => _value.Length;

        public override string ToString() => _value;
    }

    /// <summary>
    /// java.lang.Runnable.
    /// </summary>
    public interface IRunnable : IJavaObject
    {
        /// <summary>Runs the work.</summary>
        void Run();
    }

    /// <summary>
    /// A runnable over a .NET action.
    /// </summary>
    internal sealed class Runnable : Object, IRunnable
    {
        private readonly Action _action;

        internal Runnable(Action action)
        {
            _action = action;
        }

        public void Run() => _action();
    }

    /// <summary>
    /// java.lang.Throwable/Exception.
    /// </summary>
    public class Exception : System.Exception
    {
        /// <summary>With a message.</summary>
        public Exception(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// java.lang.RuntimeException.
    /// </summary>
    public class RuntimeException : Exception
    {
        /// <summary>With a message.</summary>
        public RuntimeException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// java.lang.IllegalStateException: a call made in a state that does not allow it.
    /// </summary>
    public class IllegalStateException : RuntimeException
    {
        /// <summary>With a message.</summary>
        public IllegalStateException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// java.lang.IllegalArgumentException.
    /// </summary>
    public class IllegalArgumentException : RuntimeException
    {
        /// <summary>With a message.</summary>
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// java.lang.Class: here the .NET type of the peer.
    /// </summary>
    public sealed class Class : Object
    {
        private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        private Class(Type type)
        {
            ClrType = type;
        }

        /// <summary>The .NET type.</summary>
        internal Type ClrType { get; }

        /// <summary>The class of a .NET type.</summary>
        public static Class FromType(Type type) => new Class(type);

        /// <summary>A field declared by this class, of any visibility.</summary>
        public Reflect.Field GetDeclaredField(string name)
        {
            var field = ClrType.GetField(name, Declared) ?? throw new NoSuchFieldException(name);
            return new Reflect.Field(field);
        }

        /// <summary>A method declared by this class with these parameter classes.</summary>
        public Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes)
        {
            var types = parameterTypes.Select(type => type.ClrType).ToArray();
            var method = ClrType.GetMethod(name, Declared, null, types, null) ?? throw new NoSuchMethodException(name);
            return new Reflect.Method(method);
        }

        public override bool Equals(object obj) => obj is Class other && other.ClrType == ClrType;

        public override int GetHashCode() => ClrType.GetHashCode();

        public override string ToString() => "class " + ClrType.FullName;
    }

    /// <summary>
    /// java.lang.NoSuchFieldException.
    /// </summary>
    public class NoSuchFieldException : Exception
    {
        /// <summary>For the missing field.</summary>
        public NoSuchFieldException(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// java.lang.NoSuchMethodException.
    /// </summary>
    public class NoSuchMethodException : Exception
    {
        /// <summary>For the missing method.</summary>
        public NoSuchMethodException(string name) : base(name)
        {
        }
    }
}

namespace Java.Lang.Reflect
{
    /// <summary>
    /// java.lang.reflect.Field over a .NET field.
    /// </summary>
    public sealed class Field : Object
    {
        private readonly FieldInfo _field;

        internal Field(FieldInfo field)
        {
            _field = field;
        }

        /// <summary>Whether access checks are lifted; .NET reflection reads private fields either way.</summary>
        public bool Accessible { get; set; }

        /// <summary>The field's value in the object (null for a static field).</summary>
        public Object Get(Object obj) => Boxed.Wrap(_field.GetValue(obj));
    }

    /// <summary>
    /// java.lang.reflect.Method over a .NET method.
    /// </summary>
    public sealed class Method : Object
    {
        private readonly MethodInfo _method;

        internal Method(MethodInfo method)
        {
            _method = method;
        }

        /// <summary>Calls the method on the object with the unboxed arguments; returns the boxed result.</summary>
        public Object Invoke(Object obj, params Object[] args)
        {
            var values = args.Select(arg => arg?.Value).ToArray();
            return Boxed.Wrap(_method.Invoke(obj, values));
        }
    }
}
