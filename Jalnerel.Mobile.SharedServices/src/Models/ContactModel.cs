/*
 * Copies a customer contact contract into a serializable model. It covers identity and names,
 * balances and purchase totals, consent and verification flags, the home and preferred units, and
 * the postal address parts. Address is rebuilt on every read from the state, city, street and
 * building fields, so a change to any of them shows up at once.
 */
using Contracts.Shared;
using System;
namespace Jalnerel.Mobile.SharedServices.Models
{
    [Serializable]
    public class ContactModel
	{
		public ContactModel()
		{

		}

		/// <summary>
		/// This constructor fills every property except the computed Address. No value is converted
		/// or checked.
		/// </summary>
		public ContactModel(Contact contact)
		{
			ActiveBalance = contact.ActiveBalance;
			AllowEmail = contact.AllowEmail;
			AllowSms = contact.AllowSms;
			Building = contact.Building;
			Balance = contact.Balance;
			BirthDate = contact.BirthDate;
			Credit = contact.Credit;
			Debet = contact.Debet;
			DiscountSumm = contact.DiscountSumm;
			EmailAddress = contact.EmailAddress;
			FamilyStatusCode = contact.FamilyStatusCode;
			FirstName = contact.FirstName;
			FullName = contact.FullName;
			GenderCode = contact.GenderCode;
			HasChildrenCode = contact.HasChildrenCode;
			Id = contact.Id;
			LastName = contact.LastName;
			Login = contact.Login;
			MiddleName = contact.MiddleName;
			MobilePhone = contact.MobilePhone;
			OrgUnitId = contact.OrgUnitId;
			OrgUnitName = contact.OrgUnitName;
			PartnerId = contact.PartnerId;
			PartnerName = contact.PartnerName;
			PreferredOrgUnitId = contact.PreferredOrgUnitId;
			PreferredOrgUnitName = contact.PreferredOrgUnitName;
			Quantity = contact.Quantity;
			RegistrationDate = contact.RegistrationDate;
			Street = contact.Street;
			Summ = contact.Summ;
			SummDiscounted = contact.SummDiscounted;
			CommunicationMethod = contact.CommunicationMethod;
			AllowNotification = contact.AllowNotification;
			AllowPhone = contact.AllowPhone;
			CityId = contact.CityId;
			CityName = contact.CityName;
			CodeWord = contact.CodeWord;
			EmailVerified = contact.EmailVerified;
			MobilePhoneVerified = contact.MobilePhoneVerified;
			RequestedForUpdateEmailAddress = contact.RequestedForUpdateEmailAddress;
			StateId = contact.StateId;
			StateName = contact.StateName;
		}

		public decimal ActiveBalance { get; set; }
		public bool AllowEmail { get; set; }
		public bool AllowSms { get; set; }
		public string Building { get; set; }
		public decimal Balance { get; set; }
		public DateTime? BirthDate { get; set; }
		public decimal Credit { get; set; }
		public decimal Debet { get; set; }
		public decimal DiscountSumm { get; set; }
		public string EmailAddress { get; set; }
		public int? FamilyStatusCode { get; set; }
		public string FirstName { get; set; }
		public string FullName { get; set; }
		public int GenderCode { get; set; }
		public int? HasChildrenCode { get; set; }
		public Guid Id { get; set; }
		public string LastName { get; set; }
		public string Login { get; set; }
		public string MiddleName { get; set; }
		public string MobilePhone { get; set; }
		public Guid? OrgUnitId { get; set; }
		public string OrgUnitName { get; set; }
		public Guid? PartnerId { get; set; }
		public string PartnerName { get; set; }
		public Guid? PreferredOrgUnitId { get; set; }
		public string PreferredOrgUnitName { get; set; }
		public int Quantity { get; set; }
		public DateTime? RegistrationDate { get; set; }
		public string Street { get; set; }
		public decimal Summ { get; set; }
		public decimal SummDiscounted { get; set; }
		public int? CommunicationMethod { get; set; }
		public bool AllowNotification { get; set; }
		public bool AllowPhone { get; set; }
		public Guid? CityId { get; set; }
		public string CityName { get; set; }
		public string CodeWord { get; set; }
		public bool EmailVerified { get; set; }
		public bool MobilePhoneVerified { get; set; }

		public string Address
		{
			// Builds three lines: the state, the city, then the street and building joined by a
			// space. C# concatenation treats null parts as empty text. For example, a contact with
			// only CityName A and Street B yields an empty first line, then A, then B followed by
			// a trailing space.
			get { return StateName + "\n" + CityName + "\n" + Street + " " + Building; }
		}

		/// <summary>
		/// This address is stored separately from EmailAddress, so the requested address does not
		/// replace the current one in this model.
		/// </summary>
		public string RequestedForUpdateEmailAddress { get; set; }
		public Guid? StateId { get; set; }
		public string StateName { get; set; }
	}
}
