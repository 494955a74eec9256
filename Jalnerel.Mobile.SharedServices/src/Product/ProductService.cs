/*
 * Service shell that passes the session state monitor to BaseService and keeps a cache service in
 * a field. It declares no operations of its own.
 */
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;

namespace Jalnerel.Mobile.SharedServices.Product
{
    public class ProductService : BaseService, IProductService
	{
		private readonly ICacheService _cacheService;

		public ProductService(ISessionStateMonitor sessionState, ICacheService cacheService) 
			: base(sessionState)
		{
			_cacheService = cacheService;
		}
	}
}
