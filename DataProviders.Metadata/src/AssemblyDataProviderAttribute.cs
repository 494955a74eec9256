/*
 * Assembly-level attribute holding a single flag, which the constructor sets and the public setter
 * can change later.
 */
namespace DataProviders.Metadata
{
    using System;

    /// <summary>
    /// Allowed only on assemblies, so it is applied as an assembly-level attribute.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Assembly)]
    public class AssemblyDataProviderAttribute : Attribute
    {
        public bool IsDataProvider { get; set; }

        public AssemblyDataProviderAttribute(bool isDataProvider)
        {
            this.IsDataProvider = isDataProvider;
        }
    }
}
