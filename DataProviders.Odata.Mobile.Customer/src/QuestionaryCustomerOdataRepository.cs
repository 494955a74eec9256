/*
 * Serves Questionary entities, keyed by Guid, through the base repository and meets the
 * interface's Get with an explicit member that forwards to the inherited Get.
 */
using System;
using Contracts.Questionary;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Metadata;


namespace DataProviders.Odata.Mobile.Customer
{
	[DataProviderAttribute(DataProviderType.Mobile, false)]
    public class QuestionaryCustomerOdataRepository : BaseOdataRepository<Questionary, Guid>, IQuestionaryCustomerRepository
    {
		public QuestionaryCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

        Questionary IQuestionaryCustomerRepository.Get(Guid? sessionId, Guid? id)
        {
            // Explicit implementations are not found by simple-name lookup, so this resolves to
            // the accessible Get rather than calling itself.
            return Get(sessionId, id);
        }
    }
}
