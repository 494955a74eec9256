namespace Jalnerel.Mobile.Validators
{
	internal class CardNubmerValidator : Validator
	{
		public CardNubmerValidator()
		{
			// A card number is the 13 digits of its EAN-13 barcode, such as "2600000000017" (new
			// cards carry the prefix 26). Letters, spaces or another length fail.
			Regex = @"^[0-9]{13}$";
		}

		protected override string Regex { get; }

		public override bool IsValid(string text)
		{
			return IsValidBase(text);
		}
	}
}
