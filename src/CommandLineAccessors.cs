/*
 * Reaches non-public System.CommandLine binding constructors and methods through UnsafeAccessor
 * externs, without reflection. The runtime resolves each target on its first call, and a name or
 * signature mismatch throws a missing-member exception there.
 */
using System;
using System.CommandLine.Binding;
using System.CommandLine.NamingConventionBinder;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static class CommandLineAccessors
{
    /// <summary>
    /// The return attribute names the inaccessible type to construct, so the new instance comes
    /// back typed as object.
    /// </summary>
    [UnsafeAccessor(UnsafeAccessorKind.Constructor)]
    [return: UnsafeAccessorType("System.CommandLine.Binding.ParseResultMatchingValueSource, System.CommandLine")]
    internal static extern object CreateParseResultMatchingValueSource();

    [UnsafeAccessor(UnsafeAccessorKind.Constructor)]
    [return: UnsafeAccessorType("System.CommandLine.Binding.MissingValueSource, System.CommandLine")]
    internal static extern object CreateMissingValueSource();

    [UnsafeAccessor(UnsafeAccessorKind.Constructor)]
    internal static extern BoundValue CreateBoundValue(object value, IValueDescriptor valueDescriptor, IValueSource valueSource);

    [UnsafeAccessor(UnsafeAccessorKind.Constructor)]
    internal static extern ParameterDescriptor CreateParameterDescriptor(ParameterInfo parameterInfo, IMethodDescriptor parent);

    /// <summary>
    /// For a static target the first parameter only selects the declaring type, and its value is
    /// ignored, so null works.
    /// </summary>
    [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "GetDefaultValue")]
    internal static extern object GetDefaultValue([UnsafeAccessorType("System.CommandLine.Binding.Binder, System.CommandLine")] object binder, Type type);

    /// <summary>
    /// The BindingContext argument is the instance the method runs on.
    /// </summary>
    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "TryBindToScalarValue")]
    internal static extern bool TryBindToScalarValue(BindingContext context, IValueDescriptor valueDescriptor, IValueSource valueSource, out BoundValue boundValue);

    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "TryGetValueSource")]
    internal static extern bool TryGetValueSource(BindingContext context, IValueDescriptor valueDescriptor, out IValueSource valueSource);
}
