/*
 * Exposes a read-only ServiceReference string to code that needs it.
 */
namespace DataProviders.Odata.Mobile.Shared.Interfaces
{
    public interface IServiceContext
    {
        string ServiceReference { get; }
    }
}
