namespace Jalnerel.Mobile.Validators
{
	internal class NameValidator : Validator
	{
		public NameValidator()
		{
			// At least two letters, Cyrillic or Latin; a hyphen or a space may join two parts.
			// "Ян", "Анна-Мария" and "Anna" pass; "А", "Иван1" and "-Иван" fail.
			Regex = @"^[A-Za-zА-Яа-яЁё]+([ -][A-Za-zА-Яа-яЁё]+)*$";
		}

		protected override string Regex { get; }

		public override bool IsValid(string text)
		{
			return IsValidBase(text) && text.Length >= 2;
		}
	}
}
