using System;
using DataProviders.Odata.Mobile.Shared.Interfaces;

namespace Jalnerel.Mobile.DataAccess
{
    /// <summary>
    /// The OData service address: the ODATA_URL environment variable when set, else the default
    /// (which the app's Constants.OdataUrl also reads).
    /// </summary>
    public class CustomerServiceContext : IServiceContext
    {
        public const string DefaultServiceReference =
            "http://mob-app.example:8080/CustomerOfficeService/";

        public string ServiceReference
        {
            get
            {
                var address = Environment.GetEnvironmentVariable("ODATA_URL");
                return string.IsNullOrEmpty(address) ? DefaultServiceReference : address;
            }
        }
    }
}
