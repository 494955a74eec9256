namespace Jalnerel.Mobile.SharedServices.Enums
{
    /// <summary>
    /// Card.MasterAccountCardType values; the card that started the master account is Full, a card added to it Additional.
    /// </summary>
    public enum CardType
    {
        Additional = 1,
        Full = 2
    }
}
