/*
 * Keeps purchase lists that exist only on the device in App.CacheService under two keys:
 * PurchareListCache holds list headers, and PurchareProductListCache holds articles linked to a
 * list by PurchaseListId. The extension methods on IAccountService read a whole stored list,
 * change it in memory and write the whole list back. Copy and merge check whether each list id is
 * in the header cache, and then work on the cache, on App.PurchaseService, or on both.
 * CacheCreatePurchares moves cached lists that have articles to the server and then deletes them
 * from the cache.
 */
using System;
using System.Linq;
using Jalnerel.Mobile.SharedServices.Models;
using System.Collections.Generic;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Purchase;
using CommonServiceLocator;
using Jalnerel.Mobile.Services;

namespace Jalnerel.Mobile.Helpers
{
    public static class AccountPurchareCache
    {
        /// <summary>
        /// A missing cache entry gives a new empty list, so callers never get null.
        /// </summary>
        private static List<PurchaseDetailModel> GetPurchareList()
        {
            return App.CacheService.Get<List<PurchaseDetailModel>>("PurchareListCache") ?? new List<PurchaseDetailModel>();
        }

        /// <summary>
        /// Uploads cached lists to the server. Each list is created through
        /// App.PurchaseService.Add, its articles are added to the new server id, and the local list
        /// and its articles are then removed. Any other error code shows a dialog and stops the
        /// whole run, which leaves later lists in the cache.
        /// </summary>
        public static void CacheCreatePurchares(this IAccountService iAccountService)
        {
            var error = "100314";
            var localPurchares = iAccountService.CacheGetPurchases();

            foreach (var purchareModel in localPurchares)
            {
                // PurchaseCount comes from CacheGetPurchases as the number of articles, so a
                // cached list with 0 articles is skipped and stays local.
                if (purchareModel.PurchaseCount == default(int?) || purchareModel.PurchaseCount != 0)
                {
                    var numbered = 0;
                    Guid? newPurchareId = null;

                    error = "100314";
                    try
                    {
                        var suffix = string.Empty;
                        // Add is retried while it returns no id and the error code is 100314, with
                        // a numbered suffix on the title. The first try sends the plain title, the
                        // second appends 1 and the third appends 2.
                        while (!newPurchareId.HasValue && error == "100314")
                        {
                            if (numbered > 0)
                            {
                                suffix = string.Format(" Копия {0}", numbered);
                            }
                            newPurchareId = App.PurchaseService.Add(purchareModel.IconUrl,
                                                                     string.Format("{0}{1}", purchareModel.Title, suffix),
                                                                    purchareModel.OrgUnitId, out error);
                            numbered = numbered + 1;
                            if (!newPurchareId.HasValue && error != "100314")
                            {
                                DialogService.ShowError(string.Format("Ошибка, код: {0}", error));
                                return;
                            }

                        }

                        // Articles arrive numbered 1, 2, 3… by CacheGetArticleListByPurchareId,
                        // and those numbers are passed to AddItem.
                        var products = iAccountService.CacheGetArticleListByPurchareId(purchareModel.Id);

                        foreach (var article in products)
                        {
                            if (newPurchareId.HasValue)
                            {
                                ServiceLocator.Current.GetInstance<IPurchaseService>().AddItem(article.ProductId, newPurchareId.Value, article.Number, article.Count);
                            }
                        }
                        // Removal happens only after the loop above succeeded, because a failed
                        // Add returns from the method first.
                        iAccountService.CacheRemovePurchase(purchareModel.Id);
                    }
                    catch (Exception)
                    {
                        
                    }
                }
            }
        }

        /// <summary>
        /// A group join of headers with cached articles. PurchaseCount is the number of articles
        /// whose PurchaseListId equals the header Id, so a list with none gets 0.
        /// </summary>
        public static IEnumerable<PurchaseDetailModel> CacheGetPurchases(this IAccountService iAccountService)
        {
            var products = iAccountService.CacheGetArticleList();
            var purchares = GetPurchareList();
            return (from p in purchares
                    join ar in products on p.Id equals ar.PurchaseListId into pr
                    select new PurchaseDetailModel
                    {
                        Id = p.Id,
                        DateCreated = p.DateCreated,
                        DateModified = p.DateModified,
                        IconUrl = p.IconUrl,
                        PurchaseCount = pr.Count(),
                        Title = p.Title,
                        OrgUnitId = p.OrgUnitId
                    }).AsEnumerable();
        }

        /// <summary>
        /// A list counts as local only when its id is in the header cache. Otherwise the copy and
        /// merge methods treat the id as a server list.
        /// </summary>
        public static bool IsCachePurchase(this IAccountService iAccountService, Guid purchareId)
        {
            return GetPurchareList().Any(a => a.Id.Equals(purchareId));
        }

        public static void PurchaseCopy(this IAccountService iAccountService, Guid purchareId, string title)
        {
            if (iAccountService.IsCachePurchase(purchareId))
            {
                var purchareModel = GetPurchareList().FirstOrDefault(w => w.Id.Equals(purchareId));
                var purchareProducts = iAccountService.CacheGetArticleListByPurchareId(purchareId);

                // The fetched header gets a new title and both dates, and CacheAddPurchase then
                // replaces its Id with a new Guid.
                purchareModel.Title = string.Format("{0}", title);
                purchareModel.DateCreated = DateTime.Now;
                purchareModel.DateModified = DateTime.Now;
                var newPurchareId = iAccountService.CacheAddPurchase(purchareModel);

                // Article numbers are not copied, and each copy points at the new list id.
                iAccountService.CacheAddArticles(purchareProducts.Select(s => new ArticleUserDetailModel
                {
                    Count = s.Count,
                    ProductId = s.ProductId,
                    PurchaseListId = newPurchareId,
                    Discount = s.Discount,
                    Title = s.Title,
                    PriceDiscounted = s.PriceDiscounted,
                }));
            }
            else
            {
                App.PurchaseService.CopyList(purchareId, string.Format("{0}", title), string.Empty);
            }
        }


        /// <summary>
        /// Moves the source list's articles into the parent list. There are four cases, depending
        /// on which of the two ids are in the header cache.
        /// </summary>
        public static void PurchaseMerge(this IAccountService iAccountService, Guid parentPurchareId, Guid soursePurchareProductId)
        {
            if (iAccountService.IsCachePurchase(parentPurchareId) && iAccountService.IsCachePurchase(soursePurchareProductId))
            {
                var purchareProducts = iAccountService.CacheGetArticleListByPurchareId(soursePurchareProductId);
                // CacheAddArticles adds counts together for products that the parent already
                // holds, and adds the other products as new entries.
                iAccountService.CacheAddArticles(purchareProducts.Select(s => new ArticleUserDetailModel
                {
                    Count = s.Count,
                    ProductId = s.ProductId,
                    PurchaseListId = parentPurchareId,
                    Discount = s.Discount,
                    PriceDiscounted = s.PriceDiscounted,
                    Title = s.Title
                }));

                iAccountService.CacheRemovePurchase(soursePurchareProductId);
            }
            //Изменился тип покупки с облачного на локальный
            else if (iAccountService.IsCachePurchase(parentPurchareId) && !iAccountService.IsCachePurchase(soursePurchareProductId))
            {
                // The server source list is read but not deleted here.
                var purchareProducts = App.PurchaseService.GetAllByPurchaseList(soursePurchareProductId);
                iAccountService.CacheAddArticles(purchareProducts.Select(s => new ArticleUserDetailModel
                {
                    Count = s.Count,
                    ProductId = s.ProductId,
                    PurchaseListId = parentPurchareId,
                    Discount = s.Discount,
                    PriceDiscounted = s.PriceDiscounted,
                    Title = s.Title
                }));
            }
            //Изменился тип покупки с локального на серверный
            else if (!iAccountService.IsCachePurchase(parentPurchareId) && iAccountService.IsCachePurchase(soursePurchareProductId))
            {
                var purchareProducts = iAccountService.CacheGetArticleListByPurchareId(soursePurchareProductId);
                foreach (var article in purchareProducts)
                {
                    App.PurchaseService.AddItem(article.ProductId, parentPurchareId, article.Number, article.PriceDiscounted);
                }
                iAccountService.CacheRemovePurchase(soursePurchareProductId);
            }
            else
            {
                App.PurchaseService.MergeList(parentPurchareId, soursePurchareProductId);
            }
        }

        /// <summary>
        /// Any Id already on the model is overwritten with a fresh Guid before it is appended and
        /// stored. The new id is returned so that callers can attach articles to it.
        /// </summary>
        public static Guid CacheAddPurchase(this IAccountService iAccountService, PurchaseDetailModel purchaseDetailModel)
        {
            var localPurchares = GetPurchareList();
            purchaseDetailModel.Id = Guid.NewGuid();
            localPurchares.Add(purchaseDetailModel);
            App.CacheService.Put("PurchareListCache", localPurchares);

            return purchaseDetailModel.Id;
        }

        public static void CacheRemovePurchase(this IAccountService iAccountService, Guid purchaseId)
        {
            var localPurchares = GetPurchareList();
            var localArticles = iAccountService.CacheGetArticleList();
            // Both the header and every article tied to that list id are dropped, so no articles
            // are left behind for a list that no longer exists.
            localPurchares = localPurchares.Where(w => !w.Id.Equals(purchaseId)).ToList();
            localArticles = localArticles.Where(w => !w.PurchaseListId.Equals(purchaseId)).ToList();
            App.CacheService.Put("PurchareListCache", localPurchares);
            App.CacheService.Put("PurchareProductListCache", localArticles);
        }

        /// <summary>
        /// Only DateModified, IconUrl, Title and OrgUnitId change. An id that is not cached leaves
        /// the data as it was, and the list is still written back.
        /// </summary>
        public static void CacheUpdatePurchase(this IAccountService iAccountService, Guid purchaseId, PurchaseDetailModel purchaseDetailModel)
        {
            var localPurchares = GetPurchareList();
            foreach (var purchareModel in localPurchares)
            {
                if (purchareModel.Id.Equals(purchaseId))
                {
                    purchareModel.DateModified = DateTime.Now;
                    purchareModel.IconUrl = purchaseDetailModel.IconUrl;
                    purchareModel.Title = purchaseDetailModel.Title;
                    purchareModel.OrgUnitId = purchaseDetailModel.OrgUnitId;
                }
            }
            App.CacheService.Put("PurchareListCache", localPurchares);
        }


        public static List<ArticleUserDetailModel> CacheGetArticleList(this IAccountService iAccountService)
        {
            return App.CacheService.Get<List<ArticleUserDetailModel>>("PurchareProductListCache") ?? new List<ArticleUserDetailModel>();
        }

        /// <summary>
        /// Returns new article objects, so editing them does not change the cache. The counter is
        /// captured by the lambda, so numbers 1, 2, 3… are assigned in cache order while the result
        /// is enumerated.
        /// </summary>
        public static IEnumerable<ArticleUserDetailModel> CacheGetArticleListByPurchareId(this IAccountService iAccountService, Guid purchareId)
        {
            var articles = iAccountService.CacheGetArticleList();
            var number = 1;

            return articles.Where(w => w.PurchaseListId.Equals(purchareId)).Select(s => new ArticleUserDetailModel
            {
                Count = s.Count,
                ProductId = s.ProductId,
                PurchaseListId = s.PurchaseListId,
                Discount = s.Discount,
                PriceDiscounted = s.PriceDiscounted,
                Title = s.Title,
                Number = number++
            }).AsEnumerable();
        }

        /// <summary>
        /// Every cached entry that matches both the product id and the list id gets the given
        /// count. The entire article list is then written back.
        /// </summary>
        public static void CacheUpdateArticle(this IAccountService iAccountService, ArticleUserDetailModel article, int count)
        {
            var localPurchares = iAccountService.CacheGetArticleList();

            foreach (var purchare in localPurchares)
            {
                if (purchare.ProductId.Equals(article.ProductId))
                {
                    if (purchare.PurchaseListId.Equals(article.PurchaseListId))
                    {
                        purchare.Count = count;
                    }
                }
            }

            App.CacheService.Put("PurchareProductListCache", localPurchares);
        }

        public static void CacheRemoveArticle(this IAccountService iAccountService, ArticleUserDetailModel article)
        {
            var localPurchares = iAccountService.CacheGetArticleList();
            // An entry is kept unless both ids match. Removing product P from list A leaves P in
            // list B.
            localPurchares = localPurchares.Where(w => !w.ProductId.Equals(article.ProductId) ||
                                                       !w.PurchaseListId.Equals(article.PurchaseListId)).ToList();
            App.CacheService.Put("PurchareProductListCache", localPurchares);
        }

        /// <summary>
        /// Wraps a single article so that the merging rules of CacheAddArticles apply to it.
        /// </summary>
        public static void CacheAddArticle(this IAccountService iAccountService, ArticleUserDetailModel article)
        {
            iAccountService.CacheAddArticles(Enumerable.Repeat(article,1));
        }

        /// <summary>
        /// An article already present for the same product and list is not duplicated; its count is
        /// increased instead.
        /// </summary>
        public static void CacheAddArticles(this IAccountService iAccountService, IEnumerable<ArticleUserDetailModel> articles)
        {
            var localPurchares = iAccountService.CacheGetArticleList();

            foreach (var article in articles)
            {
                if (localPurchares.Any(a => a.ProductId.Equals(article.ProductId) && a.PurchaseListId.Equals(article.PurchaseListId)))
                {
                    var localArticle = localPurchares.FirstOrDefault(a => a.ProductId.Equals(article.ProductId) && a.PurchaseListId.Equals(article.PurchaseListId));
                    // An incoming count of 0 adds 1, and otherwise the incoming count is added.
                    // For example, 2 cached plus 3 incoming gives 5, while 2 cached plus an
                    // incoming 0 gives 3.
                    App.AccountService.CacheUpdateArticle(article, (article.Count == default(int) ? localArticle.Count += 1 : localArticle.Count += article.Count));
                }
                else
                {
                    localPurchares.Add(article);
                    // The list is stored after each addition, so later checks and
                    // CacheUpdateArticle calls in this loop read the article just added.
                    App.CacheService.Put("PurchareProductListCache", localPurchares);
                }
            }      
        }
    }
}
