/*
 * Reads QuestionChoice entities, keyed by Guid, through the base OData repository and adds one
 * query listing the choices for a question.
 */
using System;
using System.Collections.Generic;
using Contracts.Questionary;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Metadata;


namespace DataProviders.Odata.Mobile.Customer
{
	[DataProviderAttribute(DataProviderType.Mobile, false)]
    public class QuestionChoiceCustomerOdataRepository : BaseOdataRepository<QuestionChoice, Guid>, IQuestionChoiceCustomerRepository
    {
		public QuestionChoiceCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<QuestionChoice> GetAllByQuestion(Guid? sessionId , Guid? questionId)
		{
			// The session and question ids are sent as strings, empty when null, under the
			// operation name "GetAllByQuestion".
			return GetEntitySet(new { sessionId = sessionId.ToString(), questionId = questionId.ToString()}, "GetAllByQuestion");
			}
    }
}
