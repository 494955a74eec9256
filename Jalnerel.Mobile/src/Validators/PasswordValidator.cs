/*
 * Checks passwords against a pattern that accepts only ASCII letters and digits, eight or more in
 * all, with no other characters.
 */
using System.Text.RegularExpressions;


namespace Jalnerel.Mobile.Validators
{
	internal class PasswordValidator : Validator
    {

        public PasswordValidator()
        {
            Regex = "^[a-zA-Z0-9]{8,}$";
		}

        protected override string Regex { get; }

        public override bool IsValid(string text)
        {
            return IsValidBase(text);
        }
	}
}
