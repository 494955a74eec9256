/*
 * Lists the questions of a questionary, reads one question by id, and binds or updates its
 * answers.
 */
using Contracts.Questionary;
using Contracts.Questionary.Parameters;
using Contracts.Shared.Results;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by QuestionCustomerOdataRepository.
    /// </summary>
    public interface IQuestionCustomerRepository
    {
        IEnumerable<Question> GetAllByQuestionary(Guid? sessionId , Guid? questionaryId);
        /// <summary>
        /// BindQuestionAnswer takes a single-answer parameter and UpdateQuestionAnswers a plural
        /// one, and both return a Guid in their result.
        /// </summary>
        BaseResult<Guid, ResultInfo> BindQuestionAnswer(BindQuestionAnswerInputParameter parameter);
        BaseResult<Guid, ResultInfo> UpdateQuestionAnswers(UpdateQuestionAnswersInputParameter parameter);
        Question Get(Guid? sessionId, Guid? id);
    }
}
