using System;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// Представляет модель координат 
    /// </summary>
    public interface ILocationViewModel
    {
        /// <summary>
        /// Задает или получает заголовок (например, название города, магазина и пр.)
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Получает описание нахождения на карте
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Получает широту
        /// </summary>
        double? Latitude { get; }

        /// <summary>
        /// Получает долготу
        /// </summary>
        double? Longitude { get; }

        /// <summary>
        /// Метод, выполняющийся при редактировании данных на карте.
        /// </summary>
        Action Command { get; }
    }
}
