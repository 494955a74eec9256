namespace Jalnerel.Mobile.SharedServices.Enums
{
    /// <summary>
    /// Card.StatusCode values; the backend marks a blocked card with 3.
    /// </summary>
    public enum CardStatus
    {
        Active = 1,
        Mislaid = 2,
        Blocked = 3
    }
}
