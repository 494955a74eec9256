/*
 * Gives each club enum value a display name, and declares a club service that keeps the session
 * monitor but has no operations.
 */
using Jalnerel.Mobile.SharedServices.Account;

namespace Jalnerel.Mobile.SharedServices.Club
{
    public static class Clubs
    {
        public static string ClubName(this ClubsEnum item)
        {
            // Any value other than the three named ones gets the generic fallback name rather than
            // an exception.
            switch(item)
            {
                case ClubsEnum.Parents:
                    return "Для родителей";
                case ClubsEnum.Hurman:
                    return "Гурманы";
                case ClubsEnum.Sport:
                    return "Здоровье и спорт";
                default:
                    return "Новый клуб";
            }
        }
    }

    public class ClubService: BaseService,IClubService
    {
        private ISessionStateMonitor _sessionState;
        public ClubService(ISessionStateMonitor sessionState):base(sessionState)
        {
            _sessionState = sessionState;
        }
    }
}
