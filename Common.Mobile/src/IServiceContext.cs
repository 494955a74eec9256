/*
 * Contract that exposes one read-only string, ServiceReference, to implementing classes.
 */
namespace Common.Mobile
{
    public interface IServiceContext
    {
        string ServiceReference { get; }
    }
}
