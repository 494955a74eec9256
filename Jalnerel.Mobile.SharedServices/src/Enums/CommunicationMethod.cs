namespace Jalnerel.Mobile.SharedServices.Enums
{
    /// <summary>
    /// Contact.CommunicationMethod values, numbered as CommunicationMethodEnum (Any, Email, Phone, EmailAndPhone).
    /// </summary>
    public enum CommunicationMethod
    {
        New = 1,
        Email = 2,
        Phone = 3,
        MailMsgPhone = 6
    }
}
