/*
 * Declares the data contracts shared by the program: entity classes keyed by a Guid, a wrapper
 * that pairs a payload with status information, the OData error shape read from JSON, request
 * parameter classes, one status enum and two entity interfaces. Nothing here holds logic beyond
 * property storage and two constructors. Requests arrive as parameter objects that usually carry
 * an optional session Guid, and answers go back as entities, possibly wrapped in BaseResult. Every
 * class in the first namespace meets IBusinessEntity<Guid>, directly or, for User, through
 * Identity, so code constrained on that interface can read and set its Id. Newtonsoft.Json is
 * imported for the single attribute on ErrorResult.
 */
using Contracts.Shared.Enums;
using Contracts.Shared.Interfaces;
using Newtonsoft.Json;
using System;

namespace Contracts.Shared
{
    /// <summary>
    /// One bonus movement row. Debet and Credit are non-nullable decimals, so a source that omits
    /// them yields 0, while Remainder, OperationType and the actual dates are nullable and stay
    /// null when absent. Id, ContactId, CardId and CampaignId are non-nullable Guids and default to
    /// Guid.Empty rather than null. Each linked record appears as an id plus a display value
    /// (CardId with CardNumber, ChequeId with ChequeNumber and so on), and nothing here keeps the
    /// pairs consistent.
    /// </summary>
    public class Bonus : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid ContactId { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public System.DateTime? ActualStart { get; set; }
        public System.DateTime? ActualEnd { get; set; }
        public int? OperationType { get; set; }
        public decimal Debet { get; set; }
        public decimal Credit { get; set; }
        public decimal? Remainder { get; set; }
        public System.Guid CardId { get; set; }
        public string CardNumber { get; set; }
        public System.Guid? ChequeId { get; set; }
        public string ChequeNumber { get; set; }
        public System.Guid? PartnerId { get; set; }
        public string PartnerName { get; set; }
        public System.Guid CampaignId { get; set; }
        public string CampaignName { get; set; }
        public System.Guid? RuleId { get; set; }
        public string RuleName { get; set; }
        public System.Guid? ChequeItemId { get; set; }
        public string ChequeItemProductName { get; set; }
        public System.Guid? ChequeItemParentId { get; set; }
        public string ChequeItemParentNumber { get; set; }
        public string ParentName { get; set; }
        /// <summary>
        /// ParentType and OriginType are plain ints with no enum behind them in this code, so
        /// producers and consumers must agree on the values themselves.
        /// </summary>
        public int ParentType { get; set; }
        public int OriginType { get; set; }
        public System.Guid Id { get; set; }
    }

    /// <summary>
    /// Maps an ErrorCode to user-facing text. ShowUser and DefaultMessage are bool?, so null, false
    /// and true are three distinct states, and readers must decide how null is treated.
    /// </summary>
    public class ErrorMessage : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid Id { get; set; }
        public int ErrorCode { get; set; }
        public string UserMessage { get; set; }
        public bool? ShowUser { get; set; }
        public bool? DefaultMessage { get; set; }
    }

    public class VirtualCardType : IBusinessEntity<System.Guid>, IEntity
    {
        public string Description { get; set; }
        public string Name { get; set; }
        public System.Guid Id { get; set; }
        /// <summary>
        /// Nullable, so "no count supplied" (null) is distinct from a count of 0.
        /// </summary>
        public int? AvailableCards { get; set; }
    }

    /// <summary>
    /// Card snapshot with its balances. Every money and count field except the Master* ones is a
    /// non-nullable decimal or int and reads as 0 when unset, so a zero Balance cannot be told
    /// apart from a missing one. The Master* fields are nullable and stay null when not supplied.
    /// ContactId is nullable, so a card can be represented without a contact.
    /// </summary>
    public class Card : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid Id { get; set; }
        public System.Guid? ContactId { get; set; }
        public string FullName { get; set; }
        public string Number { get; set; }
        public int BonusType { get; set; }
        public string CardType { get; set; }
        public System.DateTime? StatusDate { get; set; }
        public System.DateTime? ExpiryDate { get; set; }
        public int StatusCode { get; set; }
        public int TechType { get; set; }
        public int CollaborationType { get; set; }
        public decimal Balance { get; set; }
        public decimal ActiveBalance { get; set; }
        public decimal Debet { get; set; }
        public decimal Credit { get; set; }
        public decimal Summ { get; set; }
        public decimal SummDiscounted { get; set; }
        public decimal DiscountSumm { get; set; }
        public decimal Discount { get; set; }
        public int Quantity { get; set; }
        public System.Guid? PartnerId { get; set; }
        public string PartnerName { get; set; }
        public System.Guid? OrgUnitId { get; set; }
        public string OrgUnitName { get; set; }
        public System.DateTime? ModifiedOn { get; set; }
        public string CardImageUrl { get; set; }
        public string AssistIdentifier { get; set; }
        public decimal MoneyBalance { get; set; }
        public decimal MoneyCredit { get; set; }
        public decimal MoneyDebet { get; set; }
        public decimal? MasterMoneyBalance { get; set; }
        public decimal? MasterActiveBalance { get; set; }
        /// <summary>
        /// MasterAccountId, CollaborationType and AllowMoneyWriteOff match the three values that
        /// UpdateCardAllowancesInputParameter carries for a card Id.
        /// </summary>
        public System.Guid? MasterAccountId { get; set; }
        public int? MasterAccountCardType { get; set; }
        public bool AllowMoneyWriteOff { get; set; }
    }

    public class PersonalCampaign : IBusinessEntity<System.Guid>, IEntity
    {
        public decimal? Value { get; set; }
        public decimal? GoodsQuantity { get; set; }
        public decimal? GoodsQuantityPrice { get; set; }
        /// <summary>
        /// MinGoodsQuantity is non-nullable and defaults to 0, unlike GoodsQuantity and
        /// GoodsQuantityPrice, which stay null when unset.
        /// </summary>
        public decimal MinGoodsQuantity { get; set; }
        public bool IsActive { get; set; }
        public string Description { get; set; }
        public string LogoUrl { get; set; }
        public string Name { get; set; }
        public System.DateTime? ActualEnd { get; set; }
        public System.DateTime? ActualStart { get; set; }
        public System.Guid? CardId { get; set; }
        public System.Guid? ContactId { get; set; }
        public System.Guid? PartnerId { get; set; }
        public string PartnerName { get; set; }
        public System.Guid Id { get; set; }
    }

    public class Region : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// TypeCode is nullable while TypeName is a separate string; nothing here derives one from
        /// the other.
        /// </summary>
        public int? TypeCode { get; set; }
        public string TypeName { get; set; }
        public string Description { get; set; }
    }

    public class Campaign : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid Id { get; set; }
        public System.Guid? PartnerId { get; set; }
        public string PartnerName { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public System.DateTime? ActualStart { get; set; }
        public System.DateTime? ActualEnd { get; set; }
        public string Description { get; set; }
        public string LogoUrl { get; set; }
        /// <summary>
        /// RuleHtml and LocationHtml hold markup as raw strings; no encoding or validation happens
        /// in this class.
        /// </summary>
        public string RuleHtml { get; set; }
        public string LocationHtml { get; set; }
    }

    /// <summary>
    /// Date, PartnerId, OrgUnitId and CardId are non-nullable here, while ContactId is optional.
    /// Score, LowerBound and UpperBound are nullable ints with no relation enforced between them.
    /// </summary>
    public class Cheque : IBusinessEntity<System.Guid>, IEntity
    {
        public string FullName { get; set; }
        public System.Guid? ContactId { get; set; }
        public string Number { get; set; }
        public System.DateTime Date { get; set; }
        public System.Guid PartnerId { get; set; }
        public string PartnerName { get; set; }
        public System.Guid OrgUnitId { get; set; }
        public string OrgUnitName { get; set; }
        public string OrgUnitFullName { get; set; }
        public string OrgUnitAddress { get; set; }
        public string OperationTypeName { get; set; }
        public int ChequeItemCount { get; set; }
        public int OperationTypeCode { get; set; }
        public decimal Summ { get; set; }
        public decimal Bonus { get; set; }
        public decimal PaidByBonus { get; set; }
        public decimal PaidFromMoneyAccount { get; set; }
        public System.Guid CardId { get; set; }
        public string CardNumber { get; set; }
        public decimal Discount { get; set; }
        public decimal SummDiscounted { get; set; }
        public int? Score { get; set; }
        public int? LowerBound { get; set; }
        public int? UpperBound { get; set; }
        public System.Guid Id { get; set; }
        /// <summary>
        /// OriginChequeId and OriginChequeNumber refer to another cheque by id and number and are
        /// null when unset.
        /// </summary>
        public System.Guid? OriginChequeId { get; set; }
        public string OriginChequeNumber { get; set; }
    }

    /// <summary>
    /// The person record. The consent and verification flags (AllowEmail, AllowSms, AllowPhone,
    /// AllowNotification, MobilePhoneVerified, EmailVerified) are plain bools that default to
    /// false. The registration parameters use bool? instead, so an omitted choice there can be told
    /// apart from a refused one.
    /// </summary>
    public class Contact : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid Id { get; set; }
        public string LastName { get; set; }
        public string Login { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string FullName { get; set; }
        public int GenderCode { get; set; }
        public System.DateTime? BirthDate { get; set; }
        /// <summary>
        /// GenderCode is a required int, while FamilyStatusCode and HasChildrenCode are nullable
        /// and stay null when unknown.
        /// </summary>
        public int? FamilyStatusCode { get; set; }
        public int? HasChildrenCode { get; set; }
        public string EmailAddress { get; set; }
        public string MobilePhone { get; set; }
        public bool AllowEmail { get; set; }
        public bool AllowSms { get; set; }
        public bool AllowPhone { get; set; }
        public decimal Balance { get; set; }
        public decimal ActiveBalance { get; set; }
        public decimal Debet { get; set; }
        public decimal Credit { get; set; }
        public decimal Summ { get; set; }
        public decimal SummDiscounted { get; set; }
        public decimal DiscountSumm { get; set; }
        public int Quantity { get; set; }
        public System.DateTime? RegistrationDate { get; set; }
        public System.Guid? PartnerId { get; set; }
        public string PartnerName { get; set; }
        public System.Guid? OrgUnitId { get; set; }
        public string OrgUnitName { get; set; }
        public System.Guid? PreferredOrgUnitId { get; set; }
        public string PreferredOrgUnitName { get; set; }
        public bool MobilePhoneVerified { get; set; }
        public bool EmailVerified { get; set; }
        public int? CommunicationMethod { get; set; }
        public bool AllowNotification { get; set; }
        /// <summary>
        /// DefaultCardId and DefaultCardNumber form an id and display pair; both are independent
        /// properties and may disagree if set separately.
        /// </summary>
        public System.Guid? DefaultCardId { get; set; }
        public string DefaultCardNumber { get; set; }
        public string CodeWord { get; set; }
        public System.Guid? StateId { get; set; }
        public string StateName { get; set; }
        public System.Guid? CityId { get; set; }
        public string CityName { get; set; }
        public string Street { get; set; }
        public string Building { get; set; }
        public string RequestedForUpdateEmailAddress { get; set; }
    }

    public class OrgUnit : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid Id { get; set; }
        public bool IsActive { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public System.Guid? PartnerId { get; set; }
        /// <summary>
        /// Stations is a single string, not a collection, so any list it holds must be encoded and
        /// parsed by the caller.
        /// </summary>
        public string Stations { get; set; }
        public string Description { get; set; }
        public string PartnerName { get; set; }
        public System.Guid? RegionId { get; set; }
        public string RegionName { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// Latitude and Longitude are decimal? and stay null when the unit has no coordinates
        /// supplied.
        /// </summary>
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public int? OpeningTimeCode { get; set; }
        public int? ClosingTimeCode { get; set; }
    }

    /// <summary>
    /// Minimal keyed entity holding a SessionId alongside its Id. Because User extends it, both
    /// values travel with every User.
    /// </summary>
    public class Identity : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid SessionId { get; set; }
        public System.Guid Id { get; set; }
    }

    public class Partner : IBusinessEntity<System.Guid>, IEntity
    {
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string LogoUrl { get; set; }
        public string BannerUrl { get; set; }
        public string WideBannerHtml { get; set; }
        public string CardImageUrl { get; set; }
        public string PrivateOfficeHeaderUrl { get; set; }
        public string PrivateOfficeHeaderHtml { get; set; }
        public string ProgramRulesUrl { get; set; }
        public string ProgramRulesHtml { get; set; }
        public string FaqHtml { get; set; }
        public string AccumulateHtml { get; set; }
        public string SpendHtml { get; set; }
        public decimal Debet { get; set; }
        public decimal Credit { get; set; }
        /// <summary>
        /// DebetToDay and CreditToDay sit beside Debet, Credit and Balance as independent decimals;
        /// no arithmetic links them in this class.
        /// </summary>
        public decimal DebetToDay { get; set; }
        public decimal CreditToDay { get; set; }
        public decimal Balance { get; set; }
        public string RegionName { get; set; }
        public string CityName { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string WebSite { get; set; }
        public string EmailAddress { get; set; }
        public System.Guid? AccountId { get; set; }
        public string AccountName { get; set; }
        public string PersonalDataProcessingUrl { get; set; }
    }

    /// <summary>
    /// Inherits Id and SessionId from Identity, and IBusinessEntity&lt;Guid&gt; through it, so a
    /// User can be passed wherever an Identity is expected. Fullname uses a lower-case n, unlike
    /// FullName on other classes, which matters wherever property names are matched exactly, such
    /// as serialized output.
    /// </summary>
    public class User : Contracts.Shared.Identity
    {
        public string WebAreaRoleExternalId { get; set; }
        public string WebAreaRoleName { get; set; }
        /// <summary>
        /// Nullable int; null is distinct from 0 for callers reading it.
        /// </summary>
        public int? ExpireMin { get; set; }
        public System.Guid? PartnerId { get; set; }
        public string Fullname { get; set; }
        public string Login { get; set; }
    }

    public class VirtualCardProvider : IBusinessEntity<System.Guid>, IEntity
    {
        public string Name { get; set; }
        public System.Guid Id { get; set; }
    }
}

namespace Contracts.Shared.Results
{
    /// <summary>
    /// Pairs a payload with status information. Both type parameters are unconstrained, so any
    /// entity and any info type can be combined.
    /// </summary>
    public class BaseResult<TEntity, TResultInfo>
    {
        public TEntity Entity { get; set; }
        public TResultInfo ResultInfo { get; set; }

        /// <summary>
        /// Stores both arguments as given; no null check is made, so either may be null.
        /// </summary>
        public BaseResult(TEntity entity, TResultInfo info)
        {
            Entity = entity;
            this.ResultInfo = info;
        }

        /// <summary>
        /// Parameterless constructor for serializers and object initializers. Entity and ResultInfo
        /// keep their default values (null for reference types) until set.
        /// </summary>
        public BaseResult()
        { }
    }

    /// <summary>
    /// Top-level shape of an OData JSON error body.
    /// </summary>
    public class ErrorResult
    {
        /// <summary>
        /// The JSON key contains a dot, which no C# identifier can, so the attribute maps it. For
        /// input such as {"odata.error":{"code":"X","message":{"lang":"en","value":"Bad"}}},
        /// Newtonsoft fills Error.Code with X and Error.Message.Value with Bad. The lower-case keys
        /// still match because Newtonsoft compares property names case-insensitively when reading.
        /// </summary>
        [JsonProperty("odata.error")]
        public OdataError Error { get; set; }
    }

    public class OdataError
    {
        public string Code { get; set; }
        public Message Message { get; set; }
        /// <summary>
        /// InnerError stays null when the body has no matching key.
        /// </summary>
        public Error InnerError { get; set; }
    }

    public class Message
    {
        public string Lang { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Exception chain: InternalException nests another Error, so a chain of any depth is read
    /// recursively and ends where the value is null.
    /// </summary>
    public class Error
    {
        public string Message { get; set; }
        public string Type { get; set; }
        public string StackTrace { get; set; }
        public Error InternalException { get; set; }
    }

    /// <summary>
    /// Properties are virtual so subclasses can override them. Status and Code are ints defaulting
    /// to 0, which is the same number as ResultStatus.Unknown if the two are compared by casting.
    /// </summary>
    public class ResultInfo
    {
        public virtual int Status { get; set; }
        public virtual int Code { get; set; }
        public virtual string ErrorMessage { get; set; }
    }
}

namespace Contracts.Shared.Parameters
{
    /// <summary>
    /// Carries the same registration fields as PhoneEmailRegisterInputParameter, but takes
    /// SessionId from SessionInputParameter instead of a Token. Nullable flags such as AgreeToTerms
    /// and AllowSms let an omitted value stay null rather than become false.
    /// </summary>
    public class AdvancedPhoneEmailRegistrationInputParameter : Contracts.Shared.Parameters.SessionInputParameter
    {
        public string CardNumber { get; set; }
        public string CodeWord { get; set; }
        public string MobilePhone { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Password { get; set; }
        public string SocialId { get; set; }
        public System.DateTime? BirthDate { get; set; }
        public int? GenderCode { get; set; }
        /// <summary>
        /// byte? limits SocialType to 0 through 255, or null when not given.
        /// </summary>
        public byte? SocialType { get; set; }
        public bool? AllowNotification { get; set; }
        public bool? AgreeToTerms { get; set; }
        public bool? AllowEmail { get; set; }
        public bool? AllowSms { get; set; }
        public int? CommunicationMethod { get; set; }
    }

    /// <summary>
    /// Same shape as BindCardInputParameter, except that the contact is named Id instead of
    /// ContactId, so the two are not interchangeable by property name.
    /// </summary>
    public class BindContactCardInputParameter
    {
        public System.Guid? SessionId { get; set; }
        public System.Guid? Id { get; set; }
        public System.Guid? PartnerId { get; set; }
        public string CardNumber { get; set; }
        public string CodeWord { get; set; }
    }

    /// <summary>
    /// Gets Id and SessionId from IdentifiedInputParameter and adds only the product article Guid.
    /// </summary>
    public class BindProductArticleInputParameter : Contracts.Shared.Parameters.IdentifiedInputParameter
    {
        public System.Guid? ProductArticleId { get; set; }
    }

    public class BindSocialAccountInputParameter : Contracts.Shared.Parameters.IdentifiedInputParameter
    {
        public string SocialId { get; set; }
        /// <summary>
        /// Type is an int here, while the login and registration parameters carry SocialType as
        /// byte?.
        /// </summary>
        public int Type { get; set; }
    }

    /// <summary>
    /// Every identifier is a nullable Guid, so any of them may be absent; nothing here requires
    /// one.
    /// </summary>
    public class BindVirtualCardInputParameter
    {
        public System.Guid? SessionId { get; set; }
        public System.Guid? ContactId { get; set; }
        public System.Guid? PartnerId { get; set; }
        public System.Guid? VirtualCardTypeId { get; set; }
    }

    /// <summary>
    /// Base for the bind and unbind parameters. Both Guids are nullable, so an absent value is null
    /// rather than Guid.Empty.
    /// </summary>
    public class IdentifiedInputParameter
    {
        public System.Guid? Id { get; set; }
        public System.Guid? SessionId { get; set; }
    }

    /// <summary>
    /// Has the same two properties as IdentifiedInputParameter but does not inherit from it, so it
    /// cannot be passed where that type is expected.
    /// </summary>
    public class LogoutInputParameter
    {
        public System.Guid? Id { get; set; }
        public System.Guid? SessionId { get; set; }
    }

    public class MobilePhoneVerificationInputParameter
    {
        public string Token { get; set; }
    }

    /// <summary>
    /// Carries a Token and no SessionId, unlike the Advanced variant, which has the reverse.
    /// </summary>
    public class PhoneEmailRegisterInputParameter
    {
        public string Token { get; set; }
        public string CardNumber { get; set; }
        public string CodeWord { get; set; }
        public string MobilePhone { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Password { get; set; }
        public string SocialId { get; set; }
        public System.DateTime? BirthDate { get; set; }
        public int? GenderCode { get; set; }
        public byte? SocialType { get; set; }
        public bool? AllowNotification { get; set; }
        public bool? AgreeToTerms { get; set; }
        public bool? AllowEmail { get; set; }
        public bool? AllowSms { get; set; }
        public int? CommunicationMethod { get; set; }
    }

    public class PhoneOrEmailLoginInputParameter : Contracts.Shared.Parameters.SessionInputParameter
    {
        /// <summary>
        /// A single string holds either a phone number or an email address; this class does not
        /// record which.
        /// </summary>
        public string PhoneOrEmail { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Base for several request types. SessionId is nullable, so a request sent without a session
    /// leaves it null.
    /// </summary>
    public class SessionInputParameter
    {
        public System.Guid? SessionId { get; set; }
    }

    public class SocialLoginInputParameter : Contracts.Shared.Parameters.SessionInputParameter
    {
        public string SocialId { get; set; }
        public byte? SocialType { get; set; }
    }

    /// <summary>
    /// Contact is identified by ContactId here, in contrast to Id in BindContactCardInputParameter.
    /// </summary>
    public class BindCardInputParameter
    {
        public System.Guid? SessionId { get; set; }
        public System.Guid? ContactId { get; set; }
        public System.Guid? PartnerId { get; set; }
        public string CardNumber { get; set; }
        public string CodeWord { get; set; }
    }

    /// <summary>
    /// Inherits Id, SessionId, SocialId and Type through BindSocialAccountInputParameter and
    /// IdentifiedInputParameter. IsForced is a plain bool and is false when not set.
    /// </summary>
    public class UnbindSocialAccountInputParameter : Contracts.Shared.Parameters.BindSocialAccountInputParameter
    {
        public bool IsForced { get; set; }
    }

    public class UpdateCardAllowancesInputParameter
    {
        public System.Guid? SessionId { get; set; }
        public System.Guid? Id { get; set; }
        public System.Guid? MasterAccountId { get; set; }
        /// <summary>
        /// CollaborationType and AllowMoneyWriteOff are non-nullable, so an instance always carries
        /// values for them, 0 and false if never set.
        /// </summary>
        public int CollaborationType { get; set; }
        public bool AllowMoneyWriteOff { get; set; }
    }

    /// <summary>
    /// The class constraint limits T to reference types, so EntityInputParameter&lt;Guid&gt; or
    /// &lt;int&gt; would not compile. Entity is null until assigned.
    /// </summary>
    public class EntityInputParameter<T> where T : class
    {
        public T Entity { get; set; }
        public System.Guid? SessionId { get; set; }
    }

    public class BindOrgUnitInputParameter
    {
        public System.Guid? Id { get; set; }
        public System.Guid? SessionId { get; set; }
        public System.Guid? OrgUnitId { get; set; }
    }

    /// <summary>
    /// Ip is a plain string; no address format is checked here.
    /// </summary>
    public class LoginInputParameter : Contracts.Shared.Parameters.SessionInputParameter
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string Ip { get; set; }
    }

    /// <summary>
    /// Adds Username, CodeWord, CardNumber and Ip to the inherited SessionId; all are strings and
    /// null by default.
    /// </summary>
    public class RegistrationInputParameter : Contracts.Shared.Parameters.SessionInputParameter
    {
        public string Username { get; set; }
        public string CodeWord { get; set; }
        public string CardNumber { get; set; }
        public string Ip { get; set; }
    }
}

namespace Contracts.Shared.Enums
{
    /// <summary>
    /// Unknown is 0, the default of an uninitialized field. Success is 1, and Ok is declared equal
    /// to Success, so ResultStatus.Ok == ResultStatus.Success is true and a switch cannot list both
    /// as separate cases.
    /// </summary>
    public enum ResultStatus
    {
        Unknown,
        Success,
        Failure,
        Ok = Success
    }
}

namespace Contracts.Shared.Interfaces
{
    /// <summary>
    /// The constraint requires TKey to compare and equate with its own type; Guid, int and string
    /// all qualify. Every implementer is also an IEntity.
    /// </summary>
    public interface IBusinessEntity<TKey> : IEntity where TKey : System.IComparable<TKey>, System.IEquatable<TKey>
    {
        TKey Id { get; set; }
    }

    /// <summary>
    /// Unlike IBusinessEntity, TKey is unconstrained and the member is Token rather than Id.
    /// </summary>
    public interface IResponse<TKey> : IEntity
    {
        TKey Token { get; set; }
    }
}
