/*
 * Declares one call that creates an InquiryIdentity from a token parameter and returns it inside a
 * BaseResult typed with ResultInfo.
 */
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Questionary;
using Contracts.Shared.Results;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by InquiryIdentityCustomerOdataRepository.
    /// </summary>
    public interface IInquiryIdentityCustomerRepository
    {
        BaseResult<InquiryIdentity, ResultInfo> CreateByInquiryToken(TokenInputParameter parameter);
    }
}
