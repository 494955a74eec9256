namespace Jalnerel.Mobile.SharedServices.Enums
{
    /// <summary>
    /// Contact.HasChildrenCode values.
    /// </summary>
    public enum HasChildrenCode
    {
        NoInformation = 1
    }
}
