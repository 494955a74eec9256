/*
 * Declares a user profile with settable id, names and Sex, and read-only birthdate parts, each
 * nullable.
 */
using Jalnerel.SocialLib.Enums;

namespace Jalnerel.SocialLib
{
    public interface IUserData
    {
        string Id { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        Sex Sex { get; set; }
        int? BirthdateDay { get; }
        int? BirthdateMonth { get; }
        int? BirthdateYear { get; }    
    }
}
