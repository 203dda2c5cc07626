using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using ZenreNor.PlatformServices.Diagnostics;
// ReSharper disable AnnotateNotNullParameter
// ReSharper disable QualifierNamespaceIsNotUsed
// ReSharper disable AnnotateNotNullTypeMember

namespace ZenreNor.PlatformServices.Shared
{
  /// <summary>
  /// Provides logic to resolve assemblies based on 32 and 64 bit dependencies.
  /// Always attach to <see cref="AppDomain.AssemblyResolve"/> event of <see cref="AppDomain.CurrentDomain"/>
  /// </summary>
  /// <example>
  /// <code>
  /// ArchitectureDependendAssemblyResolver resolver = new ArchitectureDependendAssemblyResolver(directory32Bit, directory64Bit);
  /// AppDomain.CurrentDomain.AssemblyResolve += resolver.ResolveAssembly;
  /// </code>
  /// </example>
  public sealed class ArchitectureDependendAssemblyResolver
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="baseDirectory">Assembly base directory</param>
    /// <param name="postfix32Bit">Folder postfix for 32bit assemblies</param>
    /// <param name="postfix64Bit">Folder postfix for 64bit assemblies</param>
    public ArchitectureDependendAssemblyResolver(string baseDirectory, string postfix32Bit, string postfix64Bit) : this(Path.Combine(baseDirectory, postfix32Bit), Path.Combine(baseDirectory, postfix64Bit))
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="directory32Bit">32Bit assembly directory</param>
    /// <param name="directory64Bit">64Bit assembly directory</param>
    public ArchitectureDependendAssemblyResolver(string directory32Bit, string directory64Bit)
    {
      // The paths are stored without checking. A missing directory only shows up later, as a
      // failed resolution.
      Directory32Bit = directory32Bit;
      Directory64Bit = directory64Bit;
    }

    /// <summary>
    /// Resolve assemblies in the 32Bit assemblies folder
    /// </summary>
    public string Directory32Bit { get; }

    /// <summary>
    /// Resolve assemblies in the 64Bit assemblies folder
    /// </summary>
    public string Directory64Bit { get; }

    /// <summary>
    /// Shared across all resolver instances. It is replaced copy-on-write rather than mutated, so
    /// readers on other threads never see a set while it is being changed.
    /// </summary>
    private static HashSet<string> _unresolvedAssemblies = new HashSet<string>(StringComparer.Ordinal);

    /// <summary>
    /// Assembly resolve handler
    /// </summary>
    /// <param name="sender">Assembly resolution event sender, ignored</param>
    /// <param name="args">Assembly resolution event arguments</param>
    /// <returns>Resolved assembly or null if failed to resolve</returns>
    public Assembly ResolveAssembly(object sender, ResolveEventArgs args)
    {
      // Both the raw requested name and the parsed full name are cached, because the two strings
      // can differ for the same assembly.
      if (string.IsNullOrEmpty(args.Name)
          || _unresolvedAssemblies.Contains(args.Name))
      {
        return null;
      }

      var assemblyName = new AssemblyName(args.Name);
      if (_unresolvedAssemblies.Contains(assemblyName.FullName))
      {
        return null;
      }

      string fullPath;
      // The pointer size tells a 32-bit process from a 64-bit one. For example, 4 bytes selects
      // Directory32Bit and 8 bytes selects Directory64Bit.
      switch (IntPtr.Size)
      {
        case 4:
          fullPath = Path.Combine(Directory32Bit, $"{assemblyName.Name}.dll");
          break;
        case 8:
          fullPath = Path.Combine(Directory64Bit, $"{assemblyName.Name}.dll");
          break;
        // Any other pointer size is left to other handlers, and the name is not cached as
        // unresolved.
        default:
          return null;
      }

      if (File.Exists(fullPath))
      {
        // LoadFrom runs before validation, so a mismatched file stays loaded even though null is
        // returned.
        var assembly = Assembly.LoadFrom(fullPath);
        if (!ValidateAssembly(assembly, assemblyName))
        {
          // A version or architecture mismatch is not cached, so each later request loads and
          // checks the file again.
          InfoEvent.Log($"Platform specific dll exists but does not match requested version. requested: {args.Name} actual: {assembly.FullName}");
          return null;
        }

        InfoEvent.Log($"Platform specific dll loaded: {assembly.FullName}");
        return assembly;
      }
      else 
      {
        if (!_unresolvedAssemblies.Contains(assemblyName.FullName))
        {
          // Satellite resource lookups fail routinely, so they are cached without logging.
          if (!assemblyName.Name.EndsWith(".resources", StringComparison.Ordinal))
          {
            InfoEvent.Log($"Failed to resolve assembly: {args.Name}");
          }
          // The set is copied, extended and then swapped in. Concurrent misses can race, and one
          // addition may be lost, but that only costs a repeated probe.
          var unresolvedAssemblies = new HashSet<string>(_unresolvedAssemblies, StringComparer.Ordinal);
          unresolvedAssemblies.Add(assemblyName.FullName);
          unresolvedAssemblies.Add(args.Name);
          // Makes sure the new set is fully built before other threads can see the new reference.
          Thread.MemoryBarrier();
          _unresolvedAssemblies = unresolvedAssemblies;
        }
      }
      return null;
    }

    private static bool ValidateAssembly(Assembly assembly, AssemblyName targetName)
    {
      AssemblyName assemblyName = assembly.GetName();
      // An ordinal full-name comparison requires an exact match of name, version, culture and
      // public key token.
      if (!string.Equals(targetName.FullName, assemblyName.FullName, StringComparison.Ordinal))
      {
        return false;
      }

      // The file must target the process's own architecture. AnyCPU or MSIL builds are rejected by
      // both checks.
      if (IntPtr.Size == 4)
      {
        //Always load 32Bit assembly on 32Bit OS / Application
        if (assemblyName.ProcessorArchitecture != ProcessorArchitecture.X86)
        {
          return false;
        }
      }

      if (IntPtr.Size == 8)
      {
        //Always load 64Bit assembly on 64Bit OS / Application
        if (assemblyName.ProcessorArchitecture != ProcessorArchitecture.Amd64)
        {
          return false;
        }
      }

      return true;
    }
  }
}
