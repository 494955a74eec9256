/*
 * Declares one operation that takes an id and a bool flag and returns a nullable Guid.
 */
using System;

namespace Jalnerel.Mobile.SharedServices
{
  public interface IBindableService
  {
    Guid? BindUnBind(Guid id, bool isisBinded);
  }
}
