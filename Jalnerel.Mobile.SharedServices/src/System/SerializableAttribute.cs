/*
 * Lets types here be marked [Serializable], as Location is; the attribute carries no data and is
 * not inherited.
 */
namespace System
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = false)]
    internal sealed class SerializableAttribute : Attribute
    {
        public SerializableAttribute()
        {
        }
    }
}
