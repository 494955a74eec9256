/*
 * Declares fetching a list of T; refresh is true when callers omit it.
 */
using System.Collections.Generic;


namespace Jalnerel.Mobile.SharedServices
{
  public interface IServiceShare<T> where T : class
  {
    IEnumerable<T> GetListByUserId(bool refresh = true);
  }
}
