/*
 * Gender codes, where 0 means none is set, 1 is male and 2 is female.
 */
namespace Jalnerel.Mobile.Enums
{
	public enum GenderCodes
	{
		empty = 0,
		male = 1,
		female = 2
	}
}
