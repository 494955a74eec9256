/*
 * Lists a contact's inquiries, reads one by id, issues an inquiry token, and starts or completes
 * an inquiry for a contact; the result types are written with full namespaces.
 */
using Contracts.Customer;
using Contracts.Questionary;
using Contracts.Questionary.Parameters;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by InquiryCustomerOdataRepository.
    /// </summary>
    public interface IInquiryCustomerRepository
    {
        IEnumerable<Inquiry> GetAllByContact(Guid? sessionId, Guid? contactId);
        Contracts.Shared.Results.BaseResult<string, Contracts.Shared.Results.ResultInfo> GenerateToken(GenerateInquiryTokenInputParameter parameter);
        Contracts.Shared.Results.BaseResult<Guid, Contracts.Shared.Results.ResultInfo> CompleteForContact(InquiryChangeStatusInputParameter parameter);
        /// <summary>
        /// StartForContact and CompleteForContact share InquiryChangeStatusInputParameter, and both
        /// return a Guid in their result.
        /// </summary>
        Contracts.Shared.Results.BaseResult<Guid, Contracts.Shared.Results.ResultInfo> StartForContact(InquiryChangeStatusInputParameter parameter);
        /// <summary>
        /// Get reads one inquiry by key like GetOne, but it is declared here rather than inherited
        /// from IGetOneRepository.
        /// </summary>
        Inquiry Get(Guid? sessionId, Guid? id);
    }
}
