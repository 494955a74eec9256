/*
 * Serializable region model; the copy constructor copies the shared contract's fields and sets
 * City to Name only when TypeCode is 1.
 */
using System;

namespace Jalnerel.Data.Models {
    [Serializable]
    public class Region
    {
        public Region() { }

		public Region(Contracts.Shared.Region region)
		{
			Id = region.Id;
			Description = region.Description;
			ExternalId = region.ExternalId;
			Name = region.Name;
			TypeCode = region.TypeCode;
			TypeName = region.TypeName;

		    // A null TypeCode skips the switch, and any value but 1 hits default, so City stays
		    // null; TypeCode 2 leaves City null.
		    if (TypeCode != null)
		        switch (TypeCode.Value)
		        {
		            case 1: // city
		                City = Name;
		                break;

		            default:
		                break;
		        }
		}

	    public Guid Id { get; set; }
	    public string City { get; set; }
	    public string Description { get; set; }
	    public string ExternalId { get; set; }
	    public string Name { get; set; }
	    public int? TypeCode { get; set; }
	    public string TypeName { get; set; }

        /// <summary>
        /// The switch above compares raw int values and does not use this enum.
        /// </summary>
        public enum TypeCodes
        {
            City = 1,
            Area = 2,
            Krai = 3,
            Republic = 4,
            UrbanVillage = 5,
            Settlement = 6,
            Aul = 7,
            Ulus = 8
        }
    }
}
