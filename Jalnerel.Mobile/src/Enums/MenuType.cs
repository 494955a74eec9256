namespace Jalnerel.Mobile.Enums
{
    /// <summary>
    /// Окна приложения
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// #Акции
        /// </summary>
        Stocks,
        /// <summary>
        /// #Совершить покупку
        /// </summary>
        Purchases,
        /// <summary>
        /// #Оцените магазин
        /// </summary>
        Rates,
        /// <summary>
        /// #Магазины
        /// </summary>
        Shops,
        /// <summary>
        /// #Рецепты
        /// </summary>
        Recipes,
        /// <summary>
        /// #Клубы по интересам
        /// </summary>
        FeedBack,
        /// <summary>
        /// #Персональная скидка
        /// </summary>
        PersonalDiscount,
        /// <summary>
        /// #Мой кабинет
        /// </summary>
        MyOffice,
        /// <summary>
        /// #Вход/Выход
        /// </summary>
        Login,
        /// <summary>
        /// #Моя карта
        /// </summary>
        MyCard,
        /// <summary>
        /// #Информация
        /// </summary>
        Info,
        /// <summary>
        /// No description for these two; they are numbered in order like the rest.
        /// </summary>
        MyVictoria,
        FAQ,
        /// <summary>
        /// Купонная королева
        /// </summary>
        Coupons,
        /// <summary>
        /// Мои купоны
        /// </summary>
        MyCoupons,

        /// <summary>
        /// Values are implicit from 0 in declaration order, so inserting an item renumbers every
        /// item after it.
        /// </summary>
        Default
    }
}
