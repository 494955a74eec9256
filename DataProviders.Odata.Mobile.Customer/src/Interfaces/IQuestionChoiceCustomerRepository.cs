using Contracts.Questionary;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by QuestionChoiceCustomerOdataRepository.
    /// </summary>
    public interface IQuestionChoiceCustomerRepository
    {
        IEnumerable<QuestionChoice> GetAllByQuestion(Guid? sessionId , Guid? questionId);
    }
}
