/*
 * Provider kinds; Unknown is zero, so it is the default value.
 */
namespace DataProviders.Metadata
{
    public enum DataProviderType
    {
        Unknown,
        Odata,
        Stub,
        EmptyStub,
        Customer,
        Mobile
    }
}
