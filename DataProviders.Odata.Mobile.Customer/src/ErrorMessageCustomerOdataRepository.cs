/*
 * Customer-side error message repository that only forwards the OData client to
 * ErrorMessageSharedOdataRepository, so all behaviour comes from that base. Unlike most
 * repositories here, it has no DataProvider attribute.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;

    /// <summary>
    /// The error message customer odata repository.
    /// </summary>
    public class ErrorMessageCustomerOdataRepository : ErrorMessageSharedOdataRepository, IErrorMessageCustomerRepository, IErrorMessageSharedRepository
    {
        #region Constructors and Destructors

        public ErrorMessageCustomerOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }

        #endregion
    }
}
