using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Models;
using PurchaseList = Contracts.Customer.PurchaseList;

namespace Jalnerel.Mobile.SharedServices.Purchase
{
    /// <summary>
    /// Покупки. 
    /// </summary>
    public class PurchaseService : BaseService, IPurchaseService, IServiceShare<PurchaseDetailModel>
    {
        #region Fields

        private readonly IPurchaseListCustomerRepository _purchaseListCustomerRepository;
        private readonly IPurchaseCustomerRepository _purchaseCustomerRepository;
        private readonly IContactCustomerRepository _contactCustomerRepository;
        private readonly ICacheService _cacheService;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PurchaseService"/> class.
        /// </summary>
        public PurchaseService(IPurchaseListCustomerRepository purchaseListCustomerRepository,
            IPurchaseCustomerRepository purchaseCustomerRepository, ICacheService cacheService, IContactCustomerRepository contactCustomerRepository, ISessionStateMonitor sessionState)
            : base(sessionState)

        {
            _purchaseCustomerRepository = purchaseCustomerRepository;
            _purchaseListCustomerRepository = purchaseListCustomerRepository;
            _cacheService = cacheService;
            _contactCustomerRepository = contactCustomerRepository;
        }

        #region Public Methods

        /// <summary>
        /// Получить список закупок на клиенте.
        /// </summary>
        /// <param name="refresh">
        /// If set to <c>true</c> refresh.
        /// </param>
        /// <returns>
        /// The by user id.
        /// </returns>
        public IEnumerable<PurchaseDetailModel> GetListByUserId(bool refresh = true)
        {
            // Without a user id there is nothing to look up, so an empty sequence comes back and
            // neither the cache nor the repository is touched.
            if (!sessionState.UserId.HasValue)
            {
                return Enumerable.Empty<PurchaseDetailModel>();
            }

            // The cache key joins session id and user id, so lists cached for one user or session
            // are never served to another; refresh is passed through so the caller decides whether
            // to bypass the cache.
            IEnumerable<PurchaseList> purchases =
                _cacheService.GetData<IEnumerable<PurchaseList>>(
                    string.Format(
                        "DataGetPurchaseListFormat{0}",
                        string.Format(



                    "{0}-{1}", sessionState.SessionId, sessionState.UserId.Value)),
                    () => _purchaseListCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId.Value),
                    refresh, Enumerable.Empty<PurchaseList>(), true);
            // The projection is lazy: a new PurchaseDetailModel is built each time the result is
            // enumerated.
            return purchases.Select(o => new PurchaseDetailModel(o));
        }

        /// <summary>
        /// Добавить в закупку продукт. 
        /// </summary>
        /// <param name="productId">Id продукта.</param>
        /// <param name="purchaseListId">Id закупки.</param>
        /// <param name="number">Порядковый номер.</param>
        /// <param name="dprice">The price.</param>
        /// <returns>
        /// Guid.
        /// </returns>
        public Guid? AddItem(Guid productId, Guid purchaseListId, int number, decimal? dprice = null)
        {
            // This overload always adds with a count of 1 and delegates to the five-argument
            // AddItem, which does its own PostData; the outer result is cast back to Guid?.
            return (Guid?)_cacheService.PostData<object>(() => this.AddItem(productId, purchaseListId, number, 1, dprice), true);
        }

        /// <summary>
        /// Gets the by purchase list.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public IEnumerable<ArticleUserDetailModel> GetAllByPurchaseList(Guid id)
        {
            // The key includes session, user and list id, and refresh is always true here, so
            // every call asks the repository again; the last argument differs from the list query
            // and is passed as false.
            IEnumerable<Contracts.Customer.Purchase> purchases =
                _cacheService.GetData<IEnumerable<Contracts.Customer.Purchase>>(
                    string.Format("DataGetAllByPurchaseListFormat{0}", string.Format("{0}-{1}-{2}", sessionState.SessionId, sessionState.UserId, id)),
                    () => _purchaseCustomerRepository.GetAllByPurchaseList(sessionState.SessionId, id), true,
                    Enumerable.Empty<Contracts.Customer.Purchase>(), false);
            // A missing Count or Order becomes 0; Count is truncated to int, so 2.7 becomes 2.
            IEnumerable<ArticleUserDetailModel> result = purchases.Select(o => new ArticleUserDetailModel
                {

                    
                    Title = o.ProductName, Count = o.Count.HasValue ? (int)o.Count.Value : 0,
                    Id = o.Id,
                    Number = o.Order.HasValue ? o.Order.Value : 0,
                    Discount = o.Discount,
                    ProductId = o.ProductId,
                    PurchaseListId = o.PurchaseListId,
                    PriceDiscounted = o.PriceDiscounted
                });
            
            return result;
        }

        /// <summary>
        /// Создание закупки с параметрами. 
        /// </summary>
        /// <param name="iconUrl">Url smile иконки.</param>
        /// <param name="name">Название закупки.</param>
        /// <param name="orgUnitId">Почтовый индекс.</param>
        /// <param name="type">Тип закупки.</param>
        /// <returns>
        /// Id созданной закупки.
        /// </returns>
        public Guid? Add(string iconUrl, string name, Guid? orgUnitId, int type = 1)
        {
            // UserId.Value throws InvalidOperationException when no user is signed in; unlike
            // GetListByUserId there is no HasValue check.
            Guid? result = (Guid?)_cacheService.PostData<object>(() => this._purchaseListCustomerRepository.Add(sessionState.SessionId, 
                new PurchaseList 
                { 
                    ContactId = sessionState.UserId.Value, 
                    DateCreated = DateTime.Now, 
                    DateModified = DateTime.Now, 
                    PurchaseCount = 0, 
                    Type = type, 
                    IconUrl = iconUrl, 
                    Name = name, 
                    OrgUnitId = orgUnitId
                }), false);

            return result;
        }

        /// <summary>
        /// Создание закупки с параметрами с ошибками. 
        /// </summary>
        /// <param name="iconUrl">Url smile иконки.</param>
        /// <param name="name">Название закупки.</param>
        /// <param name="orgUnitId">Почтовый индекс.</param>
        /// <param name="type">Тип закупки.</param>
        /// <param name="errorCode">Код ошибки.</param>
        /// <returns>
        /// Id созданной закупки.
        /// </returns>
        public Guid? Add(string iconUrl, string name, Guid? orgUnitId, out string errorCode, int type = 1)
        {
            // errorCode is set first because an out parameter must be assigned before the lambda
            // and the call that overwrites it.
            errorCode = string.Empty;
            // Same body as the other Add overload, but PostData also reports an error code through
            // the out parameter.
            object result = _cacheService.PostData<object>(() => this._purchaseListCustomerRepository.Add(sessionState.SessionId, 
                new PurchaseList 
                { 
                    ContactId = sessionState.UserId.Value, 
                    DateCreated = DateTime.Now, 
                    DateModified = DateTime.Now, 
                    PurchaseCount = 0, 
                    Type = type, 
                    IconUrl = iconUrl, 
                    Name = name, 
                    OrgUnitId = orgUnitId
                }), out errorCode, false);

            return (Guid?)result;
        }

        /// <summary>
        /// Добавление продукта в закупку. 
        /// </summary>
        /// <param name="productId">Id продукта. </param>
        /// <param name="purchaseListId">Id закупки.</param>
        /// <param name="number">Порядковый номер.</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public Guid? AddItem(Guid productId, Guid purchaseListId, int number, int count, decimal? dprice = null)
        {
            // The result of PostData is object, so a non-Guid result would fail at the cast rather
            // than become null.
            Guid? result = (Guid?)_cacheService.PostData<object>(() => _purchaseCustomerRepository.Add(sessionState.SessionId,
                new Contracts.Customer.Purchase
                {
                    Count = count, 
                    Order = number, 
                    ProductId = productId, 
                    PurchaseListId = purchaseListId,
                    PriceDiscounted = dprice
                   
                }), true);
            return result;
        }

        /// <summary>
        /// Удаление продукта из закупки. 
        /// </summary>
        /// <param name="itemId">Id покупки.</param>
        public void RemoveItem(Guid itemId)
        {
            // Without a session the delete is silently skipped; the caller gets no signal that
            // nothing happened.
            if (sessionState.SessionId.HasValue)
            {
                _cacheService.PostData(() => _purchaseCustomerRepository.Delete(new DeletePurchaseInputParameter { Id = itemId, SessionId = this.sessionState.SessionId.Value }), true);
            }
        }

        /// <summary>
        /// Редактирование количества продукта в закупке.  
        /// </summary>
        /// <param name="purchaseListId">Id закупки.</param>
        /// <param name="purchaseId">Id покупки.</param>
        /// <param name="count">Кол-во продуктов.</param>
        /// <returns>
        /// The update item count.
        /// </returns>
        public Guid? UpdateItemCount(Guid purchaseListId, Guid purchaseId, int count)
        {
            // Without a session this returns Guid.Empty rather than null, so callers that test
            // only for null will treat it as a result.
            if (sessionState.SessionId.HasValue)
            {
                Guid? result = (Guid?)_cacheService.PostData<object>(() => _purchaseCustomerRepository.UpdateCount(new UpdatePurchaseCountInputParameter { Count = count, Id = purchaseId, PurchaseListId = purchaseListId, SessionId = this.sessionState.SessionId.Value }), true);
                return result;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Слияние списков. 
        /// </summary>
        /// <param name="destinationId">Id закупки, в которую произойдет объединение.</param>
        /// <param name="sourcePurchaseListId">Id закупки-источника.</param>
        /// <returns>
        /// The merge list.
        /// </returns>
        public Guid? MergeList(Guid destinationId, Guid sourcePurchaseListId)
        {
            // SessionId.Value throws when there is no session; unlike CopyList and RemoveItem
            // there is no guard here.
            Guid? result = (Guid?)_cacheService.PostData<object>(() => _purchaseListCustomerRepository.Merge(new MergePurchaseListInputParameter { Id = destinationId, PurchaseListId = sourcePurchaseListId, SessionId = this.sessionState.SessionId.Value }), true);
            return result;
        }

        /// <summary>
        /// Копия списка. 
        /// </summary>
        /// <param name="sourcePurchaseListId">Id закупки-источника.</param>
        /// <param name="name">Название закупки.</param>
        /// <param name="iconUrl">Url smile иконки.</param>
        /// <returns>
        /// The copy list.
        /// </returns>
        public Guid? CopyList(Guid sourcePurchaseListId, string name, string iconUrl)
        {
            // Like UpdateItemCount, a missing session yields Guid.Empty, not null.
            if (this.sessionState.SessionId.HasValue)
            {
                Guid? result = (Guid?)_cacheService.PostData<object>(() => _purchaseListCustomerRepository.Copy(new CopyPurchaseListInputParameter { Id = sourcePurchaseListId, Name = name, IconUrl = iconUrl, SessionId = this.sessionState.SessionId.Value }), true);
                return result;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Обновление информации о закупке.
        /// </summary>
        /// <param name="listId">Id закупки.</param>
        /// <param name="newName">Новое название закупки.</param>
        /// <param name="newIconUrl">Url smile иконки.</param>
        /// <param name="contactId">Id пользователя.</param>
        /// <param name="dateCreated">Дата создания.</param>
        /// <param name="dateModified">Дата изменения.</param>
        /// <param name="type">Тип закупки.</param>
        /// <param name="orgUnitId">Почтовый индекс подразделения.</param>
        /// <returns>
        /// The update list.
        /// </returns>
        public Guid? UpdateList(Guid listId, string newName, string newIconUrl, Guid contactId, DateTime? dateCreated, DateTime? dateModified, int? type, Guid? orgUnitId)
        {
            // All fields are taken from the caller as given, so null dates or type are sent as
            // null rather than kept from the stored list.
            Guid? result = (Guid?)_cacheService.PostData<object>(() => _purchaseListCustomerRepository.Update(sessionState.SessionId, 
                new PurchaseList
                {
                    Id = listId, 
                    Name = newName, 
                    IconUrl = newIconUrl, 
                    ContactId = contactId, 
                    DateCreated = dateCreated, 
                    DateModified = dateModified, 
                    Type = type, 
                    OrgUnitId = orgUnitId
                }), true);
            return result;
        }

        /// <summary>
        /// Удаление закупки. 
        /// </summary>
        /// <param name="listId">Id закупки for removal.</param>
        public void RemoveList(Guid listId)
        {
            if (this.sessionState.SessionId.HasValue)
            {
                // This delete passes false as the second argument, where RemoveItem passes true.
                _cacheService.PostData(() => _purchaseListCustomerRepository.Remove(new IdentifierInputParameter { Id = listId, SessionId = this.sessionState.SessionId.Value }), false);
            }
        }
        #endregion

        /// <summary>
        /// Gets the one purchase list.
        /// </summary>
        /// <param name="listId">The list id.</param>
        /// <returns></returns>
        public PurchaseDetailModel GetOnePurchaseList(Guid listId)
        {
            // This goes straight to the repository, so the result is never read from or stored in
            // the cache.
            PurchaseList purchase = this._purchaseListCustomerRepository.GetOne(sessionState.SessionId, listId);
            
            return new PurchaseDetailModel(purchase);
        }
    }
}
