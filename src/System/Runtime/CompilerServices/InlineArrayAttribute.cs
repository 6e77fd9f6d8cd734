/*
 * Defines the struct-only attribute that marks a struct as a fixed-length inline array.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Struct, AllowMultiple = false)]
    public sealed class InlineArrayAttribute(int length) : Attribute
    {
    }
}
