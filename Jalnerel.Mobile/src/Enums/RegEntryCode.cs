namespace Jalnerel.Mobile.Enums
{
    /// <summary>
    /// Вход из меню
    /// </summary>
    public enum RegEntryCode
    {
        /// <summary>
        /// Spaced in steps of 10, with no zero member; default(RegEntryCode) has no name.
        /// </summary>
        Unfocused = 10,
        Focused = 20,
        Error = 30,
    }
}
