/*
 * Serves product search results for a keyword and an optional org unit. It reads them from the
 * customer product repository through the cache service and projects each record into an
 * ArticleModel, using the session id from the base class to scope both the query and the cache
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.Shared.Results;
using Interfaces.Customer;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using Jalnerel.Data.Models;
using Jalnerel.Data.Utilities;
using Jalnerel.Helpers.Logger;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Interface;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.Article
{
    public class ArticleService : BaseService, IArticleService
    {
        private readonly IProductCustomerRepository _productCustomerRepository;
        private readonly IAccountService _accountService;
        private readonly ICacheService _cacheService;

        /// <summary>
        /// The session monitor goes to the base class, which exposes it as sessionState for the
        /// lookups below.
        /// </summary>
        public ArticleService(ISessionStateMonitor sessionState, IAccountService accountService, IProductCustomerRepository productCustomerRepository, ICacheService cacheService)
            : base(sessionState)
        {
            _productCustomerRepository = productCustomerRepository;
            _accountService = accountService;
            _cacheService = cacheService;
        }

        /// <summary>
        /// Results are cached per keyword, org unit and session.
        /// </summary>
        public IEnumerable<ArticleModel> GetAllByKeywordAndOrgUnit(string keyword, Guid? orgunitid = null)
        {
            // A null orgunitid interpolates as empty text, so keyword "milk" without an org unit
            // gives the suffix "milk--" followed by the session id.
            var cacheKey = String.Format("DataGetArticleServiceGetAllByKeywordAndOrgUnitFormat{0}", $"{keyword}-{orgunitid}-{sessionState.SessionId}");
            // The projection to ArticleModel is lazy, so each enumeration of the returned sequence
            // builds new model objects.
            return _cacheService.GetData<IEnumerable<ArticleModel>>(cacheKey, () => _productCustomerRepository.GetAllByKeywordAndOrgUnit(sessionState.SessionId, keyword, orgunitid).Select(p => new ArticleModel(p))); 
        }
    }
}
