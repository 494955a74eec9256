/*
 * Holds a session monitor, handed to the base service, and a cache service in one field; the class
 * declares nothing beyond this constructor and that field.
 */
using Contracts.Customer;

using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Models;
using Contracts.Shared;

namespace Jalnerel.Mobile.SharedServices.Recipes
{
    public class RecipesService : BaseService, IRecipesService
    {
        private readonly ICacheService _cacheService;

        public RecipesService(ISessionStateMonitor sessionState, ICacheService cacheService)
            : base(sessionState)
        {
            
            _cacheService = cacheService;
        }
    }
}
