using Contracts.Questionary;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by QuestionaryCustomerOdataRepository.
    /// </summary>
    public interface IQuestionaryCustomerRepository
    {
        Questionary Get(Guid? sessionId, Guid? id);
    }
}
