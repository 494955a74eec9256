// Stand-in for the club's OData backend, written for this project.
// The state in memory: reference data and the seeded member come from seed.json; users, sessions, cards,
// bonuses, cheques, lists, coupons, messages, children and social accounts change with the requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Contracts.Customer;
using Contracts.Shared;
using Newtonsoft.Json.Linq;

namespace LoyaltyServer
{
    /// <summary>A request waiting for its one-time code (registration, password, phone, e-mail, card union).</summary>
    public class Pending
    {
        public string Kind { get; set; }
        public string Code { get; set; }
        public bool Confirmed { get; set; }
        public Guid ContactId { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public Guid CardId { get; set; }
        public Guid TargetCardId { get; set; }
        public Guid MasterAccountId { get; set; }
    }

    public class ClubState
    {
        public const int Active = 1, Blocked = 3, FullCard = 2, AdditionalCard = 1, ActiveCoupon = 3;

        private readonly Random random = new Random();

        public object Sync { get; } = new object();
        public Partner Partner { get; set; }
        public PartnerData PartnerData { get; set; }
        public List<Region> Regions { get; set; } = new List<Region>();
        public Dictionary<Guid, Guid> RegionParents { get; } = new Dictionary<Guid, Guid>();
        public List<OrgUnit> OrgUnits { get; set; } = new List<OrgUnit>();
        public List<Campaign> Campaigns { get; set; } = new List<Campaign>();
        public List<PersonalCampaign> PersonalCampaigns { get; set; } = new List<PersonalCampaign>();
        public List<PurchasableCouponEmission> CouponEmissions { get; set; } = new List<PurchasableCouponEmission>();
        public List<Product> Products { get; set; } = new List<Product>();
        public List<ProductGroup> ProductGroups { get; set; } = new List<ProductGroup>();
        public List<RecommendedList> RecommendedLists { get; set; } = new List<RecommendedList>();
        public List<Purchase> RecommendedItems { get; } = new List<Purchase>();

        public List<Contact> Contacts { get; set; } = new List<Contact>();
        public Dictionary<Guid, string> Passwords { get; } = new Dictionary<Guid, string>();
        public Dictionary<Guid, Guid> Sessions { get; } = new Dictionary<Guid, Guid>();
        public List<Card> Cards { get; set; } = new List<Card>();
        public Dictionary<Guid, string> CodeWords { get; } = new Dictionary<Guid, string>();
        public List<MasterAccount> MasterAccounts { get; } = new List<MasterAccount>();
        public Dictionary<Guid, HashSet<Guid>> DeniedGroups { get; } = new Dictionary<Guid, HashSet<Guid>>();
        public List<Cheque> Cheques { get; set; } = new List<Cheque>();
        public List<ChequeItem> ChequeItems { get; set; } = new List<ChequeItem>();
        public List<Bonus> Bonuses { get; set; } = new List<Bonus>();
        public List<Coupon> Coupons { get; set; } = new List<Coupon>();
        public Dictionary<Guid, List<PrivateOfficeMessage>> Messages { get; } = new Dictionary<Guid, List<PrivateOfficeMessage>>();
        public List<PurchaseList> PurchaseLists { get; set; } = new List<PurchaseList>();
        public List<Purchase> Purchases { get; set; } = new List<Purchase>();
        public List<Child> Children { get; set; } = new List<Child>();
        public List<SocialAccount> SocialAccounts { get; set; } = new List<SocialAccount>();
        public List<Rating> Ratings { get; } = new List<Rating>();
        public Dictionary<string, Pending> Pendings { get; } = new Dictionary<string, Pending>();

        /// <summary>The last one-time code sent by SMS or e-mail (also printed on the console).</summary>
        public string LastCode { get; private set; }

        public static ClubState Load(string path)
        {
            var seed = JObject.Parse(File.ReadAllText(path));
            var state = new ClubState
            {
                Partner = seed["Partner"]?.ToObject<Partner>(),
                PartnerData = seed["PartnerData"]?.ToObject<PartnerData>(),
                Regions = Read<Region>(seed, "Regions"),
                OrgUnits = Read<OrgUnit>(seed, "OrgUnits"),
                Campaigns = Read<Campaign>(seed, "Campaigns"),
                PersonalCampaigns = Read<PersonalCampaign>(seed, "PersonalCampaigns"),
                CouponEmissions = Read<PurchasableCouponEmission>(seed, "CouponEmissions"),
                Products = Read<Product>(seed, "Products"),
                ProductGroups = Read<ProductGroup>(seed, "ProductGroups"),
                RecommendedLists = Read<RecommendedList>(seed, "RecommendedLists"),
                Contacts = Read<Contact>(seed, "Contacts"),
                Cards = Read<Card>(seed, "Cards"),
                Cheques = Read<Cheque>(seed, "Cheques"),
                ChequeItems = Read<ChequeItem>(seed, "ChequeItems"),
                Bonuses = Read<Bonus>(seed, "Bonuses"),
                Coupons = Read<Coupon>(seed, "Coupons"),
                PurchaseLists = Read<PurchaseList>(seed, "PurchaseLists"),
                Purchases = Read<Purchase>(seed, "Purchases"),
                Children = Read<Child>(seed, "Children"),
                SocialAccounts = Read<SocialAccount>(seed, "SocialAccounts")
            };
            // Fields the entities do not carry: a region's parent, a card's code word, a contact's password,
            // a message's contact, the items of a recommended list.
            foreach (var region in Items(seed, "Regions").Where(r => r["ParentId"] != null))
            {
                state.RegionParents[(Guid)region["Id"]] = (Guid)region["ParentId"];
            }
            foreach (var card in Items(seed, "Cards")) state.CodeWords[(Guid)card["Id"]] = (string)card["CodeWord"];
            foreach (var contact in Items(seed, "Contacts")) state.Passwords[(Guid)contact["Id"]] = (string)contact["Password"];
            foreach (var message in Items(seed, "Messages"))
            {
                state.MessagesOf((Guid)message["ContactId"]).Add(message.ToObject<PrivateOfficeMessage>());
            }
            foreach (var list in Items(seed, "RecommendedLists"))
            {
                foreach (var item in (list["Purchases"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    var purchase = item.ToObject<Purchase>();
                    purchase.Id = purchase.Id == Guid.Empty ? Guid.NewGuid() : purchase.Id;
                    purchase.PurchaseListId = (Guid)list["Id"];
                    purchase.ProductName = purchase.ProductName ?? state.Product(purchase.ProductId)?.Name;
                    state.RecommendedItems.Add(purchase);
                }
            }
            return state;
        }

        private static IEnumerable<JObject> Items(JObject seed, string name)
        {
            return (seed[name] as JArray ?? new JArray()).OfType<JObject>();
        }

        private static List<T> Read<T>(JObject seed, string name)
        {
            return Items(seed, name).Select(item => item.ToObject<T>()).ToList();
        }

        /// <summary>Makes a one-time code, prints it as the SMS or e-mail the backend would send, and keeps it.</summary>
        public string SendCode(string channel, string to, string purpose)
        {
            var code = random.Next(1000, 10000).ToString();
            LastCode = code;
            Console.WriteLine("[{0} to {1}] {2}: {3}", channel, to, purpose, code);
            return code;
        }

        public string AddPending(Pending pending)
        {
            var token = Guid.NewGuid().ToString("N");
            Pendings[token] = pending;
            return token;
        }

        public string NewNumber(string prefix, int length)
        {
            var text = prefix;
            while (text.Length < length) text += random.Next(10).ToString();
            return text;
        }

        public static string Digits(string phone)
        {
            return new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
        }

        public Contact ContactByPhone(string phone)
        {
            var digits = Digits(phone);
            return digits.Length == 0 ? null : Contacts.FirstOrDefault(c => Digits(c.MobilePhone) == digits);
        }

        public Contact ContactByEmail(string email)
        {
            return string.IsNullOrWhiteSpace(email) ? null
                : Contacts.FirstOrDefault(c => string.Equals(c.EmailAddress, email.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public Contact Contact(Guid id)
        {
            return Contacts.FirstOrDefault(c => c.Id == id);
        }

        public Product Product(Guid id)
        {
            return Products.FirstOrDefault(p => p.Id == id);
        }

        public Card CardByNumber(string number)
        {
            var digits = Digits(number);
            return digits.Length == 0 ? null : Cards.FirstOrDefault(c => Digits(c.Number) == digits);
        }

        public List<Card> CardsOf(Guid contactId)
        {
            return Cards.Where(c => c.ContactId == contactId).ToList();
        }

        public List<PrivateOfficeMessage> MessagesOf(Guid contactId)
        {
            List<PrivateOfficeMessage> list;
            if (!Messages.TryGetValue(contactId, out list)) Messages[contactId] = list = new List<PrivateOfficeMessage>();
            return list;
        }

        /// <summary>Fills the contact's derived fields (balances, totals, default card, names) from the rest of the state.</summary>
        public Contact Refresh(Contact contact)
        {
            var cards = CardsOf(contact.Id);
            var cheques = Cheques.Where(c => c.ContactId == contact.Id).ToList();
            contact.Balance = cards.Sum(c => c.Balance);
            contact.ActiveBalance = cards.Sum(c => c.ActiveBalance);
            contact.Debet = cards.Sum(c => c.Debet);
            contact.Credit = cards.Sum(c => c.Credit);
            contact.Summ = cheques.Sum(c => c.Summ);
            contact.SummDiscounted = cheques.Sum(c => c.SummDiscounted);
            contact.DiscountSumm = contact.Summ - contact.SummDiscounted;
            contact.Quantity = cheques.Count;
            contact.FullName = string.Join(" ", new[] { contact.LastName, contact.FirstName, contact.MiddleName }.Where(s => !string.IsNullOrEmpty(s)));
            var card = cards.FirstOrDefault(c => c.Id == contact.DefaultCardId) ?? cards.FirstOrDefault(c => c.StatusCode == Active);
            contact.DefaultCardId = card?.Id;
            contact.DefaultCardNumber = card?.Number;
            contact.PartnerName = Partner?.Name;
            contact.CityName = Regions.FirstOrDefault(r => r.Id == contact.CityId)?.Name;
            contact.StateName = Regions.FirstOrDefault(r => r.Id == contact.StateId)?.Name;
            contact.PreferredOrgUnitName = OrgUnits.FirstOrDefault(o => o.Id == contact.PreferredOrgUnitId)?.Name;
            return contact;
        }
    }
}
