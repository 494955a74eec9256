/*
 * Members are numbered from 1, so the default value 0 matches none of them.
 */
namespace Jalnerel.Mobile.SharedServices
{
  public enum CommunicationMethodEnum
  {
    Any = 1,

    Email = 2,

    Phone = 3,

    Fax = 4,

    Mail = 5,

    EmailAndPhone = 6
  }
}
