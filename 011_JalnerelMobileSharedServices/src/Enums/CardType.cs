namespace Jalnerel.Mobile.SharedServices.Enums
{
    /// <summary>
    /// Card.MasterAccountCardType values; the card that started the master account is Full.
    /// </summary>
    public enum CardType
    {
        Full = 1
    }
}
