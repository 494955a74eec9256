/*
 * Contract whose only member is a read-only string Key.
 */
namespace DataProviders.Metadata
{
    public interface IDataProvider
    {
        string Key { get; }
    }
}
