using System.Runtime.CompilerServices;

// The parts were separate assemblies that opened their internals to the Android parts; here they are one assembly.
[assembly: InternalsVisibleTo("ZenreNor.Mobile.Droid")]
[assembly: InternalsVisibleTo("ZenreNor.Tests")]
