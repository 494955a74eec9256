using Contracts.Questionary;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by QuestionAnswerCustomerOdataRepository.
    /// </summary>
    public interface IQuestionAnswerCustomerRepository
    {
        IEnumerable<QuestionAnswer> GetAllByQuestionAndInquiry(Guid? sessionId , Guid? questionId , Guid? inquiryId);
    }
}
