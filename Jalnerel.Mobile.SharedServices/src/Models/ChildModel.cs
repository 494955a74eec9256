/*
 * Wraps a child record for editing. The constructor copies the record, formats the birth date as
 * text and picks gender picker labels by UI language. GenderText converts between the numeric
 * GenderCode and localized labels in both directions. Russian texts are used only when the UI
 * culture's two-letter name is "ru"; every other culture gets Ukrainian texts.
 */
using System;
using System.Globalization;
using Contracts.Customer;

namespace Jalnerel.Mobile.SharedServices.Models
{
  [Serializable]
  public class ChildModel
  {
    public ChildModel()
    {
    }

    public ChildModel(Child child)
    {
      // DateString is computed once here, so setting BirthDate later does not update it.
      DateString = String.Format("{0:dd.MM.yyyy}", child.BirthDate);
      Age = child.Age;
      BirthDate = child.BirthDate;
      ContactId = child.ContactId;
      GenderCode = child.GenderCode;
      Id = child.Id;
      Name = child.Name;
      if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru")
      {
        PickerItems = new[] { "Мужской", "Женский" };
      }
      else if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ua")
      {
        PickerItems = new[] { "Чоловіча", "Жіноча" };
      }
      else
      {
        PickerItems = new[] { "Чоловіча", "Жіноча" };
      }

    }

    public int? Age { get; set; }

    public string DateString { get; set; }

    public DateTime? BirthDate { get; set; }

    public Guid ContactId { get; set; }

    public int? GenderCode { get; set; }

    /// <summary>
    /// Codes 1 and 2 map to the masculine and feminine labels; any other value, including 0 and
    /// null, maps to the not-selected label. The picker's word forms differ from the getter's, so
    /// setting "Жіноча" stores 2, and outside a Russian culture the getter then returns "Жіночий".
    /// </summary>
    public string GenderText
    {
      get
      {
        switch (GenderCode)
        {
          case 1:
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru")
            {
              return "Мужской";
            }
            else
            {
              return "Чоловічий";
            }
          case 2:
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru")
            {
              return "Женский";
            }
            else
            {
              return "Жіночий";
            }
          default:
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru")
            {
              return "Не выбран";
            }
            else
            {
              return "Не вибраний";
            }
        }
      }
      set
      {
        // The setter accepts the masculine forms "Чоловічий" and "Мужской" and their feminine
        // pairs, and also the Ukrainian picker labels "Чоловіча" and "Жіноча"; anything else sets 0.
        if (value == "Чоловічий" || value == "Мужской" || value == "Чоловіча")
        {
          GenderCode = 1;
        }
        else if (value == "Жіночий" || value == "Женский" || value == "Жіноча")
        {
          GenderCode = 2;
        }
        else
        {
          GenderCode = 0;
        }
      }
    }

    public Guid Id { get; set; }

    public string Name { get; set; }

    public String[] PickerItems { get; set; }
  }
}
