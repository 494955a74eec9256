namespace Contracts.Shared.Interfaces
{
    /// <summary>
    /// Marker for every contract entity.
    /// </summary>
    public interface IEntity
    {
    }
}
