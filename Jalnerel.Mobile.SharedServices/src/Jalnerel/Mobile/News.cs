/*
 * Declares a class with no members other than a parameterless constructor.
 */
namespace Jalnerel.Mobile
{
  public class News
  {
    public News()
    {
    }
  }
}
