/*
 * Reads QuestionAnswer entities, keyed by Guid, over the OData client and adds one query that
 * takes a question id and an inquiry id together.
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
    public class QuestionAnswerCustomerOdataRepository : BaseOdataRepository<QuestionAnswer, Guid>, IQuestionAnswerCustomerRepository
    {
		public QuestionAnswerCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<QuestionAnswer> GetAllByQuestionAndInquiry(Guid? sessionId , Guid? questionId , Guid? inquiryId)
		{
			// Three ids go out here, session, question and inquiry, each turned to a string before
			// the call; a null id becomes an empty string.
			return GetEntitySet(new { sessionId = sessionId.ToString(), questionId = questionId.ToString(), inquiryId = inquiryId.ToString()}, "GetAllByQuestionAndInquiry");
			}
    }
}
