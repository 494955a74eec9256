// Stand-in for the club's OData backend, written for this project.
// The shop side: cheques, bonuses, ratings, purchase lists and their purchases, recommended lists, products,
// coupons, shops, regions, the partner, campaigns, personal campaigns, messages and the error dictionary.
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.Customer;
using Contracts.Shared;

namespace LoyaltyServer
{
    public partial class Handlers
    {
        private static List<ErrorMessage> ErrorTable()
        {
            return Errors.Select(e => new ErrorMessage { Id = CodeId(int.Parse(e.Key)), ErrorCode = int.Parse(e.Key), UserMessage = e.Value, ShowUser = true, DefaultMessage = false })
                .Concat(new[] { new ErrorMessage { Id = CodeId(0), ErrorCode = 0, UserMessage = "Неизвестная ошибка", ShowUser = true, DefaultMessage = true } })
                .ToList();
        }

        private static Guid CodeId(int code)
        {
            return new Guid(code, 0, 0, new byte[8]);
        }

        /// <summary>take/skip paging; take 0 means all.</summary>
        private static IEnumerable<T> Page<T>(IEnumerable<T> items, Call c)
        {
            var take = c.Int("take");
            items = items.Skip(Math.Max(0, c.Int("skip")));
            return take > 0 ? items.Take(take) : items;
        }

        /// <summary>The member's own cheque, or one of a card the member may manage (MyCard).</summary>
        private Cheque MyCheque(Call c, Guid? id)
        {
            var me = Me(c);
            var cheque = s.Cheques.FirstOrDefault(x => x.Id == id);
            if (cheque == null) throw Fail(NotFound);
            if (cheque.ContactId != me) MyCard(c, cheque.CardId);
            return cheque;
        }

        private PurchaseList MyList(Call c, Guid? id)
        {
            var me = Me(c);
            var list = s.PurchaseLists.FirstOrDefault(x => x.Id == id && x.ContactId == me);
            if (list == null) throw Fail(NotFound);
            return list;
        }

        private Purchase MyPurchase(Call c)
        {
            var purchase = s.Purchases.FirstOrDefault(x => x.Id == c.Id("Id"));
            if (purchase == null) throw Fail(NotFound);
            MyList(c, purchase.PurchaseListId);
            return purchase;
        }

        /// <summary>A contact's list names are unique (error 100314).</summary>
        private void CheckName(Guid contactId, string name, Guid? except)
        {
            if (string.IsNullOrWhiteSpace(name)) throw Fail(BadRequest);
            if (s.PurchaseLists.Any(x => x.ContactId == contactId && x.Id != except && string.Equals((x.Name ?? string.Empty).Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                throw Fail(ListNameTaken);
            }
        }

        private PurchaseList Counted(PurchaseList list)
        {
            list.PurchaseCount = s.Purchases.Count(x => x.PurchaseListId == list.Id);
            return list;
        }

        private static Purchase CopyTo(Purchase item, Guid listId)
        {
            return new Purchase
            {
                Id = Guid.NewGuid(), PurchaseListId = listId, ProductId = item.ProductId, ProductName = item.ProductName,
                Count = item.Count, Order = item.Order, Discount = item.Discount, PriceDiscounted = item.PriceDiscounted
            };
        }

        private void ShopOperations()
        {
            // Cheques, bonuses, ratings.
            On("Cheque/GetAllByContact", c =>
            {
                var contact = Own(c, c.Id("contactId"));
                return Reply.Set(Page(s.Cheques.Where(x => x.ContactId == contact.Id).OrderByDescending(x => x.Date), c));
            });
            On("Cheque/GetAllByCard", c =>
            {
                var card = MyCard(c, c.Id("cardId"));
                return Reply.Set(Page(s.Cheques.Where(x => x.CardId == card.Id).OrderByDescending(x => x.Date), c));
            });
            On("Cheque/Get", c => Reply.One(MyCheque(c, c.Id("Id"))));
            On("ChequeItem/GetAllByCheque", c =>
            {
                var cheque = MyCheque(c, c.Id("chequeId"));
                return Reply.Set(s.ChequeItems.Where(x => x.ChequeId == cheque.Id));
            });
            On("Bonus/GetAllByContact", c =>
            {
                var contact = Own(c, c.Id("contactId"));
                return Reply.Set(Page(s.Bonuses.Where(x => x.ContactId == contact.Id).OrderByDescending(x => x.CreatedDate), c));
            });
            On("Bonus/GetAllByCheque", c =>
            {
                var cheque = MyCheque(c, c.Id("chequeId"));
                return Reply.Set(s.Bonuses.Where(x => x.ChequeId == cheque.Id));
            });
            On("Rating/Create", c =>
            {
                var rating = c.Object<Rating>("Entity");
                if (rating == null) throw Fail(BadRequest);
                var contact = Own(c, rating.ContactId == Guid.Empty ? (Guid?)null : rating.ContactId);
                rating.Id = Guid.NewGuid();
                rating.ContactId = contact.Id;
                if (rating.ChequeId != null)
                {
                    var cheque = MyCheque(c, rating.ChequeId);
                    cheque.Score = rating.Score;
                    cheque.LowerBound = rating.LowerBound;
                    cheque.UpperBound = rating.UpperBound;
                    if (rating.OrgUnitId == Guid.Empty) rating.OrgUnitId = cheque.OrgUnitId;
                }
                s.Ratings.RemoveAll(x => x.ContactId == contact.Id && x.ChequeId == rating.ChequeId && x.OrgUnitId == rating.OrgUnitId);
                s.Ratings.Add(rating);
                return Reply.Value(rating.Id);
            });

            // Purchase lists.
            On("PurchaseList/GetAllByContact", c =>
            {
                var contact = Own(c, c.Id("contactId"));
                return Reply.Set(s.PurchaseLists.Where(x => x.ContactId == contact.Id).OrderByDescending(x => x.DateModified).Select(Counted));
            });
            On("PurchaseList/Get", c => Reply.One(Counted(MyList(c, c.Id("Id")))));
            On("PurchaseList/Create", c =>
            {
                var list = c.Object<PurchaseList>("Entity");
                if (list == null) throw Fail(BadRequest);
                var contact = Own(c, list.ContactId == Guid.Empty ? (Guid?)null : list.ContactId);
                CheckName(contact.Id, list.Name, null);
                list.Id = Guid.NewGuid();
                list.ContactId = contact.Id;
                list.Name = list.Name.Trim();
                list.Type = list.Type ?? 1;
                list.DateCreated = list.DateModified = DateTime.Now;
                s.PurchaseLists.Add(list);
                return Reply.Value(list.Id);
            });
            On("PurchaseList/Update", c =>
            {
                var entity = c.Object<PurchaseList>("Entity");
                if (entity == null) throw Fail(BadRequest);
                var list = MyList(c, entity.Id);
                CheckName(list.ContactId, entity.Name, list.Id);
                list.Name = entity.Name.Trim();
                list.IconUrl = entity.IconUrl;
                list.Type = entity.Type;
                list.OrgUnitId = entity.OrgUnitId;
                list.DateModified = DateTime.Now;
                return Reply.Value(list.Id);
            });
            On("PurchaseList/Delete", c =>
            {
                var list = MyList(c, c.Id("Id"));
                s.PurchaseLists.Remove(list);
                s.Purchases.RemoveAll(x => x.PurchaseListId == list.Id);
                return Reply.Entity(list);
            });
            On("PurchaseList/Copy", c =>
            {
                var source = MyList(c, c.Id("Id"));
                var name = c.Text("Name");
                CheckName(source.ContactId, name, null);
                var copy = new PurchaseList
                {
                    Id = Guid.NewGuid(), ContactId = source.ContactId, Name = name.Trim(), IconUrl = c.Text("IconUrl") ?? source.IconUrl,
                    Type = source.Type, OrgUnitId = source.OrgUnitId, DateCreated = DateTime.Now, DateModified = DateTime.Now
                };
                s.PurchaseLists.Add(copy);
                s.Purchases.AddRange(s.Purchases.Where(x => x.PurchaseListId == source.Id).Select(x => CopyTo(x, copy.Id)).ToList());
                return Reply.Value(copy.Id);
            });
            On("PurchaseList/Merge", c =>
            {
                // The source's items join the destination; an item of the same product adds its count.
                var target = MyList(c, c.Id("Id"));
                var source = MyList(c, c.Id("PurchaseListId"));
                if (source.Id == target.Id) throw Fail(BadRequest);
                foreach (var item in s.Purchases.Where(x => x.PurchaseListId == source.Id).ToList())
                {
                    var same = s.Purchases.FirstOrDefault(x => x.PurchaseListId == target.Id && x.ProductId == item.ProductId);
                    if (same != null) same.Count = (same.Count ?? 0) + (item.Count ?? 0);
                    else s.Purchases.Add(CopyTo(item, target.Id));
                }
                target.DateModified = DateTime.Now;
                return Reply.Value(target.Id);
            });

            // Purchases in a list, recommended lists, products.
            On("Purchase/GetAllByPurchaseList", c =>
            {
                var list = MyList(c, c.Id("purchaselistId"));
                return Reply.Set(s.Purchases.Where(x => x.PurchaseListId == list.Id).OrderBy(x => x.Order));
            });
            On("Purchase/Create", c =>
            {
                var item = c.Object<Purchase>("Entity");
                if (item == null) throw Fail(BadRequest);
                var list = MyList(c, item.PurchaseListId);
                var product = s.Product(item.ProductId);
                item.Id = Guid.NewGuid();
                item.ProductName = item.ProductName ?? product?.Name;
                item.Discount = item.Discount ?? product?.Discount;
                item.PriceDiscounted = item.PriceDiscounted ?? product?.PriceDiscounted;
                item.Count = item.Count ?? 1;
                item.Order = item.Order ?? s.Purchases.Count(x => x.PurchaseListId == list.Id) + 1;
                s.Purchases.Add(item);
                list.DateModified = DateTime.Now;
                return Reply.Value(item.Id);
            });
            On("Purchase/UpdateCount", c =>
            {
                var item = MyPurchase(c);
                item.Count = c.Decimal("Count");
                return Reply.Value(item.Id);
            });
            On("Purchase/Delete", c =>
            {
                var item = MyPurchase(c);
                s.Purchases.Remove(item);
                return Reply.Value(item.Id.ToString());
            });
            On("RecommendedList/GetAll", c => Reply.Set(s.RecommendedLists.Select(l =>
            {
                l.PurchaseCount = s.RecommendedItems.Count(x => x.PurchaseListId == l.Id);
                return l;
            })));
            On("Purchase/GetAllByRecommendedList", c =>
            {
                var id = c.Id("recommendedlistId");
                return Reply.Set(s.RecommendedItems.Where(x => x.PurchaseListId == id).OrderBy(x => x.Order));
            });
            On("Product/GetAllByPurchaseListAndOrgUnit", c =>
            {
                var id = c.Id("purchaselistid");
                return Reply.Set(s.RecommendedItems.Where(x => x.PurchaseListId == id).Select(x => s.Product(x.ProductId)).Where(p => p != null).Distinct());
            });
            On("Product/GetAllByKeywordAndOrgUnit", c =>
            {
                var keyword = (c.Text("keyword") ?? string.Empty).Trim();
                return Reply.Set(s.Products.Where(p => (p.Name ?? string.Empty).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0));
            });

            // Coupons.
            On("PurchasableCouponEmission/GetAll", c => Reply.Set(s.CouponEmissions));
            On("Coupon/GetAllByContactAndStatus", c =>
            {
                var contact = Own(c, c.Id("contactId"));
                int status;
                var any = !int.TryParse(c.Text("status"), out status);
                return Reply.Set(s.Coupons.Where(x => x.ContactId == contact.Id && (any || x.StatusType == status)).OrderByDescending(x => x.ActualStart));
            });
            On("Coupon/Purchase", c =>
            {
                // Paid from the card's active bonuses; the bought coupons come back as {"value":[...]}.
                var contact = Own(c, null);
                var card = s.CardsOf(contact.Id).FirstOrDefault(x => x.Id == c.Id("CardId"));
                if (card == null) throw Fail(CardNotOwned);
                if (card.StatusCode != ClubState.Active) throw Fail(CardBlocked);
                var emission = s.CouponEmissions.FirstOrDefault(e => e.Id == c.Id("EmissionId"));
                if (emission == null) throw Fail(NotFound);
                var quantity = Math.Max(1, c.Int("Quantity", 1));
                var cost = emission.Price * quantity;
                if (card.ActiveBalance < cost) throw Fail(NotEnoughBonuses);
                card.ActiveBalance -= cost;
                card.Balance -= cost;
                card.Credit += cost;
                var now = DateTime.Now;
                s.Bonuses.Add(new Bonus
                {
                    Id = Guid.NewGuid(), ContactId = contact.Id, CardId = card.Id, CardNumber = card.Number, CreatedDate = now, ActualStart = now,
                    OperationType = 2, Credit = cost, Remainder = card.Balance, PartnerId = s.Partner?.Id, PartnerName = s.Partner?.Name,
                    CampaignName = "Покупка купона «" + emission.Name + "»"
                });
                var coupons = Enumerable.Range(0, quantity).Select(i => new Coupon
                {
                    Id = Guid.NewGuid(), Name = emission.Name, Description = emission.Description, LogoUrl = emission.ImageUrl,
                    Number = s.NewNumber("99", 13), StatusType = ClubState.ActiveCoupon, IsActive = true, IsPurchased = true,
                    CardId = card.Id, ContactId = contact.Id, PartnerId = c.Id("PartnerId") ?? s.Partner?.Id, PartnerName = s.Partner?.Name,
                    ActualStart = now, ActualEnd = emission.ActualEnd, BarcodeVisualizationTypeCode = 1
                }).ToList();
                s.Coupons.AddRange(coupons);
                return Reply.Set(coupons);
            });

            // Shops, regions, partner, campaigns, messages, error texts.
            On("OrgUnit/Get", c => Reply.One(s.OrgUnits.FirstOrDefault(o => o.Id == c.Id("Id"))));
            On("OrgUnit/GetAllByRegion", c =>
            {
                // A region holds its own shops and those of the cities inside it.
                var id = c.Id("regionId");
                Guid parent;
                return Reply.Set(s.OrgUnits.Where(o => id == null || o.RegionId == id
                    || (o.RegionId != null && s.RegionParents.TryGetValue(o.RegionId.Value, out parent) && parent == id)));
            });
            On("Region/GetAllByType", c =>
            {
                int type;
                var any = !int.TryParse(c.Text("type"), out type);
                return Reply.Set(s.Regions.Where(r => any || r.TypeCode == type));
            });
            On("Partner/Get", c => Reply.One(s.Partner != null && s.Partner.Id == c.Id("Id") ? s.Partner : null));
            On("PartnerData/Get", c => Reply.One(s.PartnerData != null && s.PartnerData.Id == c.Id("Id") ? s.PartnerData : null));
            On("Campaign/GetAllByPartner", c =>
            {
                var partnerId = c.Id("PartnerId");
                var activeOnly = c.Bool("IsActive");
                return Reply.Set(s.Campaigns.Where(x => (partnerId == null || x.PartnerId == partnerId) && (!activeOnly || x.IsActive)).OrderByDescending(x => x.ActualStart));
            });
            On("PersonalCampaign/GetAllByContact", c =>
            {
                var contact = Own(c, c.Id("contactId"));
                return Reply.Set(s.PersonalCampaigns.Where(x => x.ContactId == contact.Id && x.CardId == null));
            });
            On("PersonalCampaign/GetAllByCard", c =>
            {
                var card = MyCard(c, c.Id("cardId"));
                return Reply.Set(s.PersonalCampaigns.Where(x => x.CardId == card.Id));
            });
            On("PrivateOfficeMessage/GetAllByContact", c => Reply.Set(s.MessagesOf(Own(c, c.Id("contactId")).Id).OrderByDescending(m => m.DateCreated)));
            On("ErrorMessage/GetAll", c => Reply.Set(ErrorTable()));
            On("ErrorMessage/GetByErrorCode", c =>
            {
                var code = c.Int("prErrorCode");
                var table = ErrorTable();
                return Reply.One(table.FirstOrDefault(e => e.ErrorCode == code) ?? table.First(e => e.DefaultMessage == true));
            });
        }
    }
}
