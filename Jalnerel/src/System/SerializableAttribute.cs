/*
 * Member-less marker attribute for classes, structs, enums and delegates; with Inherited = false,
 * derived classes don't receive it.
 */
namespace System
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = false)]
    internal sealed class SerializableAttribute : Attribute
    {
        public SerializableAttribute() { }
    }
}
