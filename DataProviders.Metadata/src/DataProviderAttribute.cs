/*
 * Attribute that tags a class or struct with a DataProviderType and an IsBase flag; AllowMultiple
 * lets one type carry several such tags.
 */
using System;

namespace DataProviders.Metadata
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class DataProviderAttribute : Attribute
    {
        public DataProviderType Type { get; set; }

        public bool IsBase { get; set; }

        public string Key
        {
            // Key is the enum member's name; for example, DataProviderType.Odata gives "Odata".
            get { return Type.ToString(); }
        }

        public DataProviderAttribute(DataProviderType type, bool isBase = false)
        {
            Type = type;
            IsBase = isBase;
        }

        /// <summary>
        /// Leaves Type at Unknown, the enum's zero value, and IsBase false.
        /// </summary>
        public DataProviderAttribute() { }
    }
}
