namespace Jalnerel.Mobile.SharedServices.Club
{
    /// <summary>
    /// The numbers are not in declaration order: Sport is 2 and Hurman is 3. Keep the numeric
    /// values fixed when reordering.
    /// </summary>
    public enum ClubsEnum
    {
        /// <summary>
        /// Клуб родители
        /// </summary>
        Parents = 1,

        /// <summary>
        /// Клуб спортсмены
        /// </summary>
        Hurman = 3,

        /// <summary>
        /// Клуб люди спорта
        /// </summary>
        Sport = 2,
    }
}
