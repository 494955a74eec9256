using System;
using Jalnerel.SocialLib.Enums;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Clubs.Models
{
    /// <summary>
    /// Информация о ребенке.
    /// </summary>
    public class ChildrenInfo
    {
        /// <summary>
        /// Both display strings begin with this two-space prefix, e.g. a birthday renders as "
        /// 05.03.2015".
        /// </summary>
        private const string INDENT = "  ";
        private const string STUB = "Пол";

        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        public ChildrenInfo()
        {
            // new DateTime() equals DateTime.MinValue, so BirthdayAsString shows the placeholder
            // until a date is picked.
            Birthday = new DateTime();
            Sex = Sex.Unknown;
            IsVisibleBirthdayPicker = false;
            IsVisibleSexPicker = false;
            Number = 0;
            PickerCommand = new Command(s =>
                                        {
                                            // The parameter is either the date picker's
                                            // DateChangedEventArgs or a boxed Sex value; any other
                                            // value makes the cast below throw.
                                            if (s is DateChangedEventArgs)
                                            {
                                                Birthday = (s as DateChangedEventArgs).NewDate; 
                                            }
                                    else
                                    {
                                        Sex = (Sex) s; 
                                    }
                                });
        }

        /// <summary>
        /// Возвращает или задает день рождения ребенка.
        /// </summary>
        public DateTime Birthday { get; set; }

        /// <summary>
        /// Возвращает или задает пол ребенка.
        /// </summary>
        public Sex Sex { get; set; }

        /// <summary>
        /// Возвращает или задает значение, показывающее, нужно ли отобразить DatePicker для ввода дня рождения.
        /// </summary>
        public bool IsVisibleBirthdayPicker { get; set; }

        /// <summary>
        /// Возвращает или задает значение, показывающее, нужно ли отобразить Picker для ввода пола ребенка.
        /// </summary>
        public bool IsVisibleSexPicker { get; set; }

        /// <summary>
        /// Возвращает или задает номер, в порядке добавления ребенка в клуб.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Возвращает пол ребенка в виде строки.
        /// </summary>
        public string SexString
        {
            get
            {
                // Unknown falls back to the same placeholder shown for an unset birthday.
                return Sex == Sex.Unknown
                           ? string.Format("{0}{1}", INDENT, STUB)
                           : string.Format("{0}{1}", INDENT, Sex.ConvertToString());
            }
        }
     

        /// <summary>
        /// Возвращает день рождения ребенка в виде строки.
        /// </summary>
        public string BirthdayAsString
        {
            get
            {
                // Only a date later than MinValue counts as set; the default value shows the
                // placeholder.
                return Birthday > DateTime.MinValue
                           ? string.Format("{0}{1:dd.MM.yyyy}", INDENT, Birthday)
                           : string.Format("{0}{1}", INDENT, STUB);
            }
        }

        /// <summary>
        /// Возвращает или задает команду, которая задает день роджения ребенка и его пол.
        /// </summary>
        public Command PickerCommand { get; set; }
    }
}
