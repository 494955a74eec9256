/*
 * Reads Question entities, keyed by Guid, by questionary, and posts answer bindings and updates.
 * The answer actions use PostForString with Guid as the second type argument and return a
 * BaseResult<Guid, ResultInfo>. Get is given as an explicit interface member.
 */
using System;
using System.Collections.Generic;
using Contracts.Questionary;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Metadata;
using Contracts.Shared.Results;
using Contracts.Questionary.Parameters;


namespace DataProviders.Odata.Mobile.Customer
{
	[DataProviderAttribute(DataProviderType.Mobile, false)]
    public class QuestionCustomerOdataRepository : BaseOdataRepository<Question, Guid>, IQuestionCustomerRepository
    {
		public QuestionCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<Question> GetAllByQuestionary(Guid? sessionId , Guid? questionaryId)
		{
			// Sends sessionId and questionaryId as strings, empty for null, under
			// "GetAllByQuestionary".
			return GetEntitySet(new { sessionId = sessionId.ToString(), questionaryId = questionaryId.ToString()}, "GetAllByQuestionary");
			}

	    public BaseResult<Guid, ResultInfo> BindQuestionAnswer(BindQuestionAnswerInputParameter parameter)
	    {
            // Posts the bind parameter under "BindQuestionAnswer"; the result type carries a Guid
            // together with a ResultInfo.
            return PostForString<BindQuestionAnswerInputParameter, Guid>(parameter, "BindQuestionAnswer");
        }

	    public BaseResult<Guid, ResultInfo> UpdateQuestionAnswers(UpdateQuestionAnswersInputParameter parameter)
	    {
            // Same call shape as BindQuestionAnswer, with its own parameter type and the operation
            // "UpdateQuestionAnswers".
            return PostForString<UpdateQuestionAnswersInputParameter, Guid>(parameter, "UpdateQuestionAnswers"); 
        }

        Question IQuestionCustomerRepository.Get(Guid? sessionId, Guid? id)
        {
            // An explicit interface member cannot be called by its simple name, so this call
            // reaches the class's accessible Get and does not recurse.
            return Get(sessionId, id);
        }
    }
}
