namespace Jalnerel.Mobile.Validators
{
	internal class EmailValidator : Validator
	{
		public EmailValidator()
		{
			// One @ between a name and a domain with a dot, no spaces. "ivan@mail.ru" passes;
			// "ivan@mail", "ivan mail.ru" and "@mail.ru" fail.
			Regex = @"^[^@\s]+@[^@\s]+\.[^@\s.]+$";
		}

		protected override string Regex { get; }

		public override bool IsValid(string text)
		{
			return IsValidBase(text);
		}
	}
}
