/*
 * Declares adding one item; T is contravariant, so an implementation for a base class also serves
 * its subclasses.
 */
namespace Jalnerel.Mobile.SharedServices
{
  public interface IServiceOneShare<in T> where T : class
  {
    System.Guid? AddOne(T item);
  }
}
