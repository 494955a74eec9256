namespace Jalnerel.Mobile.Validators
{
	internal class PhoneValidator : Validator
	{
		public PhoneValidator()
		{
			// The form the callers bring a number to (FormatPhone, NormilizePhoneNumber) and the
			// service expects: +7 and ten digits. "+79001234567" passes; "89001234567",
			// "+7900123456" and "+7(900)1234567" fail.
			Regex = @"^\+7[0-9]{10}$";
		}

		protected override string Regex { get; }

		public override bool IsValid(string text)
		{
			return IsValidBase(text);
		}
	}
}
